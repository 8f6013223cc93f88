/*
 * Business-layer wrapper for form detail controls: each method creates a new
 * FormDetailUIControlDal and returns its DataSet unchanged. No state is kept between calls, and
 * all querying, filtering and error handling happen in that DAL. The methods take either the
 * EMGNID number or a table name.
 */
using System.Data;

/// <summary>
///表单明细控件 的摘要说明
/// </summary>
public class FormDetailUIControlBLL
{
    /// <summary>
    /// 表单明细控件
    /// </summary>
    public FormDetailUIControlBLL()
    {
       
    }
    /// <summary>
    /// 表单明细控件
    /// </summary>
    /// <returns></returns>
    public DataSet GetFromDetailGridUIControlData(int EMGNID)
    {
        FormDetailUIControlDal fuiDal = new FormDetailUIControlDal();
        return fuiDal.GetFromDetailGridUIControlData(EMGNID);
    }

    /// <summary>
    /// 表单明细数据项
    /// </summary>
    /// <returns></returns>
    public DataSet GetFromInputUIControlData(int EMGNID)
    {
        FormDetailUIControlDal fuiDal = new FormDetailUIControlDal();
        return fuiDal.GetFromInputUIControlData(EMGNID);
    }

    /// <summary>
    /// 获得原始数据库
    /// </summary>
    /// <returns></returns>
    public DataSet GetDataBase(string tabName)
    {
        FormDetailUIControlDal fuiDal = new FormDetailUIControlDal();
        // The table name is passed on as given; this layer adds no check of its own.
        return fuiDal.GetDataBase(tabName);
    }

    /// <summary>
    /// 获得原始EMCombo数据库
    /// </summary>
    /// <returns></returns>
    public DataSet GetEMComboDataBase(int EMGNID)
    {
        FormDetailUIControlDal fuiDal = new FormDetailUIControlDal();
        return fuiDal.GetEMComboDataBase(EMGNID);
    }
}

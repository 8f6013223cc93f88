/*
 * Business layer that passes module button queries to EMModuleExecProcedureDal. Before running a
 * stored procedure, it loads the module record's view data as XML and converts it into the DataSet
 * that the procedure call receives.
 */
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Common;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

public class EMModuleExecProcedureBll
{
    //操作DAL层对象
    private EMModuleExecProcedureDal proceduredal;

    /// <summary>
    /// 实例化DAL对象
    /// </summary>
    public EMModuleExecProcedureBll()
    {
        proceduredal = new EMModuleExecProcedureDal();
    }

    /// <summary>
    /// 添加模块按钮，执行存储过程
    /// </summary>
    /// <param name="funId"></param>
    /// <returns></returns>
    public DataSet GetModuleExecBtn(int funId)
    {
        return proceduredal.GetModuleExecBtn(funId);
    }

    /// <summary>
    /// 执行存储过程
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="funId">模块ID</param>
    /// <param name="keyfieldVal">模块数据ID</param>
    /// <returns></returns>
    public int ExecProcedure(string procedureName, int funId, string keyfieldVal)
    {
        //获取模块数据
        DataSet ds = null;
        string returnXml, returnErrMsg;
        // ds stays null when the view data cannot be fetched; the IsEmptyRows check then decides
        // whether to return 0 without calling the DAL.
        if (new MinoLix.CommonService.CalnoTro().GetViewDataXml(funId, keyfieldVal, out returnXml, out returnErrMsg))
        {
            ds = DSXmlConvertor.GetDSFromXml(returnXml);
        }

        if (DataSetUtil.IsEmptyRows(ds)) return 0;
        return proceduredal.ExecProcedure(funId, procedureName, ds);
    }
}

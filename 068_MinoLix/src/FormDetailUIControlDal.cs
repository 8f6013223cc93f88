/*
 * Data access for form UI configuration. Each method fills the inherited ParamList and queries
 * through DataAccess, returning the raw DataSet. Three methods filter a fixed view or table by
 * EMGNID. GetDataBase reads the non-discarded rows of a named table, sorted by EMSort.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using MinoLix.DA;
using MinoLix.Util.Str;

public class FormDetailUIControlDal : DAOBase
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FormDetailUIControlDal()
    {
    }
    #region FormDetailGridUIControlView
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetFromDetailGridUIControlData(int EMGNID)
    {
        string strSqlW = SqlUtil.GetSelSql("*", "FormDetailGridUIControlView", "EMGNID=@EMGNID ");
        this.ParamList.Clear();
        this.ParamList.Add("@EMGNID", EMGNID);
        return this.DataAccess.GetDBDataSet(strSqlW, this.ParamList);
    }
    #endregion

    #region FormInputUIControlView
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetFromInputUIControlData(int EMGNID)
    {
        string strSqlW = SqlUtil.GetSelSql("*", "FormInputUIControlView", "EMGNID=@EMGNID ");

        this.ParamList.Clear();
        this.ParamList.Add("@EMGNID", EMGNID);
        return this.DataAccess.GetDBDataSet(strSqlW, this.ParamList);
    }
    #endregion

    #region 输入参数UI配置表  //UIConfig-c001

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetDataBase(string tabName)
    {
        // A table name cannot be passed as a parameter, so it must consist only of word characters
        // and dots. 'dbo.UIConfig' passes and 'a;b' does not. A failing or empty name yields an
        // empty DataSet with no tables.
        if (string.IsNullOrEmpty(tabName) || !Regex.IsMatch(tabName, @"^[\w.]+$"))
        {
            return new DataSet();
        }
        //Oracle and SQLServer
        string strSql = SqlUtil.GetSelSql("*", tabName, "废弃标志=@flag ","EMSort");
        this.ParamList.Clear();
        // Passing false keeps only rows whose 废弃标志 is false.
        this.ParamList.Add("@flag", false);
        return this.DataAccess.GetDBDataSet(strSql, this.ParamList);
    }
    #endregion               

    #region 复合选项
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetEMComboDataBase(int EMGNID)
    {
        //Oracle and SQLServer
        string strSql = SqlUtil.GetSelSql("*", "EMComboItem", "EMGNID=@EMGNID");
        this.ParamList.Clear();
        this.ParamList.Add("@EMGNID", EMGNID);
        return this.DataAccess.GetDBDataSet(strSql, this.ParamList);
    }
    #endregion
}

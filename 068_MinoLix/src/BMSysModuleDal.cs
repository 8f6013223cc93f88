/*
 * Reads records for function modules listed in the sysmoduleList table, where each function number
 * maps to a data view name and a key field name. Methods look up that mapping, build SELECT
 * statements over the views with SqlUtil, and run them through DataAccess or a DaoService adapter.
 * ParamList is shared by every method and is cleared before each query's parameters are added. It
 * also reads company info, converts stored free-bookmark XML into a DataSet, and fetches a module
 * view's schema.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;


public class BMSysModuleDal : DAOBase
{
    public BMSysModuleDal()
    {
    }

    /// <summary>
    /// 根据主功能编号，子功能编号列表和源编号进行逐一取数据，返回语句
    /// </summary>
    /// <param name="MainGNID"></param>
    /// <param name="SubGNIDS"></param>
    /// <param name="SourceID"></param>
    /// <returns></returns>
    public DataSet GetBMModuleDS(int MainGNID, int[] SubGNIDS, string SourceID)
    {
        StringBuilder sb = new StringBuilder();
        // Builds the IN list with the main number last, e.g. SubGNIDS {5,7} and MainGNID 3 give
        // "5,7,3"; an empty array gives just "3".
        foreach (int gnid in SubGNIDS)
        {
            sb.Append(gnid + ",");
        }

        sb.Append(MainGNID);

        DataSet viewDS = DataAccess.GetDBDataSet("select 功能编号,数据视图名称,关键字段名称 from sysmoduleList where 功能编号 in (" + sb.ToString() + ")");

        DataSet returnDS = new DataSet();

        // Takes the first matching row, so MainGNID must be registered in sysmoduleList or the
        // indexer throws.
        DataRow mainRow = viewDS.Tables[0].Select("功能编号=" + MainGNID)[0];
        string keyName = mainRow["关键字段名称"].ToString();

        // The main module's key field name is reused for every sub view below, so each sub view
        // must expose a column with that name.
        string qryCmd = SqlUtil.GetSelSql("*", mainRow["数据视图名称"].ToString(), keyName + "=@SourceID");

        DbDataAdapter adapter = this.DaoService.GetDBDataAdapter();
        ParamList.Clear();
        ParamList.Add("@SourceID", SourceID);

        DbCommand cmd = DaoService.GetDbCommand(qryCmd, ParamList);
        adapter.SelectCommand = cmd;

        // Each filled table is named by its function number, e.g. "3", so callers find a module's
        // rows by that name.
        adapter.Fill(returnDS, mainRow["功能编号"].ToString());



        foreach (DataRow dr in viewDS.Tables[0].Select("功能编号<>" + MainGNID))
        {
            qryCmd = SqlUtil.GetSelSql("*", dr["数据视图名称"].ToString(), keyName + "=@SourceID");
            // Only the text changes; the command and its @SourceID parameter from above are reused
            // for every sub view.
            adapter.SelectCommand.CommandText = qryCmd;
            adapter.Fill(returnDS, dr["功能编号"].ToString());
        }

        return returnDS;
    }


    /// <summary>
    /// 根据视图名称、条件及参数取数据
    /// </summary>
    /// <param name="viewName"></param>
    /// <param name="whereStr"></param>
    /// <param name="paraName"></param>
    /// <param name="paraValue"></param>
    /// <returns></returns>
    public DataSet GetBMModuleDS(string viewName, string whereStr, string[] paraName, object[] paraValue)
    {
        ParamList.Clear();
        // Names and values are paired by index, so paraValue needs at least as many entries as
        // paraName.
        for (int i = 0; i < paraName.Length; i++)
        {
            ParamList.Add(paraName[i], paraValue[i]);
        }

        string qryCmd = SqlUtil.GetSelSql("*", viewName, whereStr);

        return DataAccess.GetDBDataSet(qryCmd, ParamList);
    }

    /// <summary>
    /// 根据主功能编号及源编号进行取数据
    /// </summary>
    /// <param name="MainGNID"></param>
    /// <param name="SourceID"></param>
    /// <returns></returns>
    public DataSet GetMainDS(int MainGNID, string SourceID)
    {
        string qryCmd = SqlUtil.GetSelSql("功能编号,数据视图名称,关键字段名称", "sysmoduleList", "功能编号=@GNID");
        ParamList.Clear();
        ParamList.Add("@GNID", MainGNID);

        DataSet viewDS = DataAccess.GetDBDataSet(qryCmd, ParamList);

        // Reads the first row only; an unregistered MainGNID leaves the table empty and this
        // indexer throws.
        DataRow mainRow = viewDS.Tables[0].Rows[0];
        string keyName = mainRow["关键字段名称"].ToString();

        qryCmd = SqlUtil.GetSelSql("*", mainRow["数据视图名称"].ToString(), keyName + "=@SourceID");
        ParamList.Clear();
        ParamList.Add("@SourceID", SourceID);

        return DataAccess.GetDBDataSet(qryCmd, ParamList);


    }

    /// <summary>
    /// 获取公司信息
    /// </summary>
    /// <returns></returns>
    public DataSet GetCompanyInfo()
    {
        string qryCmd = SqlUtil.GetSelSql("*", "公司信息表");

        return DataAccess.GetDBDataSet(qryCmd);
    }

    /// <summary>
    /// 获取自由书签数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="SourceID"></param>
    /// <returns></returns>
    public DataSet GetFreeBookMarkDS(string TemplateID, string SourceID, int GNID)
    {
        string qryCmd = SqlUtil.GetSelSql("FreeBookMarkXml", "EMBMTemplateChosen", "TemplateId=@TemplateID and GNID=@GNID and SourceID=@SourceID");
        ParamList.Clear();
        ParamList.Add("@TemplateID", TemplateID);
        ParamList.Add("@GNID", GNID);
        ParamList.Add("@SourceID", SourceID);
        // A null scalar becomes an empty string before conversion.
        string returnStr = DataAccess.ExecuteScalar(CommandType.Text, qryCmd, ParamList) == null ? "" : DataAccess.ExecuteScalar(CommandType.Text, qryCmd, ParamList).ToString();

        DataSet ds = new DataSet();
        // Any conversion failure makes the method return null instead of throwing, so callers must
        // check for null.
        try
        {
            ds = DSXmlConvertor.GetDSFromXml(returnStr);
        }
        catch
        {
            ds = null;
        }



        return ds;

    }


    public DataSet GetDSScheme(int GNID)
    {
        DataSet retDs = null;

        DataSet viewDS = DataAccess.GetDBDataSet("select 功能编号,数据视图名称,关键字段名称 from sysmoduleList where 功能编号=" + (GNID));

        // "top 1 *" with an empty condition fetches at most one row, so the call mainly yields the
        // view's columns, requested with SchemaType.Source.
        string sql = SqlUtil.GetSelSql("top 1 *", viewDS.Tables[0].Rows[0]["数据视图名称"].ToString(), "");

        retDs = DataAccess.GetDBDataSetWithSchema(sql, null,SchemaType.Source);

        return retDs;


    }

}

/*
 * Reads per-user module configuration through the inherited ParamList and DaoService. One method
 * turns the associated modules a user may act on into an XML list. One returns grid column
 * configuration as XML, and one resolves a search field list with two fallbacks. Every method
 * clears the shared ParamList before adding its own parameters, so calls on one instance must not
 * overlap.
 */
using System.Data;
using System.Text;
using System.Runtime.CompilerServices;
using MinoLix.DA; 
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

public class DevGridOperator : DAOBase
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DevGridOperator()
    {
         
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDetailRelationFunData(int funCode, string userCode,string language)
    {
        // Joins the associate config to the module list and the permission rows. It keeps only
        // rows with 关联模式 '明细关联' where the user has at least one of the five action flags set,
        // ordered by 序号.
        string strSql = "SELECT 增加,修改,删除,浏览,输出,管理,SysModuleList.*,SysModuleAssociateConfig.* FROM SysModuleAssociateConfig LEFT JOIN SysModuleList ON SysModuleAssociateConfig.关联功能编号 = SysModuleList.功能编号 LEFT  JOIN PopedomOperate ON SysModuleAssociateConfig.关联功能编号 = PopedomOperate.功能编号 where UserID=@UserCode and SysModuleAssociateConfig.主功能编号=@funId and 关联模式='明细关联'and (增加=1 or 修改=1 or 删除=1 or 浏览=1 or 输出=1) order by 序号";
        // ParamList is instance state; clearing it drops parameters left over from an earlier
        // query on this object.
        this.ParamList.Clear();
        this.ParamList.Add("@funId", funCode);
        this.ParamList.Add("@UserCode", userCode);

        // An empty language falls back to the 功能名称 column. Any other value must name a column in
        // the result, because it is used directly as the row key for FunName.
        if (language == "")
        {
            language = "功能名称";
        }
        DataSet ds = this.DaoService.GetDBDataSet(strSql, this.ParamList);
        StringBuilder builder = new StringBuilder();
        builder.Append("<FunList>");

        // Each row becomes one <Table> element holding FunName, funId (the associated module
        // number) and Admin (the 管理 flag). With no rows the result is just "<FunList></FunList>".
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            builder.Append("<Table>");
            builder.Append("<FunName>");
            builder.Append(ds.Tables[0].Rows[i][language].ToString());
            builder.Append("</FunName>");
            builder.Append("<funId>");
            builder.Append(ds.Tables[0].Rows[i]["关联功能编号"].ToString());
            builder.Append("</funId>");
            builder.Append("<Admin>");
            builder.Append(ds.Tables[0].Rows[i]["管理"].ToString());
            builder.Append("</Admin>");
            builder.Append("</Table>");
        }
        builder.Append("</FunList>");
        return builder.ToString();
    }

    /// <summary>
    /// 通过功能预定义来获取网格的列
    /// </summary>
    /// <param name="formName"></param>
    /// <param name="dataSetName"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetGridOperationFieldNameList(string formName, string dataSetName, string userCode)
    {
        // Selects SysFreeGridConfig rows for this page, view and responsible user, leaving out
        // rows whose 运算类型 is '不用'. DSXmlConvertor turns the DataSet into the returned XML.
        string strSql = SqlUtil.GetSelSql("*", "SysFreeGridConfig", " 页面名称=@sFormName and 视图名称=@strDataSetName and 运算类型<>@OperationType and 责任人=@UserCode");
        this.ParamList.Clear();
        this.ParamList.Add("@sFormName", formName);
        this.ParamList.Add("@strDataSetName", dataSetName);
        this.ParamList.Add("@UserCode", userCode);
        this.ParamList.Add("@OperationType", "不用");
        return DSXmlConvertor.GetXmlFromDS(this.DaoService.GetDBDataSet(strSql, this.ParamList));
    }
    /// <summary>
    /// Resolves the field list in priority order: first the user's own OUTFIELDLIST for the module,
    /// then the module-wide SearchFieldList, then "*" when neither table has a row.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetSearchFieldList(string userCode, int funCode)
    {
        string strSql = SqlUtil.GetSelSql("*", "EMGNModuleOutFieldList", "GNBH=@iFunCode and USERID=@UserCode");
        this.ParamList.Clear();
        this.ParamList.Add("@iFunCode", funCode);
        this.ParamList.Add("@UserCode", userCode);
        DataSet ds = this.DaoService.GetDBDataSet(strSql, this.ParamList);
        string strResult;
        if (ds.Tables[0].Rows.Count > 0)
        {
            // Only the first matching row is read if several exist.
            strResult = ds.Tables[0].Rows[0]["OUTFIELDLIST"].ToString();
        }
        else
        {
            string strSql2 = SqlUtil.GetSelSql("*", "EMLoadSearchFieldConfig", "FunCode=@iFunCode");
            // Cleared again so the @UserCode parameter of the first query is not sent with the
            // second one.
            this.ParamList.Clear();
            this.ParamList.Add("@iFunCode", funCode);
            DataSet ds2 = this.DaoService.GetDBDataSet(strSql2, this.ParamList);
            if (ds2.Tables[0].Rows.Count > 0)
            {
                strResult = ds2.Tables[0].Rows[0]["SearchFieldList"].ToString();
            }
            else
            {
                strResult = "*";
            }
        }
        return strResult;
    }


}

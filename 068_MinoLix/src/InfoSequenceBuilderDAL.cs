/*
 * Looks up one template record by its ID and returns that record's TemplateXML column as a string.
 * It builds a parameterized select with SqlUtil and runs it through the DataAccess and ParamList
 * inherited from DAOBase.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

/// <summary>
/// 单据管理数据库处理类
/// </summary>
public class InfoSequenceBuilderDAL : DAOBase
{
    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    public InfoSequenceBuilderDAL()
    { }

    /// <summary>
    /// 取得单据模板的模板XML全文
    /// </summary>
    /// <param name="id">单据模板ID</param>
    /// <returns>单据模板的模板XML全文</returns>
    public string GetTemplateXML(String id)
    {
        // A null or empty ID returns null without running a query.
        if (string.IsNullOrEmpty(id))
        {
            return null;
        }
        string testXmlPath = null;
        DataSet ds = new DataSet();
        string strSql = SqlUtil.GetSelSql("TemplateXML", DBTableName.TB_EMSLISB, " ID=@ID");
        // ParamList is shared on the instance, so it is cleared first to drop any parameters left
        // over from an earlier query.
        ParamList.Clear();
        ParamList.Add("@ID", id);
        ds = this.DataAccess.GetDBDataSet(strSql, ParamList);
        // If several rows match, only the first row's value is used; if none match, the method
        // returns null.
        if (ds.Tables[0].Rows.Count > 0)
        {
            testXmlPath = ds.Tables[0].Rows[0]["TemplateXML"].ToString();
        }
        return testXmlPath;
    }
    #endregion
}

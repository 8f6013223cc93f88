/*
 * Server-side entry points for the assistance (协助) workflow. GenerateButton, DeleteRecord and
 * ObtainCooperationHistory each build a small UTF-8 XML request with a Popedom element holding
 * SourceID and GUID, plus Code or CompanyCode where needed. They pass it with the mode
 * "ASSISTANCE" to the cooperation server. Other methods forward straight to the assistance or grid
 * data servers, often dropping their error text. The last two query 业务协助表 directly through DAOBase
 * with parameterised SQL and skip rows whose 协助类别 is 审批协助.
 */
using Mirono.DEO;
using System;
using System.Data;
using System.Web;
using NLog;
using System.Xml;
using MinoLix.ZalvoTra;
using MinoLix.DA;
using MinoLix.DataBaseClient ;
using MinoLix.Util.Xml;
using EMDataCache;
using MinoLix.LoginLogic;
using MinoLix.EMData;
using MinoLix.Util.Str;


public class EMAssistanceServer : AccessROServer
{
	#region EMAssistanceServer初始化
	public EMAssistanceServer()
	{
	}
	#endregion EMAssistanceServer初始化

	/// <summary>
	/// 协助流程启动生成流程按钮
	/// </summary>
	/// <param name="sourceID">来源编号</param>
	/// <param name="GUID">标识</param>
	public string GenerateButton(string sourceID, string GUID)
	{
		// Builds a request such as
		// <Popedom><SourceID>…</SourceID><GUID>…</GUID><CompanyCode>…</CompanyCode></Popedom>
		// under the root element that the declaration helper creates.
		XmlDocument doc = new XmlDocument();
		XmlOperator.CreateUtf8XmlDeclaration(doc);

		XmlElement elePopedom = doc.CreateElement("Popedom");
		// Needs CreateUtf8XmlDeclaration to have created a root element; if DocumentElement were
		// null, AppendChild would throw a NullReferenceException.
		doc.DocumentElement.AppendChild(elePopedom);

		XmlOperator.AddXmlElement(doc, elePopedom, "SourceID", sourceID);
		XmlOperator.AddXmlElement(doc, elePopedom, "GUID", GUID);
		// The company code comes from the logged-in user's shared constant, not from the caller.
		XmlOperator.AddXmlElement(doc, elePopedom, "CompanyCode", EMCommonConst.UserCompanyCode);

		string requestXml = doc.OuterXml;
		string returnXml =   this.GetCooperationServer().GenerateButton(requestXml, "ASSISTANCE");
		return returnXml;
	}

	/// <summary>
	/// 协助流程删除流程按钮
	/// </summary>
	/// <param name="sourceID">来源编号</param>
	/// <param name="GUID">标识</param>
	/// <param name="primaryKeyValue">主键值</param>
	public bool DeleteRecord(string sourceID, string GUID, string primaryKeyValue)
	{
		XmlDocument doc = new XmlDocument();
		XmlOperator.CreateUtf8XmlDeclaration(doc);

		XmlElement elePopedom = doc.CreateElement("Popedom");
		doc.DocumentElement.AppendChild(elePopedom);

		XmlOperator.AddXmlElement(doc, elePopedom, "SourceID", sourceID);
		XmlOperator.AddXmlElement(doc, elePopedom, "GUID", GUID);
		// The record's primary key goes in as Code, so the cooperation server can find the history
		// row to delete.
		XmlOperator.AddXmlElement(doc, elePopedom, "Code", primaryKeyValue);
		XmlOperator.AddXmlElement(doc, elePopedom, "CompanyCode", EMCommonConst.UserCompanyCode);

		string requestXml = doc.OuterXml;
		return this.GetCooperationServer().DeleteCooperationHistory(requestXml, "ASSISTANCE");
	}

	/// <summary>
	/// 是否已协助
	/// </summary>
	/// <returns></returns>
	public bool HasCooperated(string no)
	{
		// The flag starts false, and only the value the server writes back reaches the caller. The
		// call's own return value and errMsg are ignored, so a failed lookup is indistinguishable
		// from "not cooperated".
		bool isCooperate = false;
		string errMsg;
		this.getAssistanceServer().HasCooperated(no, out isCooperate, out errMsg);
		return isCooperate;
	}

	/// <summary>
	/// 协助人增加修改协助权限
	/// </summary>
	/// <returns></returns>
	public bool ModifyPeopdom(string sourceID,int funCode,string undertabkerID,string peopdom)
	{
        string errMsg;
        // The error text is discarded, so the caller gets only the boolean.
        return this.getAssistanceServer().ModifyPopedom(sourceID, funCode, undertabkerID, peopdom, out errMsg);
	}
	#region 查询协助人
	public bool getAssistanceManList(string keyVal, out string strDataXml, out string errMsg)
	{
		return this.getAssistanceServer().GetAssistanceManList(keyVal, out strDataXml, out errMsg);
	}
	#endregion

	#region 查询被协助人权限
	public bool GetAssistancePopedomData(string undertakerID, string sourceID, int funCode, out string strDataXml, out string errMsg)
	{
		// The server takes the arguments in a different order (sourceID, funCode as text,
		// undertakerID), so they are reordered here.
		return this.getAssistanceServer().GetAssistancePopedomData(sourceID, funCode.ToString(), undertakerID, out strDataXml, out errMsg);
	}
	#endregion

	public string ObtainCooperationHistory(string sourceID,string guid)
	{
        XmlDocument doc = new XmlDocument();
		XmlOperator.CreateUtf8XmlDeclaration(doc);

		// Unlike GenerateButton and DeleteRecord, this request carries no CompanyCode.
		XmlElement elePopedom = doc.CreateElement("Popedom");
		doc.DocumentElement.AppendChild(elePopedom);

		XmlOperator.AddXmlElement(doc, elePopedom,"SourceID", sourceID);
		XmlOperator.AddXmlElement(doc, elePopedom, "GUID", guid);

		string requestXml = doc.OuterXml;
		return GetCooperationServer().ObtainCooperationHistory(requestXml, "ASSISTANCE");
	}

	/// <summary>
	/// 协助操作
	/// </summary>
	/// <param name="receivedXml">客户端传过来的协助xml</param>
	/// <param name="execMode">协助操作模式：单条操作/批量操作</param>
	/// <returns>是否成功</returns>
	public bool ApplyForCooperation(string receivedXml, string execMode)
	{
		// The client's XML and mode go through unchanged, and no Popedom wrapper is built.
		return GetCooperationServer().ApplyForCooperation(receivedXml, execMode);
	}

    #region 查询协助表的列名
    public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
    {
        return this.gridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);
    }
    #endregion
    /// <summary>
    /// 自动转发或集体缓办_获取该记录的协作历史(审批人列表)
    /// </summary>
    /// <param name="gnid">功能编号</param>
    /// <param name="sourceid">来源编号</param>
    /// <returns>返回协作历史数据集</returns>
    public DataSet GetDataCommonAssistanceHistory(int gnid, string sourceid)
    {
        #region 带执行参数化的SQL查询的动态DataSet
        // Starts with an empty DataSet, so a failed query returns an empty set rather than null.
        // The exception is only logged.
        DataSet ds = new DataSet();
        try
        {
            //创建DAO实例
            DAOBase dao = new DAOBase();
            //生成SQL语句
            string mysql = SqlUtil.GetSelSql(@"*", "业务协助表", " 来源编号=@SourceID and 功能编号=@GNID and 协助类别<>@AssistanceType");
            //填充参数
            dao.ParamList.Clear();
            dao.ParamList.Add("@SourceID", sourceid);
            dao.ParamList.Add("@GNID", gnid);
            // Excludes approval-type assistance, leaving only the other assistance categories for
            // this source and function.
            dao.ParamList.Add("@AssistanceType", "审批协助");
            //获取查询结果数据集
            ds = dao.DataAccess.GetDBDataSet(mysql, dao.ParamList);
        }
        catch (Exception E)
        {
            LogManager.GetCurrentClassLogger().Error(E);
        }

        return ds;
        #endregion 带执行参数化的SQL查询的动态DataSet


    }
    /// <summary>
    /// Returns true only when no non-approval assistance row for this source and function is still
    /// pending, meaning 是否已协助 is 0 or NULL. There is no try/catch here, so database errors reach
    /// the caller.
    /// </summary>
    public bool IsFinishAssitanceHistory(int gnid, string sourceid)
    {
        #region 带执行参数化的SQL查询的动态DataSet
        //创建DAO实例
        DAOBase dao = new DAOBase();
        //生成SQL语句
        string mysql = SqlUtil.GetSelSql("count(*)", "业务协助表", " 来源编号=@SourceID and 功能编号=@GNID and 协助类别<>@AssistanceType and (是否已协助=0 or 是否已协助 is null)");
        //填充参数
        dao.ParamList.Clear();
        dao.ParamList.Add("@SourceID", sourceid);
        dao.ParamList.Add("@GNID", gnid);
        dao.ParamList.Add("@AssistanceType", "审批协助");
        //获取未协助记录数
        int huoqu = Convert.ToInt32(dao.DaoService.ExecuteScalar(System.Data.CommandType.Text, mysql, dao.ParamList));
        // Example: two pending rows make the count 2, so the method returns false. Zero pending
        // rows, including the case where no rows exist at all, returns true.
        if (huoqu > 0)
        {
            return false;
        }
        return true;
        #endregion 带执行参数化的SQL查询的动态DataSet


    }
}

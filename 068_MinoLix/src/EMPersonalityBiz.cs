/*
 * Wraps the personality-configuration operations of an AccessROServer instance, keyed by user ID.
 * Reads come back as XML and are converted to a DataSet. Writes return an error message string,
 * where an empty string means success. UpdateForcibly chains an update, a default insert and a
 * retried update, so a user with no stored record still gets the new settings.
 */
using System.Data;
using System.Xml;
using MinoLix.Util.Xml;

/// <summary>
///个性化配置Biz 的摘要说明
/// </summary>
public class EMPersonalityBiz
{
    /// <summary>
    /// Created once per instance; each method calls GetPersonalityConfig on it to reach the
    /// operation it needs.
    /// </summary>
    private AccessROServer link;

    public EMPersonalityBiz()
	{
        link = new AccessROServer();
	}

    /// <summary>
    /// 获取个性化配置
    /// </summary>
    /// <param name="userID"></param>
    /// <param name="fieldsList"></param>
    /// <param name="errMsg"></param>
    /// <returns>个性化配置数据</returns>
    public DataSet GetPersonalityConfig(string userID, string fieldsList, out string errMsg)
    {
        DataSet returnData = new DataSet();
        errMsg = "";
        string xml = "";
        // On failure the DataSet stays empty, so callers must read errMsg to tell a failure from
        // an empty result.
        if (link.GetPersonalityConfig().GetPersonalityConfig(userID, fieldsList, out xml, out errMsg))
        {
            returnData = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
        }
        return returnData;
    }

    /// <summary>
    /// 根据用户ID更新个性化配置
    /// </summary>
    /// <returns></returns>
    public string UpdatePersonalityConfig(string userID, string dataXml)
    {
        string errMsg = "";
        if (link.GetPersonalityConfig().UpdatePersonalityConfig(userID, dataXml, out errMsg))
        {
            // Cleared on success so callers can test the result against an empty string.
            errMsg = "";
        }
        return errMsg;
    }

    /// <summary>
    /// 插入默认的个性化配置
    /// </summary>
    /// <param name="userID"></param>
    /// <returns></returns>
    public string InsertDefaultConfig(string userID)
    {
        string errMsg = "";

        // Builds a root element holding seven default settings. The root is attached to the
        // document only after its children are added, and the whole document's InnerXml is sent.
        XmlDocument descendantsdoc = new XmlDocument();
        //创建子节点根节点
        XmlElement descendantsnode = descendantsdoc.CreateElement("root");
        XmlOperator.AddXmlElement(descendantsdoc, descendantsnode, "DefaultLoadRecordNumber", "0");//默认每页加载的记录数，0为导航方式
        XmlOperator.AddXmlElement(descendantsdoc, descendantsnode, "DefaultRecentDateNumber", "0");//默认最近提醒时间，0为全部提醒
        XmlOperator.AddXmlElement(descendantsdoc, descendantsnode, "DefaultWorkRemindPeriod", "0");//默认最近提醒页面刷新时间，0为不刷新
        XmlOperator.AddXmlElement(descendantsdoc, descendantsnode, "DefaultRemindAheadDateNumber", "7");//默认截至日期自动提醒时间
        XmlOperator.AddXmlElement(descendantsdoc, descendantsnode, "DefaultSearchTreeOpen", "0");//默认高级搜索面板是否开启——0为关闭，1为开启
        XmlOperator.AddXmlElement(descendantsdoc, descendantsnode, "DefaultAssociatePanelOpen", "0");//默认关联面板是否开启——0为关闭，1为开启
        XmlOperator.AddXmlElement(descendantsdoc, descendantsnode, "DefaultSearchPageSize", "30");//默认加载的查询记录数
        descendantsdoc.AppendChild(descendantsnode);

        if (link.GetPersonalityConfig().InsertPersonalityConfig(userID, descendantsdoc.InnerXml, out errMsg))
        {
            errMsg = "";
        }
        return errMsg;
    }

    /// <summary>
    /// 删除用户的个性化配置
    /// </summary>
    /// <param name="userID"></param>
    /// <returns></returns>
    public string DeletePersonalityConfig(string userID)
    {
        string errMsg = "";

        if (link.GetPersonalityConfig().DeletePersonalityConfig(userID, out errMsg))
        {
            errMsg = "";
        }
        return errMsg;
    }

    /// <summary>
    /// 强制更新，如果没有则先保存默认值，再保存正确值
    /// </summary>
    /// <returns></returns>
    public string UpdateForcibly(string userID, string dataXml)
    {
        string errMsg = "";

        errMsg = UpdatePersonalityConfig(userID, dataXml);
        // Any non-empty update message is treated as a missing record. If the default insert then
        // fails, the first update's message is returned. For example, a new user's update fails,
        // the insert succeeds, and the second update's result is returned.
        if (errMsg != "" && InsertDefaultConfig(userID) == "")//如果没有此记录
        {
            errMsg = UpdatePersonalityConfig(userID, dataXml);
        }

        return errMsg;
    }
}

/*
 * Builds the search-condition key used when importing from history. GetAddCondition asks the
 * import-history service for the cite-bill info of two function codes. If the first row carries an
 * additional-condition XML in the 附加条件 column, it merges that XML into the session's condition XML
 * and saves the result under a new GUID. Otherwise it returns the GUID it was given. When isGetAll
 * is set, ModifyNodeValue then raises ReaderData to the largest int under whichever key is
 * returned.
 */
using System;
using System.Web;
using System.Data;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.EMGeneral;
using MinoLix.ZalvoTra;

public class ImportHistoryPublic
{
    public static string GetAddCondition(string GUID, int OldFunCode, int sFunCode, bool isGetAll)
    {
        string EMSessionMark = GUID;
        AccessROServer ser = new AccessROServer();
        DataSet OutCiteBillInfoDS = new DataSet();
        string OutCiteBillInfo;
        string ErrMsg;
        // If this call fails, ErrMsg is ignored and the original GUID comes back unchanged.
        if (ser.GetImportHistoryDataService().GetCiteBillInfo(OldFunCode, sFunCode, out OutCiteBillInfo, out ErrMsg))
        {
            OutCiteBillInfoDS = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(OutCiteBillInfo);
            if (OutCiteBillInfoDS.Tables.Count > 0 && OutCiteBillInfoDS.Tables[0].Rows.Count > 0)
            {
                DataRow citeBillInfoDR = OutCiteBillInfoDS.Tables[0].Rows[0];
                if (!string.IsNullOrEmpty(citeBillInfoDR["附加条件"].ToString()))
                {
                    EMGeneralSer emSession = new EMGeneralSer();
                    string outinfo = string.Empty;
                    string message = string.Empty;
                    // The session XML comes back through the third argument, outinfo.
                    // ModifyNodeValue uses the same order with its variable names swapped.
                    emSession.ReadEMSessionXML(EMSessionMark, out message, out outinfo);
                    XmlDocument DocSession = new XmlDocument();
                    DocSession.LoadXml(outinfo);
                    string customCon = citeBillInfoDR["附加条件"].ToString();
                    XmlDocument customConDoc = new XmlDocument();
                    customConDoc.LoadXml(customCon);
                    XmlNodeList xmlConditionNodeList = XmlOperator.GetNodeList(customConDoc, "XMLCondition");
                    // Only the first XmlConditionGroup in the session document receives the new
                    // conditions.
                    XmlElement xmlGroup = (XmlElement)DocSession.GetElementsByTagName("XmlConditionGroup")[0];
                    foreach (XmlNode xmlNode in xmlConditionNodeList)
                    {
                        // Clones the group's first child so each added condition keeps its element
                        // name and attributes. Only the inner XML is replaced. The group must have
                        // at least one child.
                        System.Xml.XmlNode newNode = xmlGroup.ChildNodes[0];
                        System.Xml.XmlNode retNode = newNode.CloneNode(true);
                        retNode.InnerXml = xmlNode.InnerXml;
                        xmlGroup.AppendChild(retNode);
                    }

                    string newXmlCondition = DocSession.OuterXml;
                    Guid guid = System.Guid.NewGuid();
                    string conditionGUID = guid.ToString();
                    DBInsert SearchInsert = new DBInsert();
                    SearchInsert.SaveSearchConditionXml(conditionGUID, newXmlCondition);
                    // From here on, ModifyNodeValue and the caller work with the new key, not the
                    // incoming GUID.
                    EMSessionMark = conditionGUID;
                }
            }
         
        }
        if(isGetAll)
        {
            ModifyNodeValue(EMSessionMark);
        }
        return EMSessionMark;
    }

    /// <summary>
    /// 重设范围查询参数
    /// </summary>
    private static void ModifyNodeValue(string returnValue)
    {
        EMGeneralSer emSession = new EMGeneralSer();
        string message = string.Empty;
        string outinfo = string.Empty;
        emSession.ReadEMSessionXML(returnValue, out outinfo, out message);
        XmlDocument DocSession = new XmlDocument();
        DocSession.LoadXml(message);
        // Int32.MaxValue + "" gives the text "2147483647".
        XmlOperator.ModifyNodeText(DocSession, "ReaderData", Int32.MaxValue + "");
        EMUserLoginInfo EmUserLoginInfo = new EMUserLoginInfo();
        EmUserLoginInfo.UpdateEMSessionData(returnValue, DocSession.OuterXml);
    }
}

/*
 * Serves workflow requests over HTTP: the whole request body is parsed as XML, its operateType
 * element selects an action, and the matching branch calls the workflow adapter and writes a short
 * text result or a file back. The helper methods each read their own elements from the parsed
 * document and turn the adapter's outcome into a reply string. The adapter, the parameter object
 * and the outXml/errMsg out targets are instance fields shared by the branches and helpers.
 */
using System;
using System.Web;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using System.IO;
using MinoLix.OperateGUID;


public class PublicEventHandler : IHttpHandler
{
    /// <summary>
    /// Filled field by field in ExecChangeAppEmp and handed to the adapter as one parameter object.
    /// </summary>
    private WorkFlowHandleParameter WFHP;
    private WorkFlowClientAdapter wfAdapter;
    private String outXml;
    /// <summary>
    /// Receives error text from several adapter calls; only modifyMootNodePost sends it back to the
    /// client.
    /// </summary>
    private string errMsg;
    public PublicEventHandler()
    {
        WFHP = new WorkFlowHandleParameter();
        wfAdapter = new WorkFlowClientAdapter();
    }

    public bool IsReusable
    {
        get
        {
            // Returning false makes ASP.NET build a new handler per request, so the instance
            // fields above never carry values between requests.
            return false;
        }
    }

    public void ProcessRequest(HttpContext context)
    {
        HttpRequest requset = context.Request;
        HttpResponse response = context.Response;
        // The raw text is kept in recvXmlStr because InsertApplyChange forwards it unparsed, while
        // the other branches use the parsed document.
        StreamReader reader = new StreamReader(requset.InputStream);
        XmlDocument recvDoc = new XmlDocument();
        string recvXmlStr = reader.ReadToEnd();
        // LoadXml throws on a malformed body and nothing here catches it.
        recvDoc.LoadXml(recvXmlStr);
        string actType = XmlOperator.GetInnerText(recvDoc, "operateType");
        // There is no default case, so an unknown or missing operateType ends with an empty
        // response.
        switch (actType)
        {
            case "DownloadAnnex":
                string recordId = XmlOperator.GetInnerText(recvDoc, "recordId");
                //附件只给已登录的用户：会话取自页面GUID
                EMLoaderGUID loader = new EMLoaderGUID();
                loader.GUID = XmlOperator.GetInnerText(recvDoc, "GUID");
                loader.LoadGUID();
                // The && short-circuits, so the annex is not fetched unless the GUID resolves to
                // session info; if either check fails the branch writes nothing.
                if (loader.EMSessionBaseInfo != null && wfAdapter.GetAnnexByRecordId(recordId, out outXml, out errMsg))
                {
                    response.Clear();
                    response.Buffer = true;
                    System.Data.DataSet annexDs = DSXmlConvertor.GetDSFromXml(outXml);
                    // Only the first row of the first table is used; an empty result set throws
                    // here.
                    string fileName = annexDs.Tables[0].Rows[0]["附件文件名"].ToString();
                    byte[] fileByte = (byte[])annexDs.Tables[0].Rows[0]["意见附件"];
                    response.AddHeader("Content-Disposition", "attachment;filename=" + fileName);
                    response.BinaryWrite(fileByte);
                    // End stops the request right after the file bytes, so no further output is
                    // added to the download.
                    response.End();
                }
                break;
            case "UpdateChangeWorkFlow":
                string result1 = UpdateChangeWorkFlow(recvDoc);
                response.Write(result1);
                break;
            case "InsertApplyChange":
                bool result2 = wfAdapter.InsertChangeApp(recvXmlStr, out errMsg);
                // bool.ToString gives "True" or "False".
                response.Write(result2.ToString());
                break;
            case "ApplyChangeSetAfterCondition":
                string retVal = string.Empty;
                //当前审批节点的责任人员工编号
                string currUserID = XmlOperator.GetInnerText(recvDoc, "CurrentApproveUserID");
                //当前审批节点的责任岗位编号
                string currPostID = XmlOperator.GetInnerText(recvDoc, "CurrentApprovePositionID");
                //前一步审批人的员工编号，格式如：111,222,333
                string preStepApproveUserID = XmlOperator.GetInnerText(recvDoc, "PreStepApproveUser");
                //责任人的编号
                string principle = XmlOperator.GetInnerText(recvDoc, "Principle");
                // Every condition is linked with AND, so the saved condition selects employees who
                // are on the job, are not the current approver, are not in the current post, are
                // not the principal, take part in signing, and are none of the previous approvers.
                MinoLix.Util.XmlCondition.XmlConditionBuilder xmlCdtBuilder = new MinoLix.Util.XmlCondition.XmlConditionBuilder();
                //主表：所有在职人员
                xmlCdtBuilder.AppendSelCondition(1, "在职标志", MinoLix.Util.XmlCondition.EnumOperator.Equal, MinoLix.Util.XmlCondition.EnumFieldDataType.Int, MinoLix.Util.XmlCondition.EnumConditionType.Value, "1", 1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
                //主表：责任人
                xmlCdtBuilder.AppendSelCondition(1, "员工编号", MinoLix.Util.XmlCondition.EnumOperator.NotEqual, MinoLix.Util.XmlCondition.EnumFieldDataType.String, MinoLix.Util.XmlCondition.EnumConditionType.Value, currUserID, 1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
                //主表：责任人对应的职务
                xmlCdtBuilder.AppendSelCondition(1, "岗位编号", MinoLix.Util.XmlCondition.EnumOperator.NotIn, MinoLix.Util.XmlCondition.EnumFieldDataType.String, MinoLix.Util.XmlCondition.EnumConditionType.Value, currPostID, 1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
                //子表：只取参与审签的，用于过滤和审批人重名的情况
                xmlCdtBuilder.AppendSelCondition(1, "员工编号", MinoLix.Util.XmlCondition.EnumOperator.NotEqual, MinoLix.Util.XmlCondition.EnumFieldDataType.String, MinoLix.Util.XmlCondition.EnumConditionType.Value, principle, 1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
                xmlCdtBuilder.AppendSelCondition(1, "是否参与审签", MinoLix.Util.XmlCondition.EnumOperator.Equal, MinoLix.Util.XmlCondition.EnumFieldDataType.Int, MinoLix.Util.XmlCondition.EnumConditionType.Value, "1", 1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
                //主表：前一步审批人意见中的每个审批人必须过滤
                string[] userIDs = preStepApproveUserID.Split(',');
                foreach (string userid in userIDs)
                {
                    xmlCdtBuilder.AppendSelCondition(1, "员工编号", MinoLix.Util.XmlCondition.EnumOperator.NotEqual, MinoLix.Util.XmlCondition.EnumFieldDataType.String, MinoLix.Util.XmlCondition.EnumConditionType.Value, userid, 1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
                }
                // A new adapter is created here instead of the wfAdapter field; whatever the save
                // returns in retVal is written as the response.
                new WorkFlowClientAdapter().GetCommonModel().SaveXmlConditionToDB(xmlCdtBuilder.GetXmlCondition(), out retVal, out errMsg);
                response.Write(retVal);
                break;
            case "addAppStep":
                string aftermootInfoStr = addAppStep(recvDoc);
                response.Write(aftermootInfoStr);
                break;
            case "MoveAppPerson":
                response.Write(ExecChangeAppEmp(recvDoc));
                break;
            case "modifyMootNodePost":
                string result3 = modifyMootNodePost(recvDoc);
                response.Write(result3);
                break;
        }


    }
    private string UpdateChangeWorkFlow(XmlDocument doc)
    {
        // Convert.ToInt32 gives 0 for a missing element and throws on non-numeric text.
        int gnid = Convert.ToInt32(XmlOperator.GetInnerText(doc, "gnid"));
        string sourceID = XmlOperator.GetInnerText(doc, "sourceID");
        string oldWFID = XmlOperator.GetInnerText(doc, "oldWFID");
        string newWFID = XmlOperator.GetInnerText(doc, "newWFID");
        // Arguments go in the order gnid, old, new, source, unlike the order the elements are
        // read; the bool result is returned as "True" or "False".
        return wfAdapter.UpdateChangeWorkFlow(gnid,  oldWFID, newWFID, sourceID, out errMsg).ToString();
    }
    private string addAppStep(XmlDocument doc)
    {

        string wfid = XmlOperator.GetInnerText(doc, "wfid");
        int insertPostion = Convert.ToInt32(XmlOperator.GetInnerText(doc, "insertPostion"));
        string args = XmlOperator.GetInnerText(doc, "args");
        string result = "";
        string strInfo = "";
        // The adapter's strInfo is not returned to the client; the outcome is reduced to "OK" or
        // "ERRMSG".
        bool mootRtn = wfAdapter.GetWorkFlowAssistantRefer().AddWFStep(wfid, args, insertPostion, out strInfo);
        if (mootRtn)
        {
            result = "OK";
        }
        else
        {
            result = "ERRMSG";
        }
        return result;
    }
    protected string ExecChangeAppEmp(XmlDocument doc)
    {

      string strInfo = "";
      string result = "";
      // int.Parse throws if gnid is missing or not numeric.
      WFHP.GNID = int.Parse(XmlOperator.GetInnerText(doc, "gnid"));
      WFHP.PKInfo = XmlOperator.GetInnerText(doc, "sourceID");
      WFHP.PrincipalID = XmlOperator.GetInnerText(doc, "PrincipalID");
        WFHP.UserID = XmlOperator.GetInnerText(doc, "userID");
        WFHP.PostId = XmlOperator.GetInnerText(doc, "postID");
        string newUserID = XmlOperator.GetInnerText(doc, "newUserID");        
        // Replies with the literal "OK" or "errMsg"; strInfo is not sent back.
        if (wfAdapter.AfterChangeAppEmp(WFHP, newUserID, out strInfo))
        {
            result = "OK";
        }
        else
        {
            result = "errMsg";
        }
        return result;
    }

    private string modifyMootNodePost(XmlDocument doc)
    {
        string GNID = XmlOperator.GetInnerText(doc, "GNID");
        string sourceID = XmlOperator.GetInnerText(doc, "sourceID");

        string wfid = XmlOperator.GetInnerText(doc, "wfid");
        string fsid = XmlOperator.GetInnerText(doc, "fsid");
        string postIDs = XmlOperator.GetInnerText(doc, "postIDs");
        string postNames = XmlOperator.GetInnerText(doc, "postNames");
        // Trailing commas are trimmed before the call, so "P1,P2," becomes "P1,P2"; fsid must
        // parse as an int. On failure the adapter's error text is returned instead of a fixed
        // marker.
        if (wfAdapter.ModifyMootNodePostion(wfid, int.Parse(fsid), postIDs.TrimEnd(','), postNames.TrimEnd(','), GNID, sourceID, out errMsg))
        {
            return "OK";
        }
        else
        {
            return errMsg;
        }

    }
}

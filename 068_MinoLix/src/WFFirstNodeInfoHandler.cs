/*
 * Answers a request for the staff of a workflow's first node. Request values fill a
 * WorkFlowHandleParameter. When a wfModelID is given, the model-specific lookup runs; otherwise
 * the re-get lookup uses the parameter object alone. On success the staff text is stored in
 * application state under a new GUID, and an XML reply carries whether a choice is needed, that
 * GUID and the staff text. On error the reply is "error" followed by the message.
 */
using System;
using System.Web;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using System.Xml;

public class WFFirstNodeInfoHandler : IHttpHandler
{
    public bool IsReusable
    {
        get
        {
            return false;
        }
    }

    public void ProcessRequest(HttpContext context)
    {


        string result = "";
        HttpRequest req = context.Request;
        HttpResponse rsp = context.Response;
        WorkFlowHandleParameter workFlowHandleParameter = new WorkFlowHandleParameter();
        WorkFlowClientAdapter wfca = new WorkFlowClientAdapter();

        
        string wfModelID = context.Request["wfModelID"];
        // Convert.ToInt32 turns a missing GNID into 0 but throws on non-numeric text.
        workFlowHandleParameter.GNID = Convert.ToInt32(context.Request["GNID"]);
        workFlowHandleParameter.PKInfo = context.Request["PKInfo"];
        workFlowHandleParameter.UserID = context.Request["UserID"];
        workFlowHandleParameter.PrincipalID = context.Request["PrincipalID"];
        //选择人员的userId
        string firstUserID = context.Request["firstUserID"]; 

        bool bolNeedChoose = false;  //是否需要选择人员
        string strEmpInfo = string.Empty; //第一个节点的人员信息
        string errMsg = string.Empty; //出错时放入错误信息

        if (string.IsNullOrEmpty(wfModelID))
        {
            wfca.ReGetWFfirstNodeEmpInfo(workFlowHandleParameter, out bolNeedChoose, out strEmpInfo, out errMsg);
        }
        else
        {
            wfca.GetWFfirstNodeEmpInfo(wfModelID, workFlowHandleParameter.UserID, firstUserID, workFlowHandleParameter.GNID, workFlowHandleParameter.PKInfo, out bolNeedChoose, out strEmpInfo, out errMsg);
        }

        if (string.IsNullOrEmpty(errMsg))
        {
            // A new GUID per request gives a key that will not collide with other entries. The
            // client gets the key back in keyName, and this handler does not remove the entry.
            Guid keyName = Guid.NewGuid();
            string keyNameValue = keyName.ToString();
            context.Application.Set(keyNameValue,strEmpInfo);

            XmlDocument xd = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xd);
            XmlElement Popedom = xd.CreateElement("Popedom");
            xd.DocumentElement.AppendChild(Popedom);

            XmlOperator.AddXmlElement(xd, Popedom, "BolNeedChoose", bolNeedChoose.ToString());

            XmlOperator.AddXmlElement(xd, Popedom, "keyName", keyNameValue);

            XmlOperator.AddXmlElement(xd, Popedom, "StaffInfo", strEmpInfo);

            result = xd.OuterXml;


        }
        else
        {
            // No separator follows "error", so the message text comes right after that word.
            result = "error"+errMsg;
        }

        rsp.Write(result);

    }


}

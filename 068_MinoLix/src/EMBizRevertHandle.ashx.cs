/*
 * Handles XML-posted requests about replies to business records, choosing an action from the
 * ExecMode element. One action saves a reply as the session user, one sets a reply's confirm flag,
 * and one streams a reply's attachment. Each action reads its parameters from the same XmlDocument
 * and calls BusinessRevertBll. The first two write a number to the response; the download writes
 * the file bytes or a text message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.BL.BusinessRevert;
using MinoLix.Util.DS;
using System.Data.SqlClient;
using System.IO;
using MinoLix.Handler;

public class EMBizRevertHandle : HandlerBaseClass
{
    public EMBizRevertHandle()
    {
    }

    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        // The whole request body is read as XML text; an empty body returns at once with nothing
        // written to the response.
        StreamReader sr = new StreamReader(Request.InputStream);
        string xml = sr.ReadToEnd();
        if (string.IsNullOrEmpty(xml))
        {
            return;
        }
        XmlDocument xDocument = XmlOperator.Load(xml);
        string ExecMode = XmlOperator.GetInnerText(xDocument, "ExecMode");
        // An ExecMode that matches no case falls to default, so the response stays empty.
        switch (ExecMode)
        {
            case "RevertsubmitData":
                // int.Parse throws if FunId is missing or not numeric, so the request fails before
                // any data call.
                int iFunID = int.Parse(XmlOperator.GetInnerText(xDocument, "FunId"));
                string iSourceID = XmlOperator.GetInnerText(xDocument, "SourceId");
                string iRevertMan = SessionUserId(xDocument); //回复人是页面GUID会话的用户
                string iRevertMsg = XmlOperator.GetInnerText(xDocument, "revertSay");
                string fileGuid = XmlOperator.GetInnerText(xDocument, "fileGuid");
                string docName = XmlOperator.GetInnerText(xDocument, "docName");

                // The reply is stored under SessionUserId rather than any user named in the XML,
                // and the row count from the update is written back as the result.
                int resultrows = new BusinessRevertBll().UpdateRevertData(iFunID, iSourceID, iRevertMan, iRevertMsg,fileGuid, docName);
                context.Response.Write(resultrows);
                break;
            case "RevertFlag":
                int cFunID = int.Parse(XmlOperator.GetInnerText(xDocument, "FunId"));
                string cSourceID = XmlOperator.GetInnerText(xDocument, "SourceId");
                string cRevertMan = XmlOperator.GetInnerText(xDocument, "revertMan");
                string cUserId = SessionUserId(xDocument);
                //只有该回复的责任人（页面GUID会话的用户）可以确认
                var cData = new BusinessRevertBll().GetRevertData(cFunID, cSourceID, cRevertMan);
                // The confirm flag is only set when a reply row exists and its 责任人 value equals
                // the session user; otherwise 0 is written. For example, with 责任人 "u1" and session
                // user "u2", no update runs and the response is "0".
                int flag = !DataSetUtil.IsEmptyRows(cData) && cData.Tables[0].Rows[0]["责任人"].ToString() == cUserId
                    ? new BusinessRevertBll().UpdateRevertConfirmFlag(cFunID, cSourceID, cRevertMan, true) : 0;
                context.Response.Write(flag);
                break;
            case "downField":
                var downFunID = int.Parse(XmlOperator.GetInnerText(xDocument, "FunId"));
                var downSourceID = XmlOperator.GetInnerText(xDocument, "SourceId");
                var _revertMan = XmlOperator.GetInnerText(xDocument, "revertMan");
                var downUserId = SessionUserId(xDocument);

                var dataSet = new BusinessRevertBll().GetRevertData(downFunID, downSourceID, _revertMan);
                //回复附件只给回复人本人和该回复的责任人（页面GUID会话的用户）
                if (!DataSetUtil.IsEmptyRows(dataSet) && (_revertMan == downUserId || dataSet.Tables[0].Rows[0]["责任人"].ToString() == downUserId)
                    && dataSet.Tables[0].Rows[0]["回复附件"] != DBNull.Value)
                {
                    DataRow drow = dataSet.Tables[0].Rows[0];
                    // A null file name becomes an empty string, so the Content-Disposition header
                    // is still built.
                    string fileName = drow["回复文件名称"] == DBNull.Value ? "" : drow["回复文件名称"].ToString();
                    byte[] retFile = (byte[])drow["回复附件"];
                    Response.Clear();
                    Response.ClearHeaders();
                    Response.AppendHeader("Content-Disposition", "attachment;FileName=" + HttpUtility.UrlEncode(fileName));
                    Response.ContentType = "*";
                    Response.AddHeader("Content-Length", retFile.Length.ToString());
                    Response.BinaryWrite(retFile);
                    Response.Flush();
                    // Ending the response here keeps any later output from being added after the
                    // binary body.
                    Response.End();
                }
                else
                    context.Response.Write("您下载的文件是空文件！");
                break;
            default:
                break;
        }
    }
}

/*
 * Receives an XML command in the request body, reads its ExecMode element, and runs one
 * navigation-configuration action through a single Navigation_Ser instance: saving the flow
 * design, restoring settings from an Excel sheet, deleting a flow link or tab, or adding or
 * renaming a tab. Each branch answers with plain text only: a success message or the error text
 * from the service. An unrecognised or missing ExecMode writes nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using NLog;
using System.IO;
using System.Data.OleDb;

public class EMNavFlowConfigHandler : HandlerBaseClass
{
    protected void SetValue(HttpContext context)
    {
        // Only passes the context to the base class; ProcessRequest does not call it.
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        //接收参数
        StreamReader Reader = new StreamReader(Request.InputStream);
        // The whole body is read as one string because the command is sent as an XML document, not
        // as form fields.
        string requestString = Reader.ReadToEnd();

        //加载Xml文件
        XmlDocument doc = XmlOperator.Load(requestString);
        Navigation_Ser server = new Navigation_Ser();
        XmlDocument xmldoc = doc;
        // The ExecMode text chooses the branch, and the values are case-sensitive.
        switch (XmlOperator.GetInnerText(xmldoc, "ExecMode"))
        {
            case "SaveFlowDesignPage"://保存导航图
                // The outer XML keeps the NewDataSet element itself, so the service gets a
                // complete DataSet document rather than only its children.
                string DataXml = XmlOperator.GetOuterXml(xmldoc, "NewDataSet");
                string ErrMsg;
                if (server.SaveFlowControlPos(DataXml, out ErrMsg))
                {
                    // On success the service's error text is replaced, so the client always gets
                    // exactly one message.
                    ErrMsg = "保存成功!";
                }
                context.Response.Write(ErrMsg);
                break;
            case "Revivification"://还原数据
                //导入EXCEL数据
                OleDbConnection myAccessConn = new OleDbConnection();
                // The spreadsheet path is resolved against the application's file system, so the
                // file must sit in the FlowNavConfig folder one level above this handler.
                string relativePath = "../FlowNavConfig/flowconfig.xls";
                string localPath = context.Server.MapPath(relativePath);
                string filenameAndPath = localPath;
                try
                {
                    myAccessConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;";
                    myAccessConn.ConnectionString = myAccessConn.ConnectionString + "Data Source=" + filenameAndPath + ";";
                    // The Jet provider with Excel 8.0 reads the .xls workbook as a database, and
                    // the "[Sheet1$]" name selects the whole first sheet by name.
                    myAccessConn.ConnectionString += "Extended Properties=Excel 8.0;";
                    myAccessConn.Open();
                    string strSql = "select * from [Sheet1$]";
                    OleDbDataAdapter myAccessCommand = new OleDbDataAdapter(strSql, myAccessConn);
                    DataSet ds = new DataSet();
                    myAccessCommand.Fill(ds);
                    string strErr;
                    // The sheet rows are passed on as DataSet XML, so the service receives the
                    // same shape of data as the other save paths.
                    if (server.ResumeNavConfig(ds.GetXml(), out strErr))
                    {
                        context.Response.Write("还原成功!");
                    }
                    else
                    {
                        context.Response.Write(strErr);
                    }
                    myAccessConn.Close();
                }
                catch (Exception ex)
                {
                    // Any failure in opening, reading or restoring is reported to the client as
                    // the exception message.
                    context.Response.Write(ex.Message);
                }
                break;
            case "DeleteFlowFun": //删除业务链接
                string strFunID = XmlOperator.GetInnerText(xmldoc, "KeyVal");
                string strErr1;
                // KeyVal must be an integer; a non-numeric value makes int.Parse throw, and this
                // branch has no catch.
                if (server.DeleteFlowControlPos(int.Parse(strFunID), out strErr1))
                {
                    context.Response.Write("删除成功！");
                    break;
                }
                else
                {
                    context.Response.Write(strErr1);
                    break;
                }
            case "DeleteFlowTab": //删除导航页签
                //1.先检查该页签下是否有导航图存在，如果没有，就可以删除，有的话就不能删除
                string strTabID = XmlOperator.GetInnerText(xmldoc, "KeyVal");
                DataSet ds2 = null;
                string tempResult1;
                string strError2;
                // A tab may be deleted only when it holds no flow diagrams, so the controls under
                // it are fetched first; if that lookup fails, its error is returned and nothing is
                // deleted.
                if (server.GetFlowControlByTabId(int.Parse(strTabID), out tempResult1, out strError2))
                {
                    ds2 = DSXmlConvertor.GetDSFromXml(tempResult1);
                    // For example, if the tab still has two diagram rows, the delete is refused
                    // with a message.
                    if (!DataSetUtil.IsEmptyRows(ds2))
                    {
                        context.Response.Write("删除失败，此页签已经有导航图！");
                        break;
                    }
                    else
                    {
                        if (server.DeleteFlowTab(strTabID, out strError2))
                        {
                            context.Response.Write("删除成功!");
                            break;
                        }
                        else
                        {
                            context.Response.Write("删除失败！");
                            break;
                        }
                    }
                }
                else
                {
                    context.Response.Write(strError2);
                    break;
                }
            case "SaveFlowTab": //添加和修改页签
                string strName = XmlOperator.GetInnerText(xmldoc, "KeyVal");
                string strType = XmlOperator.GetInnerText(xmldoc, "OpenType");
                string strID = XmlOperator.GetInnerText(xmldoc, "TabID");
                string strError;
                // Only the exact value "Add" creates a tab; any other OpenType updates the tab
                // named by TabID.
                if (strType == "Add")
                {
                    context.Response.Write(server.SaveFlowTab(strName, out strError));
                }
                else
                {
                    context.Response.Write(server.UpdateFlowTab(strName, strID, out strError));
                }
                break;
            default:
                break;
        }
    }
}

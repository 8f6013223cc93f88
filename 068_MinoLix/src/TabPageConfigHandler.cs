/*
 * Handles an HTTP request whose body is XML and adds, edits or deletes a tab-sheet configuration
 * through AccessROServer. ProcessRequest reads the request fields and runs the operation named by
 * OpenMode. It then writes reVal to the response: "0" on success, "1" when an add finds an
 * existing tab, "2" when a delete is blocked by dependent input-UI rows. A failed service call or
 * an unknown mode leaves reVal unassigned.
 */
using System;
using System.Linq;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using System.Data;
using MinoLix.DataBaseClient;
/// <summary>
///自定义选项卡配置的处理程序
/// </summary>
public class TabPageConfigHandler:HandlerBaseClass
{
    private AccessROServer link;
    private string ErrMsg;
    private string outXml;
    private string reVal;//返回字符串 0通过1重复2子对象中有记录
    /// <summary>
    /// Http一般处理程序类的入口
    /// </summary>
    /// <param name="context"></param>
    public override void ProcessRequest(System.Web.HttpContext context)
    {
        System.Web.HttpRequest Request = context.Request;
        System.Web.HttpResponse Response = context.Response;
        System.Web.HttpApplicationState Application = context.Application;


        System.IO.StreamReader Loader = new System.IO.StreamReader(Request.InputStream);
        string strInXml = Loader.ReadToEnd();

        XmlDocument inXMLDoc = XmlOperator.Load(strInXml);

        link = new AccessROServer();
        string EMGNID = XmlOperator.GetInnerText(inXMLDoc, "EMGNID");
        string TabeSheetType = XmlOperator.GetInnerText(inXMLDoc, "TabeSheetType");
        string TabSheetID = XmlOperator.GetInnerText(inXMLDoc, "TabSheetID");
        // The outer XML of the Table element is passed on unchanged as the record data for Add and
        // Edit.
        string strDataXml = XmlOperator.GetOuterXml(inXMLDoc, "Table");
        string ID = XmlOperator.GetInnerText(inXMLDoc, "ID");
        string OPMode = XmlOperator.GetInnerText(inXMLDoc, "OpenMode");
        // Any other OpenMode value runs no operation.
        switch (OPMode)
        {
            case "Add":
                Add(EMGNID, TabeSheetType, TabSheetID, strDataXml);
                break;
            case "Edit":
                Edit(strDataXml, ID);
                break;
            case "Delete":
                Delete(TabeSheetType, ID);
                break;
        }
        Response.Write(reVal);
    }
    private void Delete(string TabeSheetType, string ID)
    {
        // The delete first looks up the record's EMGNID and TabSheetID, then lists input-UI rows
        // for that pair. It deletes only when that list is empty; otherwise it reports "2". A
        // record that cannot be found leaves reVal unassigned.
        if (link.GetTabSheetConfig().GetTabSheetIDAndGNID(ID, out outXml, out ErrMsg))
        {
            DataSet ds = OperateDataSet.ToDataSet(outXml);
            if (ds.Tables[0].Rows.Count > 0)
            {
                int EMGNID = Convert.ToInt32(ds.Tables[0].Rows[0]["EMGNID"]);
                string TabSheetID = ds.Tables[0].Rows[0]["TabSheetID"].ToString();
                if (link.GetTabSheetConfig().GetInputUIID(EMGNID,TabSheetID, out outXml, out ErrMsg))
                {
                    ds=OperateDataSet.ToDataSet(outXml);
                    if (ds.Tables[0].Rows.Count <= 0)
                    {
                        if (link.GetTabSheetConfig().DeleteTabSheet(ID, out ErrMsg))
                            reVal = "0";
                    }
                    else
                        reVal = "2";
                }
            }
        }
    }
    private void Edit(string strDataXml, string ID)
    {
        // The update is applied without any duplicate check.
        if (link.GetTabSheetConfig().UpdateTabSheet(ID, strDataXml, out ErrMsg))
        {
            reVal = "0";
        }
    }
    private void Add(string EMGNID, string TabeSheetType, string TabSheetID, string strDataXml)
    {
        string TabId;
        // Convert.ToInt32 throws on non-numeric EMGNID text. A lookup that returns an empty tab ID
        // means no tab exists yet for this function, type and sheet, so the insert proceeds;
        // otherwise "1" is reported.
        if (link.GetTabSheetConfig().GetTabSheetID(Convert.ToInt32(EMGNID), TabeSheetType, TabSheetID, out TabId, out ErrMsg))
        {
            if (string.IsNullOrEmpty(TabId))
            {
                if (link.GetTabSheetConfig().InsertTablSheet(strDataXml, out ErrMsg))
                {
                    reVal = "0";
                }

            }
            else
            {
                reVal = "1";
            }
        }
    }
}

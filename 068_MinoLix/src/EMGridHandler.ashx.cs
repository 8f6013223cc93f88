/*
 * Serves paged grid HTML for an HTTP handler. ProcessRequest takes a GUID from the request and an
 * XML command from the body, and only the ExecMode GetEMGridData is acted on. GetGridData uses the
 * stored _GUID to read session XML through EMGeneralSer, copies its FunCode, KeyField, CurrentUser
 * and ViewName into a DCGridViewImpl_EMGrid, and asks it for one page of data. UseEMGrid then
 * renders that DataSet with an EMGrid control and writes the table HTML to the response.
 */
using System.Web;
using System.Data;
using System.IO;
using System.Xml;
using MinoLix.Util.Xml;

using MinoLix.Util.DS;
using DevExpress.Web;
using System.Data.SqlClient;

using MilaVan;
using System.Data.Common;
using Newtonsoft.Json;

public class EMGridHandler : MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// Set in ProcessRequest before GetGridData runs, and read there both as the session key and as
    /// SearchGUID.
    /// </summary>
    string _GUID;
    public EMGridHandler()
    {

    }
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest _HttpRequest = context.Request;
        HttpResponse _HttpResponse = context.Response;
        HttpApplicationState _HttpApplication = context.Application;
        // The indexer searches query string, form, cookies and server variables; if GUID is in
        // none of them, ToString throws before anything is written.
        _GUID = _HttpRequest["GUID"].ToString();

        StreamReader StreamRead = new StreamReader(_HttpRequest.InputStream);
        string xmlAcrossStr = StreamRead.ReadToEnd();
         
        XmlDocument xmlAcross = XmlOperator.Load(xmlAcrossStr);
        string ExecMode = XmlOperator.GetInnerText(xmlAcross, "ExecMode");
        switch (ExecMode)
        {
            case "GetEMGridData":
                // These int.Parse calls are outside any try block, so a missing or non-numeric
                // value ends the request with an exception.
                int CurrentPage = int.Parse(XmlOperator.GetInnerText(xmlAcross, "CurrentPage"));
                int GridWidth = int.Parse(XmlOperator.GetInnerText(xmlAcross, "GridWidth"));//网格宽度
                int GridHeight = int.Parse(XmlOperator.GetInnerText(xmlAcross, "GridHeight"));//网格高度
                int PageCount = 1;
                string ClientId = XmlOperator.GetInnerText(xmlAcross, "ClientId");
                // PageCount starts at 1 and is overwritten by the out parameter.
                DataSet dsGridData = GetGridData(CurrentPage, out PageCount);
                
                // Null here means GetGridData caught an exception, and the client then receives an
                // empty body.
                if (dsGridData != null)
                {
                    UseEMGrid(context, dsGridData, GridWidth, GridHeight, PageCount, ClientId);
                }
                else
                {
                    _HttpResponse.Write("");
                }

                break;
            // Any other ExecMode writes nothing to the response.
            default:
                break;
        }
    }

    /// <summary>
    /// 获取Grid数据
    /// </summary>
    private DataSet GetGridData(int curPage, out int PageCount)
    {
        // Assigned first because an out parameter must be set even when the catch path returns
        // null.
        PageCount = 1;
        try
        {
            int iFunCode;
            string KeyFieldName;
            string sUserID;
            string sViewName;
            
            DCGridViewImpl_EMGrid dcGridViewImpl = new DCGridViewImpl_EMGrid();
            MinoLix.EMGeneral.EMGeneralSer ser = new MinoLix.EMGeneral.EMGeneralSer();
            string xml = string.Empty;
            string tmpGUID = string.Empty;
            // The first out value, tmpGUID, is not used; only the XML text matters.
            ser.ReadEMSessionXML(_GUID, out tmpGUID, out xml);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            iFunCode = int.Parse(XmlOperator.GetInnerText(xmlDoc, "FunCode"));
            KeyFieldName = XmlOperator.GetInnerText(xmlDoc, "KeyField");
            sUserID = XmlOperator.GetInnerText(xmlDoc, "CurrentUser");
            sViewName = XmlOperator.GetInnerText(xmlDoc, "ViewName");

            dcGridViewImpl.iFunCode = iFunCode;
            dcGridViewImpl.KeyFieldName = KeyFieldName;
            dcGridViewImpl.sUserID = sUserID;
            dcGridViewImpl.ViewName = sViewName;
            dcGridViewImpl.SearchGUID = _GUID;
            return dcGridViewImpl.GetGridData(curPage, out PageCount);
        }
        catch
        {
            // Every failure, including bad session XML or a non-numeric FunCode, collapses into
            // null.
            return null;
        }
    }


    /// <summary>
    /// 使用EMGrid控件
    /// </summary>
    private void UseEMGrid(HttpContext context, DataSet ds, int gridWidth, int gridh, int PageCount, string ClientId)
    {

        MilaVan.EMGrid grid = new MilaVan.EMGrid();
        grid.ID = ClientId;
        grid.ClientInstanceName = ClientId;

        grid.SourceData = ds;
        grid.Width = gridWidth;
        grid.ContentHeight = gridh;
        // A read-only grid with double-click handling and alternating row shading.
        grid.IsEditGrid = false;
        grid.IsAppendDbClick = true;
        grid.ZebraCrossing = true;
        grid.PageCount = PageCount;

        grid.Create();
        // Output includes the page count so the client can build paging.
        context.Response.Write(grid.GetContentTableHtmlWithPageCount());
    }
}

using System.Web;
using System.Data;
using System.IO;
using System.Xml;
using MinoLix.Util.Xml;

using MinoLix.Biz.DCViewDataGridView;
using MinoLix.Biz.EMDataGridViewImpl.EMDataGridView;
using MinoLix.DBAccess.BO.EMDataGridView;
using MinoLix.Biz.EMDataGridViewImpl.Model;
using MinoLix.Biz.EMDataGridViewImpl.EMDataGridView.DAL;
using MinoLix.Util.DS;
using MinoLix.Biz.DCViewDataGridView.Interface;
using MinoLix.Biz.DCViewDataGridView.COOP;
using DevExpress.Web;
using MinoLix.Biz.DCViewDataGridView.Model;
using MinoLix.Biz.EMDataGridViewImpl.EMDataGridView.View.BO.Enum;
using MinoLix.Biz.EMGridModelVindicate.COOP.EntityClass;
using System.Data.SqlClient;
using MinoLix.BL.DCViewManager.model;
using MinoLix.Biz.DcViewRow;
using MinoLix.Biz.DcViewRow.DAL;
using MinoLix.Biz.DockingLayout.COOP.EntityClass;
using MinoLix.Exception;
using MinoLix.Biz.DocNumbering.COOP.EntityClass;
using MinoLix.Biz.ApplicationPromnt.Distribution.COOP.EntityClass;
using MinoLix.Biz.LongTextService.COOP.EntityClass;
using MinoLix.Biz.DCViewSource.Cache.COOP.EntityClass;
using MinoLix.Biz.StatRuleTransmit.COOP.EntityClass;
using MinoLix.Biz.EMDataMigrate.COOP.EntityClass;
using MinoLix.BL.EMDictEdit.Interface.DetailSource;
using MinoLix.Biz.PrintByTemplate.COOP.EntityClass;
using MinoLix.BL.Flow;
using MinoLix.Biz.EMFlow.Interface.EmWorkFlowOp;
using MinoLix.BL.FieldOperation.EntityBiz;

using MilaVan;
using EMRelationHelper;
using System.Data.Common;
using Newtonsoft.Json;

public class EMGridHandler : MinoLix.Handler.HandlerBaseClass
{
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
        _GUID = _HttpRequest["GUID"].ToString();

        StreamReader StreamRead = new StreamReader(_HttpRequest.InputStream);
        string xmlAcrossStr = StreamRead.ReadToEnd();
         
        XmlDocument xmlAcross = XmlOperator.Load(xmlAcrossStr);
        string ExecMode = XmlOperator.GetInnerText(xmlAcross, "ExecMode");
        switch (ExecMode)
        {
            case "GetEMGridData":
                int CurrentPage = int.Parse(XmlOperator.GetInnerText(xmlAcross, "CurrentPage"));
                int GridWidth = int.Parse(XmlOperator.GetInnerText(xmlAcross, "GridWidth"));//网格宽度
                int GridHeight = int.Parse(XmlOperator.GetInnerText(xmlAcross, "GridHeight"));//网格高度
                int PageCount = 1;
                string ClientId = XmlOperator.GetInnerText(xmlAcross, "ClientId");
                DataSet dsGridData = GetGridData(CurrentPage, out PageCount);
                
                if (dsGridData != null)
                {
                    UseEMGrid(context, dsGridData, GridWidth, GridHeight, PageCount, ClientId);
                }
                else
                {
                    _HttpResponse.Write("");
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 获取Grid数据
    /// </summary>
    private DataSet GetGridData(int curPage, out int PageCount)
    {
        PageCount = 1;
        try
        {
            int iFunCode;
            string KeyFieldName;
            string sUserID;
            string sViewName;
            
            MinoLix.Biz.DCViewDataGridView.Interface.DCGridViewImpl_EMGrid dcGridViewImpl = new MinoLix.Biz.DCViewDataGridView.Interface.DCGridViewImpl_EMGrid();
            MinoLix.EMGeneral.EMGeneralSer ser = new MinoLix.EMGeneral.EMGeneralSer();
            string xml = string.Empty;
            string tmpGUID = string.Empty;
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
            DataSet ds = dcGridViewImpl.GetGridData(curPage, out PageCount);
            return ds;
        }
        catch
        {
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
        grid.IsEditGrid = false;
        grid.IsAppendDbClick = true;
        grid.ZebraCrossing = true;
        grid.PageCount = PageCount;

        grid.Create();
        context.Response.Write(grid.GetContentTableHtmlWithPageCount());
    }
}

/*
 * Produces a printable report for one source record and works out the user's print and export
 * rights for the function. Page_Load copies the request's XML parameters into fields, and
 * GetReportData packs several of them into an XML document. GetReportData then calls the one
 * EMReportServer method that matches the report kind and either redirects to the produced file or
 * reads its text into strReportDataXml. Afterwards the session's cached permission entry for the
 * function sets strIsPrint and strIsExportDoc.
 */
using System;
using System.Web;
using System.Xml;

using MinoLix.Util.Xml;

using System.IO;

public partial class AlviNo_OtherModule_OutPutReport_ReportForm : EMSessionPage
{
    public string strFlowCode = "";
    public string strSourceID = "";
    public string strReportMode = "";
    public string strFunCode = "";
    public string strGUID = "";
    public string strTempletReport = "";
    public string strUserID = "";
    public string strReportDataXml;
    public string strErrMsg;
    /// <summary>
    /// Both flags stay "false" unless the permission lookup below finds the function and sets them.
    /// </summary>
    public string strIsPrint = "false";
    public string strIsExportDoc = "false";
    public string strReportType = "";
    public string OutFileType;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        strGUID = GUID;
        Title = "打印报表";
        strReportMode = XmlParam.GetParamValue("ReportKind");
        strFunCode = XmlParam.GetParamValue("FunCode");//功能号
        strSourceID = XmlParam.GetParamValue("SourceID");
        strFlowCode = XmlParam.GetParamValue("FlowCode");
        strTempletReport = XmlParam.GetParamValue("TempletReport");
        OutFileType = XmlParam.GetParamValue("ReportType");
        // Must run after the parameter fields are filled, because CreateXml and the server call
        // read them.
        GetReportData();
        EMDataCache.EMClientDataCache localDataCache = new EMDataCache.EMClientDataCache();
        localDataCache.DataCacheContainer = this.Application;
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.PopedomOperate> cachedItems = null;
        // Permissions are cached in the Application object under "Popedom" plus the session id; if
        // none are found, both flags stay "false".
        localDataCache.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + EMSessionID, out cachedItems);
        if (cachedItems == null)
        {
            strIsExportDoc = "false";
            return;
        }
        // The search uses int.Parse on FunCode, so a missing or non-numeric function code throws
        // here.
        MinoLix.EMData.PopedomOperate cont = cachedItems.FindFirst("FunctionID", int.Parse(strFunCode));
        if (cont == null)
        {
            strIsExportDoc = "false";
            return;
        }
        // The two flags are independent: OutputForm allows export and PrintApplicationForm allows
        // printing.
        if (cont.OutputForm)
            strIsExportDoc = "true";
        if (cont.PrintApplicationForm)
            strIsPrint = "true";
    }

    /// <summary>
    /// Builds a declaration and a Root element whose children carry the function, login user,
    /// station, template and source id. The station value is the Application entry "Post_" plus the
    /// current user id, and it throws if that entry is absent.
    /// </summary>
    private void CreateXml(XmlDocument AXMLDoc)
    {
        XmlDeclaration xmlDec = AXMLDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
        // The declaration is prepended before Root is appended, so it ends up ahead of the root
        // element.
        AXMLDoc.PrependChild(xmlDec);
        XmlElement root = AXMLDoc.CreateElement("Root");
        AXMLDoc.AppendChild(root);
        XmlOperator.AddXmlElement(AXMLDoc, root, "GNID", strFunCode);
        XmlOperator.AddXmlElement(AXMLDoc, root, "LoginUserID", UserID);
        XmlOperator.AddXmlElement(AXMLDoc, root, "UserStationID", Application["Post_" + EMSessionBaseInfo.CurrentUserID].ToString());
        XmlOperator.AddXmlElement(AXMLDoc, root, "ReportTemplateID", strTempletReport);
        XmlOperator.AddXmlElement(AXMLDoc, root, "SourceID", strSourceID);
    }

    /// <summary>
    /// 获得报表类型
    /// </summary>
    /// <returns></returns>
    private int GetReportFormat()
    {
        // The match is case-sensitive: "PDF" gives 1 and "HTML" gives 2, while "pdf", null or any
        // other value gives 0.
        switch (OutFileType)
        {
            case "PDF":
                return 1;
            case "HTML":
                return 2;
            default:
                return 0;
        }
    }

    #region 获取打印报表方法
    /// <summary>
    /// 获取打印报表方法
    /// </summary>
    private void GetReportData()
    {
        MinoLix.EMReport.EMReportServer server = new MinoLix.EMReport.EMReportServer();
        XmlDocument xmlDoc = new XmlDocument();
        CreateXml(xmlDoc);
        bool showTask = false;
        string xmlValue = xmlDoc.InnerXml;
        // A report kind outside these four calls no server method, which leaves strReportDataXml
        // null for the step below.
        switch (strReportMode)
        {
            //1.自由表与值的输出
            case "FreeWorkFlowRecord":
                server.OpenBSFreeWFRep(xmlValue, showTask, GetReportFormat(), out strReportDataXml, out strErrMsg);
                break;
            //2.主控制与明细表的输出
            case "MainControl":
                server.OpenBSDataControllerRep(xmlValue, showTask, strGUID, GetReportFormat(), out strReportDataXml, out strErrMsg);
                break;
            //3.单据间的数据转换输出
            case "SingleRecord":
                server.OpenBSDataVindicatorRep(xmlValue, showTask, GetReportFormat(), out strReportDataXml, out strErrMsg);
                break;
            //4.固定流程输出
            case "FixedWorkFlow":
                server.OpenBSFixedWFRep(xmlValue, strFlowCode, showTask, GetReportFormat(), out strReportDataXml, out strErrMsg);
                break;
        }
        try
        {
            // Uses the same case-sensitive test as GetReportFormat, so the redirect and the
            // requested format agree.
            if (this.OutFileType == "PDF" || this.OutFileType == "HTML")
            {
                this.Response.Redirect("../../Server/" + strReportDataXml);
            }
            else
            {
                // The file's text replaces its name in strReportDataXml, and the file is then
                // deleted, so each generated file is read once.
                string strFile = HttpRuntime.AppDomainAppPath + @"Server\" + this.strReportDataXml;
                this.strReportDataXml = File.ReadAllText(strFile);
                File.Delete(strFile);
            }
        }
        catch (Exception ex)
        {
            // Failures are only logged at debug level and are not rethrown, so the page renders
            // with whatever strReportDataXml holds.
            this.Logger.Debug(ex);
        }
    }
    #endregion
}

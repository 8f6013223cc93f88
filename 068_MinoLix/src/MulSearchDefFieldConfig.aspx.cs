/*
 * ASP.NET page that renders a checkbox grid of view fields so a function module's multi-field
 * search can be configured. Page_Load gets remote service proxies, points the client cache at
 * Application state, and reads the page size and the funId parameter in "code-name" form. It then
 * looks up the module's data view name, loads localized labels and calls CreateUI.
 * GetSearchViewFieldList merges three sources: schema columns from the config service, captions
 * from the cached view-find config, and the saved configuration, which decides which boxes start
 * checked.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ContractMgrService.ROService.FunModuleMulSearchDefField;
using ContractMgrService.ROService.Configuration;
using MinoLix.Util.Xml;
using MinoLix.Util;
using System.Text;

public partial class WebPage_FunModuleMulSearchDefField_MulSearchDefFieldConfig : EMSessionPage
{
    public string strViewName = "";
    public string strFormTitle = "";
    public string strcmdSaveTitle = "";
    public string strcmdSaveName = "";
    public string strcmdCloseName = "";
    public string strcmdCloseTitle = "";
    public string strFieldName="";
    public string stryunsuanName="";
    public string strcmdCreateName="";
    public string strcmdCreateTitle="";
    public string strUserCode = "";
    public string strFunCode = "";
    public string strFunName = "";
    public string strAlertInfo;

    /// <summary>
    /// Created in Page_Load and used again in GetSearchViewFieldList to obtain the second service,
    /// so it must be set before that method runs.
    /// </summary>
    private AccessROServer aRos;

    private ContractMgrService.ROService.FunModuleMulSearchDefField.IFunModuleMulSearchDefFieldService link;
    private ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer.IMulQueryFieldConfigService slink;
    private EMDataCache.EMClientDataCache ClientData;

    public string SaveSuccess = "";
    public string SaveFalute = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        aRos = new AccessROServer();
        link = aRos.GetFunModuleMulSearchDefFieldService();
        ClientData = new EMDataCache.EMClientDataCache();
        ClientData.DataCacheContainer = this.Application;
        string aGUID = Request.QueryString["GUID"];
        GUID = aGUID;
        base.Page_Load(sender, e);

        // int.Parse throws if the pageH or pageW parameter is missing or not numeric. The field
        // area is drawn 30 px shorter than the page height.
        PageHeight = int.Parse(XmlParam.GetParamValue("pageH"));
        PageWidth = int.Parse(XmlParam.GetParamValue("pageW"));
        this.div_ControlXml.Style.Add("height", (PageHeight - 30).ToString() + "px");

        this.hidGUID.Value = this.GUID;

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> strLanguage = this.UILanguageEntity;
        // Both out arguments point at one field, so only one of the two returned values survives
        // in strAlertInfo.
        GetEMLanguage(950, out strAlertInfo, out strAlertInfo);

        // funId must contain a '-'. Part 0 is the numeric function code and part 1 the name, so a
        // value without '-' makes index 1 throw.
        strFunCode = XmlParam.GetParamValue("funId").Split('-')[0];
        strFunName = XmlParam.GetParamValue("funId").Split('-')[1];
        // The module found by function code supplies DataViewName, which CreateUI uses as the
        // table name for the schema request.
        MinoLix.EMData.SysModuleList model = ClientData.SysModuleList.SelectEntitySet("FunctionID", int.Parse(strFunCode)).FindFirst("FunctionID", int.Parse(strFunCode));
        strViewName = model.DataViewName;
        string language = this.EMSessionBaseInfo.Language;
        SetButtonTitleAndButtonName(language);
        CreateUI(strViewName, language, int.Parse(strFunCode));
    }



 
    //按语言设置页面上的标题和按钮描述

    private void SetButtonTitleAndButtonName(string Language)
    {
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> strLanguage = this.UILanguageEntity;
        GetEMLanguage(239, out strFormTitle, out strFormTitle);
        GetEMLanguage(101, out strcmdSaveName, out strcmdSaveTitle);
        GetEMLanguage(124, out strcmdCloseName, out strcmdCloseTitle);
        GetEMLanguage(201, out strcmdCreateName, out strcmdCreateTitle);
        GetEMLanguage(195, out strFieldName, out strFieldName);
        GetEMLanguage(200, out stryunsuanName, out  stryunsuanName);
        GetEMLanguage(211, out SaveSuccess, out  SaveSuccess);
        GetEMLanguage(616, out SaveFalute, out SaveFalute);
    }
    //动态创建界面
    private void CreateUI(string TableName, string strLanguage, int iFunCode)
    {

        string strHtml;
        string strErrMsg;


        // On failure the div is left unchanged and strErrMsg is not shown anywhere.
        if (GetSearchViewFieldList(TableName, iFunCode, strLanguage, out strHtml, out strErrMsg))
        {
            this.div_ControlXml.InnerHtml = strHtml;
        }
    }


    //获取快速查询界面配置的方法
    public bool GetSearchViewFieldList(string TableName, int iFunCode, string strLanguage, out string strDataXml, out string strErrMsg)
    {
        strDataXml = "";
        strErrMsg = "";
        bool blnRet = false;
        slink = aRos.GetIMulQueryFieldConfigService();
        int iDataPower = -1;


        try
        {
            // Rows are filtered by GNID equal to the function code. They give per-language
            // captions keyed by the 字段名称 column.
            DataSet dsField = ClientData.SysBaseViewFindConfig.
                SelectEntitySet("GNID", iFunCode).
                ToDataSet();


            string strMsg;
            //读取已存在的配置数据
            DataSet dsOld = new DataSet();
            string strXml0;
            // If GetConfig fails, dsOld keeps no tables. The later dsOld.Tables[0] then throws,
            // and the outer catch returns false with that exception's message.
            if (link.GetConfig(iFunCode, out strXml0, out strMsg))
            {
                dsOld = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml0);
            }
            else
            {
                blnRet = false;
                strErrMsg = strMsg;

            }
            DataSet dsSchema = new DataSet();
            string strXml;
            if (slink.GetSchema(TableName, out strXml, out strMsg))
            {
                dsSchema = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=\"0\" style=\"width:100%;  padding-left:30px;\">");
            int i = 0;
            // Fields come from the schema's columns, not its rows, so the grid shows one entry per
            // column of the view.
            for (int j = 0; j < dsSchema.Tables[0].Columns.Count; j++)
            {
                string strFieldname = dsSchema.Tables[0].Columns[j].ColumnName;
                try
                {
                    DataColumn[] datacolumn = new DataColumn[1];
                    datacolumn[0] = dsSchema.Tables[0].Columns[strFieldname];
                    int len = dsSchema.Tables[0].Columns[strFieldname].MaxLength;
                    // Columns reporting Int32.MaxValue as MaxLength are skipped. If reading the
                    // column throws, the empty catch lets the field be rendered anyway.
                    if (len == Int32.MaxValue)
                    {
                        continue;
                    }
                    iDataPower++;
                }
                catch { }

                string strWhere = "SearchField='" + strFieldname + "'";
                DataRow[] drsOld = dsOld.Tables[0].Select(strWhere);
                DataRow[] drs = dsField.Tables[0].Select("字段名称='" + strFieldname + "'");
                bool isFind = false;
                if (drs.Length > 0)
                {
                    isFind = true;
                }
                // The caption is read from the column named after the session language code.
                // Fields without a config row fall back to the raw column name.
                string strCaption = isFind ? drs[0][strLanguage].ToString() : strFieldname;

                // Four fields per table row: i = 0 opens the first row and i = 3 closes it. i
                // counts only rendered fields, so skipped columns do not leave gaps.
                if (i % 4 == 0) sb.Append("<tr>");

                sb.Append("<td style=\"width:20px;\">");
                // A field starts checked only when the saved configuration has a row whose
                // SearchField equals this column name.
                if (drsOld.Length == 0)
                {
                    sb.Append("<input type='checkbox' name='chkName'style=\"width:20px;\" title=\"" + strCaption + "\"/>");
                }
                else
                {
                    sb.Append("<input type='checkbox' name='chkName' style=\"width:20px;\" title=\"" + strCaption + "\" checked/>");
                }
                sb.Append("</td>");
                sb.Append("<td>");
                sb.Append(strCaption);
                sb.Append("</td>");

                if ((i + 1) % 4 == 0) sb.Append("</tr>");//匹配前面的4个td

                i++;
            }
            sb.Append("</table>");
            strDataXml = sb.ToString();
            blnRet = true;
        }
        catch (Exception ex)
        {
            strErrMsg = ex.Message;
        }
        return blnRet;
    }
}

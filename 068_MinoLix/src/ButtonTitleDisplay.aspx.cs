/*
 * Shows a paged grid of button title configuration records, with the column captions translated
 * into the session language. Page_Load runs the base session setup, reads the grid dimensions from
 * the XML parameters, fills the grid through BindData and then localizes the page title. Any
 * exception in these steps is reported to the browser as an alert instead of an error page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;

using MinoLix;

public partial class AlviNo_OtherModule_ConfigButtonDisplayTitle_ButtonTitleDisplay : EMSessionPage
{
    public string pageCout = "4";
    public int EMGWidth;
    public int EMGHeight;
    public string titleText = "配置页面按钮显示标题";
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            EMGHeight = int.Parse(XmlParam.GetParamValue("EMGHeight"));
            EMGWidth = int.Parse(XmlParam.GetParamValue("EMGWidth"));
            BindData(Language);
            InitializationLanguage();

        }
        catch (Exception err)
        {
            Response.Write("<script>window.alert('" + err.Message + "');</script>");
        }
      
    }

    private void BindData(string language) {

        AccessROServer serve = new AccessROServer();

        DataSet dsButtonData = new DataSet();
        DataSet dsLanguageData = new DataSet();
        int cout;
        string buttonDataXml;
        string primaryKeyValue;
        // Only the first page is requested. cout receives the page count that the grid later
        // shows, and the XML is converted only when the call reports success.
        if (serve.GetButtonTileConfig().LoadPagination(1, out cout, out buttonDataXml, out primaryKeyValue))
        {
            dsButtonData = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(buttonDataXml);//读取Load Xml转化为DataSet

        }

        string langDataXml;
        string Prikeyvalue;
        if (serve.GetPublicService().TranslateFieldName(language, "EMUILanguage", out langDataXml, out Prikeyvalue))
        {
            dsLanguageData = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(langDataXml);//读取Load Xml转化为DataSet

            // The last two columns are skipped and keep their default captions, so with five
            // columns only indices 0 to 2 are relabeled. Each relabeled column name must appear as
            // a FieldName row in the translation table.
            for (int i = 0; i < dsButtonData.Tables[0].Columns.Count - 2; i++)
            {
                dsButtonData.Tables[0].Columns[i].Caption = dsLanguageData.Tables[0].Select("FieldName='" + dsButtonData.Tables[0].Columns[i].ColumnName + "'")[0]["FieldCaption"].ToString();
            }
        }

       
        //现实网格数据
        WebEMGrid1.PageCount = cout;
        WebEMGrid1.EMGridID = "grd";
        WebEMGrid1.ClientInstanceName = "grd";
        WebEMGrid1.GridWidth = EMGWidth;
        // The grid body is 60 pixels shorter than the configured height, so a height of 500 gives
        // 440.
        WebEMGrid1.GridHeight = EMGHeight - 60;
        WebEMGrid1.EMGridDataSet = dsButtonData;
        WebEMGrid1.ClientScript = ClientScript;
        WebEMGrid1.KeyFieldName = EMModuleInfo.KeyField;
       
    }
    protected void InitializationLanguage()
    {
        // The same field is passed for both outputs, so the page title holds a single text.
        GetEMLanguageRef(761, ref titleText, ref titleText);
    }
   
}

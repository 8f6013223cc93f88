/*
 * Renders a draft for filling in. The did value is resolved to its template through GetHTDraft.
 * The template's paper width and margins, converted to points, size a bordered div. The draft
 * content from GetContraftDraftItem, fetched with the opentype query value, goes inside that div,
 * or the error text replaces it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using MinoLix.FormatDraft;
using System.Data;
using System.Xml;
using System.Data.OleDb;


public partial class WebPage_FormatHTDraft_FillDraft : EMFormatDraft
{
    public string DraftString = "";
    public string Did = "";
    public string Tid = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string openType = Request.QueryString["opentype"];
        AccessROServer ds = new AccessROServer();
        IContractItemService draftitem = ds.GetItemServer();
        Did = Request.QueryString["did"].ToString();
        IContractTemplateService template = ds.GetTemplateServer();

        string erroMsg = "";
        string returnVal = "";

        // These stay 0 when the template lookup fails, leaving the div with no padding and a 0pt
        // width.
        double width = 0, height = 0,
                topMargin =0 , leftMargin=0,
                rightMargin=0, bottomMargin=0;
        int orientation = 1; //1(纵向)，2(横向)

        DataSet dsNew;
        string templateId;
        // Unlike the browse page, the draft lookup always runs here. If it fails, an alert is
        // written and the method returns before any layout is added.
        if (template.GetHTDraft(Did, out erroMsg, out returnVal))
        {
            dsNew = new DataSet();
            dsNew = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(returnVal);
            templateId = dsNew.Tables[0].Rows[0]["格式化合同模板编号"].ToString();
        }
        else
        {
            Response.Write("<script>alert('" + erroMsg + "')</script>");
            return;
        }

        XmlDocument xmlDoc;
        if (template.GetTemplateById(templateId, out erroMsg, out returnVal))
        {

            xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(returnVal);


            orientation = int.Parse(XmlOperator.GetInnerText(xmlDoc, "Orientation"));
            // 72 / 25.4 turns millimetres into points: a 297 mm height gives 841.89, which is
            // rounded up to 842pt below.
            width = double.Parse(XmlOperator.GetInnerText(xmlDoc, "PaperWidth")) * 72 / 25.4;
            height = double.Parse(XmlOperator.GetInnerText(xmlDoc, "PaperHeight")) * 72 / 25.4;
            topMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "TopMargin")) * 72 / 25.4;
            leftMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "LeftMargin")) * 72 / 25.4;
            rightMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "RightMargin")) * 72 / 25.4;
            bottomMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "BottomMargin")) * 72 / 25.4;
        }


        HtmlGenericControl div = new HtmlGenericControl();
        div.ID = "divPage";
        div.TagName = "div";
        div.Style.Add("border", "1px solid gray");
        div.Style.Add("padding-top", Math.Ceiling(topMargin) + "pt");
        div.Style.Add("padding-left", Math.Ceiling(leftMargin) + "pt");
        div.Style.Add("padding-right", Math.Ceiling(rightMargin) + "pt");
        div.Style.Add("padding-bottom", Math.Ceiling(bottomMargin) + "pt");
        // Orientation 1 uses the paper width, and any other value uses the height, giving a
        // landscape width.
        if(orientation==1)
            div.Style.Add("Width", Math.Ceiling(width) + "pt");
        else
            div.Style.Add("Width", Math.Ceiling(height) + "pt");

        // The returned content is inserted as raw HTML into divContent, which is nested inside
        // divPage.
        if (draftitem.GetContraftDraftItem(Did, openType, out returnVal, out erroMsg))
        {
            HtmlGenericControl itemdiv = new HtmlGenericControl();
            itemdiv.ID = "divContent";
            itemdiv.TagName = "div";
            itemdiv.InnerHtml = returnVal;

            div.Controls.Add(itemdiv);
        }
        else
        {
            div.InnerHtml = erroMsg;
        }

        div_content.Controls.Add(div);
    

    }

 

}

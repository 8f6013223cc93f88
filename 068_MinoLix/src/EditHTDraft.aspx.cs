/*
 * Builds the clause editor for a template. The template's clauses, fetched as XML through
 * GetItemByTid, become a list of li links rendered through ItemString. Each link carries the
 * clause id, template id and clause type for the client GetItemPart handler. The first clause is
 * marked selected and mirrored into the selectedItemID hidden field. The template's paper settings
 * then set the padding and width of divItem in points. Query values such as the previous page
 * size, numbering style and using function are kept in public fields.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using MinoLix.FormatDraft;
using System.Data;
using System.Text;
using System.Xml;
using System.Data.OleDb;

public partial class WebPage_FormatHTDraft_EditHTDraft : EMFormatDraft
{
    public string ItemString = "";
    public string TemplateIDString;
    public string PaperWidth, PaperHeight;//PaperWidth,PaperHeight页面成功相应的宽高
    public string PrvPaperHeight, PrvPaperWidth;//上一次应用的条款编辑区域宽高
    public string spath = "";
    public string NumStyleId;
    public string UsingFunId;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        spath = HttpRuntime.AppDomainAppVirtualPath;
        TemplateIDString = Request.QueryString["tid"].ToString();
        PrvPaperWidth = Request.QueryString["PrvPageWidth"];
        PrvPaperHeight = Request.QueryString["PrvPageHeight"];
        UsingFunId = Request.QueryString["UsingFunId"];
        hidTemplateId.Value = TemplateIDString;
        NumStyleId = Request.QueryString["NumStyleId"];

        StringBuilder BuiderHTML = new StringBuilder();


        AccessROServer ds = new AccessROServer();
        IContractItemService draftitem = ds.GetItemServer();
        IContractTemplateService template = ds.GetTemplateServer();

        string erroMsg = "";
        string returnVal = "";

        if (draftitem.GetItemByTid(TemplateIDString, out erroMsg, out returnVal))
        {
            DataTable dt = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(returnVal).Tables[0];


            // When the lookup fails or returns no rows, ItemString stays empty and no clause is
            // preselected.
            if (dt.Rows.Count > 0)
            {

                // Rows are written in table order with the label "(序号)name". For example, 序号 3
                // with the name Payment gives "(3)Payment". The name is HTML-encoded before it is
                // inserted.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //显示基本条款
                    if (i == 0)
                    {
                        // Only the first row gets class liSelected, so it starts highlighted.
                        BuiderHTML.Append(string.Format("<li id=\"{0}\" style=\"height:25px; font-family:Arial Greek; font-size:10px;\" class=\"liSelected\"><a href=\"javascript:void(0)\" ItemId=\"{0}\" TId=\"{2}\" Ttype=\"{4}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>"
                        , dt.Rows[i]["条款编号"].ToString(), HttpUtility.HtmlEncode(dt.Rows[i]["条款名称"].ToString()), dt.Rows[i]["合同模板编号"].ToString(), dt.Rows[i]["序号"].ToString(), dt.Rows[i]["条款类型"].ToString()));

                        // The hidden field takes the first clause's id as its value, plus TId and
                        // Ttype attributes that match that clause's link.
                        selectedItemID.Attributes.Add("TId", dt.Rows[i]["合同模板编号"].ToString());
                        selectedItemID.Attributes.Add("Ttype", dt.Rows[i]["条款类型"].ToString());
                        selectedItemID.Value = dt.Rows[i]["条款编号"].ToString();
                    }
                    else
                    {


                        // Every later row uses the same markup without the liSelected class.
                        BuiderHTML.Append(string.Format("<li id=\"{0}\" style=\"height:25px; font-family:Arial Greek; font-size:10px;\"><a href=\"javascript:void(0)\"  ItemId=\"{0}\" TId=\"{2}\" Ttype=\"{4}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>"
                        , dt.Rows[i]["条款编号"].ToString(), HttpUtility.HtmlEncode(dt.Rows[i]["条款名称"].ToString()), dt.Rows[i]["合同模板编号"].ToString(), dt.Rows[i]["序号"].ToString(), dt.Rows[i]["条款类型"].ToString()));

                    }

                }

                ItemString = BuiderHTML.ToString();
            }



        }



        XmlDocument xmlDoc;
        if (template.GetTemplateById(TemplateIDString, out erroMsg, out returnVal))
        {

            xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(returnVal);


            double width = 0, height = 0,
                   topMargin = 0, leftMargin = 0,
                   rightMargin = 0, bottomMargin = 0;
            int orientation = 1; //1(纵向)，2(横向)

            // Sizes are converted from millimetres to points; for example, a 25.4 mm left margin
            // gives exactly 72pt.
            orientation = int.Parse(XmlOperator.GetInnerText(xmlDoc, "Orientation"));
            width = double.Parse(XmlOperator.GetInnerText(xmlDoc, "PaperWidth")) * 72 / 25.4;
            height = double.Parse(XmlOperator.GetInnerText(xmlDoc, "PaperHeight")) * 72 / 25.4;
            topMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "TopMargin")) * 72 / 25.4;
            leftMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "LeftMargin")) * 72 / 25.4;
            rightMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "RightMargin")) * 72 / 25.4;
            bottomMargin = double.Parse(XmlOperator.GetInnerText(xmlDoc, "BottomMargin")) * 72 / 25.4;

            divItem.Style.Add("padding-top", Math.Ceiling(topMargin) + "pt");
            divItem.Style.Add("padding-left", Math.Ceiling(leftMargin) + "pt");
            divItem.Style.Add("padding-right", Math.Ceiling(rightMargin) + "pt");
            divItem.Style.Add("padding-bottom", Math.Ceiling(bottomMargin) + "pt");

            // Orientation other than 1 uses the paper height as the width, so a landscape page
            // gets the longer side across.
            if (orientation == 1)
                divItem.Style.Add("Width", Math.Ceiling(width) + "pt");
            else
                divItem.Style.Add("Width", Math.Ceiling(height) + "pt");
            
        }
    }

}

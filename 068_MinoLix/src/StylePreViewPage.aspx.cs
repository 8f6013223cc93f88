/*
 * Renders a preview of a contract text style as a table holding sample paragraph text. QueryType 1
 * takes every style value from the query string, most of them passed through
 * Encryptor.Base64deCode first. QueryType 2 takes only StyleID and loads the values from the draft
 * style service; any other QueryType adds no preview table. Both paths end in CreatTable, which
 * builds the indented, aligned table and then calls CreatStyle to write the CSS for the
 * paragraph's special indent.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using MinoLix.Util.Xml;
using MinoLix.FormatDraft;
using MinoLix.Util.DS;
/// <summary>
/// 样式预览页面
/// </summary>
/// 单参数和多参数系统共用此页面
/// 单参数调用由于用户在字体选择弹出页面未选择字体,故将样式ID传入,再根据样式ID查询样式,进行预览.
/// 多参数调用字体选择页面已经处理好了传入参数,故只需要调用此页面即可
/// 其中QueryType是这两类系统的标识
/// 
public partial class WebPage_FormatHTDraft_StylePreViewPage : System.Web.UI.Page
{
    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing QueryType makes ToString throw before either branch runs.
        string queryType = Request.QueryString["QueryType"].ToString();
        if (queryType == "1")//多参数
        {
            this.MultiParamRequest(queryType);
        }
        else if (queryType == "2")//单参数
        {
            this.SingleParamRequest(queryType);
        }
    }

    /// <summary>
    /// 创建表格样式:传入所有样式属性进行表格样式创建
    /// </summary>
    private void CreatTable(string queryType,int FontSize,string FontColor,
                        string FontName,int ItemPos,float ItemLeftIndent,
                        float ItemRightIndent, int SpecialStyle, float SpecialStyleIndent,bool border, bool underLine)
    {
        // Builds a one-row, three-cell table: a left spacer, the aligned text cell and a right
        // spacer. Indents are multiples of the font size. For example, size 12 with left indent 2
        // and right indent 1 gives a 24px left cell, a 12px right cell and a text div 350 - 24 -
        // 12 = 314px wide.
        HtmlTable table = new HtmlTable();

        table.Style.Add("position", "absolute");
        table.Style.Add("top", "0");
        table.CellPadding = 0;
        table.CellSpacing = 0;
        table.Border = 0;
        // Multi-parameter previews get a 430x75 table and single-parameter previews a 640x100 one;
        // any other value leaves the size unset.
        if (queryType == "1")
        {
            table.Width = "430px";
            table.Height = "75px";
        }
        else if (queryType == "2")
        {
            table.Width = "640px";
            table.Height = "100px";
        }
        // Font size is set in pt here, while the indent cells below use the same number in px.
        table.Attributes.CssStyle.Add("font-size", FontSize.ToString()+"pt");//设置字体大小
        table.Attributes.CssStyle.Add("font-family", FontName);//设置字体名称
        table.Attributes.CssStyle.Add("color", FontColor);//设置颜色
        if (border)
        {
            table.Attributes.CssStyle.Add("font-weight", "bold");//设置是否粗体
        }
        if (underLine)
        {
            table.Attributes.CssStyle.Add("text-decoration", "underline");//设置是否下划线
        }

        HtmlTableRow tablerow = new HtmlTableRow();
        HtmlTableCell cell = new HtmlTableCell();
        //左缩进
        cell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width,
            (ItemLeftIndent *FontSize).ToString() + "px");


        tablerow.Cells.Add(cell);

        cell = new HtmlTableCell();

        cell.Align = this.GetCellAlign(ItemPos);//设置单元格对齐方式

        HtmlGenericControl div = new HtmlGenericControl();//添加文本段

        div.Style.Add("width", (350f - ItemLeftIndent * FontSize - ItemRightIndent * FontSize).ToString() + "px");
        div.Style.Add("height", "70px");
        div.Style.Add("overflow", "auto");

        div.TagName = "div";

        HtmlGenericControl p = new HtmlGenericControl();
        p.TagName = "p";
        p.InnerText = "  文本条款样式样式预览文本条款样式样式预览文本条款样式样式预览文本条款样式样式预览文本条款样式样式预览文本条款样式样式预览文本条款样式样式预览文本！";
        // The class "p" ties this paragraph to the rule that CreatStyle writes.
        p.Attributes.Add("class", "p");
        p.Attributes.Add("width", "100%");

        div.Controls.Add(p);

        cell.Controls.Add(div);
        
        tablerow.Cells.Add(cell);

        cell = new HtmlTableCell();

        //右缩进
        cell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width,
            (ItemRightIndent* FontSize).ToString() + "px");
        tablerow.Cells.Add(cell);

        table.Controls.Add(tablerow);

        this.form1.Controls.Add(table);

        this.CreatStyle(SpecialStyle, SpecialStyleIndent, FontSize);//创建特殊样式
    }

    /// <summary>
    /// 此方法用来处理特殊样式. 正常分支不做任何处理
    /// </summary>
    private void CreatStyle(int SpecialStyle, float SpecialStyleIndent,int FontSize)
    {
        // Writes a style block defining .p for the special style. Code 1 indents the first line by
        // indent times font size in pt, so 2 x 12 = 24pt. Code 2 makes a hanging indent: it shifts
        // the first line left by that amount while a matching left margin indents the other lines.
        // Other codes write an empty block.
        StringBuilder sb = new StringBuilder();
        sb.Append("<style type=\"text/css\">");
        switch (SpecialStyle)
        {   
            case 1: sb.Append(" .p{" + (new StringBuilder("text-indent: " + (SpecialStyleIndent * FontSize).ToString() + "pt;position: relative;text-align:left;")).ToString() + "}"); break;
            case 2: sb.Append(" .p{" + (new StringBuilder("text-indent: -" + (SpecialStyleIndent * FontSize).ToString() + "pt;margin-left:" + (SpecialStyleIndent * FontSize).ToString() + "pt;position: relative;text-align:left;")).ToString() + "}"); break;     
        }
        sb.Append("</style>");
        // Response.Write during Page_Load sends this block ahead of the page markup, which is
        // rendered later.
        Response.Write(sb.ToString());
    }

    /// <summary>
    /// 根据条款位置设置返回单元格对齐样式
    /// </summary>
    private string GetCellAlign(int ItemPos)
    {
        // Code 1 gives left, 2 gives right, and anything else falls through to center.
        switch(ItemPos)
        {
            case 1: return "left";
            case 2: return "right";
        }
        return "center";//默认居中
    }

    /// <summary>
    /// 多参数请求
    /// </summary>
    /// <param name="queryType"></param>
    private void MultiParamRequest(string queryType)
    {
        // Style values come through Encryptor.Base64deCode and are parsed strictly, so a missing
        // or malformed value throws.
        int FontSize = int.Parse(MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["FontSize"].ToString()));//字体大小

        string FontColor = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["FontColor"].ToString());//字体颜色

        string FontName = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["FontName"].ToString());//字体名称

        int ItemPos = int.Parse(MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["ItemPos"].ToString()));//条款位置

        float ItemLeftIndent = float.Parse(MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["ItemLeftIndent"].ToString())); ;//左缩进

        float ItemRightIndent = float.Parse(MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["ItemRightIndent"].ToString()));;//右缩进

        int SpecialStyle = int.Parse(MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["SpecialStyle"].ToString()));//特殊样式

        float SpecialStyleIndent = float.Parse(MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["SpecialStyleIndent"].ToString()));//缩进距离

        // border and underLine are read as plain text without the decode step, and bool.Parse
        // accepts only true or false.
        bool border = bool.Parse(Request.QueryString["border"].ToString().ToLower());//是否粗体

        bool underLine = bool.Parse(Request.QueryString["underLine"].ToString().ToLower());//是否下划线

        this.CreatTable(queryType, FontSize, FontColor, FontName, ItemPos, ItemLeftIndent, ItemRightIndent, SpecialStyle, SpecialStyleIndent, border, underLine);
    
    }

    /// <summary>
    /// 单参数请求
    /// </summary>
    private void SingleParamRequest(string queryType)
    {
        // Here the style comes from the stored model by StyleID. If the service call fails or the
        // DataSet has no rows, nothing is rendered.
        string styleId = Request.QueryString["StyleID"].ToString();
        string msg = "";
        string strxml = "";
        //调用服务

        if (new AccessROServer().GetDraftStyleModelService().GetContractDraftStyleModelByStyleID(styleId, out strxml, out       msg))
        {
            try
            {
                DataSet dsContractType = DSXmlConvertor.GetDSFromXml(strxml);
                if (!DataSetUtil.IsEmptyRows(dsContractType))
                {
                    DataRow dr = dsContractType.Tables[0].Rows[0];

                    // These fields use strict Parse, unlike the TryParse in the other preview
                    // pages, so an empty or malformed column throws; the catch only rethrows it.
                    int fontSize = int.Parse(dr["fontSize"].ToString());
                    string fontName = dr["fontName"].ToString();
                    bool fontUnderLine = bool.Parse(dr["fontUnderLine"].ToString());
                    bool fontBold = bool.Parse(dr["fontBold"].ToString());
                    string fontColor = dr["fontColor"].ToString();
                    int textAlign = int.Parse(dr["TextAlign"].ToString());
                    float specialIndent = float.Parse(dr["SpecialIndent"].ToString());
                    int specialStyle = int.Parse(dr["SpecialStyle"].ToString());
                    float leftIndent = float.Parse(dr["LeftIndent"].ToString());
                    float rightIndent = float.Parse(dr["RightIndent"].ToString());

                    // The stored TextAlign fills the ItemPos slot and fontBold fills the border
                    // slot that controls bold text.
                    this.CreatTable(queryType, fontSize, fontColor, fontName, textAlign, leftIndent, rightIndent, specialStyle, specialIndent, fontBold, fontUnderLine);
                } 
            }
            catch { throw; }
        }
    }
}

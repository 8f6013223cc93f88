/*
 * Loads one layout-table cell's formatting into an edit form. Page_Load reads RowId, ColumnId,
 * Tid, ItemId and SetType from the request, fills the font list with installed font families, and
 * fetches the cell through the layout-table service from AccessROServer. The returned XML becomes
 * a DataSet whose first row fills the font, border and alignment controls. SetType then chooses
 * which extra input row to show: spans for "cell", row height for "row", nothing for "table", and
 * column width for anything else. The height and width cases each make a second service call. The
 * class derives from Page directly, so no base Page_Load runs.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using MinoLix.FormatDraft;
using System.Drawing;
using MinoLix.Util.Xml;

public partial class WebPage_FormatHTDraft_LayOutCellEdit : Page, IRequiresSessionState
{
    protected DefaultProfile Profile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((DefaultProfile)(this.Context.Profile)); } }
    protected HttpApplication ApplicationInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.Context.ApplicationInstance; } }
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.HtmlControls.HtmlInputText inputRowspan;

    protected global::System.Web.UI.HtmlControls.HtmlInputText inputCellspan;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trRows_ColsSet;

    protected global::System.Web.UI.HtmlControls.HtmlInputText txtColumnWidth;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trColumn;

    protected global::System.Web.UI.HtmlControls.HtmlInputText txtRowHeight;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trRow;

    protected global::System.Web.UI.HtmlControls.HtmlSelect FontAlign;

    protected global::System.Web.UI.HtmlControls.HtmlSelect FontVAlign;

    protected global::System.Web.UI.HtmlControls.HtmlInputText fontSize;

    protected global::System.Web.UI.HtmlControls.HtmlSelect fontName;

    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox fontBold;

    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkTop;

    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkBottom;

    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkLeft;

    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkRight;

    /// <summary>
    /// Form2 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm Form2;

    public int RowId;
    public int ColumnId;
    public string TemplateId;
    public string SetType;
    public int ItemId;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing parameter (null) into 0, so an absent RowId, ColumnId or
        // ItemId becomes 0; a non-numeric value throws FormatException.
        RowId = Convert.ToInt32(Request["RowId"]);
        ColumnId = Convert.ToInt32(Request["ColumnId"]);
        // Tid must be present: Request returns null when it is absent, and calling ToString on
        // null throws NullReferenceException.
        TemplateId = Request["Tid"].ToString();
        ItemId = Convert.ToInt32(Request["ItemId"]);
        SetType = Request["SetType"];

        string message;
        string messageType;

        // The list holds the names of the server's installed font families, and the stored
        // CellFontName is then selected among these names.
        for (Int32 iFontIndex = 0; iFontIndex < FontFamily.Families.Length; iFontIndex++)
        {
            fontName.Items.Add(FontFamily.Families[iFontIndex].Name);
        }

        AccessROServer aROServer = new AccessROServer();

        IDraftLayOutTableService singleLayOutTableService = aROServer.GetDraftLayOutTableService();

        // On success, message holds the cell as XML. On failure, messageType is what the else
        // branch writes out.
        if (singleLayOutTableService.GetLayOutTableCell(TemplateId, ItemId, RowId, ColumnId, out message, out messageType))
        {
            // Only the first row of the first table is used; an empty result throws when Rows[0]
            // is indexed.
            DataSet ds = DSXmlConvertor.GetDSFromXml(message);
            fontName.Value = ds.Tables[0].Rows[0]["CellFontName"].ToString();

            Int32 iFontSize = 12;
            // TryParse always overwrites the 12. For example, "14" gives 14, but a blank or
            // non-numeric CellFontSize gives 0, so the box shows "0" rather than 12.
            Int32.TryParse(ds.Tables[0].Rows[0]["CellFontSize"].ToString().ToLower(), out iFontSize);
            fontSize.Value = iFontSize.ToString();

            Boolean isBold = false;
            Boolean.TryParse(ds.Tables[0].Rows[0]["CellFontBold"].ToString().ToLower(), out isBold);
            fontBold.Checked = isBold;

            Boolean hasTopLine = true;
            // Each border default of true is likewise overwritten. Text other than "true" or
            // "false" in any letter case yields false, so an empty field leaves the box unchecked.
            Boolean.TryParse(ds.Tables[0].Rows[0]["CellTopBorder"].ToString().ToLower(), out hasTopLine);
            chkTop.Checked = hasTopLine;

            Boolean hasLeftLine = true;
            Boolean.TryParse(ds.Tables[0].Rows[0]["CellLeftBorder"].ToString().ToLower(), out hasLeftLine);
            chkLeft.Checked = hasLeftLine;

            Boolean hasBottomLine = true;
            Boolean.TryParse(ds.Tables[0].Rows[0]["CellBottomBorder"].ToString().ToLower(), out hasBottomLine);
            chkBottom.Checked = hasBottomLine;

            Boolean hasRightLine = true;
            Boolean.TryParse(ds.Tables[0].Rows[0]["CellRightBorder"].ToString().ToLower(), out hasRightLine);
            chkRight.Checked = hasRightLine;

            // alignment
            String singleFontAlign = ds.Tables[0].Rows[0]["CellFontAlign"].ToString();
            // Alignment values are copied as stored text and select the option with that value.
            FontAlign.Value = singleFontAlign;

            String singleFontVAlign = ds.Tables[0].Rows[0]["CellFontVAlign"].ToString();
            FontVAlign.Value = singleFontVAlign;

            // Each branch below makes one input row visible by removing its inline display style;
            // "table" reveals none.
            if (SetType == "table")
            {
            }
            else if (SetType == "cell")
            {
                // The span values come from the row already fetched, so the "cell" case needs no
                // second service call.
                inputRowspan.Value = ds.Tables[0].Rows[0]["CellRowspan"].ToString();
                inputCellspan.Value = ds.Tables[0].Rows[0]["CellColspan"].ToString();
                trRows_ColsSet.Style.Remove("display");
            }
            else if (SetType == "row")
            {
                trRow.Style.Remove("display");

                // Row height is fetched by RowId in a separate call, and ds and message are reused
                // for its result.
                if (singleLayOutTableService.GetLayOutTableWidthOrHeight(TemplateId, ItemId, RowId, "row", out message, out messageType))
                {
                    ds = DSXmlConvertor.GetDSFromXml(message);
                    // Convert.ToInt32 turns the stored CellHeight into a whole number before it is
                    // shown.
                    txtRowHeight.Value = Convert.ToInt32(ds.Tables[0].Rows[0]["CellHeight"]).ToString();
                }
                else
                {
                    Response.Write("<script>alert('系统错误！')</script>");
                }
            }
            else
            {
                // Any SetType other than "table", "cell" or "row", including null, lands here and
                // shows the column-width input keyed by ColumnId.
                this.trColumn.Style.Remove("display");

                if (singleLayOutTableService.GetLayOutTableWidthOrHeight(TemplateId, ItemId, ColumnId, "column", out message, out messageType))
                {
                    ds = DSXmlConvertor.GetDSFromXml(message);
                    txtColumnWidth.Value = Convert.ToInt32(ds.Tables[0].Rows[0]["CellWidth"]).ToString();
                }
                else
                {
                    Response.Write("<script>alert('系统错误！')</script>");
                }
            }
        }
        else
        {
            // The failure text comes from messageType, not message.
            Response.Write(messageType);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WebPage_FormatHTDraft_LayOutCellEdit()
    {
    }
}

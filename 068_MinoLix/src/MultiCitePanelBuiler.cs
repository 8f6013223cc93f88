/*
 * Builds server-side parts of a multi-cite panel for a Web Forms page: a title bar with minimize
 * and maximize images, a row of three action buttons, and a holder for an iframe showing cited
 * data. Each method returns a new control tree for the caller to place. The buttons and images
 * carry only onclick strings naming client functions such as AddCitedData, DeleteCitedData,
 * MultiCiteData and SetMutiCitedContendMin, which the hosting page has to define.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class MultiCitePanelBuiler
{
    private HtmlGenericControl _MutlCitePanel;
    private HtmlGenericControl MutlCitePanel
    {
        get { return _MutlCitePanel; }
        set { _MutlCitePanel = value; }
    }

    public MultiCitePanelBuiler()
    {
    }

    public void CreateMultiPanel()
    {
    }

    public Control CiteDestHead(string selDataTitle)
    {
        HtmlGenericControl div = new HtmlGenericControl();
        div.TagName = "div";
        div.Style["width"] = "210";
        div.Style["height"] = "28";
        div.Style["background-image"] = "url('../style/prompt/images/title_bg_center.gif')";

        HtmlTable tableTitle = new HtmlTable();
        tableTitle.Style["width"] = "368px";

        HtmlTableRow tr = new HtmlTableRow();
        HtmlTableCell td1 = new HtmlTableCell();
        // selDataTitle is placed into the cell's HTML as given, so any markup in it is rendered.
        td1.InnerHtml = "<font style='font-size:11pt;color:black' ><B>" + selDataTitle + "</B></font>";
        tr.Cells.Add(td1); //cell

        HtmlTableCell td2 = new HtmlTableCell();
        // Right-aligned cell that holds the minimize and maximize images side by side.
        td2.Align = "right";
        HtmlImage img_Min = new HtmlImage();
        img_Min.Src = @"../../WebPage/Images/Min.bmp";
        img_Min.Attributes["onclick"] = "SetMutiCitedContendMin()";
        img_Min.Style["cursor"] = "default";

        HtmlImage img_Max = new HtmlImage();
        img_Max.Src = "../../WebPage/Images/Max.bmp";
        img_Max.Attributes["onclick"] = "SetMutiCitedContendMax()";
        img_Max.Style["cursor"] = "default";


        td2.Controls.Add(img_Min);
        td2.Controls.Add(img_Max);

        tr.Cells.Add(td2);

        tableTitle.Rows.Add(tr);
        div.Controls.Add(tableTitle);
        return div;
    }


    public WebControl CreateBtnOperatorContent(string btnAddTitle, string btnRemoveTitle, string btnCiteTitle)
    {
        Table tableBtnOperator = new Table();
        // Fixed ID, so adding this table twice in one naming container would repeat it.
        tableBtnOperator.ID = "Tb_BtnOperatorContent";
        TableRow rowOperatorContent = new TableRow();
        TableCell cellBtn1 = new TableCell();
        // Each button is 70px wide, styled with class "btn" and placed in its own cell of one row.
        HtmlInputButton btnAddSourceData = HtmlInputBtnCreator("btn_AddSourceData", "70", "AddCitedData()", btnAddTitle);
        btnAddSourceData.Attributes["class"] = "btn";

        HtmlInputButton btnRemoveSourceData = HtmlInputBtnCreator("btn_RemoveSourceData", "70", "DeleteCitedData()", btnRemoveTitle);
        btnRemoveSourceData.Attributes["class"] = "btn";

        HtmlInputButton btnCiteData = HtmlInputBtnCreator("btn_CiteData", "70", "MultiCiteData()", btnCiteTitle);
        btnCiteData.Attributes["class"] = "btn";

        cellBtn1.Controls.Add(btnAddSourceData);

        TableCell cellBtn2 = new TableCell();
        cellBtn2.Controls.Add(btnRemoveSourceData);

        TableCell cellBtn3 = new TableCell();
        cellBtn3.Controls.Add(btnCiteData);

        rowOperatorContent.Cells.Add(cellBtn1);
        rowOperatorContent.Cells.Add(cellBtn2);
        rowOperatorContent.Cells.Add(cellBtn3);
        tableBtnOperator.Rows.Add(rowOperatorContent);
        return tableBtnOperator;
    }
    public WebControl CreateCiteDataContent()
    {
        int height = 245;
        Table tableCiteData = new Table();
        TableRow rowCiteData = new TableRow();
        TableCell cellCiteData = new TableCell();
        // The iframe has no src here; client script is left to fill ifrCitedInfo. Its 368px width
        // matches the title table.
        LiteralControl iframeCitedData = new LiteralControl("<iframe id='ifrCitedInfo' style='width:368px; height:" + height + "px;overflow: hidden' scroll='no'  frameborder='0'></iframe>");
        cellCiteData.Controls.Add(iframeCitedData);

        rowCiteData.Cells.Add(cellCiteData);
        tableCiteData.Rows.Add(rowCiteData);
        return tableCiteData;
    }
    private HtmlInputButton HtmlInputBtnCreator(string id, string width, string ClickHandle, string ACaption)
    {
        HtmlInputButton button = new HtmlInputButton();
        button.Value = ACaption;
        button.ID = id;
        // "px" is appended, so width is passed as a bare number such as "70".
        button.Style.Add("width", width.ToString() + "px");
        button.Style.Add("height", "25px");
        // The click handler string is emitted verbatim as client script.
        button.Attributes["onclick"] = ClickHandle;

        return button;
    }
}

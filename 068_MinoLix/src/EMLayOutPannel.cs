/*
 * Renders a collapsible widget panel as HTML controls. CreateHeadDiv builds a one-row table with a
 * toggle-button cell and a title cell, and CreateContentDiv styles a content div that the caller
 * supplies. Both read ExpandState and DisplayState, which default to false, so a panel shows
 * nothing until DisplayState is set and shows its content only when ExpandState is also true.
 * Client behaviour is wired through ToggleWidget and CancelEvent handlers in the rendered
 * attributes.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class EMLayOutPannel : EMLayOutBase
{
    /// <summary>
    /// Defaults: a height unit of 50, a minimum height of 200 pixels, and resizing allowed.
    /// </summary>
    private int heightUnit = 50;
    private int minHeight = 200;
    private HtmlGenericControl _contentDiv;
    private HtmlGenericControl _titleSpecDiv;
    private bool allowResize = true;
    private bool _expandState;
    private bool _displayState;
    private string _topTagId;

    public EMLayOutPannel()
    {
    }

    public int HeightUnit
    {
        get { return heightUnit; }
        set { heightUnit = value; }
    }

    /// <summary>
    /// 最小高度
    /// </summary>
    public int MinHeight
    {
        get { return minHeight; }
        set { minHeight = value; }
    }

    /// <summary>
    /// 标题特殊表现（允许是个表格）
    /// </summary>
    public HtmlGenericControl TitleSpecDiv
    {
        get { return _titleSpecDiv; }
        set { _titleSpecDiv = value; }
    }


    /// <summary>
    /// 允许拉伸
    /// </summary>
    public bool AllowResize
    {
        get { return allowResize; }
        set { allowResize = value; }
    }

    /// <summary>
    /// 全部打开自由拉伸，全关定长
    /// </summary>
    public bool ExpandState
    {
        get { return _expandState; }
        set { _expandState = value; }
    }

    /// <summary>
    /// 隐藏，对Widget不起作用
    /// </summary>
    public bool DisplayState
    {
        get { return _displayState; }
        set { _displayState = value; }
    }

    public HtmlGenericControl ContentDiv
    {
        get { return _contentDiv; }
        set { _contentDiv = value; }
    }

    /// <summary>
    /// 布局最上层的行标签的ClientID
    /// </summary>
    public string TopTagId
    {
        get { return _topTagId; }
        set { _topTagId = value; }
    }


    public override HtmlGenericControl CreateHeadDiv()
    {
        HtmlGenericControl headDiv = new HtmlGenericControl();
        headDiv.TagName = "div";
        // HeadHeight comes from the base class and sets the height of both the head div and its
        // table.
        headDiv.Style.Add("height", HeadHeight + "px;");
        headDiv.Attributes.Add("class", "widget-head");
        
        HtmlTable ht = new HtmlTable();
        ht.Style["width"] = "100%";
        ht.Attributes.Add("cellpadding", "0");

        ht.Attributes.Add("cellspacing", "0");
        ht.Style.Add("height", HeadHeight + "px;");
        ht.Attributes.Add("border", "0");
        HtmlTableRow htr = new HtmlTableRow();
        HtmlTableCell td = new HtmlTableCell();
        td.Style["width"] = "20px";

        HtmlGenericControl toggleBtn = new HtmlGenericControl();
        toggleBtn.TagName = "div";
        toggleBtn.Attributes.Add("onclick", "ToggleWidget(this)");
        // An expanded panel gets the class ToggleBtn; a collapsed one also gets ToggleDownBtn.
        if(ExpandState)
        {
            toggleBtn.Attributes.Add("Class", "ToggleBtn");
        }
        else
        {
            toggleBtn.Attributes.Add("Class", "ToggleBtn ToggleDownBtn");
        }
        td.Controls.Add(toggleBtn);

        HtmlTableCell tdReize = null;
         
        HtmlTableCell tdExpand = new HtmlTableCell();
        //允许拉伸 Resize 双击固定
        tdExpand.Attributes.Add("ondblclick", "ToggleWidget(null,this)");
        tdExpand.Attributes.Add("class", "TdExpand");
        HtmlGenericControl divTitle = new HtmlGenericControl();
        divTitle.TagName = "div";
        // A single click on the title toggles the panel. Double clicks on the title and on
        // TitleSpecDiv go to CancelEvent(event), while a double click elsewhere in the cell calls
        // ToggleWidget(null,this).
        divTitle.Attributes.Add("onclick", "ToggleWidget(null,this)");

        divTitle.Attributes.Add("ondblclick", "CancelEvent(event)");
        divTitle.Attributes.Add("title", Titletext);
        divTitle.Style["float"] = "left";
        divTitle.InnerHtml = Titletext;
        tdExpand.Controls.Add(divTitle);

        htr.Controls.Add(td);
        if (tdReize != null)
        {
            htr.Controls.Add(tdReize);
        }
        if (TitleSpecDiv != null)
        {
            TitleSpecDiv.Style["float"] = "left";
            TitleSpecDiv.Attributes.Add("ondblclick", "CancelEvent(event)");
            tdExpand.Controls.Add(TitleSpecDiv);
        }
        htr.Controls.Add(tdExpand);

        ht.Controls.Add(htr);
        // These properties write the cellpadding and border attributes added earlier, so the
        // rendered cellpadding is 1 rather than 0.
        ht.Border = 0;
        ht.CellPadding = 1;

        headDiv.Controls.Add(ht);
        if (!DisplayState)
        {
            headDiv.Style["display"] = "none";
        }
        return headDiv;
    }


    public override HtmlGenericControl CreateContentDiv()
    {
        // ContentDiv must be assigned before this call; it is styled in place and returned, not
        // created here.
        ContentDiv.TagName = "div";
        // MinHeight is written both as a custom minHeight attribute and as CSS; for example, 200
        // gives minHeight="200" and min-height:200px.
        ContentDiv.Attributes.Add("minHeight", MinHeight.ToString());
        ContentDiv.Attributes.Add("class", "widget-content");
        ContentDiv.Style["min-height"] = MinHeight + "px";
        // Content is visible only when the panel is both expanded and displayed.
        if (!ExpandState||!DisplayState)
        {
            ContentDiv.Style["display"] = "none";
        }
        
        return ContentDiv;
    }

    public HtmlGenericControl CreateWidgetDiv(int width)
    {
        // Builds the div through the base's parameterless CreateWidgetDiv, then sets its width to
        // 100%.
        HtmlGenericControl div = CreateWidgetDiv();
        div.Style["width"] = "100%";
        return div;
    }
}

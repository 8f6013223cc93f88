/*
 * Describes one layout container (id, CSS class, index, width fraction and display flag) and
 * builds a div control whose pixel width is derived from a parent width. CreatContainerDiv
 * multiplies the parent width by DivWidth, floors the product to whole pixels, stores it in Width
 * and writes it as the inline width style. Width is therefore only meaningful after that call.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 可设定宽度的布局容器
/// </summary>
public class EMLayOutContainer
{
    private string _containerid;

    public string ContainerId
    {
        get { return _containerid; }
        set { _containerid = value; }
    }

    private string _divclass; //层样式

    public string DivClass
    {
        get { return _divclass; }
        set { _divclass = value; }
    }

    private int _divindex;  //层次

    public int DivIndex
    {
        get { return _divindex; }
        set { _divindex = value; }
    }

    /// <summary>
    /// Fraction of the parent width that this container takes. For example, 0.25 of a parent that
    /// is 800 wide gives 200.
    /// </summary>
    private decimal _divwidth;  //占比

    public decimal DivWidth
    {
        get { return _divwidth; }
        set { _divwidth = value; }
    }

    private decimal _width;

    public decimal Width
    {
        get { return _width; }
        set { _width = value; }
    }

    private bool _divdisplay;

    public bool DivDisplay
    {
        get { return _divdisplay; }
        set { _divdisplay = value; }
    }

    //函数段
    public EMLayOutContainer()
    {

    }

    public EMLayOutContainer(string ContainerID)
    {
        this.ContainerId = ContainerID;
    }

    public HtmlGenericControl CreatContainerDiv(decimal FatherWidth)
    {
        HtmlGenericControl oReturn = new HtmlGenericControl();
        oReturn.TagName = "div";
        oReturn.ID = this.ContainerId;
        oReturn.Attributes.Add("class", this.DivClass);
        // Width is overwritten on every call. For example, FatherWidth 615 and DivWidth 0.5 give
        // 307.5, which is floored to 307 and rendered as "307px".
        this.Width = Math.Floor(FatherWidth * this.DivWidth);
        oReturn.Style["width"] = this.Width.ToString() + "px";
        return oReturn;
    }

}

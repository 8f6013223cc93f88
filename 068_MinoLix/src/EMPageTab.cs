/*
 * Describes one tab for EMPageTabContainer. Name, Text and TitleClass feed the tab's title item,
 * and MyContent is the body panel that the container places in its content area.
 */
using System.Runtime.CompilerServices;
using System.Web.UI.HtmlControls; 

public class EMPageTab : HtmlGenericControl
{
    private string _name;
    private string _text;
    private string _titleclass;
    private HtmlGenericControl _mycontent;

    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _name; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _name = value; }
    }

    public string Text
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _text; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _text = value; }
    }

    /// <summary>
    /// When it is not the empty string, addTab puts a div with this class in front of the tab's
    /// link.
    /// </summary>
    public string TitleClass
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _titleclass; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _titleclass = value; }
    }

    public HtmlGenericControl MyContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _mycontent; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _mycontent = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EMPageTab()
    {
        // The body starts as a div with display:none, so it stays hidden until its style is
        // changed.
        this.MyContent = new HtmlGenericControl();
        this.MyContent.TagName = "div";
        this.MyContent.Style.Add("display", "none");
    }
}

/*
 * Builds a tab strip out of server-side HTML controls. A root div with class emTabs holds a title
 * div wrapping a ul, followed by a content div. addTab adds each tab's body to the content div and
 * a matching li with an anchor to the ul. Both ids are numbered with the running tab count, so
 * bodies and titles pair up by suffix.
 */
using System.Runtime.CompilerServices;
using System.Web.UI.HtmlControls; 

public class EMPageTabContainer : HtmlGenericControl
{
    private HtmlGenericControl _divtitle;
    private HtmlGenericControl _ultitle;
    private HtmlGenericControl _divcontent;
    /// <summary>
    /// Number of tabs added so far. It is the id suffix for the next tab and is incremented at the
    /// end of each addTab.
    /// </summary>
    private int _tabCount;

    public HtmlGenericControl DivTitle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _divtitle; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _divtitle = value; }
    }

    public HtmlGenericControl UlTitle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _ultitle; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _ultitle = value; }
    }

    public HtmlGenericControl DivContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _divcontent; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _divcontent = value; }
    }

    /// <summary>
    /// Setting this changes the suffix for the next tab; reusing an earlier value produces
    /// duplicate ids.
    /// </summary>
    public int TabCount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _tabCount; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _tabCount = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EMPageTabContainer(string Id)
    {
        // The order of the Controls.Add calls fixes the markup: the title div with its ul comes
        // first, then the content div.
        this.TagName = "div";
        this.Attributes.Add("class", "emTabs");
        _divtitle = new HtmlGenericControl();
        _divtitle.TagName = "div";
        _ultitle = new HtmlGenericControl();
        _ultitle.TagName = "ul";
        _divtitle.Controls.Add(_ultitle);
        this.ID = Id;
        this.Controls.Add(_divtitle);
        _divcontent = new HtmlGenericControl();
        _divcontent.TagName = "div";
        this.Controls.Add(_divcontent);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void addTab(EMPageTab pageTab)
    {
        // Example: with ClientID 'tabs1' and two tabs already added, the new body gets id
        // 'tabs1content_div2' and its title item 'tabs1title_li2'.
        pageTab.MyContent.ID = this.ClientID + "content_div" + _tabCount.ToString();
        _divcontent.Controls.Add(pageTab.MyContent);

        HtmlGenericControl li = new HtmlGenericControl("li");
        li.ID = this.ClientID + "title_li" + _tabCount.ToString();
        HtmlGenericControl divGenericControl;
        // The optional styled div comes before the anchor inside the li.
        if (pageTab.TitleClass != string.Empty)
        {
            divGenericControl = new HtmlGenericControl();
            divGenericControl.TagName = "div";
            divGenericControl.Attributes.Add("class", pageTab.TitleClass);
            li.Controls.Add(divGenericControl);
        }
        HtmlAnchor atag = new HtmlAnchor();
        atag.InnerText = pageTab.Text;
        // The anchor targets the body's ClientID, which links each title to its own body.
        atag.HRef = "#" + pageTab.MyContent.ClientID;
        li.Attributes.Add("name", pageTab.Name);
        li.Controls.Add(atag);
        _ultitle.Controls.Add(li);
        this._tabCount += 1;
    }
}

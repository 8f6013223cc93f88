/*
 * Builds a WebForms accordion menu as a Panel. Each AddItem overload appends an h3 heading that
 * wraps a clickable anchor, followed by an empty content panel numbered from a running counter.
 * The anchor carries the caller's client-side event handler and a ContentDivId attribute holding
 * the panel's rendered client ID, so page script can find the panel that belongs to a heading.
 * AddContentToFirstDiv puts a hover-styled div into the first item's panel, so at least one
 * AddItem call must come first. AddContentDiv builds the same kind of div but returns it inside a
 * new panel that is not attached to this control.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class EMAccordion : Panel
{
    /// <summary>
    /// Counts the items added to this instance and is never reset. It starts at zero, so the first
    /// panel is ContentDivId1 and the second is ContentDivId2.
    /// </summary>
    private int ItemCount;

    public EMAccordion()
    {
    }
    /// <summary>
    /// 添加StackPanel中的一个菜单项
    /// </summary>
    /// <param name="title">文字</param>
    /// <param name="clienteventname">单击事件</param>
    /// <param name="clienteventfunction">单击事件的脚本方法</param>
    public void AddItem(string title, string clienteventname, string clienteventfunction)
    {
        // The counter is raised before the ID is built, so numbering starts at 1.
        // AddContentToFirstDiv relies on that.
        ItemCount++;
        Panel cp_member = new Panel();
        HtmlAnchor ha_member = new HtmlAnchor();
        cp_member.ID = "ContentDivId" + ItemCount.ToString();

        ha_member.InnerText = title;
        // The event name is used as the attribute key. For example, "onclick" with "toggle(this)"
        // renders as onclick="toggle(this)" on the anchor.
        ha_member.Attributes.Add(clienteventname, clienteventfunction);


        // These four adds set the render order: the heading markup, then the content panel
        // directly after it.
        this.Controls.Add(new LiteralControl("<h3>"));
        this.Controls.Add(ha_member);
        this.Controls.Add(new LiteralControl("</h3>"));
        this.Controls.Add(cp_member);
        ha_member.Attributes.Add("ContentDivId", cp_member.ClientID); //面板加入后再取ClientID，才带命名容器前缀
    }

    /// <summary>
    /// 添加StackPanel中的一个菜单项（为了实现站点管理自定义菜单进行修改添加设置名称的）
    /// </summary>
    /// <param name="title">文字</param>
    /// <param name="clienteventname">单击事件</param>
    /// <param name="clienteventfunction">单击事件的脚本方法</param>
    public void AddItem(string MenuName, string title, string clienteventname, string clienteventfunction)
    {
        ItemCount++;
        Panel cp_member = new Panel();
        HtmlAnchor ha_member = new HtmlAnchor();
        cp_member.ID = "ContentDivId" + ItemCount.ToString();

        ha_member.InnerText = title;
        // Stores the menu name as an attribute on the anchor, so client script can tell items
        // apart by name.
        ha_member.Attributes.Add("MenuName", MenuName);
        ha_member.Attributes.Add(clienteventname, clienteventfunction);


        this.Controls.Add(new LiteralControl("<h3>"));
        this.Controls.Add(ha_member);
        this.Controls.Add(new LiteralControl("</h3>"));
        this.Controls.Add(cp_member);
        ha_member.Attributes.Add("ContentDivId", cp_member.ClientID); //面板加入后再取ClientID，才带命名容器前缀
    }

    public void AddItem(string title, string clienteventname, string clienteventfunction, int iHeight)
    {
        ItemCount++;
        Panel cp_member = new Panel();
        HtmlAnchor ha_member = new HtmlAnchor();
        cp_member.ID = "ContentDivId" + ItemCount.ToString();

        ha_member.InnerText = title;
        // The int converts implicitly to a pixel Unit, so 200 renders as a 200px height on the
        // panel.
        cp_member.Height = iHeight;
        ha_member.Attributes.Add(clienteventname, clienteventfunction);


        this.Controls.Add(new LiteralControl("<h3>"));
        this.Controls.Add(ha_member);
        this.Controls.Add(new LiteralControl("</h3>"));
        this.Controls.Add(cp_member);
        ha_member.Attributes.Add("ContentDivId", cp_member.ClientID); //面板加入后再取ClientID，才带命名容器前缀
    }

    /// <summary>
    /// 在已有的StackPanel菜单项中追加其他菜单项
    /// </summary>
    /// <param name="contentText">文字</param>
    /// <param name="clienteventname">单击事件</param>
    /// <param name="clienteventfunction">单击事件的脚本方法</param>
    public void AddContentToFirstDiv(string contentText, string clienteventname, string clienteventfunction)
    {
        Panel RootPanel = null;
        // Only direct children are searched. AddItem adds its panels at this level, so the first
        // one is found here.
        for (int i = 0; i < this.Controls.Count; i++)
        {
            if (this.Controls[i].ID == "ContentDivId1")
            {
                RootPanel = (Panel)this.Controls[i];
                break;
            }
        }
        // If no item was added yet, nothing is added and no error is raised.
        if (RootPanel != null)
        {
            HtmlGenericControl content_div = new HtmlGenericControl();
            content_div.TagName = "div";
            content_div.Attributes.Add("class", "ContentDivStyle");
            content_div.InnerText = contentText;
            content_div.Attributes.Add(clienteventname, clienteventfunction);
            // The mousemove handler sets the highlight colours and border, and the mouseout
            // handler below sets them back to white.
            content_div.Attributes.Add("onmousemove", "this.style.backgroundColor='#EEE';this.style.border='1px solid #CAC8C8';this.style.color='#4C95F8';");
            content_div.Attributes.Add("onmouseout", "this.style.backgroundColor='white';this.style.border='1px solid white';this.style.color='#000';");
            RootPanel.Controls.Add(content_div);
        }
    }


    /// <summary>
    /// 添加一个Panel,Panel存储各个菜单项,Panel里包含菜单项,并让菜单项各种事件
    /// </summary>
    /// <param name="contentText">菜单项内容(文字)</param>
    /// <param name="clienteventname">菜单项绑定事件</param>
    /// <param name="clienteventfunction">菜单项绑定事件调用的函数</param> 
    public Panel AddContentDiv(string contentText, string clienteventname, string clienteventfunction)
    {
        // The returned panel is not added to this control's Controls, so it only renders if the
        // caller places it somewhere.
        Panel StackUIPanel = new Panel();
        HtmlGenericControl content_div = new HtmlGenericControl();
        content_div.TagName = "div";
        content_div.Attributes.Add("class", "ContentDivStyle");
        content_div.InnerText = contentText;
        content_div.Attributes.Add(clienteventname, clienteventfunction);
        content_div.Attributes.Add("onmousemove", "this.style.backgroundColor='#EEE';this.style.border='1px solid #CAC8C8';this.style.color='#4C95F8';");
        content_div.Attributes.Add("onmouseout", "this.style.backgroundColor='white';this.style.border='1px solid white';this.style.color='#000';");
        StackUIPanel.Controls.Add(content_div);
        return StackUIPanel;
    }
}

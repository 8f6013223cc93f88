/*
 * Builds nested right-click menus as server controls. A menu built with an id owns a hidden,
 * absolutely positioned container div (ContextMenu). addSubMenu creates an item div inside that
 * container and returns it as another EmContextMenu, which becomes a nested menu once items are
 * added to it. Parents and children are linked through parentId and subDivId attributes. creatMenu
 * walks the tree recursively and collects every container into one wrapper div as siblings,
 * relying on itemCount and subDivControl growing together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI;


/// <summary>
/// Acts either as a menu whose ContextMenu holds items, or as a single item that is itself the item
/// div, with ContextMenu null until it gets children.
/// </summary>
public class EmContextMenu : HtmlGenericControl
{
    /// <summary>
    /// Menu:父级菜单或独立菜单 subMenu:子菜单
    /// </summary>
    public HtmlGenericControl ContextMenu;
   
    /// <summary>
    /// 调用菜单的控件的id属性
    /// </summary>
    public string DiaoYongId;

    /// <summary>
    /// 增加子菜单,通过此方法增加的子节点是EmContextMenu,<br/>
    /// 包括多层菜单
    /// </summary>
    /// <param name="subMenu"></param>
    public void addSubMenu(EmContextMenu subMenu)
    {
        // Precondition: subMenu must have been built with the id constructor, because its
        // ContextMenu is read just below.
        subDivControl.Add(subMenu);
        this.itemCount++;
        subMenu.IsSub = true;
        subMenu.ContextMenu.Attributes.Add("parentId", this.ClientID);
        base.Attributes.Add("subDivId", subMenu.ContextMenu.ClientID);
        // Appends an empty subimgtd cell before the closing tags of this item's table; the replace
        // only matches the exact text the item builder writes.
        base.InnerHtml = base.InnerHtml.Replace("</tr></table>", "<td class='subimgtd'></td></tr></table>");
    }
    
    /// <summary>
    /// Children in insertion order; GetAllMenu walks only the first itemCount entries.
    /// </summary>
    List<EmContextMenu> subDivControl;

    /// <summary>
    /// Incremented each time a child is added to subDivControl, and also used as the numeric suffix
    /// of each new item's id.
    /// </summary>
    public int itemCount;

    private string _parentMenuId;
    public string ParentMenuId
    {
        set { _parentMenuId = value; }
        get { return _parentMenuId; }
    }

    /// <summary>
    /// The setter replaces a child without changing itemCount or any parentId/subDivId links.
    /// </summary>
    public EmContextMenu this[int index]
    {
        set { subDivControl[index] = value; }
        get { return subDivControl[index]; }
    }

    private bool issub;

    public bool IsSub
    {
        set { issub = value; }
        get { return issub; }
    }

    /// <summary>
    /// 初始化菜单容易
    /// </summary>
    public EmContextMenu()
        : base()
    {
        // Items made this way have no ContextMenu until a child is added to them.
        subDivControl = new List<EmContextMenu>();
    }
    
    /// <summary>
    /// 初始化菜单容易
    /// </summary>
    /// <param name="Id">菜单容易Id</param>
    public EmContextMenu(string Id)
        : base()
    {
        subDivControl = new List<EmContextMenu>();
        ContextMenu = new HtmlGenericControl();
        ContextMenu.TagName = "div";
        ContextMenu.Attributes.Add("style", "display: none; position: absolute;z-index:20000;");
        ContextMenu.ID = Id;
        ContextMenu.Attributes.Add("class", "contextMenu");
        ContextMenu.Attributes.Add("sign", "0");
    }


    /// <summary>
    /// 增加子菜单选项
    /// </summary>
    /// <param name="contentVal">菜单的名称</param>
    /// <param name="contentTxt">菜单的 文本 暨点击这条菜单其返回菜单的名称</param>
    /// <param name="clientEventName">在这个方法里面 代表的是子项的样式</param>
    /// <param name="functionName">在这个方法里面 代表的是子项的样式</param>
    /// <param name="disabled">菜单项是否可用 </param>
    public EmContextMenu addSubMenu(string contentVal, string contentTxt, string imgsrc, string clientEventName, string functionName, bool disabled)
    {

        // Only an item (IsSub set) that has no container yet gets one created here. For example,
        // item menu1_contextItem_2 gets container menu1_contextItem_2_sub_contextDiv, whose
        // parentId points back at the container holding the item.
        if (this.issub == true && ContextMenu == null)
        {
            ContextMenu = new HtmlGenericControl();
            ContextMenu.TagName = "div";
            ContextMenu.Attributes.Add("style", "display: none; position: absolute;z-index:20000;");
            ContextMenu.ID = this.ID + "_sub_contextDiv";
            ContextMenu.Attributes.Add("class", "contextMenu");
            ContextMenu.Attributes.Add("sign", "0");
            ContextMenu.Attributes.Add("parentId", this.ParentMenuId);
            this.Attributes.Add("subDivId", ContextMenu.ClientID);
            // The itemCount check appends the submenu cell only once, with the first child.
            if (this.itemCount == 0)
            {
                this.InnerHtml = this.InnerHtml.Replace("</tr></table>", "<td class='subimgtd'></td></tr></table>");
            }
        }


        // Precondition: ContextMenu must exist by this point, so a non-item object has to come
        // from the id constructor.
        EmContextMenu div = new EmContextMenu();
        HtmlGenericControl a = new HtmlGenericControl();

        div.TagName = "div";
        // Ids combine the container id and the running count: container menu1 gives
        // menu1_contextItem_0, menu1_contextItem_1 and so on.
        div.ID = ContextMenu.ID + "_contextItem_" + this.itemCount;
        div.Attributes.Add("MenuValue", contentVal);
        div.Attributes.Add("name", "subMenuDiv");
        if (!disabled)
        {//控制菜单项是否可用
            // An enabled item gets a handler only when both names are non-empty. The handler runs
            // functionName and then hideAll(), e.g. onclick="doCopy(),hideAll()".
            if (clientEventName != "" && functionName != "")
            {
                div.Attributes.Add(clientEventName, functionName + ",hideAll()");
                div.Attributes.Add("EventName", clientEventName);
                div.Attributes.Add("FunctionName", functionName);
            }
            div.Attributes.Add("class", "qty_items_out");
        }
        else
        {
            // A disabled item keeps the names as plain attributes but gets no handler attribute.
            div.Attributes.Add("EventName", clientEventName);
            div.Attributes.Add("FunctionName", functionName);
            div.Attributes.Add("class", "qty_items_disabled");
        }

        StringBuilder Block = new StringBuilder();
        Block.Append("<table border='0' cellpadding=\"0\" cellspacing=\"0\" class='tablestyle'><tr><td class=\"leftMenu\" align='center'>");
        if (imgsrc != "")
        {
            // imgsrc is used as a CSS class name on an empty div, not as an image URL.
            Block.Append("<div class='" + imgsrc + "'/>");
        }
      

        Block.Append("</td><td class='contentstyle'>" + contentTxt + "</td>");
        Block.Append("</tr></table>");
        div.InnerHtml = Block.ToString();
        ContextMenu.Controls.Add(div);
        // Marking the item as sub and storing its container's client id lets a later addSubMenu
        // call on the item build a nested container.
        div.issub = true;
        div.ParentMenuId = ContextMenu.ClientID;
        subDivControl.Add(div);
        this.itemCount++;
        return div;
    }

    /// <summary>
    /// 增加子菜单选项
    /// </summary>
    /// <param name="contentVal">菜单的名称</param>
    /// <param name="contentTxt">菜单的 文本 暨点击这条菜单其返回菜单的名称</param>
    /// <param name="clientEventName">在这个方法里面 代表的是子项的样式</param>
    /// <param name="functionName">在这个方法里面 代表的是子项的样式</param>
    /// <param name="disabled">菜单项是否可用 </param>
    public EmContextMenu addSubMenu(string contentVal, string contentTxt, string clientEventName, string functionName, bool disabled)
    {
        return addSubMenu(contentVal, contentTxt, "", clientEventName, functionName, disabled);
    }


    /// <summary>
    /// 增加子菜单选项
    /// </summary>
    /// <param name="contentVal">菜单的名称</param>
    /// <param name="contentTxt">菜单的 文本 暨点击这条菜单其返回菜单的名称</param>
    /// <param name="clientEventName">在这个方法里面 代表的是子项的样式</param>
    /// <param name="disabled">菜单项是否可用 </param>
    public EmContextMenu addSubMenu(string contentVal, string contentTxt, string clientEventName, bool disabled)
    {

        // Passes an empty functionName, so an enabled item built through this overload never gets
        // a handler attribute.
        return addSubMenu(contentVal, contentTxt, "", clientEventName, "", disabled);
    }

    //输出整个菜单

    public HtmlGenericControl creatMenu()
    {
        // The wrapper div is new on each call and receives every container in the tree, depth
        // first.
        HtmlGenericControl MainDiv = new HtmlGenericControl();
        MainDiv.TagName = "div";
        GetAllMenu(MainDiv);
        return MainDiv;
    }

    //获取所有菜单字符
    private HtmlGenericControl GetAllMenu(HtmlGenericControl mainDiv)
    {
        if (ContextMenu != null)
        {
            mainDiv.Controls.Add(ContextMenu);
        }
        // Bounded by itemCount, so subDivControl must hold at least that many entries; each
        // child's container is added first, then that child's own children are visited.
        for (int i = 0; i < this.itemCount; i++)
        {
            if (subDivControl[i].ContextMenu != null)
            {
                mainDiv.Controls.Add(subDivControl[i].ContextMenu);
            }
            subDivControl[i].GetAllMenu(mainDiv);

           
        }
        return mainDiv;
    }
}

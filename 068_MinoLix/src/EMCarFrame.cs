/*
 * Builds a two-level menu out of nested ASP.NET panels: EMmenubuilder holds EMmenuItem panels, and
 * each EMmenuItem holds content panels that show either a link or plain text. Both classes add
 * controls to themselves. On the first add they copy their own ID and CSS fields onto the
 * underlying control and may place a title panel at position 0. The index-based add and delete
 * methods step past that title panel. ID, CSS and title settings must therefore be in place before
 * the first add, because they are read only then.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class EMmenubuilder : Panel  
{

    string _ID;
    string _CssClass;
    Panel TitleDiv = new Panel();
    string _TitleText;
    string _TitleDivClass;
    /// <summary>
    /// Null until the first add, after which it always refers to this object; its null state marks
    /// that the ID and CSS have not yet been copied onto the control.
    /// </summary>
    Panel _BasePanel;

    public EMmenubuilder()
    {
       
    }

    /// <summary>
    /// Shadows Control.ID without overriding it, so code that treats this object as a Panel or
    /// Control reads the base ID, not this field; the field reaches the base ID only at the first
    /// add.
    /// </summary>
    public string ID
    {
        get { return _ID; }
        set {_ID = value;}
    }
   
    public string CssClass
    {
        get { return _CssClass; }
        set {_CssClass = value;}
    }

    /// <summary>
    /// Setting the title replaces its contents with one literal, so the latest value wins. Whether
    /// the title panel is placed at all is decided at the first add by checking _TitleText for
    /// null, so setting it later changes the text but adds no panel.
    /// </summary>
    public string TitleText
    {
        get { return _TitleText; }
        set {
            _TitleText = value;
            TitleDiv.Controls.Clear();
            TitleDiv.Controls.Add(new LiteralControl(_TitleText));
        }
    }
    public string TitleDivClass
    {
        get { return _TitleDivClass; }
        set {_TitleDivClass = value;}
    }
    /// <summary>
    /// 指定的Index处添加控件
    /// </summary>
    /// <param name="menuItem"></param>
    /// <param name="index"></param>
    public void AddItemMenu(EMmenuItem menuItem,int index)
    {
        if (_BasePanel == null)
        {
            // Because _BasePanel is typed as Panel, .ID and .CssClass here reach the base-class
            // properties, so these lines copy the shadowing fields onto the rendered control.
            _BasePanel = this;
            _BasePanel.ID = _ID;
            _BasePanel.CssClass = _CssClass;
            
        }
        // The title is inserted only while the panel is still empty, which means only on the first
        // add.
        if (_TitleText != null && _BasePanel.Controls.Count == 0)
        {
            TitleDiv.ID = _ID + "_MainTitleDiv";
            TitleDiv.CssClass = _TitleDivClass;
            _BasePanel.Controls.Add(TitleDiv);
             
        }
        

            // Prefixes the item's own ID field: builder _ID "menu" and item ID "A" give "menuA".
            // The item copies that field to its control ID when its first content is added, so the
            // prefix shows only if contents are added after this call.
            menuItem.ID = _ID+ menuItem.ID;
            // The title panel, when present, is skipped, so index 0 puts the item right after it.
            _BasePanel.Controls.AddAt(index + (_BasePanel.Controls.Contains(TitleDiv) ? 1 : 0), menuItem);
    }

    /// <summary>
    /// 默认在最后添加菜单
    /// </summary>
    /// <param name="menuItem"></param>
    public void AddItemMenu(EMmenuItem menuItem)
    {
        if (_BasePanel == null)
        {
            _BasePanel = this;
            _BasePanel.ID = _ID;
            _BasePanel.CssClass = _CssClass;

        }
        if (_TitleText != null && _BasePanel.Controls.Count == 0)
        {
            TitleDiv.ID = _ID + "_MainTitleDiv";
            TitleDiv.CssClass = _TitleDivClass;
            _BasePanel.Controls.Add(TitleDiv);

        }

        
        // Appending at Count places the item after the title and all earlier items; this overload
        // leaves the item's ID unprefixed.
        _BasePanel.Controls.AddAt(_BasePanel.Controls.Count, menuItem);
    }


    /// <summary>
    /// 根据索引删除控件
    /// </summary>
    /// <param name="index"></param>
    public void DelItemMenu(int index)
    {
        // The title panel, when present at position 0, is skipped. Calling it before any add fails
        // because the base panel is still null.
        _BasePanel.Controls.RemoveAt(index + (_BasePanel.Controls.Contains(TitleDiv) ? 1 : 0));
    }
      
  

}

/// <summary>
/// Unlike the builder, an item always adds its title panel with its first content, so position 0 is
/// always the title and content indexes are offset by one.
/// </summary>
public class EMmenuItem : Panel 
{
    string _ID;
    string _ItemCssClass;
    Panel TitleDiv = new Panel();
    string _ChildTitle;
    string _ChildTitleDivCSS;
    string _ChildContentCSS;
    Panel _BasePanel;
    
    public EMmenuItem()
    {
       
    }

    public string ID
    {
        get { return _ID; }
        set { _ID = value; }
    }

    public string ItemCssClass
    {
        get { return _ItemCssClass; }
        set { _ItemCssClass = value; }
    }

    public string ChildTitle
    {
        get { return _ChildTitle; }
        set
        {
            _ChildTitle = value;
            TitleDiv.Controls.Clear();
            TitleDiv.Controls.Add(new LiteralControl(_ChildTitle)); 
        }
    }
    public string ChildTitleDivCSS
    {
        get { return _ChildTitleDivCSS; }
        set { _ChildTitleDivCSS = value; }
    }
    public string ChildContentCSS
    {
        get { return _ChildContentCSS; }
        set { _ChildContentCSS = value; }
    }
    public void AddChildContent(string ChildContent,string onclick,string url,int index)
    {
        if (_BasePanel == null)
        {
            _BasePanel = this;
            _BasePanel.ID = _ID;
            _BasePanel.CssClass = _ItemCssClass;
        }
        // The title panel is added whether or not ChildTitle was set; if it was never set, the
        // panel has no contents.
        if (_BasePanel.Controls.Count == 0)
        {
            TitleDiv.ID = _ID + "_ItemTitleDiv";
            TitleDiv.CssClass = _ChildTitleDivCSS;
            _BasePanel.Controls.Add(TitleDiv);            
        }

        Panel p = BuileChildItemContent(ChildContent, onclick, url);
        // The suffix is the child count before insertion, not the position: with _ID "A", the
        // first content, added after the title, gets "A_ItemContentDiv1".
        p.ID = _ID + "_ItemContentDiv" + _BasePanel.Controls.Count.ToString();
        // index + 1 steps past the title, so index 0 places the content directly after it.
        _BasePanel.Controls.AddAt(index + 1, p);         

     }
    /// <summary>
    /// 默认在最后添加菜单
    /// </summary>
    public void AddChildContent(string ChildContent, string onclick, string url)
    {
        if (_BasePanel == null)
        {
            _BasePanel = this;
            _BasePanel.ID = _ID;
            _BasePanel.CssClass = _ItemCssClass;
        }
        if (_BasePanel.Controls.Count == 0)
        {
            TitleDiv.ID = _ID + "_ItemTitleDiv";
            TitleDiv.CssClass = _ChildTitleDivCSS;
            _BasePanel.Controls.Add(TitleDiv);
        }
        Panel p = BuileChildItemContent(ChildContent, onclick, url);
        p.ID = _ID + "_ItemContentDiv" + _BasePanel.Controls.Count.ToString();
        _BasePanel.Controls.AddAt(_BasePanel.Controls.Count, p);
    }

    /// <summary>
    /// 构造子菜单项内容
    /// </summary>
    /// <param name="ChildContent"></param>
    /// <param name="onclick"></param>
    /// <param name="url"></param>
    /// <returns></returns>
    private Panel BuileChildItemContent(string ChildContent, string onclick, string url)
    {
        Panel ItemCh = new Panel();
        ItemCh.CssClass = _ChildContentCSS;
        // A non-empty url turns the text into a link; otherwise the text is added as a literal.
        if (url!=null && url!="")
        {
            HtmlAnchor hy = new HtmlAnchor();
            hy.InnerText = ChildContent;
            hy.HRef = url;                  
            ItemCh.Controls.Add(hy);
        }
        else
        {
            ItemCh.Controls.Add(new LiteralControl(ChildContent));
       
        }
        // The onclick script is placed on the outer div rather than on the link, so a click
        // anywhere in the item runs it.
        if (onclick!=null && onclick!="")
        {
            ItemCh.Attributes.Add("onclick", onclick);
        }
        return ItemCh;
    
    }

    /// <summary>
    /// 根据索引删除控件
    /// </summary>
    /// <param name="index"></param>
    public void DelChildContent(int index)
    {
        // index + 1 steps past the title at position 0; calling this before any content has been
        // added fails because _BasePanel is still null.
        _BasePanel.Controls.RemoveAt(index + 1);
    }

}

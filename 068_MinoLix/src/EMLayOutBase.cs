/*
 * Base for page widgets: subclasses set the public properties and supply the head and content
 * parts, and CreateWidgetDiv joins them into one outer div. It first tries to read a pixel height
 * from a base64-encoded XML value after "XmlParam=" in Iframeurl. It then sets width and
 * descriptive attributes and calls the two abstract builders. Last, it may overwrite styles from
 * the XML in WidgetUserStyle. The content height is set only when a user style is present.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;

/// <summary>
/// EMLayOutControl 的摘要说明
/// </summary>
public abstract class EMLayOutBase
{
    #region 構造函數
    /// <summary>
    /// HeadHeight starts at 20; every other field keeps its language default until a caller sets
    /// it.
    /// </summary>
    protected EMLayOutBase()
    {
        _HeadHeight = 20;
    }
    #region 成員變量
    private string _widgetid;
    private string _widgetclass;
    private string _containerid;
    private int _widgetindex;
    private decimal _width;
    private int _GNID;
    private string _XmlSearchGroup;
    private int _datarowcount;
    private bool _isiframe;
    private string _iframeurl;
    private bool _ishtml;
    private string _titletext;
    private bool _dragsortenable;
    private bool _closeenable;
    private string _HeadImgUrl;
    /// <summary>
    /// Reset on each CreateWidgetDiv call, so styles from an earlier call never carry over.
    /// </summary>
    private XmlDocument _StyleDom;
    private string _strStyle;
    private string _guid;
    private Object _dataCacheContainer;
    XmlDocument _SessionXml;
    private int _HeadHeight;
    private bool _IsAsync;
    #endregion
    public string Widgetid
    {
        get
        {
            return _widgetid;
        }
        set
        {
            _widgetid = value;
        }
    }
    public string Widgetclass
    {
        get
        {
            return _widgetclass;
        }
        set
        {
            _widgetclass = value;
        }
    }
    public string ContainerId
    {
        get
        {
            return _containerid;
        }
        set
        {
            _containerid = value;
        }
    }
    public int WidgetIndex
    {
        get
        {
            return _widgetindex;
        }
        set
        {
            _widgetindex = value;
        }
    }
    public decimal Width
    {
        get
        {
            return _width;
        }
        set
        {
            _width = value;
        }
    }
    public int GNID
    {
        get
        {
            return _GNID;
        }
        set
        {
            _GNID = value;
        }
    }
    public string XmlSearchGroup
    {
        get
        {
            return _XmlSearchGroup;
        }
        set
        {
            _XmlSearchGroup = value;
        }
    }
    public int Datarowcount
    {
        get
        {
            return _datarowcount;
        }
        set
        {
            _datarowcount = value;
        }
    }
    public bool Isiframe
    {
        get
        {
            return _isiframe;
        }
        set
        {
            _isiframe = value;
        }
    }
    public string Iframeurl
    {
        get
        {
            return _iframeurl;
        }
        set
        {
            _iframeurl = value;
        }
    }
    public bool Ishtml
    {
        get
        {
            return _ishtml;
        }
        set
        {
            _ishtml = value;
        }
    }
    public string Titletext
    {
        get
        {
            return _titletext;
        }
        set
        {
            _titletext = value;
        }
    }
    public bool Dragsortenable
    {
        get
        {
            return _dragsortenable;
        }
        set
        {
            _dragsortenable = value;
        }
    }
    public bool Closeenable
    {
        get
        {
            return _closeenable;
        }
        set
        {
            _closeenable = value;
        }
    }
    public string HeadImgUrl
    {
        get
        {
            return _HeadImgUrl;
        }
        set
        {
            _HeadImgUrl = value;
        }
    }
    public string WidgetUserStyle
    {
        get
        {
            return _strStyle;
        }
        set
        {
            _strStyle = value;
        }
    }
    public string GUID
    {
        get
        {
            return _guid;
        }
        set
        {
            _guid = value;
        }
    }
    public object DataCacheContainer
    {
        get
        {
            return _dataCacheContainer;
        }
        set
        {
            _dataCacheContainer = value;
        }
    }
    public XmlDocument SessionXml
    {
        get
        {
            return _SessionXml;
        }
        set
        {
            _SessionXml = value;
        }
    }
    public int HeadHeight
    {
        get
        {
            return _HeadHeight;
        }
        set
        {
            _HeadHeight = value;
        }
    }
    public bool IsAsync
    {
        get
        {
            return _IsAsync;
        }
        set
        {
            _IsAsync = value;
        }
    }
    #endregion

    /// <summary>
    /// 生成组件整体DIV
    /// </summary>
    /// <returns></returns>
    public virtual HtmlGenericControl CreateWidgetDiv()
    {
        HtmlGenericControl widgetDiv = new HtmlGenericControl();
        widgetDiv.TagName = "div";
        widgetDiv.ID = this.Widgetid;
        string height = "";
        if (Iframeurl != null)
        {
            // Everything after the first "XmlParam=" is taken as base64 text of an XML document
            // with a root element.
            if (Iframeurl.Contains("XmlParam="))
            {
                // Example: "page.aspx?XmlParam=PHJvb3Q+" gives "PHJvb3Q+". Replace removes every
                // further "XmlParam=" in the tail too.
                string newIframeUrl = Iframeurl.Substring(Iframeurl.IndexOf("XmlParam="), Iframeurl.Length - Iframeurl.IndexOf("XmlParam=")).Replace("XmlParam=", "");

                string noBase64Str = DecodeBase64(newIframeUrl);
                XmlDocument xmlHeight = new XmlDocument();
                xmlHeight.LoadXml(noBase64Str);
                // "/root" matches only the document element, so the loop below runs once, or not
                // at all if the root has another name.
                XmlNodeList nodeListHeight = xmlHeight.SelectNodes("/root");

                foreach (XmlNode nodeHeight in nodeListHeight)
                {
                    // "//Height" searches the whole document, and its text is itself base64 that
                    // must decode to the pixel count. With no Height element, SelectSingleNode
                    // returns null and InnerText throws.
                    height = DecodeBase64(nodeHeight.SelectSingleNode("//Height").InnerText.ToString());
                    widgetDiv.Style["height"] = height + "px";
                }
            }
        }
        // The decimal is written as is, e.g. 300 becomes "300px" and 250.5 becomes "250.5px".
        widgetDiv.Style["width"] = this.Width + "px";
        widgetDiv.Attributes.Add("class", "Widget");
        widgetDiv.Attributes.Add("ShowRowsCount", "1");
        widgetDiv.Attributes.Add("ContainerId", ContainerId);
        widgetDiv.Attributes.Add("TitleText", Titletext);
        widgetDiv.Attributes.Add("DataRowCount", Datarowcount.ToString());
        widgetDiv.Attributes.Add("HeadImgUrl", HeadImgUrl);
        // bool.ToString gives "True" or "False", so lowering it yields "true" or "false".
        widgetDiv.Attributes.Add("LoadMode", IsAsync.ToString().ToLower());

        _StyleDom = new XmlDocument();

        // The subclass builders run before user styles are read, so the styles below can replace
        // whatever style they set.
        HtmlGenericControl widgetHead = CreateHeadDiv();
        HtmlGenericControl widgetContent = CreateContentDiv();

        // The style XML may hold Widget, WidgetHead and WidgetContent elements. An empty text for
        // any of them leaves that part's style unchanged.
        if (this.WidgetUserStyle != "" && this.WidgetUserStyle != null)
        {
            _StyleDom = MinoLix.Util.Xml.XmlOperator.Load(this.WidgetUserStyle);
            string widget = MinoLix.Util.Xml.XmlOperator.GetInnerText(_StyleDom, "Widget");
            if (widget != string.Empty)
            {
                // Style.Value replaces the whole style string, so the width and any height set
                // above are lost unless this text repeats them.
                widgetDiv.Style.Value = widget;
            }

            string widgetHeadStr = MinoLix.Util.Xml.XmlOperator.GetInnerText(_StyleDom, "WidgetHead");
            if (widgetHeadStr != string.Empty)
            {
                widgetHead.Style.Value = widgetHeadStr;
            }

            string widgetContentStr = MinoLix.Util.Xml.XmlOperator.GetInnerText(_StyleDom, "WidgetContent");
            if (widgetContentStr != string.Empty)
            {
                widgetContent.Style.Value = widgetContentStr;
            }

            if (height != "")
            {
                // The content area is the outer height minus 30 px, e.g. "400" gives "370px".
                // Int32.Parse throws if the decoded height is not a whole number.
                widgetContent.Style["height"] = (Int32.Parse(height) - 30).ToString() + "px";
            }
        }

        // Head is added before content, which fixes their order in the rendered HTML.
        widgetDiv.Controls.Add(widgetHead);
        widgetDiv.Controls.Add(widgetContent);
        return widgetDiv;
    }

    // for decode base64
    private string DecodeBase64(string code)
    {
        string decodeResult = "";
        // Invalid base64 makes FromBase64String throw a FormatException before the try block is
        // reached.
        byte[] bRes = Convert.FromBase64String(code);

        try
        {
            // Code page 65001 is UTF-8.
            decodeResult = System.Text.Encoding.GetEncoding(65001).GetString(bRes);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return decodeResult;
    }

    /// <summary>
    /// Each subclass builds its own head; CreateWidgetDiv calls this once for each widget it
    /// renders.
    /// </summary>
    public abstract HtmlGenericControl CreateHeadDiv();
    public abstract HtmlGenericControl CreateContentDiv();
}

/*
 * Server-side drop-down widget that renders as nested divs for client script to drive. The caller
 * sets properties after construction, then calls `createSelect`, which writes them out as
 * attributes and styles. The result is an outer absolutely positioned div carrying the field
 * metadata and data. Inside it sits a div holding a text input for the shown text, a hidden input
 * for the default value, and a button that opens the list.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;


/// <summary>
/// Layout values are plain pixel ints, written into styles with a "px" suffix.
/// </summary>
public  class EmSelect : HtmlGenericControl
{
    private bool _disabled = false;
    private bool _writeabled = true;
    private bool _contextmenu = false;
    private bool _display =true;
    private bool _inputFocus = false;


    private string _cid;
    private string _trigger = "click";
    private string _data = "";

    private int _height = 25;
    private int _width = 200;
    private int _left = 0;
    private int _top = 0;
    private string _defaultValue = "";
    /// <summary>
    /// Shown in the text box until client script changes it; the hidden input starts with
    /// `DefaultValue`.
    /// </summary>
    private string _defaultText = "请选择";

    /// <summary>
    /// "CSS1Compat" selects the standards-mode sizing in `createSelect`; any other value uses the
    /// alternate text width and leaves the button height unset.
    /// </summary>
    private string _compatMode = "CSS1Compat";

    private string _selectedIndexChanged = "";

    private string _contextDivId = "";

    private string _ControlName;

    private bool _IsMandatory=false;
    private string strFieldName= "";
    private string strtxtCaptionName;

    #region 预配置相关属性

    /// <summary>
    /// 是否禁用
    /// </summary>
    public bool SelDisabled
    {
        get { return _disabled; }
        set { _disabled = value; }
    }

    /// <summary>
    /// 是否可写
    /// </summary>
    public bool Writeabled
    {
        get { return _writeabled; }
        set { _writeabled = value; }
    }

    /// <summary>
    /// 是否可用右键菜单
    /// </summary>
    public bool Contextmenu
    {
        get { return _contextmenu; }
        set { _contextmenu = value; }
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool Display
    {
        get { return _display; }
        set { _display = value; }
    }

    /// <summary>
    /// 输入框是否获取焦点
    /// </summary>
    public bool InputFocus
    {
        get { return _inputFocus; }
        set { _inputFocus = value; }
    }

    /// <summary>
    /// 控件的ID
    /// </summary>
    public string Cid
    {
        get { return _cid; }
        set { _cid = value; }
    }

    /// <summary>
    /// 触发控件的html事件
    /// </summary>
    public string Trigger
    {
        get { return _trigger; }
        set { _trigger = value; }
    }

    /// <summary>
    /// 数据
    /// </summary>
    public string Data
    {
        get { return _data; }
        set { _data = value; }
    }

    /// <summary>
    /// 外部div高度
    /// </summary>
    public int Height
    {
        get { return _height; }
        set { _height = value; }
    }

    /// <summary>
    /// 外部div宽度
    /// </summary>
    public int Width
    {
        get { return _width; }
        set { _width = value; }
    }

    /// <summary>
    /// 外部div左边坐标
    /// </summary>
    public int Left
    {
        get { return _left; }
        set { _left = value; }
    }

    /// <summary>
    /// 外部div顶部坐标
    /// </summary>
    public int Top
    {
        get { return _top; }
        set { _top = value; }
    }

    /// <summary>
    /// 默认值
    /// </summary>
    public string DefaultValue
    {
        get { return _defaultValue; }
        set { _defaultValue = value; }
    }

    /// <summary>
    /// 默认文本
    /// </summary>
    public string DefaultText
    {
        get { return _defaultText; }
        set { _defaultText = value; }
    }

    /// <summary>
    /// 兼容模式
    /// </summary>
    public string CompatMode
    {
        get { return _compatMode; }
        set { _compatMode = value; }
    }

    /// <summary>
    /// 选择事件
    /// </summary>
    public string SelectedIndexChanged
    {
        get { return _selectedIndexChanged; }
        set { _selectedIndexChanged = value; }
    }

    /// <summary>
    /// 右键菜单控件
    /// </summary>
    public string ContextDivId
    {
        get { return _contextDivId; }
        set { _contextDivId = value; }
    }

    /// <summary>
    /// 控件Name
    /// </summary>
    public string ControlName
    {
        get { return _ControlName; }
        set { _ControlName = value; }
    }

    /// <summary>
    /// 是否必填
    /// </summary>
    public bool IsMandatory
    {
        get { return _IsMandatory; }
        set { _IsMandatory = value; }
    }


    /// <summary>
    /// 列名
    /// </summary>
    public string FieldName
    {
        get { return strFieldName; }
        set { strFieldName = value; }

    }
    /// <summary>
    /// 列名的中文名
    /// </summary>
    public string FieldCaptionName
    {
        get { return strtxtCaptionName; }
        set { strtxtCaptionName = value; }
    }

    private string _ControlValue;


    public string ControlValue
    {

        get { return _ControlValue; }
        set
        {
            _ControlValue = value;
        }


    }



    private string _EMDictID;

    /// <summary>
    /// 对应与字典表的字典ID
    /// </summary>
    public string EMDictID
    {
        get { return _EMDictID; }
        set { _EMDictID = value; }
    }

    #endregion



    /// <summary>
    /// Only stores the client ID. All rendering waits for `createSelect`.
    /// </summary>
    public EmSelect(string clientId)
    {
        Cid = clientId;
    }


    /// <summary>
    /// Reads every property at call time, so it must be called after they are set and only once,
    /// since each call adds another inner div.
    /// </summary>
    public void createSelect()
    {
        this.TagName = "div";
        this.Attributes.Add("class", "div_select");
        this.Attributes.Add("ControlType", "select");
        
        // A disabled select gets no SelectedIndexChanged attribute. The text focus and button
        // click handlers below are also withheld, so client code cannot open it.
        if (!SelDisabled)
        {
            this.Attributes.Add("SelectedIndexChanged", SelectedIndexChanged);
        }
        this.Attributes.Add("contextDivId", ContextDivId);
        this.Attributes.Add("Data", Data);

        this.Style.Add("width", Width + "px");
        this.Style.Add("height", Height + "px");
        this.Style.Add("POSITION", "absolute");
        this.Style.Add("LEFT", Left + "px");
        this.Style.Add("TOP", Top + "px");
       
        // The ID and Name are the ones client code and save logic use, so `Cid` and `ControlName`
        // should be set before this call.
        this.ID = Cid;
        this.Attributes.Add("Name", ControlName);

        this.Attributes.Add("ContentMenu", "true");
        // Emits the `Writeabled` value under the attribute name "drpDisabled".
        this.Attributes.Add("drpDisabled", Writeabled.ToString());
        

        this.Attributes.Add("IsMustField", IsMandatory.ToString());
        this.Attributes.Add("FieldName", strFieldName);
        this.Attributes.Add("CaptionName", strtxtCaptionName);
        // The current value is written as an attribute of the outer div; the inner hidden input
        // separately receives `DefaultValue`.
        this.Attributes.Add("value", ControlValue); 


        // Hiding is done only with display:none, so the hidden widget is still rendered and
        // posted.
        if (!Display) this.Style.Add("display", "none");



        HtmlGenericControl divText = new HtmlGenericControl();
        divText.TagName = "div";
        divText.Attributes.Add("class", "text_select");
        // The right-click refresh handler is attached only when enabled, and receives the
        // dictionary ID and control ID.
        if (Contextmenu)
        {
            divText.Attributes.Add("oncontextmenu", "cmd_ContextmenuRefurbish('" + EMDictID + "','" + Cid + "',event) "); //选中右键菜单刷新
        }
        divText.Style.Add("width", Width + "px");
        HtmlInputText txt = new HtmlInputText();
        txt.Attributes.Add("class", "input_select");
        txt.Value = DefaultText;       
        txt.Style.Add("height",Height+ "px");
        // An enabled select opens on focus only when `InputFocus` is set. A disabled one instead
        // gets the same key handler that read-only text inputs use.
        if (!SelDisabled)
        {
            if (InputFocus)  txt.Attributes.Add("onfocus", "ShowEmSelect(this)");
        }
        else
        {
            txt.Attributes.Add("onKeyDown", "cm_txt_keyDown(this)");
        }


        // Holds `DefaultValue` as the initial selected value alongside the shown text.
        HtmlInputHidden hdn = new HtmlInputHidden();
        hdn.Value = DefaultValue;

        HtmlInputButton btn = new HtmlInputButton();
        if (!SelDisabled)
        {
            btn.Attributes.Add("onclick", "ShowEmSelect(this)");
        }
        btn.Attributes.Add("class", "btn_select");
        // Example in standards mode with the defaults: Width 200 gives a 180px text box and Height
        // 25 gives a 29px button. Otherwise the text box is 182px.
        if (CompatMode == "CSS1Compat")
        {
            txt.Style.Add("width", (Width - 20) + "px");
            btn.Style.Add("height", (Height+4) + "px");

        }
        else
        {
            txt.Style.Add("width", (Width - 18) + "px");
        }

        // A disabled select makes both the text box and the button read-only.
        if (SelDisabled)
        {
            txt.Attributes.Add("readonly","true");
            btn.Attributes.Add("readonly", "true");
        }
        // A select that is not writeable blocks typing in the text box but still leaves the
        // button's click handler.
        if (!Writeabled)
        {
            txt.Attributes.Add("readonly", "true");
        }
        divText.Controls.Add(txt);
        divText.Controls.Add(hdn);
        divText.Controls.Add(btn);
        this.Controls.Add(divText);
    }
}

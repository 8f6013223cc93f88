/*
 * Wraps a MilaVan.EMGrid so a page can show a read-only grid with a pager, produced as an HTML
 * string. The host sets the public properties, ClientScript included, before Page_Load. Page_Load
 * runs UseEMGrid, which configures the grid from those properties, registers the grid's script and
 * renders the grid's outer div into GridDataXml; it then runs Translate. Translate localizes the
 * pager captions through GetEMLanguageRef and registers script variables for the pager messages.
 * The grid is rebuilt on every request, postbacks included.
 */
using System;
using System.Web.UI;
using System.Data;
using System.IO;
using Mirono.DEO.Typed;

public partial class WebPage_UserControls_WebEMGrid : System.Web.UI.UserControl
{
    #region 属性
    /// <summary>
    /// Must be assigned by the host; UseEMGrid and Translate call it without a null check, and the
    /// grid receives the same instance.
    /// </summary>
    private ClientScriptManager _ClientScript;
    /// <summary>
    /// 客户端脚本注册接口
    /// </summary>
    public ClientScriptManager ClientScript
    {
        get
        {
            return this._ClientScript;
        }
        set
        {
            this._ClientScript = value;
        }
    }

    private int _gridWidth;
    /// <summary>
    /// 表格宽度
    /// </summary>
    public int GridWidth
    {
        get
        {
            return this._gridWidth;
        }
        set
        {
            this._gridWidth = value;
        }
    }

    private int gridh;
    /// <summary>
    /// 表格高度
    /// </summary>
    public int GridHeight
    {
        get
        {
            return this.gridh;
        }
        set
        {
            this.gridh = value;
        }
    }

    private string _keyFieldName;
    /// <summary>
    /// 表格主键字段名称
    /// </summary>
    public string KeyFieldName
    {
        get
        {
            return this._keyFieldName;
        }
        set
        {
            this._keyFieldName = value;
        }
    }

    private DataSet _DataSet;
    /// <summary>
    /// 显示表格数据的数据集
    /// </summary>
    public DataSet EMGridDataSet
    {
        get
        {
            return this._DataSet;
        }
        set
        {
            this._DataSet = value;
        }
    }

    private string _gridID;
    /// <summary>
    /// 表格ID
    /// </summary>
    public string EMGridID
    {
        get
        {
            return this._gridID;
        }
        set
        {
            this._gridID = value;
        }
    }

    private string _ClientInstanceName;
    /// <summary>
    /// 本身表格的客户端变量名称
    /// </summary>
    public string ClientInstanceName
    {
        get
        {
            return this._ClientInstanceName;
        }
        set
        {
            this._ClientInstanceName = value;
        }
    }

    private int _PageCount;
    /// <summary>
    /// 总的页数
    /// </summary>
    public int PageCount
    {
        get
        {
            return this._PageCount;
        }
        set
        {
            this._PageCount = value;
        }
    }

    private int _FunCode;
    /// <summary>
    /// 功能吗
    /// </summary>
    public int FunCode
    {
        get
        {
            return this._FunCode;
        }
        set
        {
            this._FunCode = value;
        }
    }

    private string _userId;
    /// <summary>
    /// 用户ID
    /// </summary>
    public string UserID
    {
        get
        {
            return this._userId;
        }
        set
        {
            this._userId = value;
        }
    }

    private EntitySet<MinoLix.EMData.EMUILanguage> _uiLanguageEntitySet;
    /// <summary>
    /// 客户端语言实体
    /// </summary>
    public EntitySet<MinoLix.EMData.EMUILanguage> UILanguageEntity
    {
        get
        {
            return this._uiLanguageEntitySet;
        }
        set
        {
            this._uiLanguageEntitySet = value;
        }
    }

    /// <summary>
    /// Defaults to Chinese; it goes to the caption lookups and to the builder of the pager message
    /// variables.
    /// </summary>
    private string strLanguage = "Chinese";
    /// <summary>
    /// 当前客户端所用语言
    /// </summary>
    public string Language
    {
        get
        {
            return this.strLanguage;
        }
        set
        {
            this.strLanguage = value;
        }
    }

    /// <summary>
    /// When true, 40 of GridHeight is reserved for the pager; when false, DisplayPageer becomes
    /// none and the grid content gets the full height.
    /// </summary>
    private bool _LoadPage = true;
    /// <summary>
    /// 是否加载下一页和上一页的分页按钮
    /// </summary>
    public bool LoadPage
    {
        get
        {
            return this._LoadPage;
        }
        set
        {
            this._LoadPage = value;
        }
    }

    /// <summary>
    /// Names of columns whose headers are made invisible before the grid is created; null hides
    /// none.
    /// </summary>
    private string[] _NotFieldList;
    /// <summary>
    /// 列表里面隐藏的字段列表
    /// </summary>
    public string[] NotFieldList
    {
        get
        {
            return this._NotFieldList;
        }
        set
        {
            this._NotFieldList = value;
        }
    }

    /// <summary>
    /// Starts as block; UseEMGrid sets it to none when LoadPage is false.
    /// </summary>
    public string DisplayPageer = "block";
    #endregion
    #region 回传值变量
    /// <summary>
    /// GridView回传字符串
    /// </summary>
    public string GridDataXml = "";
    #region 翻译方面的处理
    /// <summary>
    /// 第
    /// </summary>
    public string StrCurrentPage = "当前";
    /// <summary>
    /// 页(2)
    /// </summary>
    public string StrPage = "页";
    /// <summary>
    /// 共
    /// </summary>
    public string StrAllPages = "总共";
    /// <summary>
    /// 首页
    /// </summary>
    public string StrFirstPage = "首页";
    /// <summary>
    /// 上一页
    /// </summary>
    public string StrPrevPage = "上一页";
    /// <summary>
    /// 下一页
    /// </summary>
    public string StrNextPage = "下一页";
    /// <summary>
    /// 末页
    /// </summary>
    public string StrLastPage = "未页";
    /// <summary>
    /// 跳转
    /// </summary>
    public string StrGoTo = "跳转";
    #endregion
    #endregion

    #region 页面加载过程
    protected void Page_Load(object sender, EventArgs e)
    {
        this.UseEMGrid();
        this.Translate();
    }
    #endregion
    #region 生成 表格功能过程
    /// <summary>
    /// 为容器创建表格功能
    /// </summary>
    private void UseEMGrid()
    {
        // Example: GridHeight 400 with LoadPage true gives a content height of 360; with LoadPage
        // false it stays 400.
        int gridHeight = this.gridh;
        if (_LoadPage)
        {
            gridHeight = this.gridh - 40;
        }
        else
        {
            this.DisplayPageer = "none";
        }
        MilaVan.EMGrid EmGrid = new MilaVan.EMGrid();

        EmGrid.ClientScript = this.ClientScript;

        EmGrid.ID = this._gridID;

        //添加 表格的客户端实体名称 此名称跟源数据集的的名称要一样
        EmGrid.ClientInstanceName = this._ClientInstanceName;

        EmGrid.SourceData = this._DataSet;

        EmGrid.Width = this._gridWidth;

        EmGrid.ContentHeight = gridHeight;

        // Always read-only with double-click enabled; only size, data, key, layout and hidden
        // columns vary per host.
        EmGrid.IsEditGrid = false;

        EmGrid.IsAppendDbClick = true;

        EmGrid.KeyFieldName = this._keyFieldName;

        EMWebGridLayoutConfig sv = new EMWebGridLayoutConfig();
        // Column widths are loaded per user and function code, so UserID and FunCode select the
        // saved layout.
        EmGrid.WidthInfo = sv.GetWebGridLayout(this.UserID, this.FunCode, WebGridType.EMGrid);
        //处理表格显示列头
        if (this._NotFieldList != null)
        {
            foreach (string fieldName in this._NotFieldList)
            {
                EmGrid.ControlHeadStyleSet[fieldName].Visible = false;
            }
        }
        // Create runs only after every setting and hidden-header flag is in place, since the
        // script and markup below come from the created grid.
        EmGrid.Create();
        EmGrid.RegScrollJs();
        Translate();
        // A fresh GUID key means the block is never treated as already registered; the true flag
        // wraps the grid script in script tags.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), EmGrid.GetEMGridJs(), true);
        // Renders the outer div into a string instead of the control tree, and keeps the result in
        // GridDataXml.
        StringWriter sw = new StringWriter();
        Html32TextWriter html32Tw = new Html32TextWriter(sw);
        EmGrid.FatherDiv.RenderControl(html32Tw);
        this.GridDataXml = sw.ToString();
    }
    #endregion

    private void Translate()
    {
        // Each caption field is both the default and the target: if no language entities are set,
        // or the lookup leaves it as it is, the Chinese default stays.
        this.GetEMLanguageRef(109023, ref this.StrCurrentPage, ref this.StrCurrentPage);
        this.GetEMLanguageRef(109024, ref this.StrPage, ref this.StrPage);
        this.GetEMLanguageRef(125, ref this.StrFirstPage, ref this.StrFirstPage);
        this.GetEMLanguageRef(126, ref this.StrPrevPage, ref this.StrPrevPage);
        this.GetEMLanguageRef(127, ref this.StrNextPage, ref this.StrNextPage);
        this.GetEMLanguageRef(128, ref this.StrLastPage, ref this.StrLastPage);
        this.GetEMLanguageRef(109025, ref this.StrGoTo, ref this.StrGoTo);

        // Pager messages for the client checks, keyed by ID with Chinese defaults; the operator
        // turns them into script variables for Language using UILanguageEntity.
        MinoLix.Language.LanguageBase tempLangBase = new MinoLix.Language.LanguageBase();
        tempLangBase.Add(109026, "填写跳转到的页数");
        tempLangBase.Add(109027, "不能小于1");
        tempLangBase.Add(109028, "跳转页不能大于");
        tempLangBase.Add(109029, "正在加载数据，请稍候......");
        RegisterLanguageVariableOperator registerLangOpr = new RegisterLanguageVariableOperator(tempLangBase, this.UILanguageEntity, this.Language);
        // This overload adds no script tags, so the output of GetJsVarList is registered as
        // returned.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), registerLangOpr.GetJsVarList());
    }
    #region 获取语言

    public void GetEMLanguageRef(int iID, ref string strCaption, ref string strTitle)
    {
        // With no language entities every call does nothing, leaving the captions at their
        // defaults.
        if (this.UILanguageEntity != null)
        {
            EMLanguageManage emLanguageManage = new EMLanguageManage(this.Language, this.UILanguageEntity);
            emLanguageManage.getLanguageref(iID, ref strCaption, ref strTitle);
        }
    }

    #endregion
}

/*
 * Wraps the EMGrid builder as a user control. On Load it passes its size, data, key, paging and
 * column settings to WebControlEMGridOp.CreateEMGrid. It then registers the grid's script through
 * the host-supplied ClientScript and renders the grid's container div to HTML, which it keeps in
 * GridDataXml. All settings, above all ClientScript, must be assigned before this control's Load.
 */
using System;
using System.Data;
using MilaVan;

public partial class UCFormalWebEMGrid : System.Web.UI.UserControl
{
    /// <summary>
    /// Supplied by the host page. UseEMGrid dereferences it when registering the script block, so a
    /// missing value fails Load with a NullReferenceException.
    /// </summary>
    private System.Web.UI.ClientScriptManager _ClientScript;

    public System.Web.UI.ClientScriptManager ClientScript
    {
        get { return _ClientScript; }
        set { _ClientScript = value; }
    }
    private int _gridWidth;

    /// <summary>
    /// 表格的宽度
    /// </summary>
    public int GridWidth
    {
        get { return _gridWidth; }
        set { _gridWidth = value; }
    }
    private int gridh;

    public int GridHeight
    {
        get { return gridh; }
        set { gridh = value; }
    }
    private string _keyFieldName;

    /// <summary>
    /// 表格的主键字段名
    /// </summary>
    public string KeyFieldName
    {
        get { return _keyFieldName; }
        set { _keyFieldName = value; }
    }
    private DataSet _DataSet;

    /// <summary>
    /// 数据集
    /// </summary>
    public DataSet EMGridDataSet
    {
        get { return _DataSet; }
        set { _DataSet = value; }
    }
    private string _userId;

    /// <summary>
    /// 用户UID
    /// </summary>
    public string UserID
    {
        get { return _userId; }
        set { _userId = value; }
    }

    private string _ClientInstanceName;

    /// <summary>
    /// 表格的客户端对象名称
    /// </summary>
    public string ClientInstanceName
    {
        get { return _ClientInstanceName; }
        set { _ClientInstanceName = value; }
    }
    private string _DisTransferPage = "block";

    /// <summary>
    /// 分页条是否显示：block显示，none隐藏
    /// </summary>
    public string DisTransferPage
    {
        get { return _DisTransferPage; }
        set { _DisTransferPage = value; }
    }
    private int _PageCount;

    /// <summary>
    /// 表格每个页面显示的行数
    /// </summary>
    public int PageCount
    {
        get { return _PageCount; }
        set { _PageCount = value; }
    }
    private int _PageSize;

    /// <summary>
    /// 默认情况下显示记录的个数
    /// </summary>
    public int PageSize
    {
        get { return _PageSize; }
        set { _PageSize = value; }
    }
    private string _gridcolumnwidth = "";

    /// <summary>
    /// 设置列的宽度，格式：序号|宽度
    /// （多个用<分号>隔开，比如：1|20;2|30）
    /// </summary>
    public string GridColumnWidth
    {
        get { return _gridcolumnwidth; }
        set { _gridcolumnwidth = value; }
    }
    private string _showPage = "block";

    /// <summary>
    /// 显示分页控制栏
    /// </summary>
    public string ShowPage
    {
        get { return _showPage; }
        set { _showPage = value; }
    }
    private string _FieldVisable;

    /// <summary>
    /// 不要显示列，列名以分号分隔，比如：字段名1;字段名2;字段名3
    /// </summary>
    public string FieldNotVisable
    {
        get { return _FieldVisable; }
        set { _FieldVisable = value; }
    }
    private string _EMGridConfigName;

    /// <summary>
    /// EMGrid控件配置名称
    /// </summary>
    public string EMGridConfigName
    {
        get { return _EMGridConfigName; }
        set { _EMGridConfigName = value; }
    }
    private bool _ColumnResizeable = true;

    /// <summary>
    /// 设置用户是否能改变列宽
    /// </summary>
    public bool ColumnResizeable
    {
        get { return _ColumnResizeable; }
        set { _ColumnResizeable = value; }
    }
    private string _GUID;

    /// <summary>
    /// 单据GUID
    /// </summary>
    public string GUID
    {
        get { return this._GUID; }
        set { this._GUID = value; }
    }
    /// <summary>
    /// GridDataXml
    /// </summary>
    public string GridDataXml = "";
  

    public string StrCurrentPage = "当前";
    public string StrPage = "页";
    public string StrAllPages = "总共";
    public string StrFirstPage = "首页";
    public string StrPrevPage = "上一页";
    public string StrNextPage = "下一页";
    public string StrLastPage = "未页";
    public string StrGoTo = "跳转";
    
    protected void Page_Load(object sender, EventArgs e)
    {
        UseEMGrid();
    }
    /// <summary>
    /// 调用EMGrid
    /// </summary>
    private void UseEMGrid()
    {
        // The grid body loses 40 height units when the paging bar is shown. For GridHeight 400
        // with ShowPage "block", the grid gets 360; with "none", or another casing such as
        // "Block", it keeps 400.
        int di = this.gridh;
        if (this._showPage == "block")
        {
            di = this.gridh - 40;
        }
        WebControlEMGridOp oper = new WebControlEMGridOp();
        // PageCount, not PageSize, is the value passed here. The column-width and hidden-field
        // strings go through unparsed.
        eGrid = oper.CreateEMGrid(this._ClientInstanceName, this._DataSet, this._ColumnResizeable, 
            this._gridWidth, di, this._keyFieldName, this.PageCount, this.FieldNotVisable, 
            this.EMGridConfigName, this._userId, this._gridcolumnwidth);

        // This is assigned before RegScrollJs runs, so the grid already holds the host's script
        // manager during that call.
        eGrid.ClientScript = this.ClientScript;
        eGrid.RegScrollJs();

        // A fresh GUID key means ClientScriptManager never treats this as a duplicate, so each run
        // of UseEMGrid adds another block. The final true makes ASP.NET wrap the script in script
        // tags.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), eGrid.GetEMGridJs(), true);

        System.IO.StringWriter sw = new System.IO.StringWriter();
        // Html32TextWriter renders HTML 3.2 style markup. The div's HTML is captured as a string
        // instead of being added to the control tree.
        System.Web.UI.Html32TextWriter tw1 = new System.Web.UI.Html32TextWriter(sw);
        eGrid.FatherDiv.RenderControl(tw1);
        this.GridDataXml = (sw.ToString());
    }
    /// <summary>
    /// Null until UseEMGrid runs during Page_Load; after that it holds the built grid.
    /// </summary>
    public MilaVan.EMGrid eGrid;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The 'as' cast yields null instead of throwing when the context profile is not a
            // DefaultProfile.
            return this.Context.Profile as System.Web.Profile.DefaultProfile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
}

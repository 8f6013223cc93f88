/*
 * Builds a read-only, zebra-striped EMGrid from a DataSet supplied by the host, registers the
 * grid's scripts with the host's ClientScriptManager and renders the grid's outer container into
 * GridDataXml. It then localizes the pager captions. Page_Load builds the grid before translating.
 * The host must set ClientScript, EMGridDataSet, GridWidth, GridHeight and the other properties
 * before load, because UseEMGrid reads them directly. Every caption lookup shares UILanguageEntity
 * and Language, and when UILanguageEntity is null the Chinese defaults are kept.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MilaVan;
using System.IO;
using MinoLix.EMData;
using Mirono.DEO.Typed;

public partial class WebPage_UserControls_CoFigBtnWebEMGrid : System.Web.UI.UserControl
{
    private ClientScriptManager _ClientScript;

    private int _gridWidth;

    private int gridh;

    private string _keyFieldName;

    private DataSet _DataSet;

    private string _gridID;

    private string _ClientInstanceName;
    private int _PageCount;
    private EntitySet<EMUILanguage> _uiLanguageEntitySet;
    private string strLanguage = "Chinese";
    /// <summary>
    /// Holds the HTML text produced by rendering the grid's FatherDiv; it stays empty until
    /// UseEMGrid runs.
    /// </summary>
    public string GridDataXml = "";
    #region 语言控制定义
    /// <summary>
    /// Pager captions start in Chinese and Translate overwrites them in place when language data is
    /// set; StrAllPages has no lookup and keeps its default.
    /// </summary>
    public string StrCurrentPage = "当前";
    public string StrPage = "页";
    public string StrAllPages = "总共";
    public string StrFirstPage = "首页";
    public string StrPrevPage = "上一页";
    public string StrNextPage = "下一页";
    public string StrLastPage = "未页";
    public string StrGoTo = "跳转";
    #endregion
    public ClientScriptManager ClientScript
    {
        get { return _ClientScript; }
        set { _ClientScript = value; }
    }

    public int GridWidth
    {
        get { return _gridWidth; }
        set { _gridWidth = value; }
    }

    public int GridHeight
    {
        get { return gridh; }
        set { gridh = value; }
    }

    public string KeyFieldName
    {
        get { return _keyFieldName; }
        set { _keyFieldName = value; }
    }

    public DataSet EMGridDataSet
    {
        get { return _DataSet; }
        set { _DataSet = value; }
    }

    public string EMGridID
    {
        get { return _gridID; }
        set { _gridID = value; }
    }

    public string ClientInstanceName
    {
        get { return _ClientInstanceName; }
        set { _ClientInstanceName = value; }
    }

    public int PageCount
    {
        get { return _PageCount; }
        set { _PageCount = value; }
    }

    public EntitySet<EMUILanguage> UILanguageEntity
    {
        get { return _uiLanguageEntitySet; }
        set { _uiLanguageEntitySet = value; }
    }
    public string Language
    {
        get { return strLanguage; }
        set { strLanguage = value; }
    }
    

    protected void Page_Load(object sender, EventArgs e)
    {
        UseEMGrid();
        Translate();
    }

    private void UseEMGrid()
    {
        // The content area is 40 pixels shorter than the whole control, so a GridHeight of 400
        // gives a ContentHeight of 360.
        int _flowHeight = gridh - 40;
        EMGrid grid1 = new EMGrid();

        grid1.ClientScript = ClientScript;
        grid1.ID = _gridID;
        grid1.ClientInstanceName = _ClientInstanceName;
        grid1.SourceData = _DataSet;
        grid1.Width = _gridWidth;
        grid1.ContentHeight = _flowHeight;
        grid1.IsEditGrid = false;
        grid1.IsAppendDbClick = true;
        grid1.KeyFieldName = _keyFieldName;
        grid1.PageCount = PageCount;
        grid1.ControlHeadStyleSet["ID"].CellAlign = "center";
        grid1.ZebraCrossing = true;

        //表格样式设置
        ControlStyle AutoIDStyle = new ControlStyle();
        // The AutoID column is registered with an invisible style so it does not show in the grid.
        AutoIDStyle.Visible = false;
        grid1.AddControlStyleSet("AutoID", AutoIDStyle);

        ControlStyle coldefaultStyle = new ControlStyle();

        // Integer division spreads GridWidth over colCount columns and drops any remainder: 5
        // columns and GridWidth 800 give colCount 4 and colWidth 200. The table needs at least two
        // columns, otherwise colCount is zero and the division throws.
        int colCount = _DataSet.Tables[0].Columns.Count - 1; //多一个序号
        int colWidth = _gridWidth / colCount;
        coldefaultStyle.Width = colWidth;

        // Only columns 1 to colCount-1 get the width style, so column 0 and the final column get
        // none; in the 5-column example these are columns 1 to 3.
        for (int i = 1; i < colCount; i++)
        {
            // The same ControlStyle instance is registered for every one of these columns.
            grid1.AddControlStyleSet(_DataSet.Tables[0].Columns[i].ColumnName, coldefaultStyle);
        }

        grid1.Create();
        grid1.RegScrollJs();
        
        // A fresh GUID key stops ClientScriptManager from dropping this block as a duplicate of
        // another block registered with typeof(string); passing true makes it wrap the script in
        // script tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid1.GetEMGridJs(), true);
        StringWriter writer = new StringWriter();
        // Rendering FatherDiv into a StringWriter turns the grid markup into a string instead of
        // adding the grid to the control tree.
        Html32TextWriter html32Writer = new Html32TextWriter(writer);
        grid1.FatherDiv.RenderControl(html32Writer);
        GridDataXml = writer.ToString();
    }

    private void Translate()
    {
        // The caption slot and the title slot are the same field, so that field receives both
        // lookup results.
        GetEMLanguageRef(109023, ref StrCurrentPage, ref StrCurrentPage);
        GetEMLanguageRef(109024, ref StrPage, ref StrPage);
        GetEMLanguageRef(125, ref StrFirstPage, ref StrFirstPage);
        GetEMLanguageRef(126, ref StrPrevPage, ref StrPrevPage);
        GetEMLanguageRef(127, ref StrNextPage, ref StrNextPage);
        GetEMLanguageRef(128, ref StrLastPage, ref StrLastPage);
        GetEMLanguageRef(109025, ref StrGoTo, ref StrGoTo);
        // Client-side messages get default texts under IDs 109026 to 109029, and
        // RegisterLanguageVariableOperator turns them into a JavaScript variable list for the
        // current Language.
        MinoLix.Language.LanguageBase tempLang = new MinoLix.Language.LanguageBase();
        tempLang.Add(109026, "填写跳转到的页数");
        tempLang.Add(109027, "不能小于1");
        tempLang.Add(109028, "跳转页不能大于");
        tempLang.Add(109029, "正在加载数据，请稍候......");
        RegisterLanguageVariableOperator op = new RegisterLanguageVariableOperator(tempLang, this.UILanguageEntity, Language);
        // This overload adds no script tags, so the text is emitted exactly as GetJsVarList
        // returns it.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), op.GetJsVarList());
    }

    /// <summary>
    /// 通过语言标示号和用户选择的语言获取相应的文字
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="strCaption"></param>
    public void GetEMLanguageRef(int iID, ref string strCaption, ref string strTitle)
    {

        // With no language data the ref arguments are left untouched, so callers keep their
        // default text.
        if (this.UILanguageEntity != null)
        {
            EMLanguageManage elm = new EMLanguageManage(this.Language, this.UILanguageEntity);
            elm.getLanguageref(iID, ref strCaption, ref strTitle);
        }
    }
}

/*
 * Builds the page where a user picks shortcut functions and quick-add functions. On every request
 * it loads texts, then asks the shortcut service for three XML datasets: the user's permission
 * list, the saved shortcut rows and the system module list. The first failed call writes an alert
 * script and stops. GetGridData merges the three datasets into one table sorted by OrderID.
 * CreatGrid then writes a header table and a body table of raw HTML into GridContainer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Language;

public partial class WebPage_EMShortcutFunConfig_EMShortcutFunAndAddConfig : EMSessionPage
{
    #region 界面元素

    /// <summary>
    /// Carries the current UserID to the rendered page, with HidGuid carrying the session GUID.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGuid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl GridContainer;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    #endregion
    #region 页面属性参数
    private AccessROServer link = new AccessROServer();
    public string Save = "";

    public string SaveTitle = "";

    public string WebTitle = "配置常用功能";

    /// <summary>
    /// These captions are overwritten in InitalJsLangVar, because GetEMLanguage assigns them as out
    /// arguments.
    /// </summary>
    private string strFunName = "功能名称";

    private string strFunType = "功能类别";

    private string strShortcut = "常用模块";

    private string strShortcutAdd = "快速增加";

    private string strIndex = "序号";
 

    #endregion
    #region 代码生成器自动添加
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Must run before CreatGrid, since CreatGridHead uses the captions it assigns.
        InitalJsLangVar();
        EMShortcutFunAndAddConfig.IEMShortcutFunAndAddConfigServerService EMShortcutFunAndAddConfig = this.link.GetShortcutFunAndAddConfigServer();

        string strUserID = this.UserID;//获取当前登录用户的UserID
        this.HidUserID.Value = strUserID;
        this.HidGuid.Value = this.GUID;

        DataSet PopedomListDS = new DataSet();//常用功能的权限表   成员包括-功能名称 功能类别
        string xmlDSValue;
        string strError;
        // A failed call stops Page_Load, so no grid is rendered. The same applies to the two calls
        // after it.
        if (!EMShortcutFunAndAddConfig.GetPopedomList(strUserID, out xmlDSValue, out strError))
        {
            Response.Write("<script>alert('" + strError + "')</script>"); ;
            return;
        }
        PopedomListDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlDSValue);

        DataSet ShortcutDataDS = new DataSet();//常用功能表
        if (!EMShortcutFunAndAddConfig.GetShortcutData(strUserID, out xmlDSValue, out strError))
        {
            Response.Write("<script>alert('" + strError + "')</script>"); ;
            return;
        }
        ShortcutDataDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlDSValue);

        DataSet SysModuleListDS = new DataSet();
        if (!EMShortcutFunAndAddConfig.GetSysModuleListDS(out xmlDSValue, out strError))
        {
            Response.Write("<script>alert('" + strError + "')</script>"); ;
            return;
        }
        SysModuleListDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlDSValue);

        DataSet GridDS = new DataSet();//Grid控件的数据
        GridDS = GetGridData(PopedomListDS, ShortcutDataDS, SysModuleListDS);

        CreatGrid(GridDS);
    }

    /// <summary>
    /// Fills the page and header captions from the language entries. It also registers client-side
    /// variables for entries 211 and 616, with the Chinese defaults given here.
    /// </summary>
    private void InitalJsLangVar()//初始化语言文件
    {
        GetEMLanguage(101, out Save, out SaveTitle);//保存文字
        GetEMLanguage(3011004, out WebTitle, out WebTitle);//配置常用功能

        GetEMLanguage(266, out strFunName, out strFunName);
        GetEMLanguage(3011001, out strFunType, out strFunType);
        GetEMLanguage(1900, out strShortcut, out strShortcut);
        GetEMLanguage(3011002, out strShortcutAdd, out strShortcutAdd);
        GetEMLanguage(3011003, out strIndex, out strIndex);

        LanguageBase languageBase = new LanguageBase();
        languageBase.Add(211, "保存成功");
        languageBase.Add(616, "保存失败");
        RegisterLanguageVariableOperator regvar = new RegisterLanguageVariableOperator(languageBase, this.UILanguageEntity, this.Language);
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), regvar.GetJsVarList());
    }

    /// <summary>
    /// Starts from the schema of the shortcut table, with its rows cleared, 功能类别 and ShowFunName
    /// added and UserID removed. Each permission row becomes one grid row, taking saved shortcut
    /// values when a FunCode match exists and defaults otherwise. A row is kept only if at least
    /// one permission flag is true.
    /// </summary>
    private DataSet GetGridData(DataSet PopedomListDS, DataSet ShortcutDataDS, DataSet SysModuleListDS)//获取Grid控件的数据
    {
        DataSet Dsresult = new DataSet();
        Dsresult = ShortcutDataDS.Copy();
        Dsresult.Tables[0].Rows.Clear();
        Dsresult.Tables[0].Columns.Add("功能类别", typeof(string));
        Dsresult.Tables[0].Columns.Add("ShowFunName", typeof(string));
        // DataColumnCollection.Remove throws if the shortcut table has no UserID column.
        Dsresult.Tables[0].Columns.Remove("UserID");

        // Numbers only the functions with no saved shortcut row. It counts up even when that row
        // is later dropped, so with three such functions where the second has no permission, the
        // kept ones get 0 and 2.
        int orid = 0;
        foreach (DataRow dr in PopedomListDS.Tables[0].Rows)
        {
            string strPageLanguage = "";
            // "FanTi" and "English" read the columns of those names. Any other language reads the
            // Chinese column.
            switch (Language)
            {
                case "FanTi":
                    strPageLanguage = dr["FanTi"].ToString();
                    break;
                case "English":
                    strPageLanguage = dr["English"].ToString();
                    break;
                default:
                    strPageLanguage = dr["Chinese"].ToString();
                    break;
            }
            DataRow NewDataRow = Dsresult.Tables[0].NewRow();


            int funcode = Convert.ToInt32(dr["功能编号"]);

            DataRow[] Rows = ShortcutDataDS.Tables[0].Select("FunCode=" + funcode.ToString());
            bool flag = false;
            // A DBNull permission counts as false.
            bool isl = dr["浏览"] != DBNull.Value && ((bool)dr["浏览"]);
            bool iso = dr["输出"] != DBNull.Value && ((bool)dr["输出"]);
            bool isd = dr["删除"] != DBNull.Value && ((bool)dr["删除"]);
            bool ism = dr["修改"] != DBNull.Value && ((bool)dr["修改"]);
            bool isc = dr["增加"] != DBNull.Value && ((bool)dr["增加"]);
            if (isl || iso || isd || ism || isc)
            {
                flag = true;
            }
            // With a saved row, the first match supplies FunName, IsShortcutFun and OrderID.
            if (Rows.Length > 0)
            {
                bool isinModule = false;
                NewDataRow["功能类别"] = dr["功能类别"];
                NewDataRow["FunCode"] = funcode;
                NewDataRow["FunName"] = Rows[0]["FunName"];
                NewDataRow["ShowFunName"] = strPageLanguage;
                NewDataRow["IsShortcutFun"] = Rows[0]["IsShortcutFun"];
                DataRow[] RowsSysModule = SysModuleListDS.Tables[0].Select("功能编号=" + funcode.ToString());
                if (RowsSysModule.Length > 0)
                {
                    isinModule = true;
                }
                // A saved row keeps its stored IsShortcutAdd whenever 增加 is not DBNull, even if
                // false, and the function is in the module list. Otherwise the cell is DBNull,
                // which later renders a disabled checkbox.
                if (dr["增加"] == DBNull.Value || !isinModule)
                {
                    NewDataRow["IsShortcutAdd"] = DBNull.Value;
                }
                else
                {
                    NewDataRow["IsShortcutAdd"] = Rows[0]["IsShortcutAdd"];
                }
                NewDataRow["OrderID"] = Rows[0]["OrderID"];
            }
            else
            {
                NewDataRow["功能类别"] = dr["功能类别"];
                NewDataRow["FunCode"] = funcode;
                NewDataRow["FunName"] = dr["功能名称"];
                NewDataRow["ShowFunName"] = strPageLanguage;
                NewDataRow["IsShortcutFun"] = false;
                bool isinModule = false;
                DataRow[] RowsSysModule = SysModuleListDS.Tables[0].Select("功能编号=" + funcode.ToString());
                if (RowsSysModule.Length > 0)
                {
                    isinModule = true;
                }
                // A new row offers quick-add (false) only when 增加 is true and the function is in
                // the module list. Otherwise it gets DBNull.
                if (dr["增加"] == DBNull.Value || (!isc) || !isinModule)
                {
                    NewDataRow["IsShortcutAdd"] = DBNull.Value;
                }
                else
                {
                    NewDataRow["IsShortcutAdd"] = false;
                }
                NewDataRow["OrderID"] = orid;
                orid++;
            }
            if (flag)//如果该功能存在浏览、输出、删除、修改和增加的任何权限
            {
                Dsresult.Tables[0].Rows.Add(NewDataRow);
            }
        }
        // DataView.ToTable returns a new table sorted by OrderID, which replaces the unsorted one.
        // Saved orders and the fresh counter values are sorted together.
        DataSet tempds = Dsresult.Copy();
        Dsresult.Tables.Clear();
        DataTable dt = new DataTable();
        DataView view = tempds.Tables[0].DefaultView;
        view.Sort = "OrderID asc";
        dt = view.ToTable();
        Dsresult.Tables.Add(dt);
        return Dsresult;


    }

    private void CreatGrid(DataSet GridDS)//创建Grid
    {
        CreatGridHead();//创建Grid表头
        CreatGridBody(GridDS);//创建Grid表体
    }

    /// <summary>
    /// Emits one HTML row per data row with six cells. Cell 0 holds the display name plus a hidden
    /// input with FunName. The others are the category, the shortcut checkbox, the quick-add
    /// checkbox, an order text box, and FunCode in a 0px cell that stays hidden.
    /// </summary>
    private void CreatGridBody(DataSet ds)//创建Grid表体
    {
        //创建全部的外DIv
        System.Web.UI.HtmlControls.HtmlGenericControl EntireContentDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
        EntireContentDiv.TagName = "div";
        EntireContentDiv.Style.Add("height", "345px");
        EntireContentDiv.Style.Add("width", "616px");
        EntireContentDiv.Style.Add("overflow-x", "hidden");
        EntireContentDiv.Style.Add("overflow-y", "scroll");
        EntireContentDiv.Attributes.Add("class", "fatherdivbgcolor");
        EntireContentDiv.ID = "BodyDiv";

        //在外DIv里创建表格
        System.Web.UI.HtmlControls.HtmlTable TableContentTable = new System.Web.UI.HtmlControls.HtmlTable();//创建Table
        TableContentTable.ID = "GridBodyTable"; ;
        TableContentTable.Border = 0;
        TableContentTable.CellPadding = 0;
        TableContentTable.CellSpacing = 0;
        TableContentTable.Attributes.Add("class", "norightbottomborder");
        TableContentTable.Style.Add("width", "100%");

        //创建表格内容
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            System.Web.UI.HtmlControls.HtmlTableRow GridRow = new System.Web.UI.HtmlControls.HtmlTableRow();
            GridRow.VAlign = "middle";
            GridRow.Align = "center";
            // The widths match the header's widths cell for cell, so the columns line up.
            string[] CW = new string[6] { "160px", "160px", "70px", "70px", "60px", "0px" };//表格每列宽度

            string[] CI = new string[] { row["ShowFunName"].ToString() + "<input type=\"hidden\" value=\"" + row["FunName"].ToString() + "\">", row["功能类别"].ToString(), "", "", 
            "<input style=\" width:21px; height:14px;  ime-mode: disabled; \"    onkeypress=\"WriteInt(event)\" type=\"text\" class=\"Spin\" value=\"" + row["OrderID"].ToString() + "\" />"
            ,row["FunCode"].ToString()};
            // A DBNull IsShortcutFun renders unchecked. Otherwise Boolean's "False" lowercases to
            // "false", and any other text renders checked.
            string strIsShortcutFun = row["IsShortcutFun"] == DBNull.Value ? "false" : row["IsShortcutFun"].ToString().ToLower();
            if (strIsShortcutFun == "false")
            {
                CI[2] = "<input type=\"checkbox\"/>";
            }
            else
            {
                CI[2] = "<input type=\"checkbox\"  checked=\"checked\" />";
            }

            // Gives three states: DBNull renders a disabled, unchecked box, false renders an
            // enabled, unchecked box, and anything else renders checked.
            string strIsShortcutAdd = row["IsShortcutAdd"] == DBNull.Value ? "false" : row["IsShortcutAdd"].ToString().ToLower();
            if (strIsShortcutAdd == "false")
            {
                if (row["IsShortcutAdd"] == DBNull.Value)
                {
                    CI[3] = "<input type=\"checkbox\" disabled=\"disabled\" />";
                }
                else
                {
                    CI[3] = "<input type=\"checkbox\"/>";
                }
            }
            else
            {
                CI[3] = "<input type=\"checkbox\"  checked=\"checked\" />";
            }
            string CC = "EMGridContentRowCellCss";
            string[] CT = new string[] { "Str", "Str", "Input_Check", "Input_Check", "Input_Text", "Str" };

            CreatHtmlTableCell(CI, CW, GridRow, CC, CT);//创建每一行
            TableContentTable.Controls.Add(GridRow);
        }
        EntireContentDiv.Controls.Add(TableContentTable);
        GridContainer.Controls.Add(EntireContentDiv);
    }

    /// <summary>
    /// Emits one fixed-layout header row with the translated captions. Its last cell, "功能编号", is
    /// hidden by its 0px width.
    /// </summary>
    private void CreatGridHead()//创建Grid表头
    {
        //创建表头的DIv
        System.Web.UI.HtmlControls.HtmlGenericControl HeadDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
        HeadDiv.TagName = "div";
        HeadDiv.Style.Add("height", "20px");
        HeadDiv.Style.Add("width", "616px");
        HeadDiv.Style.Add("overflow", "hidden");
        HeadDiv.ID = "HeadDiv";

        //在表头DIv里创建表格
        System.Web.UI.HtmlControls.HtmlTable TableHeadTable = new System.Web.UI.HtmlControls.HtmlTable();
        TableHeadTable.Border = 1;
        TableHeadTable.ID = "GridHeadTable";
        TableHeadTable.CellPadding = 0;
        TableHeadTable.CellSpacing = 0;
        TableHeadTable.Style.Add("height", "20px");
        TableHeadTable.Style.Add("width", "100%");
        TableHeadTable.Style.Add("table-layout", "fixed");
        TableHeadTable.Attributes.Add("class", "headTableStyle");

        //创建表头单元格
        System.Web.UI.HtmlControls.HtmlTableRow GridRow = new System.Web.UI.HtmlControls.HtmlTableRow();
        GridRow.VAlign = "middle";
        GridRow.Align = "center";

        string[] CI = new string[] { strFunName, strFunType, strShortcut, strShortcutAdd, strIndex, "功能编号" };
        string[] CW = new string[6] { "160px", "160px", "70px", "70px", "60px", "0px" };
        string[] CT = new string[] { "Str", "Str", "Input_Check", "Input_Check", "Input_Text_Num", "Str" };
        string CC = "EMGridHeadRowCellCss";
        CreatHtmlTableCell(CI, CW, GridRow, CC, CT);//创建每一行
        TableHeadTable.Controls.Add(GridRow);

        HeadDiv.Controls.Add(TableHeadTable);
        this.GridContainer.Controls.Add(HeadDiv);
    }

    /// <summary>
    /// Loops over CellInnerGrs, so CellWidthGrs and CellType must be at least as long. The type
    /// goes into the abbr attribute. A "0px" width adds display:none and still sets the width.
    /// </summary>
    private void CreatHtmlTableCell(string[] CellInnerGrs, string[] CellWidthGrs, System.Web.UI.HtmlControls.HtmlTableRow GridRow, string CellCss, string[] CellType)//创建单元格
    {
        for (int i = 0; i < CellInnerGrs.Length; i++)
        {
            System.Web.UI.HtmlControls.HtmlTableCell Cell = new System.Web.UI.HtmlControls.HtmlTableCell();
            Cell.Align = "middle";
            Cell.VAlign = "middle";
            // InnerHtml is used so that the input markup built in CreatGridBody renders as
            // controls.
            Cell.InnerHtml = CellInnerGrs[i];
            Cell.Attributes.Add("abbr", CellType[i]);//设置该列的“类型”
            if (CellWidthGrs[i] == "0px")//如果列宽为0px则隐藏该列
            {
                Cell.Style.Add("display", "none");
            }
            Cell.Style.Add("width", CellWidthGrs[i]);
            Cell.Attributes.Add("class", CellCss);
            GridRow.Controls.Add(Cell);
        }

    }
}

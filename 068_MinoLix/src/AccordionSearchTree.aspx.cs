/*
 * Builds the search-panel accordion for the current module and works out date-range strings that
 * it keeps in public fields. Page_Load copies the function code, GUID and user ID into hidden
 * inputs and backs a client data cache with Application. It then fills the date fields through
 * InitDate and adds the accordion returned by CreateSearchTree to SearchTreeDiv. Each panel method
 * reads SysSearchTreeConfig rows through the shared cache and, when they match, appends to the
 * shared accordion a header with an expandAccodion onclick string and a sub-item holding an empty
 * ul. The cache and accordion must exist before CreateSearchTree runs.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.EMData;

public partial class WebPage_SearchTree_AccordionSearchTree
    : EMSessionPage
{
    #region 日期
    /// <summary>
    /// 前一天
    /// </summary>
    public string StrLastDay = "昨日";
    /// <summary>
    /// 今天
    /// </summary>
    public string StrToday = "今天";
    /// <summary>
    /// 本周
    /// </summary>
    public string[] StrNowWeek = new string[] { "本周", "本周" };
    /// <summary>
    /// 本月
    /// </summary>
    public string[] StrNowMonth = new string[] { "本月", "本月" };
    /// <summary>
    /// 本季度日期
    /// </summary>
    public string[] StrNowQuarter = new string[] { "本季", "本季" };
    /// <summary>
    /// 本年
    /// </summary>
    public string[] StrNowYear = new string[] { "本年", "本年" };
    /// <summary>
    /// 上周
    /// </summary>
    public string[] StrLastWeek = new string[] { "上周", "上周" };
    /// <summary>
    /// 上月
    /// </summary>
    public string[] StrLastMonth = new string[] { "上月", "上月" };
    /// <summary>
    /// 上季度
    /// </summary>
    public string[] StrLastQuarter = new string[] { "上季", "上季" };
    /// <summary>
    /// 上年
    /// </summary>
    public string[] StrLastYear = new string[] { "上年", "上年" };


    /// <summary>
    /// 本周
    /// </summary>
    public string StrNowWeekNew = "";
    /// <summary>
    /// 本月
    /// </summary>
    public string StrNowMonthNew = "";
    /// <summary>
    /// 本季度日期
    /// </summary>
    public string StrNowQuarterNew = "";
    /// <summary>
    /// 本年
    /// </summary>
    public string StrNowYearNew = "";
    /// <summary>
    /// 上周
    /// </summary>
    public string StrLastWeekNew = "";
    /// <summary>
    /// 上月
    /// </summary>
    public string StrLastMonthNew = "";
    /// <summary>
    /// 上季度
    /// </summary>
    public string StrLastQuarterNew = "";
    /// <summary>
    /// 上年
    /// </summary>
    public string StrLastYearNew = "";
    /// <summary>
    /// 当前年是否是闰年
    /// </summary>
    public string StrCurrentYearIsLeapYear = "false";
    /// <summary>
    /// 当前时间年份
    /// </summary>
    public string StrNowYearInt = "";
    /// <summary>
    /// 结算月时间开始
    /// </summary>
    public string StrSettleAccountMonthBeginData = "";
    /// <summary>
    /// 结算月时间结束
    /// </summary>
    public string StrSettleAccountMonthEndData = "";
    #endregion


    /// <summary>
    /// Created in Page_Load and backed by Application; every panel method and CreateAccordion read
    /// configuration through it, so it must be assigned before CreateSearchTree is called.
    /// </summary>
    EMDataCache.EMClientDataCache clientCache;
    /// <summary>
    /// The accordion every Create...Panel method appends to; CreateSearchTree gives it its ID and
    /// returns it.
    /// </summary>
    EMJqAccordion ac;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The base page's load handler runs before EMModuleInfo, GUID and EMSessionBaseInfo are
        // read below.
        base.Page_Load(sender, e);
        this.txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        this.txtGUID.Value = GUID;
        this.txtUserID.Value = EMSessionBaseInfo.CurrentUserID;

        // A new cache wrapper is made on each request and pointed at Application state as its
        // container.
        clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = Application;

        ac = new EMJqAccordion();
        // Date fields are filled before the accordion is built; CreateSearchTree does not read
        // them.
        InitDate();
        SearchTreeDiv.Controls.Add(CreateSearchTree());
    }

    /// <summary>
    /// Builds one div per configuration row with ApplyAll true, each made of an h3 header carrying
    /// FunCode, TableName and TreeulID attributes and a div wrapping an empty ul. The counter
    /// starts at 1, so the lists get the ids treeul1, treeul2 and so on.
    /// </summary>
    private void CreateAccordion()
    {
        #region 动态菜单
        MinoLix.EMData.SysSearchTreeConfig[] applytserchtree = clientCache.SysSearchTreeConfig.FindAll("ApplyAll", true);
        MinoLix.EMData.SysSearchTreeConfig[] addonetserchtree = clientCache.SysSearchTreeConfig.FindAll("FunctionID", EMModuleInfo.FunCode);
        int i = 1;

        #region
        foreach (MinoLix.EMData.SysSearchTreeConfig tree in applytserchtree)
        {
            HtmlGenericControl div = new HtmlGenericControl("div");
            HtmlGenericControl h3 = new HtmlGenericControl("h3");
            h3.Attributes.Add("FunCode", tree.FunctionID.ToString());
            h3.Attributes.Add("TableName", tree.SortTableName);
            // The TreeulID value matches the id given to the ul below, which ties each header to
            // its own list.
            h3.Attributes.Add("TreeulID", "treeul" + (i).ToString());

            h3.InnerText = GetCaption(tree);

            HtmlGenericControl div1 = new HtmlGenericControl("div");
            div1.InnerHtml = "<ul class=\"treeul\" id=\"treeul" + (i).ToString() + "\"></ul>";

            div.Controls.Add(h3);
            div.Controls.Add(div1);

            this.accordionContainer.Controls.Add(div);
            i++;

        }

        #endregion
        #endregion

    }
    /// <summary>
    /// Picks the caption by Language: "English" gives the English column, "FanTi" gives the FanTi
    /// column, and any other value, null included, falls to the default and gives the Chinese
    /// column.
    /// </summary>
    private string GetCaption(MinoLix.EMData.SysSearchTreeConfig searchtree)
    {
        string strCap = searchtree.Chinese;
        switch (Language)
        {
            case "English":
                strCap = searchtree.English;
                break;
            case "FanTi":
                strCap = searchtree.FanTi;
                break;
            default:
                strCap = searchtree.Chinese;
                break;
        }
        return strCap;
    }

    #region 以程序方式生成菜单树导航
    /// <summary>
    /// 生成菜单列
    /// </summary>
    /// <returns></returns>

    public EMJqAccordion CreateSearchTree()
    {
        new EMLanguageManage("Chinese", clientCache.EMUILanguage);

        // The order of the calls below sets the order of the panels in the accordion: common,
        // cross-query, yearly, basic category, business module data, then settlement month.
        ac.ID = "Searchdiv";

        CreateAdvFastSearchPanel();//常用(快速查询)
        CreateApplySearchPanel();//互查
        CreateYearSearchPanel();//年度查询
        CreateOtherSearchPanel();//基础分类
        CreatePopedomDataSearchPanel();//业务模块数据
        CreateSettleAccountsMotnth();//结算月

        return ac;
    }


        /// <summary>
    /// 菜单项 - 结算月
    /// </summary>
    private void CreateSettleAccountsMotnth()
    {
        // Configuration rows are looked up on two fields: the current module's function code and
        // the search type "结算月查询".
        MinoLix.EMData.SysSearchTreeConfig[] searchtrees = clientCache.SysSearchTreeConfig.FindAll(
        new string[] { "FunctionID", "SearchType" }, new object[] { EMModuleInfo.FunCode, "结算月查询" });

        // The panel is left out when no row matches. When several match, only the first row
        // supplies the table name, relating field and search type.
        if (searchtrees.Length > 0)
        {
            // The row's values are joined into the JavaScript call inside single quotes, with the
            // function code left unquoted as a number.
            ac.AddItem("0", "结算月", "onclick", "expandAccodion(this," + EMModuleInfo.FunCode + ",'" +
                searchtrees[0].SortTableName + "','" + searchtrees[0].RelatingField + "','" + searchtrees[0].SearchType + "')");

            // The sub-item div gets an empty ul and is then added to the accordion's controls, so
            // the panel renders with no entries of its own.
            HtmlGenericControl divsub = ac.AddSubItem();
            {
                HtmlGenericControl ulProject = new HtmlGenericControl("ul");
                divsub.Controls.Add(ulProject);
            }
            ac.Controls.Add(divsub);
        }
    }

    /// <summary>
    /// 菜单项 - 常用(快速查询)
    /// </summary>
    private void CreateAdvFastSearchPanel()
    {
        //系统菜单数据ID为0，外观显示为TR中的Text名称
        ac.AddItem("0", "常用查询", "onclick", "expandAccodion(this," + EMModuleInfo.FunCode + ",'快速查询','快速查询','快速查询')");
        // The common panel is added on every request with no configuration lookup. All three
        // string arguments of its onclick are the fixed text '快速查询'.
        HtmlGenericControl divsub = ac.AddSubItem();
        {
            HtmlGenericControl ulProject = new HtmlGenericControl("ul");
            divsub.Controls.Add(ulProject);
        }

        ac.Controls.Add(divsub);
    }


    /// <summary>
    /// Looks up the module row for funId to get its DataViewName, which stays empty when there is
    /// no such module. It asks GetExistMethod whether a saved condition exists for the user and
    /// view. If one does, the condition text is parsed from XML into a DataSet; if not, an empty
    /// DataSet is returned rather than null. It builds its own cache wrapper on Application instead
    /// of using the field.
    /// </summary>
    private DataSet GetAdvFastSearchData(string str_userID,int funId)
    {
        AdvanceSearch_Ser advconditionser = new AdvanceSearch_Ser();
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = Application;

        string strViewName = "";
        MinoLix.EMData.SysModuleList sysModuleList = clientCache.SysModuleList.FindFirst("FunctionID", funId);
        if (sysModuleList != null)
        {
            strViewName = sysModuleList.DataViewName;
        }

        string condition = "", orderObj = "";

        bool existSearchtreeCondition = advconditionser.GetExistMethod(str_userID, strViewName, out condition, out orderObj);

        DataSet ds_result = new DataSet();
        if (existSearchtreeCondition)
        {
            ds_result = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(condition);
        }

        return ds_result;
    }

    
    /// <summary>
    /// 菜单项 - 业务模块数据查询
    /// </summary>
    private void CreatePopedomDataSearchPanel()
    {
        // Rows for the current module with search type "业务模块数据查询" each become a panel, but only
        // when the user holds a right on the row's RelationFunId.
        MinoLix.EMData.SysSearchTreeConfig[] searchtrees = clientCache.SysSearchTreeConfig.FindAll(
        new string[] { "FunctionID", "SearchType" }, new object[] { EMModuleInfo.FunCode, "业务模块数据查询" });

        if (searchtrees.Length > 0)
        {
            // The user's operation-permission set is read from personal cache data keyed by
            // "Popedom" plus the session ID. It can stay null, in which case no panel is added.
            Mirono.DEO.Typed.EntitySet<MinoLix.EMData.PopedomOperate> popedomopers = null;
            //获取用户当前的功能操作权限集缓存
            clientCache.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + EMSessionBaseInfo.SessionID, out popedomopers);

            foreach (MinoLix.EMData.SysSearchTreeConfig searchtree in searchtrees)
            {
                MinoLix.EMData.PopedomOperate popedomoper = null;

                // The rights lookup runs only when the set is present and non-empty. Otherwise
                // popedomoper stays null and this row is skipped.
                if (popedomopers != null && popedomopers.Items.Count != 0)
                {
                    popedomoper = popedomopers.FindFirst("FunctionID", searchtree.RelationFunId);
                }

                if (popedomoper != null)
                {
                    // Any one of the six rights is enough. A row whose function has an entry with
                    // every flag false gives no panel.
                    if (popedomoper.Add || popedomoper.Browse || popedomoper.Complement || popedomoper.Delete || popedomoper.Modify || popedomoper.Output)
                    {
                        // The caption comes from ShowField, not from GetCaption, so it does not
                        // change with Language. The search type is written as a fixed string
                        // instead of taken from the row.
                        ac.AddItem("0", searchtree.ShowField, "onclick", "expandAccodion(this," + EMModuleInfo.FunCode + ",'" +
                            searchtree.SortTableName + "','" + searchtree.RelatingField + "','业务模块数据查询')");

                        HtmlGenericControl divsub = ac.AddSubItem();
                        {
                            HtmlGenericControl ulProject = new HtmlGenericControl("ul");
                            divsub.Controls.Add(ulProject);
                        }

                        ac.Controls.Add(divsub);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 菜单项 - 互查
    /// </summary>
    private void CreateApplySearchPanel()
    {
        // Every ApplyAll row becomes a panel, whatever the current module. The item key is
        // "FunctionID,SortTableName" and the caption is localized through GetCaption.
        foreach (MinoLix.EMData.SysSearchTreeConfig searchtree in clientCache.SysSearchTreeConfig.FindAll("ApplyAll", true))
        {
            // The row's own FunctionID is used here, not the current module's. For example,
            // FunctionID 12, table T, field F and type S give expandAccodion(this,12,'T','F','S').
            string strOnclick=string.Format("expandAccodion(this,{0},'{1}','{2}','{3}')",searchtree.FunctionID,searchtree.SortTableName,searchtree.RelatingField,searchtree.SearchType);
            ac.AddItem(searchtree.FunctionID.ToString() + "," + searchtree.SortTableName, GetCaption(searchtree), "onclick", strOnclick);
            HtmlGenericControl divsub = ac.AddSubItem();

            HtmlGenericControl ulProject = new HtmlGenericControl("ul");
            divsub.Controls.Add(ulProject);

            ac.Controls.Add(divsub);
        }
    }
    /// <summary>
    /// 菜单项 - 基础分类
    /// </summary>
    private void CreateOtherSearchPanel()
    {
        // Only the presence of a matching row matters. The single panel's onclick uses fixed
        // strings, not the row's values.
        MinoLix.EMData.SysSearchTreeConfig[] searchtrees = clientCache.SysSearchTreeConfig.FindAll(
        new string[] { "FunctionID", "SearchType" }, new object[] { EMModuleInfo.FunCode, "基础分类查询" });

        if (searchtrees.Length > 0)
        {
            ac.AddItem("0", "基础分类", "onclick", "expandAccodion(this," + EMModuleInfo.FunCode + ",'基础分类查询','基础分类查询','基础分类查询')");
            HtmlGenericControl divsub = ac.AddSubItem();
            {
                HtmlGenericControl ulProject = new HtmlGenericControl("ul");
                divsub.Controls.Add(ulProject);
            }

            ac.Controls.Add(divsub);
        }
    }
    /// <summary>
    /// 菜单项 - 年度查询
    /// </summary>
    private void CreateYearSearchPanel()
    {
        // As with the basic-category panel, one panel with fixed onclick arguments is added when
        // the current module has at least one "年度查询" row.
        MinoLix.EMData.SysSearchTreeConfig[] searchtrees = clientCache.SysSearchTreeConfig.FindAll(
        new string[] { "FunctionID", "SearchType" }, new object[] { EMModuleInfo.FunCode, "年度查询" });

        if (searchtrees.Length > 0)
        {
            ac.AddItem("0", "年度查询", "onclick", "expandAccodion(this," + EMModuleInfo.FunCode + ",'年度查询','年度查询','年度查询')");

            HtmlGenericControl divsub = ac.AddSubItem();
            {
                HtmlGenericControl ulProject = new HtmlGenericControl("ul");
                divsub.Controls.Add(ulProject);
            }

            ac.Controls.Add(divsub);
        }
    }
    #endregion

    #region 年度数据

    /// <summary>
    /// 初始化日期
    /// </summary>
    public void InitDate()
    {
        // Fills every date field. The settlement-month start and end days come from configuration,
        // and the current and previous week, month, quarter and year ranges are worked out from
        // the present time.
        DataSet dssearch = null;
        try
        {
            EMSysSearchTreeConfigBLL bll = new EMSysSearchTreeConfigBLL();
            dssearch = bll.GetSettleAccountsMonthConfig();
            // Throwing on a missing or empty result sends control to the catch, which gives the
            // same 1 to 31 fallback used when columns are missing or the values are not integers.
            if (DataSetUtil.IsNullOrEmpty(dssearch) || DataSetUtil.IsEmptyRows(dssearch))
            {
                throw new Exception();
            }

            StrSettleAccountMonthBeginData = dssearch.Tables[0].Rows[0]["开始日期"].ToString();
            StrSettleAccountMonthEndData = dssearch.Tables[0].Rows[0]["结束日期"].ToString();

            // A day above 31 is cut to 31, so 40 becomes "31". Zero and negative values are not
            // changed.
            if (int.Parse(StrSettleAccountMonthBeginData) > 31)
            {
                StrSettleAccountMonthBeginData = "31";
            }

            if (int.Parse(StrSettleAccountMonthEndData) > 31)
            {
                StrSettleAccountMonthEndData = "31";
            }
            
        }
        catch (Exception)
        {
            StrSettleAccountMonthBeginData = "1";
            StrSettleAccountMonthEndData = "31";
        }

        // The year and the leap-year flag are kept as the strings "true" and "false", not as bool
        // values.
        StrNowYearInt = DateTime.Now.Year.ToString();
        if (DateTime.IsLeapYear(DateTime.Now.Year))
        {
            StrCurrentYearIsLeapYear = "true";
        }
        else
        {
            StrCurrentYearIsLeapYear = "false";
        }

        // Today is written as yyyy-MM-dd, while the other ranges use ToShortDateString, whose
        // format follows the current culture.
        StrToday = DateTime.Now.ToString("yyyy-MM-dd");

        // Parsing the formatted date drops the time of day before one day is taken off.
        StrLastDay = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")).AddDays(-1).ToShortDateString();
        //本周
        // Day of the week counted from Monday (1) to Sunday (7).
        int dayOfWeek = MinoLix.Common.Util.DTime.DateUtil.GetDayOfWeek(DateTime.Now);
        StrNowWeek[0] = DateTime.Now.AddDays(1 - dayOfWeek).ToShortDateString();
        // On a Wednesday (3), 1-3 gives Monday and 7-3 gives Sunday.
        // Sunday is counted as 7 here, so on a Sunday the range ends that day.
        StrNowWeek[1] = DateTime.Now.AddDays(7 - dayOfWeek).ToShortDateString();
        //自然月日期

        StrNowMonth[0] = DateTime.Now.AddDays(1 - Convert.ToInt16(DateTime.Now.Day)).ToShortDateString();

        // The month's last day is the first day plus one month minus one day. For example, the
        // first of February gives the first of March and then the 28th or 29th of February.
        StrNowMonth[1] = DateTime.Parse(StrNowMonth[0]).AddMonths(1).AddDays(-1).ToShortDateString();

        //本年日期

        StrNowYear[0] = DateTime.Now.AddDays(Convert.ToDouble(1 - Convert.ToInt16(DateTime.Now.DayOfYear))).ToShortDateString();

        // The first of January plus one year minus one day gives the 31st of December of the same
        // year.
        StrNowYear[1] = DateTime.Parse(StrNowYear[0]).AddYears(1).AddDays(-1).ToShortDateString();

        //设置上周日期
        StrLastWeek[0] = DateTime.Now.AddDays(Convert.ToDouble((-dayOfWeek) - 6)).ToShortDateString();
        // This reduces to dayOfWeek days back. On a Wednesday the range runs from the Monday 9
        // days back to the Sunday 3 days back.
        StrLastWeek[1] = DateTime.Now.AddDays(Convert.ToDouble(6 - dayOfWeek) - 6).ToShortDateString();


        //设置上月日期
        StrLastMonth[0] = DateTime.Parse(StrNowMonth[0]).AddMonths(-1).ToShortDateString();

        // The last month ends the day before the current month's first day. Its start, one month
        // before that first day, is always a first of the month.
        StrLastMonth[1] = DateTime.Parse(StrNowMonth[0]).AddDays(-1).ToShortDateString();

        //设置上年日期

        StrLastYear[0] = DateTime.Parse(StrNowYear[0]).AddYears(-1).ToShortDateString();

        // A year is taken off the current year's last day; the 31st of December exists in every
        // year, so no day shifts.
        StrLastYear[1] = DateTime.Parse(StrNowYear[1]).AddYears(-1).ToShortDateString();
        // The month, taken as a string, chooses the quarter. Quarter bounds are written as
        // yyyy-MM-dd literals, while the previous quarter is formatted with ToShortDateString.
        switch (DateTime.Now.Month.ToString())
        {
            case "1":
            case "2":
            case "3":
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-01-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-03-31";

                // Three months back from the 1st of January gives the 1st of October, and from the
                // 31st of March gives the 31st of December, both in the year before.
                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[1]).AddMonths(-3).ToShortDateString();

                break;

            case "4":
            case "5":
            case "6":
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-04-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-06-30";

                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                // The end date is taken as the day before the quarter start, because three months
                // back from the 30th of June would give the 30th of March instead of the 31st.
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[0]).AddDays(-1).ToShortDateString();
                break;

            case "7":
            case "8":
            case "9":
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-07-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-09-30";
                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                // The 30th of September minus three months gives the 30th of June, which is the
                // correct last day of that quarter.
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[1]).AddMonths(-3).ToShortDateString();

                break;

            case "10":
            case "11":
            case "12":
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-10-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-12-31";
                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[1]).AddMonths(-3).ToShortDateString();
                break;
        }

        // Each *New field joins its start and end with a comma into one "start,end" string.
        StrNowWeekNew = StrNowWeek[0] + "," + StrNowWeek[1];
        StrNowMonthNew = StrNowMonth[0] + "," + StrNowMonth[1];
        StrNowYearNew = StrNowYear[0] + "," + StrNowYear[1];
        StrLastWeekNew = StrLastWeek[0] + "," + StrLastWeek[1];
        StrLastMonthNew = StrLastMonth[0] + "," + StrLastMonth[1];
        StrLastYearNew = StrLastYear[0] + "," + StrLastYear[1];
        StrNowQuarterNew = StrNowQuarter[0] + "," + StrNowQuarter[1];
        StrLastQuarterNew = StrLastQuarter[0] + "," + StrLastQuarter[1];
    }

    #endregion
}

/*
 * Code-behind for a page that shows system and page visit logs in two jqGrid tables. Page_Load
 * first runs the base page load, then fills the localized texts and registers their client script.
 * It then sets size, user and language values and precomputes quick date ranges (current month,
 * current week, last month, last week, today) into hidden inputs. Last, it builds the grid column
 * strings. All results go into public fields or hidden inputs for the markup and its scripts to
 * read.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Common;
using MinoLix.Common.Util;

public partial class AlviNo_OtherModule_SystemEnterLog_SystemEnterLogOperator : EMSessionPage
{
    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before anything else so that values used below, such as PageWidth, UserID,
        // EMSessionBaseInfo and GUID, come from the base page.
        base.Page_Load(sender, e);
        TitleLanguage();
        // Grid area is the page size minus fixed margins; for example, a PageWidth of 1024 and a
        // PageHeight of 768 give 914 by 680.
        Width = PageWidth - 110;
        Height = PageHeight - 88;

        CurrentUserID = UserID;
        lang = EMSessionBaseInfo.Language;
        hidLanguage.Value = lang;
        
        this.hidoldguid.Value = this.GUID;

        //加载时间条件

        //当月[当前月第一天 ~ 当前月最后一天]
        LoadCurrentDate();
        //当周[本周]
        LoadCurrentWeek();
        //上月[上月的第一天  至 本月的第一天 - 1]
        LoadPreDate();
        //上周
        LoadPreWeek();        
        // Today's range spans midnight to the last second of the day.
        txtdatebegin.Value = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
        txtdateend.Value = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59";

        initJQGridOptions();
    }


    /// <summary>
    /// Builds column names and models for two grids, one per record class. Each call to
    /// BuildJQGridHelper is passed a class name, a list of field names and the page language. The
    /// results are kept as strings in four public fields.
    /// </summary>
    private void initJQGridOptions()
    {

        String ClassName = "VisistSysRecord";
        List<string> list = new List<string>();
        list.Add("id"); list.Add("USERID"); list.Add("APPID");
        JQGridHelper jQGridHelper = JQGridHelper.BuildJQGridHelper(ClassName, list, lang);
        sysLogColumnNames = jQGridHelper.GetJQGridColumnNames();
        sysLogColumnModels = jQGridHelper.GetJQGridColumnModels();

        ClassName = "VisistPageRecord";
        list = new List<string>();
        list.Add("id"); list.Add("FormGUID");
        jQGridHelper = JQGridHelper.BuildJQGridHelper(ClassName, list, lang);
        pageLogColumnNames = jQGridHelper.GetJQGridColumnNames();
        pageLogColumnModels = jQGridHelper.GetJQGridColumnModels();
    }
    #endregion
    #region 加载时间条件
    /// <summary>
    /// 加载上周数据
    /// </summary>
    private void LoadPreWeek()
    {
        // Last week runs Sunday to Saturday, seven days before the current week. The offset is
        // -(day of week) - 7, so the begin date is last week's Sunday. Example: on Wednesday
        // 2024-05-15 (DayOfWeek 3) it gives 15-3-7 = 2024-05-05, a Sunday.
        DateTime datewWeekPreBegin = System.DateTime.Now.AddDays(Convert.ToDouble(-Convert.ToInt16(System.DateTime.Now.DayOfWeek)) - 7);
        // ToShortDateString follows the current culture's short date pattern, so the text format
        // depends on the server culture.
        string preWeekbegin = datewWeekPreBegin.ToShortDateString();
        // Offset is (6 - day of week) - 7, which lands on last Saturday.
        // On Wednesday 2024-05-15 it gives 15+3-7 = 2024-05-11.
        DateTime datewWeekPreEnd = System.DateTime.Now.AddDays(Convert.ToDouble(6 - Convert.ToInt16(System.DateTime.Now.DayOfWeek)) - 7);
        string preWeekend = datewWeekPreEnd.ToShortDateString();
        txtpreWeekbegin.Value = preWeekbegin;
        txtpreWeekend.Value = preWeekend; 

    }

    /// <summary>
    /// 加载上月数据[上月的第一天 ~ 本月的第一天 - 1]
    /// </summary>
    private void LoadPreDate()
    {
        // Formatting as yyyy-MM-01 and parsing back gives midnight on day 1 of the current month.
        // Going back one month gives the begin date, and going back one day gives the end date. In
        // month 3, begin is day 1 of month 2 and end is day 28 or 29 of month 2.
        DateTime beginDate = System.DateTime.Now;
        DateTime preBeginDate = DateTime.Parse(beginDate.ToString("yyyy-MM-01"));
        DateTime dateBegin = preBeginDate.AddMonths(-1);
        string preMonthbegin = dateBegin.ToShortDateString();
        DateTime endDate = System.DateTime.Now;
        DateTime preEndDate = DateTime.Parse(endDate.ToString("yyyy-MM-01"));
        DateTime dateEnd = preEndDate.AddDays(-1);
        string preMonthend = dateEnd.ToShortDateString();
        txtPreMonthbegin.Value = preMonthbegin;
        txtPreMonthend.Value = preMonthend;        
    }

    /// <summary>
    /// 加载当前周数据(今天是星期几，则获取本周的值；星期天开始，星期六结束)
    /// </summary>
    private void LoadCurrentWeek()
    {
        // DayOfWeek counts Sunday as 0, so subtracting it lands on this week's Sunday and adding 6
        // minus it lands on Saturday. On a Wednesday the offsets are -3 and +3, and on a Sunday
        // they are 0 and +6.
        DateTime datewWeekBegin = System.DateTime.Now.AddDays(Convert.ToDouble(-Convert.ToInt16(System.DateTime.Now.DayOfWeek)));
        string currentweekbegin = datewWeekBegin.ToShortDateString();
        DateTime datewWeekEnd = System.DateTime.Now.AddDays(Convert.ToDouble(6 - Convert.ToInt16(System.DateTime.Now.DayOfWeek)));
        string currentweekend = datewWeekEnd.ToShortDateString();
        txtcurrentweekbegin.Value = currentweekbegin;
        txtcurrentweekend.Value = currentweekend;

    }

    /// <summary>
    /// 加载当月数据(yyyy-MM-01 ~ last day of yyyy-MM)
    /// </summary>
    private void LoadCurrentDate()
    {
        DateTime datebeginCurrent = System.DateTime.Now;
        // The begin text keeps the fixed yyyy-MM-01 format, while the end text uses the culture's
        // short date pattern.
        string currentmonthbegin = datebeginCurrent.ToString("yyyy-MM-01");
        DateTime datemonthCurrent = System.DateTime.Now;
        DateTime nextMonth1st = DateTime.Parse(datemonthCurrent.ToString("yyyy-MM-01"));
        // nextMonth1st holds day 1 of the current month, so adding one month and going back one
        // day gives its last day. For month 2 this is 28, or 29 in a leap year.
        DateTime monthLastDay = nextMonth1st.AddMonths(1).AddDays(-1);
        string currentmonthend = monthLastDay.ToShortDateString();
        txtcurrentmonthbegin.Value = currentmonthbegin;
        txtcurrentmonthend.Value = currentmonthend;
    }
    #endregion

    #region 页面多语言加载
    /// <summary>
    /// 页面多语言加载
    /// </summary>
    private void TitleLanguage()
    {
        // Each call pairs a numeric text id with fields passed by ref. The 1912 and 1913 calls
        // pass separate text and title fields, and all others pass the same field twice.
        this.GetEMLanguageRef(394, ref StrTitle, ref StrTitle);
        this.GetEMLanguageRef(104001, ref StrLogManager, ref StrLogManager);
        this.GetEMLanguageRef(745, ref StrNowMonth, ref StrNowMonth);
        this.GetEMLanguageRef(747, ref StrNowWeek, ref StrNowWeek);
        this.GetEMLanguageRef(1426, ref StrToday, ref StrToday);
        this.GetEMLanguageRef(750, ref StrLastWeek, ref StrLastWeek);
        this.GetEMLanguageRef(751, ref StrLastMonth, ref StrLastMonth);
        this.GetEMLanguageRef(868, ref StrBegin, ref StrBegin);
        this.GetEMLanguageRef(104003, ref StrClear, ref StrClear);
        this.GetEMLanguageRef(743, ref StrEnd, ref StrEnd);
        this.GetEMLanguageRef(272, ref StrDelByPeriod, ref StrDelByPeriod);       
        this.GetEMLanguageRef(752, ref StrSysLog, ref StrSysLog);
        this.GetEMLanguageRef(754, ref StrPageLog, ref StrPageLog);
        this.GetEMLanguageRef(1912, ref StrQuickSelect, ref StrQuickSelectTitle);
        this.GetEMLanguageRef(1913, ref StrSelectbyDate, ref StrSelectbyDateTitle);

        this.GetEMLanguageRef(104005, ref StrBeginCanNotNull, ref StrBeginCanNotNull);
        this.GetEMLanguageRef(104006, ref StrEndCanNotNull, ref StrEndCanNotNull);
        this.GetEMLanguageRef(784, ref StrPeriodAlert, ref StrPeriodAlert);
        // The three validation messages are collected with their ids and turned into a script
        // string by JsRemindInfo. The string is kept in StrScript and registered as a client
        // script block under the key strScript.
        MinoLix.Language.EMLanguageRemindInfo emLag = new MinoLix.Language.EMLanguageRemindInfo();
        emLag.Add(104005, StrBeginCanNotNull);
        emLag.Add(104006, StrEndCanNotNull);
        emLag.Add(784, StrPeriodAlert);
        
        this.StrScript = emLag.JsRemindInfo();
        if (!ClientScript.IsClientScriptBlockRegistered("strScript"))
        {
            ClientScript.RegisterClientScriptBlock(typeof(string), "strScript", StrScript);
        }
       
    }
    /// <summary>
    /// These texts are public so the page markup can read them, and their starting values are what
    /// the language calls receive.
    /// </summary>
    public string StrTitle = "登录日志";
    public string StrLogManager = "日志管理";
    public string StrNowMonth = "本月";
    public string StrNowWeek = "本周";
    public string StrToday = "今天";
    public string StrLastWeek = "上周";
    public string StrLastMonth = "上月";
    public string StrBegin = "开始日期";
    public string StrClear = "清除";
    public string StrEnd = "截止日期";
    public string StrDelByPeriod = "查询";
    public string StrQuickSelect = "快速查询";
    /// <summary>
    /// Starts empty and is passed to the 1912 call as its second ref argument.
    /// </summary>
    public string StrQuickSelectTitle = "";
    public string StrSelectbyDate = "按指定日期查询";
    public string StrSelectbyDateTitle = "";

    public string StrSysLog = "系统日志";
    public string StrPageLog = "页面日志";


    public string StrBeginCanNotNull = "开始日期不可以为空";
    public string StrEndCanNotNull = "结止日期不可以为空";
    public string StrPeriodAlert = "结束日期必须大于开始日期！";
    public string StrScript = "";
    #endregion

    #region 授权反调用
    /// <summary>
    /// Set from UserID in Page_Load.
    /// </summary>
    public string CurrentUserID = "";
    #endregion

    #region 全局变量
    /// <summary>
    /// Set in Page_Load from PageWidth and PageHeight, and zero until then.
    /// </summary>
    public int Width = 0;
    public int Height = 0;
    public string lang = "";
    /// <summary>
    /// Filled by initJQGridOptions; they stay empty if that method does not run.
    /// </summary>
    public string sysLogColumnNames = "";
    public string sysLogColumnModels = "";
    public string pageLogColumnNames = "";
    public string pageLogColumnModels = "";
    #endregion
}

/*
 * Shows a search tree for the function and table named in the page's XML parameters. Page_Load
 * sizes the tree, fills the period strings through InitDate and looks up the cached tree
 * configuration. It then fetches the tree rows and the view schema and builds either a
 * parent-child tree through TreeBindData and funCreatTree or a flat list of nodes. Each node's
 * link calls GetFouceKeyFieldVal with the node's key, escaped by EncodeScriptArgument. A failure
 * in either data call is shown in an alert and logged.
 */
#region using

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

using MinoLix.EMData;
using MinoLix.EMDBDControl;
using MinoLix.OperateDataSet;
using MinoLix.CommonService;


#endregion

public partial class WebPage_SearchTree_TreeDataView : EMSessionPage
{
    protected HtmlHead Head1;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtFunCode;
    protected HtmlInputHidden txtKeyName;
    protected HtmlInputHidden HidDivHeight;
    protected HtmlInputHidden HidDivWidth;
    protected TreeView SearchTreeView;
    protected HtmlForm form1;

    #region<代码区已使用的函数-TreeBindData/funCreatTree/InitDate>
      
    //树结构定义
    public string StrLastDay ="昨日";
    /// <summary>
    /// StrLastDay and StrToday hold labels until InitDate overwrites them; StrToday becomes
    /// yyyy-MM-dd, and StrLastDay uses the culture's short date format.
    /// </summary>
    public string StrToday="今天";
    
    /// <summary>
    /// Each pair holds a period's first day at index 0 and its last day at index 1, filled by
    /// InitDate.
    /// </summary>
    public string[] StrNowWeek    = new string[] { "本周", "本周" };
    public string[] StrNowMonth = new string[] { "本月", "本月" };
    public string[] StrNowQuarter = new string[] { "本季", "本季" };
    public string[] StrNowYear = new string[] { "本年", "本年" };
    
    public string[] StrLastWeek = new string[] { "上周", "上周" };
    public string[] StrLastMonth = new string[] { "上月", "上月" };
    public string[] StrLastQuarter = new string[] { "上季", "上季" };
    public string[] StrLastYear = new string[] { "上年", "上年" };

    /// <summary>
    /// Each ...New field holds the matching pair joined as "start,end" at the end of InitDate.
    /// </summary>
    public string StrNowWeekNew = "";
    public string StrNowMonthNew = "";
    public string StrNowQuarterNew = "";
    public string StrNowYearNew = "";
    public string StrLastWeekNew = "";
    public string StrLastMonthNew = "";
    public string StrLastQuarterNew = "";
    public string StrLastYearNew = "";

    /// <summary>
    /// TextAndValue holds three column names: [0] is the key used as node value and link argument,
    /// [1] is the caption, and [2] is the parent key. An empty table adds nothing.
    /// </summary>
    public void TreeBindData(DataSet ds, bool ismultilevel, string funUrl, string[] TextAndValue)
    {
        DataTable dt = ds.Tables[0];
        int j = 0;
        if (dt.Rows.Count < 1)
        {
            return;
        }
        DataRow[] drs = new DataRow[dt.Rows.Count];         //申明一个数据行数组用于存放非第一级节点
        if (ismultilevel)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A row is a root when its parent key is empty or "-1". All other rows are packed
                // at the front of drs, and j ends as their count.
                if (string.IsNullOrEmpty(dt.Rows[i][TextAndValue[2]].ToString()) || dt.Rows[i][TextAndValue[2]].ToString()== "-1")
                {
                    TreeNode tn = new TreeNode();
                    tn.Value = dt.Rows[i][TextAndValue[0]].ToString();
                    tn.Text = HttpUtility.HtmlEncode(dt.Rows[i][TextAndValue[1]].ToString());
                    // funUrl ends with an opening quote, so appending the escaped key and "')"
                    // completes the javascript: call.
                    tn.NavigateUrl = funUrl + EncodeScriptArgument(dt.Rows[i][TextAndValue[0]].ToString()) + "')";
                    SearchTreeView.Nodes.Add(tn);                                   //找到第一级节点并进行绑定
                }
                else
                {
                    drs[j] = dt.Rows[i];                                            //将其余节点加载到drs数组中，准备寻找子节点
                    j++;
                }
            }
            // Rows whose parent key matches no node reachable from the roots are never added to
            // the tree.
            funCreatTree(drs, j, SearchTreeView.Nodes, funUrl, TextAndValue);       //以第一级节点为参数传入递归方法，开始递归
        }
        else
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TreeNode tn = new TreeNode();
                tn.Value = dt.Rows[i][TextAndValue[0]].ToString();
                tn.Text = HttpUtility.HtmlEncode(dt.Rows[i][TextAndValue[1]].ToString());
                tn.NavigateUrl = funUrl + EncodeScriptArgument(dt.Rows[i][TextAndValue[0]].ToString()) + "')";
                SearchTreeView.Nodes.Add(tn);
            }
            SearchTreeView.ExpandDepth = 1;
        }
    }

    /// <summary>
    /// Attaches children one level at a time. For each node in nodet it scans the first j entries
    /// of drs, turns rows whose parent key equals the node's value into children and nulls them.
    /// The leftover rows are packed into Temp and passed, with their count, to a call for each
    /// child collection. Example: root A, rows B (parent A) and C (parent B), j = 2. B joins A and
    /// Temp is [C]. The call on A's children with j = 1 attaches C to B, and the call on C's empty
    /// children returns.
    /// </summary>
    public void funCreatTree(DataRow[] drs, int j, TreeNodeCollection nodet, string funUrl, string[] TextAndValue)       //递归
    {
        if (j < 0)
            return;                                                             //没用子节点了
        if (nodet.Count == 0)
            return;                                                             //没有树了

        // j + 1 slots are enough, because at most j unmatched rows remain.
        DataRow[] Temp = new DataRow[j + 1];

        int count = 0;
        for (int i = 0; i < nodet.Count; i++)
        {
            for (int k = 0; k < j; k++)
            {
                // The null check is needed because sibling calls share one Temp array, and earlier
                // siblings have already nulled the rows they took.
                if (drs[k] != null && drs[k][TextAndValue[2]].ToString() == nodet[i].Value)
                {
                    TreeNode tn = new TreeNode();
                    tn.Value = drs[k][TextAndValue[0]].ToString();
                    tn.Text = HttpUtility.HtmlEncode(drs[k][TextAndValue[1]].ToString());
                    tn.NavigateUrl = funUrl + EncodeScriptArgument(drs[k][TextAndValue[0]].ToString()) + "')";
                    nodet[i].ChildNodes.Add(tn);
                    drs[k] = null;
                    count++;
                }
            }
        }
        //再把没有使用的Drs[k]传到temp中
        int temp = 0;
        for (int i = 0; i < drs.Length; i++)
        {
            if (drs[i] != null)
            {
                Temp[temp] = drs[i];
                temp++;
            }
        }

        // count becomes the number of rows still unplaced, which limits how far the next level
        // scans.
        count = j - count;
        for (int i = 0; i < nodet.Count; i++)
        {
            funCreatTree(Temp, count, nodet[i].ChildNodes, funUrl, TextAndValue);      //使用第N级节点的值对第N+1级进行侦找，填充子节点
        }
    }

    /// <summary>
    /// JavaScriptStringEncode escapes quotes and backslashes for a JS string literal. A % is then
    /// written as %25 because a javascript: URL is percent-decoded before it runs, which would
    /// otherwise turn sequences such as %27 back into a quote.
    /// </summary>
    private static string EncodeScriptArgument(string value)
    {
        return HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25");
    }

    public void InitDate()
    {
        StrToday = System.DateTime.Now.ToString("yyyy-MM-dd");

        // Parsing the formatted date drops the time of day before one day is subtracted.
        StrLastDay = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd")).AddDays(-1).ToShortDateString();

        //本周
        // Day of the week counted from Monday (1) to Sunday (7).
        int dayOfWeek = MinoLix.Common.Util.DTime.DateUtil.GetDayOfWeek(System.DateTime.Now);
        // With Monday = 1, a Wednesday (3) gives AddDays(-2) for Monday and AddDays(4) for Sunday.
        StrNowWeek[0] = System.DateTime.Now.AddDays(1 - dayOfWeek).ToShortDateString();
        StrNowWeek[1] = System.DateTime.Now.AddDays(7 - dayOfWeek).ToShortDateString();
               
        //本月
        StrNowMonth[0] = System.DateTime.Now.AddDays(1 - System.Convert.ToInt16(System.DateTime.Now.Day)).ToShortDateString();    //当月的第一天date
        // Example: for 15 May the first day is 1 May, and the last day is 1 June minus one day,
        // which is 31 May.
        StrNowMonth[1] = System.DateTime.Parse(StrNowMonth[0]).AddMonths(1).AddDays(-1).ToShortDateString();                      //当月最后一天
        
        //本年
        StrNowYear[0] = System.DateTime.Now.AddDays(1 - System.Convert.ToInt16(System.DateTime.Now.DayOfYear)).ToShortDateString();
        // AddDays(1 - DayOfYear) lands on 1 January, and one year later minus a day is 31
        // December.
        StrNowYear[1] = System.DateTime.Parse(StrNowYear[0]).AddYears(1).AddDays(-1).ToShortDateString();

        //上周
        StrLastWeek[0] = System.DateTime.Now.AddDays(-dayOfWeek - 6).ToShortDateString();
        // For a Wednesday (3), the start is -3 - 6 = -9 days, the previous Monday. The end is 6 -
        // 3 - 6 = -3 days, the Sunday before this week.
        StrLastWeek[1] = System.DateTime.Now.AddDays(6 - dayOfWeek - 6).ToShortDateString();
        
        //上月
        StrLastMonth[0] = System.DateTime.Parse(StrNowMonth[0]).AddMonths(-1).ToShortDateString();
        // The day before this month's first day, e.g. 1 May becomes 30 Apr and 1 Apr becomes 31
        // Mar.
        StrLastMonth[1] = System.DateTime.Parse(StrNowMonth[0]).AddDays(-1).ToShortDateString();
        
        //上年
        StrLastYear[0] = System.DateTime.Parse(StrNowYear[0]).AddYears(-1).ToShortDateString();
        StrLastYear[1] = System.DateTime.Parse(StrNowYear[1]).AddYears(-1).ToShortDateString();

        //本季、上季
        switch (System.DateTime.Now.Month.ToString())
        {
            case "1": case "2": case "3":
                // Quarter bounds are built as yyyy-MM-dd text, unlike the short date strings of
                // the other periods; the previous quarter is derived from them.
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-01-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-03-31";
                // AddMonths(-3) on 1 January gives 1 October of the previous year.
                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                // End of the previous quarter, three months back, e.g. 31 Mar becomes 31 Dec. From
                // 30 Sep it gives 30 Jun.
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[1]).AddMonths(-3).ToShortDateString();
                break;
            case "4": case "5": case "6":
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-04-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-06-30";
                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                // This case uses the day before 1 April, which is 31 March, because moving 30 June
                // back three months would give 30 March.
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[0]).AddDays(-1).ToShortDateString();
                break;
            case "7": case "8": case "9":
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-07-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-09-30";
                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[1]).AddMonths(-3).ToShortDateString();
                break;
            case "10": case "11": case "12":
                StrNowQuarter[0] = System.DateTime.Now.Year.ToString() + "-10-01";
                StrNowQuarter[1] = System.DateTime.Now.Year.ToString() + "-12-31";
                StrLastQuarter[0] = System.DateTime.Parse(StrNowQuarter[0]).AddMonths(-3).ToShortDateString();
                // AddMonths clamps the day to the target month's length, so 31 December moved back
                // three months becomes 30 September.
                StrLastQuarter[1] = System.DateTime.Parse(StrNowQuarter[1]).AddMonths(-3).ToShortDateString();
                break;
        }

        //获取时间段值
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
    
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        EMDataCache.EMClientDataCache oDataCache = new EMDataCache.EMClientDataCache();
        oDataCache.DataCacheContainer = Application;

        string DivHeight = XmlParam.GetParamValue("Height");
        // funcode and IfrmWidth must hold integers, or int.Parse throws.
        int FunctionID = int.Parse(XmlParam.GetParamValue("funcode"));
        string Widths = XmlParam.GetParamValue("IfrmWidth");   //宽度

        HidDivWidth.Value = Widths;
        HidDivHeight.Value = DivHeight;

        //维护树结构的大小
        int treeWidth = 152 - int.Parse(Widths);
        // The tree width is 152 pixels minus the IfrmWidth parameter; for example, IfrmWidth 20
        // gives 132px.
        this.SearchTreeView.Width = Unit.Parse(treeWidth.ToString() + "px");
        this.InitDate();

        string sortTableName = XmlParam.GetParamValue("tablename");

        //树结构的查找功能
        SysSearchTreeConfig emSearchTreeConfig = oDataCache.SysSearchTreeConfig.FindFirst(new string[] { "FunctionID", "SortTableName" },new object[] { FunctionID, sortTableName });        
        // The configuration found by function id and sort table name supplies the key, caption,
        // parent and relating field names; RelatingField is passed to the client through
        // txtKeyName.
        txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        txtGUID.Value = GUID;
        txtKeyName.Value = emSearchTreeConfig.RelatingField;

        EMDBOperateDController emdb = new EMDBOperateDController();
        string funUrl = "";
        string[] TextAndValue = new string[3];
        string XmlInfo;
        string rtnMsg;
        // Tree rows are fetched first and the view schema second; XmlInfo and rtnMsg are reused
        // for both calls.
        if (emdb.getSearchTreeData(FunctionID, sortTableName, "@All", out XmlInfo, out rtnMsg))
        {
            DataSet ds = OperateDataSet.ToDataSet(XmlInfo);
            CalnoTro calnoTro = new CalnoTro();
            if (calnoTro.GetViewSchemaXml(EMModuleInfo.FunCode, out XmlInfo, out rtnMsg))
            {
                DataSet dsSchema = OperateDataSet.ToDataSet(XmlInfo);
                // When the view lacks the relating column, the page ends with an empty tree and
                // shows no message.
                if (!dsSchema.Tables[0].Columns.Contains(emSearchTreeConfig.RelatingField)) {
                    return;//exit
                }
                // Different parent and key fields mean a hierarchy; equal ones mean a flat list.
                if (emSearchTreeConfig.SuperiorField != emSearchTreeConfig.KeyField)
                {
                    bool ismultilevel = true;               //是否是多级树
                    TextAndValue[0] = emSearchTreeConfig.KeyField;                   //字段values
                    TextAndValue[1] = emSearchTreeConfig.ShowField;             //字段text
                    TextAndValue[2] = emSearchTreeConfig.SuperiorField;         //父节点

                    funUrl = "javascript:GetFouceKeyFieldVal(this,'";
                    TreeBindData(ds, ismultilevel, funUrl, TextAndValue);
                }
                else
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        TreeNode node = new TreeNode();
                        // The flat branch reads columns by position: the second column is the key
                        // and the first is the caption. The argument sits in double quotes, which
                        // JavaScriptStringEncode also escapes.
                        node.Value = dr[1].ToString();
                        node.Text = HttpUtility.HtmlEncode(dr[0].ToString());
                        node.NavigateUrl = "javascript:GetFouceKeyFieldVal(this,\"" + EncodeScriptArgument(node.Value) + "\")";
                        SearchTreeView.Nodes.Add(node);
                    }
                }

            }
            else
            {
                // The error text is JS-string encoded before it is written inside the alert, then
                // logged at debug level.
                Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(rtnMsg) + "');</script>");
                this.Logger.Debug(rtnMsg);
                return;
            }
        }
        else 
        {
            Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(rtnMsg) + "');</script>");
            this.Logger.Debug(rtnMsg);
        }
    }
}

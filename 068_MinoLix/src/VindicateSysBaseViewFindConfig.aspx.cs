/*
 * Shows a tree of system functions grouped by menu, next to a grid of the selected function's view
 * fields. Page_Load creates the application-level cache, derives layout sizes from the frame
 * parameters and registers localized texts. On the first request only, GetSystemModuleData fills
 * the tree from the cached module list, and UpDateEMGrid loads the grid for the first function in
 * the first menu. If that load fails, a client script performs the same search the first node's
 * link would trigger. The hidden GUID, key and view-name fields carry the selection to client
 * script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using MinoLix.Javascript;
using System.Data;
using MelsaNia;
using EMDataCache;
public partial class EMSoft_DataVindicator_VindicateSysBaseViewFindConfig_VindicateSysBaseViewFindConfig : EMSessionPage
{
    //左侧树标题
    public string titleText = "升级视图字段";
    //升级按钮
    public string upgradeText = "升级";
    //升级按钮标题
    public string upgradeTitle = "升级";
    //关闭按钮
    public string closeText = "关闭";
    //关闭按钮标题
    public string closeTitle = "关闭";
    //视图名称
    public string viewNameText = "视图名称";
    //查询按钮
    public string searchText = "查询";
    //查询按钮标题
    public string searchTitle = "查询";

    //框架高度
    public int FroHeigth;

    //框架宽度
    public int FroWidth;

    //左侧树宽度
    public int LeftDivWidth;

    //右侧数据方格宽度
    public int RigthDivWidth;

    //数据方格高度
    public int TabHeigth;

   
    //同步框高度
    public int SleHtmHeigth;

    //结构框下拉列表宽度
    public int SlemHeigth;

    //桥接访问类
    private AccessROServer link = new AccessROServer();

    //缓存访问类
    private EMDataCache.EMClientDataCache clientDataCache;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The cache wraps Application, so module data is shared across sessions rather than stored
        // per user.
        clientDataCache = new EMDataCache.EMClientDataCache();
        clientDataCache.DataCacheContainer = Application;
        base.Page_Load(sender, e);
        txtGUID.Value = GUID;

        //框架高度
        FroHeigth = int.Parse(XmlParam.GetParamValue("ifrobjH"));

        FroWidth = int.Parse(XmlParam.GetParamValue("ifrobjw"));
        // The sizes are fixed offsets from the frame: for ifrobjH 600, TabHeigth is 562 and
        // SlemHeigth is 533. A missing or non-numeric parameter makes int.Parse throw.
        TabHeigth = FroHeigth - 38;


        SlemHeigth = FroHeigth - 67;
        LeftDivWidth = 200;
        // The right pane fills what the 200-pixel tree leaves, minus 5: with ifrobjw 1000 it is
        // 795.
        RigthDivWidth = FroWidth - LeftDivWidth - 5;

        //初始化语言类
        InitializationLanguage();
        // Tree and grid are built only on the first request; postbacks rebuild neither.
        if (!IsPostBack)
        {
            //获得系统模块数据集
            GetSystemModuleData();
            UpDateEMGrid();
        }

    }

    /// <summary>
    /// 得到系统模块数据集
    /// </summary>
    private void GetSystemModuleData()
    {

        MinoLix.MainPage.EMMainPageService SystemService = new global::MinoLix.MainPage.EMMainPageService();

        DataSet ds = new DataSet();
        string Resultxml;
        string Resultmessage;
        // If the menu list cannot be fetched, an alert shows the service message and the method
        // returns before any tree node is created.
        if (SystemService.GetMenuList(out Resultxml, out Resultmessage))
        {
           MinoLix.OperateDataSet.OperateDataSet.ToDataSet(Resultxml);
        }
        else
        {
            MinoLix.Javascript.JavaScriptAdapter script = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
            script.Alert(Resultmessage);
            return;
        }

        ViewTreeView.ExpandDepth = 0;

        DataSet ds1 = clientDataCache.SysModuleList.ToDataSet();

        // Each distinct menu name becomes one top-level node, in the order it first appears in the
        // cached module list.
        List<string> l = ds1.Tables[0].AsEnumerable().Select(dr => dr["菜单名称"].ToString()).Distinct().ToList();
        int i = 0;
        foreach (string item in l)
        {
            // Apostrophes are doubled for DataTable.Select string literals, so a menu named O'Neil
            // is matched as 'O''Neil'.
            string filterItem = item.Replace("'", "''");
            TreeNode tn1 = new TreeNode();
            tn1.Value = item;
            ds1.Tables[0].Select("菜单名称" + "='" + filterItem + "'");
            // Menu nodes only expand when clicked; the navigation lives on their function child
            // nodes.
            tn1.SelectAction = TreeNodeSelectAction.Expand;
            this.ViewTreeView.Nodes.Add(tn1);
            if (ds1.Tables[0].Rows.Count > 0)
            {
                ds1.Tables[0].DefaultView.Sort = "数据视图名称";
                // Children are the menu's rows that have a non-empty view name and an enabled
                // value other than 'false', sorted by view name.
                DataRow[] dr = ds1.Tables[0].Select("(数据视图名称 <> '')and (启用 <> 'false') and(菜单名称 = '" + filterItem + "')", "数据视图名称");
                if (dr.Length > 0)
                {
                    for (int j = 0; j < dr.Length; j++)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Value = dr[j]["功能编号"].ToString();
                        // The node text comes from the column named after the current language.
                        // For any other Language value, Text is left unset.
                        switch (Language)
                        {
                            case "Chinese":
                                tn.Text = dr[j]["Chinese"].ToString();
                                break;
                            case "FanTi":
                                tn.Text = dr[j]["FanTi"].ToString();
                                break;
                            case "English":
                                tn.Text = dr[j]["English"].ToString();
                                break;
                        }
                        // Clicking a child calls SearchViewField with the function number and the
                        // view name, each in double quotes; UpDateEMGrid later parses this exact
                        // format.
                        tn.NavigateUrl = "javascript:" + "SearchViewField(\"" + dr[j]["功能编号"].ToString() + "\",\"" + dr[j]["数据视图名称"].ToString() + "\")";
                        this.ViewTreeView.Nodes[i].ChildNodes.Add(tn);
                    }
                }
                else
                {
                    // A menu with no matching functions is removed. i is decremented so that,
                    // after the increment below, the next menu's node reuses this index. For
                    // example, if menu A has no functions and B has some, both sit at index 0.
                    this.ViewTreeView.Nodes.Remove(tn1);
                    i--;
                }
            }
            i++;
        }
    }


    /// <summary>
    /// 更新EMGrid方方法
    /// </summary>
    protected void UpDateEMGrid()
    {

        // Any exception in the grid build, including an empty tree, is handled by the catch below.
        try
        {
            DataSet dsStructVin = new DataSet();

            //得到功能树中第一个子节点的值
            String Value = ViewTreeView.Nodes[0].ChildNodes[0].Value;

            //将第一个子节点的值放入页面域
            txtKeyOldGNID.Value = Value;
            // The old and current key fields both start as the first function's value, so client
            // script begins with the two equal.
            txtKeyGNID.Value = Value;
            try
            {
                // A non-numeric value, or a function missing from the cache, throws here and
                // leaves the view-name field blank.
                MinoLix.EMData.SysModuleList entity = clientDataCache.SysModuleList.FindFirst("FunctionID", (Convert.ToInt32(Value)));
                txtKeyName.Value = entity.DataViewName;
            }
            catch
            {
                txtKeyName.Value = "";
            }


            // The first function value is passed twice: once as the function and once in the final
            // argument.
            dsStructVin = new VindicateSysBaseViewFindConfig().GetEMGridDS(Value,Application,Value);
            dsStructVin = new VindicateSysBaseViewFindConfig().TranlateLanguage(dsStructVin, Language);
            // The grid is sized from the right pane width and TabHeigth computed in Page_Load.
            MilaVan.EMGrid emGrid = new UpDateViewEMGrid().CreatUpViewEMGrid(dsStructVin, RigthDivWidth, TabHeigth, Language);

            // The grid's scroll script and grid script are registered with fresh GUID keys, so
            // repeated registrations never collide.
            emGrid.ClientScript = ClientScript;
            emGrid.RegScrollJs();
            this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);

            UpViewEMGrid.Controls.Add(emGrid.FatherDiv);
        }
        catch
        {
            // With no menu or no function child there is nothing to fall back to, and the page
            // shows an empty grid.
            if (ViewTreeView.Nodes.Count == 0 || ViewTreeView.Nodes[0].ChildNodes.Count == 0)
            {
                return;
            }
            String Value = ViewTreeView.Nodes[0].ChildNodes[0].Value;

            String Text = ViewTreeView.Nodes[0].ChildNodes[0].Text;

            String NavigateUrl = ViewTreeView.Nodes[0].ChildNodes[0].NavigateUrl.Replace("javascript:", "");

            // jQuery's $(function…) runs UpGrade and then the first node's SearchViewField call
            // once the document is ready.
            String strFun = "$(function(){UpGrade();" + NavigateUrl + "})";

            // The view name is cut out of the link text. For SearchViewField("12","V"): split on
            // '(' gives "12","V"); split on ')' gives "12","V"; split on ',' gives "V" at index 1;
            // split on '"' gives "V" at index 1. A view name containing a comma or parenthesis
            // would shift these pieces.
            string[] TempArray = NavigateUrl.Split('(');

            string[] ParaArray = TempArray[1].Split(')');

            string[] ParaArray1 = ParaArray[0].Split(',');

            string[] ViewNameArray = ParaArray1[1].Split('\"');

            txtKeyName.Value = ViewNameArray[1];

            this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), strFun, true);
        }
    }

    /// <summary>
    /// 设置页面的语言
    /// </summary>
    protected void InitializationLanguage()
    {
        // Each button fills its text and title from one ID; the labels that need one text pass the
        // same field twice.
        GetEMLanguageRef(729, ref titleText, ref titleText);
        GetEMLanguageRef(734, ref upgradeText, ref upgradeTitle);
        GetEMLanguageRef(124, ref closeText, ref closeTitle);
        GetEMLanguageRef(732, ref viewNameText, ref viewNameText);
        GetEMLanguageRef(451, ref searchText, ref searchTitle);
        // These messages are registered as client-side variables so scripts can show upgrade
        // results and validation prompts in the user's language.
        MinoLix.Language.LanguageBase obj = new MinoLix.Language.LanguageBase();
        obj.Add(983, "升级成功");
        obj.Add(984, "升级失败");
        obj.Add(1002601, "查询的视图不存在");
        obj.Add(967, "信息不能为空");
        obj.Add(1002611, "请选择要升级的功能");
        RegisterLanguageVariableOperator lovp =
       new RegisterLanguageVariableOperator(obj, UILanguageEntity, Language);
        // This three-argument overload adds no script tags, so the block is emitted exactly as
        // GetJsVarList returns it.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), lovp.GetJsVarList());
    }
}

/*
 * Lets a user browse bill templates by function. A tree groups the functions the user holds any
 * permission on under their menu names, and the grid lists the templates of the function selected
 * in the tree. Every request rebuilds the grid from the tree's current selection, but the tree
 * itself is filled only on the first request. Selecting a node rebuilds the grid with the new
 * function number and stores that number in a hidden field.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Text;

using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using MinoLix.Javascript;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using EMDataCache;

public partial class WebPage_BillTempletManager_BillTempletPage : EMSessionPage
{
    public string pageTitle = "单据模板管理";
    public string viewCaption = "查看";   
    public string viewTitle = "查看";    
    public string addCaption = "增加";    
    public string addTitle = "增加";   
    public string editCaption = "修改";  
    public string editTitle = "修改";    
    public string deleteCaption = "删除";   
    public string deleteTitle = "删除";   
    public string unCheckedCaption = "反审核";   
    public string unCheckedTitle = "反审核";   
    public string closeCaption = "关闭";    
    public string closeTitle = "关闭";   
    public string NextPageTitle = "编辑单据模板信息";
    private BillTempletBll bl = new BillTempletBll();
    /// <summary>
    /// Holds the permission entries for this session. It is loaded only in TreeViewBind on first
    /// load and is read by creatorTwoNode.
    /// </summary>
    private Mirono.DEO.Typed.EntitySet<PopedomOperate> EntitySetOp;
    public int EMGWidth;
    public int EMGHeight;
    public string display;
    private string FunNum;
    public string SelectNode;
    EMClientDataCache databaseContainer = new EMClientDataCache();
    protected void Page_Load(object sender, EventArgs e)
    {       
        base.Page_Load(sender, e);
        databaseContainer.DataCacheContainer = Application;
        UserID.Value = EMSessionBaseInfo.CurrentUserID.ToString();
        // An empty hidden field leaves EMGHeight at 0, which skips the scroll height below. Any
        // other text must parse as an int.
        if (EMHeight.Value != "")
        {
            EMGHeight = int.Parse(EMHeight.Value);
        }
        // Runs before TreeViewBind, so on the first request the tree has no selection yet and the
        // grid is built for an empty function number.
        CreatDevGrid();
        TreeViewBind();
    }
    private void CreatDevGrid()
    {
        FunNum = BillTree.SelectedValue.ToString();
        IfHasDetail.Value = "false";
        DataTable dt = new DataTable();
        dt = bl.GetBillTempletInfoByFnum(EMSessionBaseInfo.CurrentUserID.ToString(), FunNum);//得到除去处理意见之外的所有信息
        BillTempletGridView.KeyFieldName = "模版编号";
        BillTempletGridView.SettingsBehavior.AllowFocusedRow = true;
        BillTempletGridView.DataSource = dt;
        BillTempletGridView.DataBind();
        // The key columns are hidden after binding; the template key stays reachable through
        // KeyFieldName.
        BillTempletGridView.Columns["模版编号"].SetColVisible(false);
        BillTempletGridView.Columns["上级模板编号"].SetColVisible(false);
        BillTempletGridView.FocusedRowIndex = -1;
        BillTempletGridView.Settings.ShowVerticalScrollBar = true;
        BillTempletGridView.Settings.ShowHorizontalScrollBar = true;
        if (EMGHeight > 0)
        {
            // 25 is subtracted from the hidden-field height, so a value of 400 gives a scrollable
            // area of 375.
            BillTempletGridView.Settings.VerticalScrollableHeight = EMGHeight - 25;
        }
    }
    /// <summary>
    /// This fires after Page_Load has already built the grid for the previous selection, so the
    /// grid is built again here with the new value.
    /// </summary>
    protected void BillTree_SelectedNodeChanged(object sender, EventArgs e)
    {
        FunNum = BillTree.SelectedValue.ToString();
        FocusTable.Value = FunNum;
        BillTree.SelectedNodeStyle.BackColor = Color.Orange;
        CreatDevGrid();
        
    }
    protected void BillTempletGridView_PageIndexChanged(Object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Returns the function nodes under one menu name. Only functions whose permission entry grants
    /// at least one of the seven listed rights are kept; a function with no entry is skipped.
    /// </summary>
    private List<TreeNode> creatorTwoNode(DataSet ds, string menuName)
    {
        List<TreeNode> twoNodeList = new List<TreeNode>();

        foreach (DataRow dr in ds.Tables[0].Select("菜单名称='" + menuName + "'"))
        {
            // int.Parse expects 功能编号 to be numeric.
            PopedomOperate ConOP = EntitySetOp.FindFirst("FunctionID", int.Parse(dr["功能编号"].ToString()));
            if (ConOP != null)
            {
                if (ConOP.Add || ConOP.Browse || ConOP.Complement || ConOP.Delete || ConOP.Modify || ConOP.Output || ConOP.Sum)
                {
                    TreeNode twoNode = new TreeNode();
                    twoNode.Value = dr["功能编号"].ToString();
                    twoNode.Text = dr["功能名称"].ToString();
                    twoNodeList.Add(twoNode);
                }
            }
        }
        return twoNodeList;
    }
    private void TreeViewBind()
    {
        DataSet pMenu = new DataSet();
        // The module list is fetched on every request but used only on first load.
        pMenu = bl.GetSysModuleListInfo();
        if (!IsPostBack)
        {
            EMClientDataCache databaseContainer = new EMClientDataCache();
            databaseContainer.DataCacheContainer = Application;

            databaseContainer.LoadPersonalData("Popedom" + EMSessionBaseInfo.SessionID, out EntitySetOp);

            StringBuilder sbMenuName = new StringBuilder();
            int i = 0;
            var v =pMenu.Tables[0].AsEnumerable();
            // Collects the distinct menu names in first-seen order; rows A, B, A give A then B.
            var q = v.Select(dr => dr["菜单名称"].ToString()).Distinct().ToList();
            foreach (string str in q)
            {
                TreeNode oneNode = new TreeNode();
                oneNode.Value = str;
                oneNode.Text = str;
                oneNode.Collapse();
                oneNode.SelectAction = TreeNodeSelectAction.Expand;

                sbMenuName.Append(str + ",");
                List<TreeNode> twoNodeList = creatorTwoNode(pMenu, str);
                // A menu with no permitted functions is left out. Because i counts only the menus
                // added, it indexes the node just added, which holds only if the tree started
                // empty. For example, if B has no permitted functions, only A is added, at index
                // 0.
                if (twoNodeList.Count > 0)
                {
                    BillTree.Nodes.Add(oneNode);
                    foreach (TreeNode twoNode in twoNodeList)
                    {
                        BillTree.Nodes[i].ChildNodes.Add(twoNode);
                    }
                    ++i;
                }
            }
        }   
    }

}

/*
 * Builds a base-data maintenance page. On first load it fetches a list of base tables from
 * AccessROServer and groups them into a two-level TreeView by the value in column 2. It also
 * localizes the button labels and messages, and hides buttons the current user may not use.
 * Page_Load keeps a fixed order: the base page load, then page size capture, then, on first load
 * only, tree building, localization and permission checks. The browser side depends on two things
 * from here: the reminder texts, emitted as a client script block, and the client selectChange
 * function, which each tree leaf calls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Mirono.DEO.Typed;
using MinoLix.EMData;

public partial class ContractSoftWare_OtherModule_BaseData_BaseData : EMSessionPage
{
    /// <summary>
    /// Shared by the methods below; GetBaseTableList reaches the table list through its
    /// GetBaseData() accessor.
    /// </summary>
    AccessROServer serAcc = new AccessROServer();  //基础数据编辑 数据库访问接口
    /// <summary>
    /// Filled from base.Language in Page_Load and passed to GetDataBaseList, so the table list is
    /// requested in that language.
    /// </summary>
    public string strLanguage;    //语言


    /// <summary>
    /// Page size from the base page, copied into the Widthhid and Heighthid hidden fields so client
    /// script can read it; Height also sizes the tree area.
    /// </summary>
    public int Width;
    public int Height;
    /// <summary>
    /// Defaults for the public label fields; SetTitleLanguage passes them by ref to
    /// GetEMLanguageRef, which may replace them with texts from the language table.
    /// </summary>
    public string strTitle = "基础数据";
    public string strAdd = "增加";
    public string strAddTitle = "增加";
    public string strModify = "修改";
    public string strModifyTitle = "修改";
    public string strDelete = "删除";
    public string strDeleteTitle = "删除";
    public string strInverseAuditing = "反审核";
    public string strInverseAuditingTitle = "反审核";
    public string strSave = "保存";
    public string strSaveTitle = "保存";
    public string strCancel = "撤销";
    public string strCancelTitle = "撤销";
    public string strConfigCmd = "配置标题";
    public string strConfigCmdTitle = "配置标题";
    public string strTanTitle = "编辑基础数据";
    /// <summary>
    /// Besides being public fields, these reminder texts are packed by SetTitleLanguage into a
    /// client script block keyed by their language IDs.
    /// </summary>
    public string strRemindInfo1 = "系统错误";
    public string strRemindInfo2 = "您确定删除该条记录吗？";
    public string strRemindInfo3 = "删除成功！";
    public string strRemindInfo4 = "操作失败";
    public string strRemindInfo5 = "反审核成功";
    public string strRemindInfo6 = "主键字段不可以为空";
    public string strRemindInfo7 = "不能包含<、>、&等特殊字符";
    public string strRemindInfo8 = "添加成功";
    public string strRemindInfo9 = "修改成功";
    /// <summary>
    /// Holds the script text that SetTitleLanguage builds from the reminder texts.
    /// </summary>
    public string StrScript = "";  //输出到前台提示的文字
    public string strWaitMessage = "正在加载数据,请稍候...";
    public string strFlag = "审核标志"; 
    /// <summary>
    /// Private, unlike the other texts, so it reaches the client only through the reminder script.
    /// </summary>
    private string strMsg = "输入长度超出范围";
    public string strSaveAndNew = "保存并新增";
    public string strSaveAndNewTitle = "保存并新增";
    /// <summary>
    /// 页面加载出发事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called first so the base page has run before Language, PageWidth and PageHeight are
        // read.
        base.Page_Load(sender,e);

        strLanguage = base.Language;
        Width = this.PageWidth;
        this.Widthhid.Value = Width.ToString();
        Height = this.PageHeight;
        this.Heighthid.Value = Height.ToString();

        // Tree building, localization and permission checks run only on the first request;
        // postbacks only refresh the size fields.
        if (!IsPostBack)
        {
            this.GetBaseTableList();
            SetTitleLanguage();

            GetPopedomItem();

            // The tree area is 40 pixels shorter than the page: a PageHeight of 600 gives 560px.
            div_TableListArea.Style["height"] = (Height - 40).ToString() + "px";
        }
        
    }
    /// <summary>
    /// 语言赋值
    /// </summary>
    private void SetTitleLanguage()
    {
        //语言赋值开始
        this.GetEMLanguageRef(1427, ref strMsg, ref strMsg);
        // Each call passes a language ID and two fields by ref; where the same field is passed
        // twice, name and tooltip share one string.
        this.GetEMLanguageRef(209, ref strTitle, ref strTitle);
        this.GetEMLanguageRef(1908, ref strTanTitle, ref strTanTitle);
        this.GetEMLanguageRef(102, ref strAdd, ref strAddTitle);
        this.GetEMLanguageRef(104, ref strModify, ref strModifyTitle);
        this.GetEMLanguageRef(106, ref strDelete, ref strDeleteTitle);
        this.GetEMLanguageRef(208, ref strInverseAuditing, ref strInverseAuditingTitle);
        this.GetEMLanguageRef( 9810004,ref strConfigCmd, ref strConfigCmdTitle);
        this.GetEMLanguageRef(101, ref strSave, ref strSaveTitle);
        this.GetEMLanguageRef(155, ref strCancel, ref strCancelTitle);

        // The reminder texts looked up here are added to info below under the same IDs.
        this.GetEMLanguageRef(101016, ref strRemindInfo1, ref strRemindInfo1);
        this.GetEMLanguageRef(600, ref strRemindInfo2, ref strRemindInfo2);
        this.GetEMLanguageRef(213, ref strRemindInfo3, ref strRemindInfo3);
        this.GetEMLanguageRef(984, ref strRemindInfo4, ref strRemindInfo4);
        this.GetEMLanguageRef(1083, ref strRemindInfo5, ref strRemindInfo5);
        this.GetEMLanguageRef(1002001, ref strRemindInfo6, ref strRemindInfo6);
        this.GetEMLanguageRef(101009, ref strRemindInfo7, ref strRemindInfo7);
        this.GetEMLanguageRef(608, ref strRemindInfo8, ref strRemindInfo8);
        this.GetEMLanguageRef(214, ref strRemindInfo9, ref strRemindInfo9);
        // Collects ID-to-text pairs; JsRemindInfo turns them into the script text registered
        // below.
        MinoLix.Language.EMLanguageRemindInfo info = new MinoLix.Language.EMLanguageRemindInfo();

        info.Add(1427, strMsg);
        info.Add(1908, strTanTitle);
        info.Add(101016, strRemindInfo1);
        info.Add(600, strRemindInfo2);
        info.Add(213, strRemindInfo3);
        info.Add(984, strRemindInfo4);
        info.Add(1083, strRemindInfo5);
        info.Add(1002001, strRemindInfo6);
        info.Add(101009, strRemindInfo7);
        info.Add(608, strRemindInfo8);
        info.Add(214, strRemindInfo9);

        StrScript = info.JsRemindInfo();
        // The key check keeps the block from being registered twice under "strScript" on the same
        // page.
        if (!ClientScript.IsClientScriptBlockRegistered("strScript"))
        {
            ClientScript.RegisterClientScriptBlock(typeof(string), "strScript", StrScript);
        }
        //语言赋值结束
    }

    /// <summary>
    /// 获取数据库表
    /// </summary>
    private void GetBaseTableList()
    {
        DataSet tableListDS = new DataSet();
        string msg;
        string err;
        // If the call fails, tableListDS stays a new DataSet with no tables, so the tree is left
        // empty.
        if( serAcc.GetBaseData().GetDataBaseList( strLanguage, out msg, out err ) )
        {
            // msg carries the table list as text, which ToDataSet turns into a DataSet; err is not
            // read here.
            tableListDS = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(msg);
        }
        // Nothing to show, so the tree stays empty.
        if (tableListDS.Tables.Count == 0)
        {
            return;
        }
        DataRow Row;
        StringBuilder strBuilder = new StringBuilder(); //记录已存在的类型
        // First pass: one top-level node per distinct value in column 2. strBuilder holds the
        // values seen so far as a comma-joined list, so rows with A, B, A give "A,B," and two
        // nodes, A and B.
        for (int i = 0; i < tableListDS.Tables[0].Rows.Count; i++)
        {
            Row = tableListDS.Tables[0].Rows[i];
            bool blRepeat = true;                       //类型不重复标记
            // Splitting the seen list gives its items plus a trailing empty entry; the row counts
            // as a repeat if any item equals its column 2 value.
            string[] strR = strBuilder.ToString().Split( new char[] { ',' });
            foreach (string str in strR)
            {
                if (str == Row[2].ToString())
                {
                    blRepeat = false;
                }
            }
            if (blRepeat)                               //当类型不重复时
            {
                TreeNode tableNode = new TreeNode();
                tableNode.Value = Row[2].ToString();    //功能树各节点的Value值为类型编号
                tableNode.Text = Row[2].ToString();     //功能树各节点的Text为类型名称
                tableNode.Collapse();                   //不自动展开所有节点
                //节点选中时展开
                tableNode.SelectAction = TreeNodeSelectAction.Expand;
                strBuilder.Append(Row[2].ToString() + ",");
                //添加节点
                this.TreeViewBaseData.Nodes.Add(tableNode);
            }
        }
        // Second pass: each row becomes a child of the group node whose Value equals its column 2,
        // with column 0 as its Value and column 3 as its Text.
        foreach (DataRow Row_1 in tableListDS.Tables[0].Rows)
        {
            for (int i = 0; i < this.TreeViewBaseData.Nodes.Count; i++)
            {
                if (Row_1[2].ToString() == TreeViewBaseData.Nodes[i].Value)
                {
                    TreeNode temptreenode = new TreeNode();
                    temptreenode.Value = Row_1[0].ToString();
                    temptreenode.Text = Row_1[3].ToString(); //功能树各节点的Text为名称
                    // Clicking a leaf runs the client selectChange function with the node's value
                    // and text instead of posting back.
                    temptreenode.NavigateUrl = "javascript:selectChange('" + temptreenode.Value + "','" + temptreenode.Text + "')";
                    this.TreeViewBaseData.Nodes[i].ChildNodes.Add(temptreenode);
                }
            }
        }
    }

    /// <summary>
    /// 依据权限设置功能按钮是否可见
    /// </summary>
    protected void GetPopedomItem()
    {
        // Loads the permission rows for the current user.
        EntitySet<PopedomOperate> pset = new EMCacheManage().LoadPopedomOperate(UserID);

        //增加
        PopedomOperate p = pset.FindFirst("FunctionID", 102);
        // Add, edit and delete all follow the single permission row with FunctionID 102; a false
        // flag hides the button, a true one leaves its markup visibility unchanged.
        if(!p.Add)
        {
            addCmd.Visible = false;
        }

        //修改
        if (!p.Modify)
        {
            editCmd.Visible = false;
        }

        //删除
        if (!p.Delete)
        {
            deleteCmd.Visible = false;
        }

        //用户名为admin时显示反审核和配置按钮
        if( UserID.ToLower() == "admin" )
        {
            // The comparison goes through ToLower, so "Admin" also sees both buttons; every other
            // user has them hidden.
            InverseAuditingCmd.Visible = true;
            ConfigCmd.Visible = true;
        }
        else
        {
            InverseAuditingCmd.Visible = false;
            ConfigCmd.Visible = false;
        }
    }
}

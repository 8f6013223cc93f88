/*
 * Shows the role list page, with a DevExpress grid of roles plus two button columns per row.
 * Page_Load reads the window size from the query string, then calls Translate and RoleListBindData
 * in that order. Translate fills the label fields and registers a script block of translated
 * messages for the client code. RoleListBindData fetches the role list as XML from the role
 * manager service and turns it into a DataSet. It then builds the grid columns from the table's
 * columns and binds the data. The grid is rebuilt this way on every request, postbacks included.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
using MinoLix.Language;
using DevExpress.Web;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;

//角色列表界面，后台代码

public partial class ContractSoftWare_OtherModule_UserAndRoleManager_RoleManager : EMSessionPage
{
    /// <summary>
    /// 权限返回类
    /// </summary>
    AccessROServer serverAcc = new AccessROServer();

    /// <summary>
    /// 当前操作员
    /// </summary>
    public string currentUserID;

    /// <summary>
    /// 角色列表内容
    /// </summary>
    private DataSet RoleListDs;

    /// <summary>
    /// 浏览器窗口宽度
    /// </summary>
    public int Width;
    /// <summary>
    /// 浏览器窗口高度
    /// </summary>
    public int Height;

    /// <summary>
    /// These receive the out values of the service call in RoleListBindData: the XML payload and an
    /// error text.
    /// </summary>
    string reValue = "";
    string errMsg = "";

    #region 页面显示文件变量定义
    public string strTitle = "角色管理";
    public string strAdd = "增加";
    public string strAddTit = "增加";
    public string strModify = "修改";
    public string strModifyTit = "修改";
    public string strModifyRoleName = "修改角色名";
    public string strDelete = "删除";
    public string strDeleteTit = "删除";
    public string strSetPopedom = "设置权限";
    public string strSetPopedomTit = "设置权限";
    public string strAddEmployee = "加入用户";
    public string strSyncEmployeeTit = "同步用户";
    public string strSyncEmployee = "同步用户";
    public string strUserOfRole = "查看角色用户";
    public string strWaitInfo = "正在加载数据,请稍候...";
    public string strRoleName = "角色名称";
    public string strAddRole = "增加角色";
    public string strRemindInfo1 = "你确定删除该角色吗？";
    public string strRemindInfo2 = "删除成功！";
    public string strRemindInfo3 = "删除失败";
    public string strRemindInfo4 = "操作成功";
    public string strRemindInfo5 = "该角色下没有隶属的用户";
    public string strRemindInfo6= "请选择一个角色";
    public string StrScript = "";
    public string strCiteEmp = "引用员工";
    public string strRemindInfo7 = "该角色下已经增加了用户,您不能删除！";
    #endregion

    /// <summary>
    /// 页面装载事件列表
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //依次绑定页面语言和获取登录信息
        base.Page_Load(sender, e);
        currentUserID = UserID;

        // Both parameters must be present and integer, or this line throws. Height sizes the page:
        // with Height=600 the list div is 565px and the grid scroll area, set later, is 510px.
        Width = int.Parse(Request.QueryString["Width"].ToString());
        Height = int.Parse(Request.QueryString["Height"].ToString());
        this.div_RoleListArea.Style.Add("height", (Height - 35).ToString() + "px");//右边title下面div高度

        // Translate must run first, because RoleListBindData uses strAddEmployee and strUserOfRole
        // as column captions.
        Translate();
        RoleListBindData();
    }
    /// <summary>
    /// 翻译数据
    /// </summary>
    private void Translate()
    {
        GetEMLanguageRef(101019, ref strTitle, ref strTitle);
        GetEMLanguageRef(101034, ref strAdd, ref strAddTit);
        GetEMLanguageRef(104, ref strModify, ref strModifyTit);
        GetEMLanguageRef(101040, ref strModifyRoleName, ref strModifyRoleName);
        GetEMLanguageRef(106, ref strDelete, ref strDeleteTit);
        GetEMLanguageRef(231, ref strSetPopedom, ref strSetPopedomTit);
        GetEMLanguageRef(101099, ref strAddEmployee, ref strAddEmployee);
        GetEMLanguageRef(101020, ref strSyncEmployee, ref strSyncEmployeeTit);
        GetEMLanguageRef(101021, ref strUserOfRole, ref strUserOfRole);        
        GetEMLanguageRef(101002, ref strWaitInfo, ref strWaitInfo);        
        GetEMLanguageRef(617, ref strRoleName, ref strRoleName); 
        GetEMLanguageRef(619, ref strAddRole, ref strAddRole);

        GetEMLanguageRef(981, ref strRemindInfo1, ref strRemindInfo1); 
        GetEMLanguageRef(213, ref strRemindInfo2, ref strRemindInfo2); 
        GetEMLanguageRef(506, ref strRemindInfo3, ref strRemindInfo3); 
        GetEMLanguageRef(983, ref strRemindInfo4, ref strRemindInfo4); 
        GetEMLanguageRef(101033, ref strRemindInfo5, ref strRemindInfo5);
        GetEMLanguageRef(622, ref strRemindInfo6, ref strRemindInfo6);
        GetEMLanguageRef(1070, ref strCiteEmp, ref strCiteEmp);
        //翻译js语言
        EMLanguageRemindInfo emlliJS = new EMLanguageRemindInfo();
        emlliJS.Add(231, strSetPopedom);
        emlliJS.Add(619, strAddRole);
        emlliJS.Add(104, strModify);
        emlliJS.Add(101040, strModifyRoleName);
        emlliJS.Add(981, strRemindInfo1); 
        emlliJS.Add(213, strRemindInfo2); 
        emlliJS.Add(506, strRemindInfo3); 
        emlliJS.Add(983, strRemindInfo4); 
        emlliJS.Add(101033, strRemindInfo5);
        emlliJS.Add(622, strRemindInfo6);
        emlliJS.Add(101021, strUserOfRole);
        emlliJS.Add(1070, strCiteEmp);
        // This id has no GetEMLanguageRef lookup above, so strRemindInfo7 is passed with its
        // default text.
        emlliJS.Add(9810001, strRemindInfo7); 
        StrScript = emlliJS.JsRemindInfo();
        // The key "strScript" makes sure the message block is emitted only once per page.
        if (!ClientScript.IsClientScriptBlockRegistered("strScript"))
        {
            ClientScript.RegisterClientScriptBlock(typeof(string), "strScript", StrScript);
        }
    }

    /// <summary>
    /// 角色列表数据绑定
    /// </summary>
    protected void RoleListBindData()
    {
        #region 绑定数据

        //获取角色列表信息
        if (serverAcc.GetUserAndRoleManager().GetRoleList(out reValue, out errMsg))
        {
            // RoleListDs is only assigned when the call succeeds. Otherwise it stays null and the
            // check below stops binding.
            RoleListDs = DSXmlConvertor.GetDSFromXml(reValue);//表数据
        }

        // With no data the method logs a warning and returns, leaving the grid without columns or
        // data source.
        if (DataSetUtil.IsNullOrEmpty(RoleListDs))
        {
            this.Logger.Warn("RoleListDs is null");
            return;
        }
        // Only the first column's caption is overridden, and only for these three language values.
        // Any other language keeps the caption that came from the XML.
        if (Language == "Chinese")
        {
            RoleListDs.Tables[0].Columns[0].Caption = "角色名";//翻译字段
        }
        if (Language == "FanTi")
        {
            RoleListDs.Tables[0].Columns[0].Caption = "角色名";//翻译字段
        }
        if (Language == "English")
        {
            RoleListDs.Tables[0].Columns[0].Caption = "role name";//翻译字段
        }

        // Columns are added again on every request, so on a postback the previous set is cleared
        // first to keep them from doubling.
        if (IsPostBack == true)
        {
            RoleGrid.Columns.Clear();
       
        }

        // The grid width is fixed at 224px whatever the window width. Only the height follows the
        // query string.
        RoleGrid.Width = Unit.Parse((2*112).ToString() + "px");
        int gridHeight = Height - 90;
        this.RoleGrid.Settings.VerticalScrollableHeight = gridHeight;
        this.RoleGrid.Settings.ShowVerticalScrollBar = true;
        this.RoleGrid.Settings.ShowHorizontalScrollBar = true;
        // Each table column becomes an 80px text column bound by its ColumnName, with its Caption
        // as the header.
        foreach (DataColumn dn in RoleListDs.Tables[0].Columns)
        {
            string PopedomName = dn.Caption;
            string PopedomCode = dn.ColumnName;
            GridViewDataTextColumn Column = new GridViewDataTextColumn();
            Column.Caption = PopedomName;
            Column.Name = PopedomCode;
            Column.Width = Unit.Parse("80px");
            Column.FieldName = PopedomCode;
            RoleGrid.Columns.Add(Column);
        }
        #region 加入模块按钮列
        // The two custom button columns go after the data columns. Their button IDs,
        // btnAddEmployee and btnShowUseOfRole, are what identify the button that was pressed.
        GridViewCommandColumn CommandColumnlook = new GridViewCommandColumn();
        GridViewCommandColumnCustomButton gridViewLook = new GridViewCommandColumnCustomButton();
        string strbtnAddEmp="加入";
        GetEMLanguageRef(101045, ref strbtnAddEmp, ref strbtnAddEmp);
        gridViewLook.Text = strbtnAddEmp;
        gridViewLook.ID = "btnAddEmployee";
        CommandColumnlook.CustomButtons.Add(gridViewLook);
        CommandColumnlook.Caption = strAddEmployee;
        CommandColumnlook.Width = Unit.Parse("60px");
        RoleGrid.Columns.Add(CommandColumnlook);

        CommandColumnlook = new GridViewCommandColumn();
        gridViewLook = new  GridViewCommandColumnCustomButton(); 
   
        string strshowUseOfRole="查看";
        GetEMLanguageRef(101046, ref strshowUseOfRole, ref strshowUseOfRole);
        gridViewLook.Text = strshowUseOfRole;
        gridViewLook.ID = "btnShowUseOfRole";
        CommandColumnlook.CustomButtons.Add(gridViewLook);
        CommandColumnlook.Caption = strUserOfRole;
        CommandColumnlook.Width = Unit.Parse("80px");
        RoleGrid.Columns.Add(CommandColumnlook);
        // Sorting is turned off, so rows appear in the order the service returned them.
        RoleGrid.SettingsBehavior.AllowSort = false;
        this.RoleGrid.KeyFieldName = "userId";
        #endregion

        this.RoleGrid.DataSource = RoleListDs;
        this.RoleGrid.DataBind();

        #endregion
    }

    #region 回调函数

    /// <summary>
    /// 角色列表操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RoleGrid_CustomCallback(object sender, DevExpress.Web.ASPxGridViewCustomCallbackEventArgs e)
    {
    }
    #endregion
}

/*
 * Shows the user list page: a DevExpress grid of users with per-row buttons for viewing and
 * setting permissions. Page_Load reads the window size, computes the heights used by the markup,
 * and translates the labels. It registers translated client messages and may hide the
 * field-permission button for some translation versions before binding. On the first load
 * UserListBindData creates a server-side search and keeps its GUID in the hidden field GuidHidd.
 * Each request then fetches that search's rows with GetGridData and binds them. Columns, captions
 * and sizes are set up only on the first load. UserList_CustomCallback lets client code rebind the
 * grid from a GUID it sends as the callback parameter.
 */
using System;
using System.Data;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using DevExpress.Data.PivotGrid;
using DevExpress.Web.ASPxPivotGrid;
using DevExpress.Web;
using MinoLix.Language;
using MinoLix.Util.DS;
using NLog;

/// <summary>
///用户列表
/// </summary>
public partial class ContractSoftWare_OtherModule_UserAndRoleManager_UserManager : EMSessionPage
{     
     /// <summary>
     /// One service accessor serves this request. It supplies both the grid-data service and the
     /// user and role manager.
     /// </summary>
     AccessROServer serverAcc = new AccessROServer();

     /// <summary>
     /// 浏览器窗口宽度
     /// </summary>
     public int Width;
    /// <summary>
    /// 浏览器窗口高度
    /// </summary>
    public int Height;

    /// <summary>
    /// These receive out values from the service calls. errMsg is shared by GetUserListCaption and
    /// both GetGridData calls.
    /// </summary>
    string reValue = "";
    string errMsg = "";
    /// <summary>
    /// 设置权限界面的高度
    /// </summary>
    public int IfrmSetPopedomHeight;
    /// <summary>
    /// 当前操作员
    /// </summary>
    public string currentUserID;

    #region 页面显示文件变量定义

    public string StrTitle = "用户管理";
    public string StraddUserCmd = "增加";
    public string StraddUserCmdTit = "增加";
    public string StrModifyUserCmd = "修改";
    public string StrModifyUserCmdTit = "修改";
    public string StrdeleteUserCmd = "删除";
    public string StrdeleteUserCmdTit = "删除";
    public string StrsettingUserPopedomCmd = "设置权限";
    public string StrsettingUserPopedomCmdTit = "设置权限";
    public string StrupgradeUserPopedomCmd = "升级权限";
    public string StrupgradeUserPopedomCmdTit = "升级权限";
    public string StrAddUserTitle = "增加角色用户";
    public string StrInfo1 = "你确定删除该用户吗?";
    public string StrInfo2 = "系统管理员不可以删除";
    public string StrInfo3 = "删除成功！";
    public string StrInfo4 = "修改用户";
    public string StrInfo5 = "删除失败";
    public string StrInfo6 = "权限升级成功";
    public string StrInfo7 = "权限升级失败";
    public string StrSearchA = "数据过滤";
    public string StrSearchB = "按用户ID";
    public string StrSearchC = "按用户名称";
    public string StrSearchD = "全部";
    public string StrSearchE = "部门";
    public string StrSearchF = "角色";
    public string StrSearchG = "没有数据返回";
    public string StrSearchH = "按用户岗位";
    public string StrConfigFieldPopedom = "配置字段权限";
    public string StrConfigFieldPopedomTit = "配置字段权限";
    public string StrQuickSearch = "用户分类快速查询";
    public string StrSearch = "查询";
    public string StrShowUserPopedom = "用户权限浏览";
    public string StrCurrentShowUser = "当前浏览权限用户编号";
    public string StrCurrentShowUserName = "当前浏览权限用户名称";
    public string StrReTurnMain = "返回主界面";
    public string StrReTurnMainTit = "返回主界面";
    public string StrScript = "";
    /// <summary>
    /// 数据列表显示模块
    /// </summary>
    public int GridUserListHeigth;

    #endregion


    /// <summary>
    /// 页面装载事件列表
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // 依次绑定页面语言和获取登录信息
        base.Page_Load(sender, e);
        // Width and Height must be present and integer, or parsing throws. With Height=800 the
        // list area is 675px tall.
        Width = int.Parse(Request.QueryString["Width"].ToString());
        Height = int.Parse(Request.QueryString["Height"].ToString());
        GridUserListHeigth = Height - 125;
        // Integer division applies here: Height=800 gives (766/2)-180 = 203, and Height=601 gives
        // 283-180 = 103.
        IfrmSetPopedomHeight = (Height - 34) / 2 - 180;
        // IDictionary.Add throws if "Language" is already in this request's items, so this must
        // run only once per request.
        this.Context.Items.Add("Language", Language);
        currentUserID = UserID;
        #region 翻译语言文件

        GetEMLanguageRef(101001, ref StrTitle, ref StrTitle);
        GetEMLanguageRef(102, ref StraddUserCmd, ref StraddUserCmdTit);
        GetEMLanguageRef(104, ref StrModifyUserCmd, ref StrModifyUserCmdTit);
        GetEMLanguageRef(106, ref StrdeleteUserCmd, ref StrdeleteUserCmdTit);
        GetEMLanguageRef(231, ref StrsettingUserPopedomCmd, ref StrsettingUserPopedomCmdTit);
        GetEMLanguageRef(233, ref StrupgradeUserPopedomCmd, ref StrupgradeUserPopedomCmdTit);
        GetEMLanguageRef(606, ref StrAddUserTitle, ref StrAddUserTitle);
        GetEMLanguageRef(101027, ref StrInfo1, ref StrInfo1);
        GetEMLanguageRef(101028, ref StrInfo2, ref StrInfo2);
        GetEMLanguageRef(213, ref StrInfo3, ref StrInfo3);
        GetEMLanguageRef(101017, ref StrInfo4, ref StrInfo4);
        GetEMLanguageRef(506, ref StrInfo5, ref StrInfo5);
        GetEMLanguageRef(101037, ref StrInfo6, ref StrInfo6);
        GetEMLanguageRef(101038, ref StrInfo7, ref StrInfo7);
        GetEMLanguageRef(1010014, ref StrSearchA, ref StrSearchA);
        GetEMLanguageRef(1010012, ref StrSearchB, ref StrSearchB);
        GetEMLanguageRef(1010013, ref StrSearchC, ref StrSearchC);
        GetEMLanguageRef(274, ref StrSearchD, ref StrSearchD);
        GetEMLanguageRef(140002, ref StrSearchE, ref StrSearchE);
        GetEMLanguageRef(1010011, ref StrSearchF, ref StrSearchF);
        GetEMLanguageRef(1010019, ref StrSearchH, ref StrSearchH);
        GetEMLanguageRef(936, ref StrSearchG, ref StrSearchG);
        GetEMLanguageRef(3002020, ref StrConfigFieldPopedom, ref StrConfigFieldPopedomTit);
        GetEMLanguageRef(3002021, ref StrQuickSearch, ref StrQuickSearch);
        GetEMLanguageRef(272, ref StrSearch, ref StrSearch);
        GetEMLanguageRef(3002022, ref StrShowUserPopedom, ref StrShowUserPopedom);
        GetEMLanguageRef(3002023, ref StrCurrentShowUser, ref StrCurrentShowUser);
        GetEMLanguageRef(3002024, ref StrCurrentShowUserName, ref StrCurrentShowUserName);
        GetEMLanguageRef(3002025, ref StrReTurnMain, ref StrReTurnMainTit);
        //翻译js语言
        EMLanguageRemindInfo emlliJS = new EMLanguageRemindInfo();
        emlliJS.Add(606, StrAddUserTitle);
        emlliJS.Add(101027, StrInfo1);
        emlliJS.Add(101028, StrInfo2);
        emlliJS.Add(213, StrInfo3);
        emlliJS.Add(101017, StrInfo4);
        emlliJS.Add(506, StrInfo5);
        emlliJS.Add(101037, StrInfo6);
        emlliJS.Add(101038, StrInfo7);
        emlliJS.Add(936, StrSearchG);

        // Only the messages listed above go into the client block. It is registered once under the
        // key "strScript".
        StrScript = emlliJS.JsRemindInfo();
        if (!ClientScript.IsClientScriptBlockRegistered("strScript"))
        {
            ClientScript.RegisterClientScriptBlock(typeof(string), "strScript", StrScript);
        }
        #endregion
        // For any of these three translation versions the field-permission configuration button is
        // hidden. For all other versions it stays visible.
        if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVer() == MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoFAC
         || MinoLix.Translate.TranslateVer.GetCurrentTranslateVer() == MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoFixedWFandFAC
         || MinoLix.Translate.TranslateVer.GetCurrentTranslateVer() == MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoWFandFAC)
        {
            ConfigFeildPeopdomBtn.Visible = false;
        }
        UserListBindData();
    }
    
    #region 公共函数

    /// <summary>
    ///用户列表数据绑定
    /// </summary>
    protected void UserListBindData()
    {
        #region 声明变量
        // 声明Javascript管理对象
                JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
                // The shared adapter is bound to this Response, so any alert from the catch block
                // below goes into this reply.
                jsa.Initiator = this.Response;
        #endregion

                try
                {
                    // A new search is set up only on the first load. Postbacks reuse the GUID that
                    // was stored in GuidHidd.
                    if (!IsPostBack)
                    {
                        // The search condition is a single literal term comparing the value 1 with
                        // the value 1, wrapped in parentheses.
                        string whereCls = @"<SearchXml><XFieldName>1</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>1</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";
                        EMSessionNotFunId emParm = new EMSessionNotFunId();
                        emParm.FindCondition = whereCls;
                        emParm.DataViewName = "PopedomView";
                        // The search runs against the PopedomView data view, sorted by USERID
                        // ascending. It returns only the fields listed in OutSearchFieldList, with
                        // LoadRecordNumber set to 20.
                        emParm.LoadRecordNumber = 20;
                        emParm.OldGUID = GUID;
                        emParm.KeyFieldName = "USERID";
                        emParm.OrderByFieldList = "<root><XFieldName>USERID</XFieldName><XOrder>asc</XOrder></root>";
                        emParm.OutSearchFieldList = "USERID,USERNAME,LoginName,ROLENAME,岗位名称,部门名称";
                        // The GUID returned for the search is kept in a hidden field. That lets
                        // later postbacks, and the client through the custom callback, ask for the
                        // same search again.
                        string GUIDList = emParm.GetSearchGUID();
                        GuidHidd.Value = GUIDList;
                    }
                    else
                    {                      
                        
                        GuidHidd.Value = GuidHidd.Value;
                    }
                    DataSet UserListDs = new DataSet();
                    int totalNumber;
                    string dataviewname;
                    string keyFieldname;
                    // It is the out value named keyFieldname, not dataviewname, that is parsed as
                    // the table XML below.
                    if (serverAcc.GetGridData().GetGridData(GuidHidd.Value, -100, out totalNumber, out dataviewname, out keyFieldname, out errMsg))
                    {
                        UserListDs = DSXmlConvertor.GetDSFromXml(keyFieldname);//表数据
                        // When there are no rows the method logs and returns without binding, so
                        // the grid keeps whatever it had.
                        if (DataSetUtil.IsNullOrEmpty(UserListDs))
                        {
                            this.Logger.Warn("UserListDs is null");                            
                            return;
                        }
                        if (!IsPostBack)
                        {
                            //显示列头数据
                            DataSet opgridCaptionDS = new DataSet();
                            // If the caption call fails, opgridCaptionDS stays an empty DataSet.
                            // DisposUserDSCaption then leaves the column captions as they are.
                            if (serverAcc.GetUserAndRoleManager().GetUserListCaption(out reValue, out errMsg))
                            {
                                opgridCaptionDS = DSXmlConvertor.GetDSFromXml(reValue);
                            }
                            DisposUserDSCaption(UserListDs, opgridCaptionDS);

                            // The grid is 225px narrower than the window, so Width=1200 gives
                            // 975px. The scroll height is Height-120.
                            this.UserList.Width = Unit.Parse((Width - 225).ToString() + "px");

                            int gridHeight = Height - 120;
                            this.UserList.Settings.VerticalScrollableHeight = gridHeight;
                            this.UserList.Settings.ShowVerticalScrollBar = true;

                            #region 明细表查是权限和编辑权限按钮
                            // The two button columns are added before the data columns, so they
                            // appear at the left. The IDs btnShowPop and btnSetPop identify which
                            // button was pressed.
                            DevExpress.Web.GridViewCommandColumn CommandColumnlook = new DevExpress.Web.GridViewCommandColumn();
                            DevExpress.Web.GridViewCommandColumnCustomButton gridViewLook = new DevExpress.Web.GridViewCommandColumnCustomButton();
                            string strBtnShowPop = "查看";
                            GetEMLanguageRef(101046, ref strBtnShowPop, ref strBtnShowPop);
                            gridViewLook.Text = strBtnShowPop;
                            gridViewLook.ID = "btnShowPop";
                            CommandColumnlook.CustomButtons.Add(gridViewLook);

                            string strPop = "权限";
                            GetEMLanguageRef(1022, ref strPop, ref strPop);
                            // The header is made by joining the translated verb and the translated
                            // "permission" text, so each language's word order is fixed to
                            // verb-then-noun.
                            CommandColumnlook.Caption = strBtnShowPop + strPop;
                            CommandColumnlook.AllowDragDrop = DevExpress.Utils.DefaultBoolean.False;
                            UserList.Columns.Add(CommandColumnlook);

                            CommandColumnlook = new DevExpress.Web.GridViewCommandColumn();//设置
                            gridViewLook = new DevExpress.Web.GridViewCommandColumnCustomButton();


                            string strset = "设置";
                            GetEMLanguageRef(934, ref strset, ref strset);
                            gridViewLook.Text = strset;
                            gridViewLook.ID = "btnSetPop";
                            CommandColumnlook.CustomButtons.Add(gridViewLook);

                            CommandColumnlook.Caption = strset + strPop;
                            CommandColumnlook.AllowDragDrop = DevExpress.Utils.DefaultBoolean.False;
                            UserList.Columns.Add(CommandColumnlook);
                            #endregion

                            #region 加入模块字段列


                            // Each data column becomes a 130px text column bound by ColumnName,
                            // with the caption set by DisposUserDSCaption.
                            foreach (DataColumn dn in UserListDs.Tables[0].Columns)
                            {
                                string PopedomName = dn.Caption;
                                string PopedomCode = dn.ColumnName;
                                DevExpress.Web.GridViewDataTextColumn Column = new DevExpress.Web.GridViewDataTextColumn();
                                Column.Caption = PopedomName;
                                Column.Name = PopedomCode;
                                Column.Width = Unit.Parse("130px");
                                Column.FieldName = PopedomCode;
                                UserList.Columns.Add(Column);

                            }
                            #endregion
                            // Rows are keyed by USERID and shown 22 per grid page.
                            this.UserList.KeyFieldName = "USERID";
                            UserList.SettingsPager.PageSize = 22;


                        }

                        // The data source is set and bound on every request, even when the column
                        // setup above is skipped.
                        this.UserList.DataSource = UserListDs;
                        this.UserList.DataBind();
                    }

                
                }
                catch (Exception ex)
                {
                    // Any exception in fetching or building the grid is shown to the user in full
                    // as an alert rather than rethrown.
                    jsa.Alert(ex.ToString());
                }
    }

    /// <summary>
    /// 处理用户表的列头
    /// </summary>
    /// <param name="UserlistDS">用户数据表</param>
    /// <param name="OpgridCaptionDS">设置显示数据显示内容</param>
    /// <returns></returns>
    private DataSet DisposUserDSCaption(DataSet UserlistDS, DataSet OpgridCaptionDS)
    {
        //添加显示名称
        if (!DataSetUtil.IsNullOrEmpty(OpgridCaptionDS))
        {
            // The caption table is searched by FieldName for each user column. When it matches,
            // the caption is taken from the caption row's column named after the current Language
            // value, e.g. "English".
            for (int i = 0; i < UserlistDS.Tables[0].Columns.Count; i++)
            {
                // Columns with no matching FieldName row keep their existing caption.
                if (OpgridCaptionDS.Tables[0].Select("FieldName='" + UserlistDS.Tables[0].Columns[i].ColumnName + "'").Length > 0)
                {
                    UserlistDS.Tables[0].Columns[i].Caption = OpgridCaptionDS.Tables[0].Select("FieldName='" + UserlistDS.Tables[0].Columns[i].ColumnName + "'")[0][Language].ToString();//翻译字段
                }
            }
        }
        // The captions are changed on the passed-in DataSet itself, so the caller sees them even
        // without using the return value.
        return UserlistDS;
    }
    #endregion

    #region 回调函数


    protected void UserList_CustomCallback(object sender, DevExpress.Web.ASPxGridViewCustomCallbackEventArgs e)
    {
        // 声明Javascript管理对象
        JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
        jsa.Initiator = this.Response;
        // The client sends a search GUID as the callback parameter, normally the one held in
        // GuidHidd.
        string guid = e.Parameters;
        DataSet PatternDs = new DataSet();
       
        int totalNumber;
        string dataviewname;
        string keyFieldname;
        if (serverAcc.GetGridData().GetGridData(guid, -100, out totalNumber, out dataviewname, out keyFieldname, out errMsg))
        {
            // Here the XML from keyFieldname is converted with OperateDataSet.ToDataSet, not
            // DSXmlConvertor. It is bound without an empty check.
            PatternDs = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(keyFieldname);//表数据
            this.UserList.DataSource = PatternDs;
            this.UserList.DataBind();
        }
        else
        {
            // If the fetch fails, the service's error text is shown to the user and the grid keeps
            // its current data.
            jsa.Alert(errMsg);
        }
    }

     #endregion
}

/*
 * Drives the main workflow configuration page. Page_Load reads the size and user ID from the query
 * string, initialises the language store, and fills the translated labels and client messages. On
 * the first request it loads the user's workflows into MainGrid, sets up the grid columns and
 * layout, and builds the flow-step detail grid. On postback it rebinds MainGrid, either from a
 * search or from the full list, depending on the hidden txtSearchType field. When the login
 * language is English, LanGridEnglish relabels the grid columns. SearchControl emits search-field
 * options using the translated labels.
 */
using System;
using System.Web.UI;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using String = System.String;
using MinoLix.Util.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using DevExpress.Web;
using System.Web;
using System.Text;
using DevExpress.Data;

namespace WorkFlow
{
    public partial class WorkFlow_WorkFlowConfig_WorkFlowMain : EMSOABasePage
    {        

        //语言项
        public string WorkFlowInfo = "工作流设置工具";
        /// <summary>
        /// Labels start with Chinese defaults, and InitTranslate overwrites the ones it looks up.
        /// </summary>
        public string Add = "增加"; public string Edit = "修改"; public string Delete = "删除"; public string ViewDetails = "浏览";
        public string Refresh = "刷新"; public string PostEdit = "调整岗位"; public string Start = "启用流程"; public string Stop = "停用流程";
        public string Flag = "状态"; public string Exit = "关闭"; public string DetailData = "流程步骤";
        public string Error = "系统出现错误，请联系系统管理员！";
        public string AddTitle = "增加"; public string EditTitle = "修改"; public string DelTitle = "删除";
        public string ViewTitle = "浏览"; public string RefreshTitle = "刷新";
        public string PostEditTitle = "修改工作岗位"; public string StartTitle = "启用流程"; public string StopTitle = "停用流程"; public string ExitTitle = "关闭";
        public string Configfun = "配置功能";
        public string WFImage = "工作流程图"; public string WFImageTitle = "工作流程图";
        public string CopyWF = "复制流程"; public string CopyWFTitle = "复制流程";
        public string WFName = "流程名称"; public string Princilple = "责任人"; public string GNName = "功能名称"; public string GNID = "功能编号"; 
        public string Search = "搜   索"; public string All = "全   部"; public string zhutai = "状态";
        /// <summary>
        /// These fields start empty and are filled only by InitTranslate. They are then used as
        /// column captions by LanGridEnglish and by the flow-step grid.
        /// </summary>
        public string intCheckField = ""; public string contentCheckField = "";
        public string minValue = ""; public string maxValue = ""; public string checkContent = "";
        public string Date = ""; public string expline = "说明"; public string StartCheck = "";
        public string name = ""; public string WFStepName = ""; public string AppMootModel = "";
        public string nodeName = ""; public string nodeType = ""; public string appPostID = ""; public string appPostName = "";
        public string exectPrtion = ""; public string alikeNodeID = ""; public string zehenxyijian = "是否可征询意见";
        public string isAlikeApp = "是否并行审批"; public string appLimit = "审批时限";
        public string appUserModify = ""; public string isChangeWF = ""; public string postionApp = ""; public string AppTime = "";

        private WFAccessROServer RoServer = new WFAccessROServer();

        private void InitTranslate(string userID)
        {
            // AppDomain.GetData returns null for a missing key, so UserEntity can end up null
            // here. Page_Load later reads UserEntity.LoginLanguage.
            UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);

            GetEMLanguageRef(261, ref AppTime, ref AppTime);
            GetEMLanguageRef(229, ref postionApp, ref postionApp);
            GetEMLanguageRef(213, ref isAlikeApp, ref isAlikeApp);
            GetEMLanguageRef(212, ref zehenxyijian, ref zehenxyijian);
            GetEMLanguageRef(260, ref alikeNodeID, ref alikeNodeID);
            GetEMLanguageRef(218, ref appPostName, ref appPostName);
            GetEMLanguageRef(217, ref appPostID, ref appPostID);
            GetEMLanguageRef(209, ref AppMootModel, ref AppMootModel);
            GetEMLanguageRef(214, ref nodeType, ref nodeType);
            GetEMLanguageRef(216, ref nodeName, ref nodeName);

            // Unlike most calls, the two ref arguments differ here, so the label and the tooltip
            // title are stored separately. The label is then passed through GetAbleUserStr with
            // 10.
            GetEMLanguageRef(16, ref WFImage, ref WFImageTitle); WFImage = GetAbleUserStr(WFImage,10);
            GetEMLanguageRef(56, ref Add, ref AddTitle);
            GetEMLanguageRef(57, ref Edit, ref EditTitle);
            GetEMLanguageRef(58, ref Delete, ref DelTitle);
            GetEMLanguageRef(146, ref ViewDetails, ref ViewTitle);
            // PostEdit is passed twice, so PostEditTitle is never looked up and keeps its default
            // text.
            GetEMLanguageRef(147, ref PostEdit, ref PostEdit);
            GetEMLanguageRef(148, ref Start, ref StartTitle);
            GetEMLanguageRef(149, ref Stop, ref StopTitle);
            GetEMLanguageRef(150, ref CopyWF, ref CopyWFTitle);
            GetEMLanguageRef(4, ref Exit, ref ExitTitle);

            GetEMLanguageRef(91, ref WFName, ref WFName);
            GetEMLanguageRef(151, ref Princilple, ref Princilple);
            GetEMLanguageRef(152, ref GNName, ref GNName);
            GetEMLanguageRef(153, ref GNID, ref GNID);

            GetEMLanguageRef(154, ref Search, ref Search);
            GetEMLanguageRef(155, ref All, ref All);

            GetEMLanguageRef(228, ref appLimit, ref appLimit);

            GetEMLanguageRef(12, ref DetailData, ref DetailData);


            // Unlike the message locals below, these three start with Chinese defaults before
            // their lookups.
            string RowEdit = "请选择要编辑的行!";
            string User_Delete = "您确定要删除吗？";
            string NoDataDeleteInfo = "请选择要删除的行！";
            GetEMLanguageRef(156, ref RowEdit, ref RowEdit);
            GetEMLanguageRef(157, ref User_Delete, ref User_Delete);
            GetEMLanguageRef(158, ref NoDataDeleteInfo, ref NoDataDeleteInfo);

            #region Msg
            string ok = "";  
            GetEMLanguageRef(170, ref ok, ref ok);
            string RoleSaveTrue = "";      
            GetEMLanguageRef(169, ref RoleSaveTrue, ref RoleSaveTrue);
            string ChangeFlowInfo = "";
            GetEMLanguageRef(168, ref ChangeFlowInfo, ref ChangeFlowInfo);
            string StopCheckFlowInfo = "";
            GetEMLanguageRef(167, ref StopCheckFlowInfo, ref StopCheckFlowInfo);
            string StartCheckFlowInfo = "";
            GetEMLanguageRef(166, ref StartCheckFlowInfo, ref StartCheckFlowInfo);
            string CopyFlowInfo = "";
            GetEMLanguageRef(165, ref CopyFlowInfo, ref CopyFlowInfo);
            string WFImageInfo = "";
            GetEMLanguageRef(164, ref WFImageInfo, ref WFImageInfo);
            // isChangeWF is a page field despite sitting among the message locals, and it later
            // becomes a flow-step column caption.
            GetEMLanguageRef(262, ref isChangeWF, ref isChangeWF);
            string RoleAdd = "";   
            string RoleEdit = "";  
            string RoleDel = "";   
            GetEMLanguageRef(163, ref RoleAdd, ref RoleAdd);
            GetEMLanguageRef(162, ref RoleEdit, ref RoleEdit);
            GetEMLanguageRef(161, ref RoleDel, ref RoleDel);

            string SelectDataRow = "";
            GetEMLanguageRef(159, ref SelectDataRow, ref SelectDataRow);
            string SystemException = "";
            GetEMLanguageRef(160, ref SystemException, ref SystemException);
            #endregion

            #region 添加功能提示信息
            GetEMLanguageRef(256, ref zhutai, ref zhutai);
            GetEMLanguageRef(257, ref intCheckField, ref intCheckField);
            GetEMLanguageRef(258, ref contentCheckField, ref contentCheckField);
            GetEMLanguageRef(186, ref minValue, ref minValue);
            GetEMLanguageRef(185, ref maxValue, ref maxValue);
            GetEMLanguageRef(181, ref checkContent, ref checkContent);
            GetEMLanguageRef(172, ref Date, ref Date);
            GetEMLanguageRef(176, ref expline, ref expline);
            GetEMLanguageRef(259, ref StartCheck, ref StartCheck);
            // This uses the same number as Princilple, so name and Princilple receive the same
            // text.
            GetEMLanguageRef(151, ref name, ref name);
            GetEMLanguageRef(208, ref WFStepName, ref WFStepName);
            GetEMLanguageRef(221, ref exectPrtion, ref exectPrtion);
            GetEMLanguageRef(227, ref appUserModify, ref appUserModify);

            #endregion

            //添加关键字应用
            MinoLix.Language.EMLanguageRemindInfo remind = new MinoLix.Language.EMLanguageRemindInfo();
            // Keys match the lookup numbers. Entry 16 carries the tooltip title WFImageTitle, not
            // the label, while 148 and 149 carry the Start and Stop labels.
            remind.Add(156, RowEdit); remind.Add(157, User_Delete); 
            
            remind.Add(170, ok); remind.Add(169, RoleSaveTrue); remind.Add(16, WFImageTitle);
            remind.Add(168, ChangeFlowInfo); remind.Add(167, StopCheckFlowInfo); remind.Add(166, StartCheckFlowInfo);
            remind.Add(165, CopyFlowInfo); remind.Add(164, WFImageInfo);
            remind.Add(163,RoleAdd);remind.Add(162, RoleEdit);remind.Add(161, RoleDel);remind.Add(148, Start);remind.Add(149, Stop);
            remind.Add(158, NoDataDeleteInfo);
            remind.Add(159, SelectDataRow);
            remind.Add(160, SystemException);
            // The key "remind_Info1" is the same one the positions page uses for its message
            // script.
            ClientScriptBlockRegister("remind_Info1", remind.JsRemindInfo());

        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // The language passed to the store is fixed as "Chinese". English captions are decided
            // later, by UserEntity.LoginLanguage.
            string Language = "Chinese";
            base.Page_Load(sender, e);


            #region 工作流初始化信息
            // Convert.ToInt32 returns 0 for a missing parameter and throws FormatException for
            // non-numeric text.
            int width = Convert.ToInt32(Request.QueryString["width"]);
            int height = Convert.ToInt32(Request.QueryString["height"]);
            txtUserID.Value = Request.QueryString["userID"];
            #endregion

            #region 设置语言
            // The language store is set up for this user before InitTranslate reads its entry.
            WFApplictionStore store = new WFApplictionStore();
            store.InitLanConfig();
            store.InitLanUser(txtUserID.Value, Language);
            InitTranslate(txtUserID.Value);
            #endregion

            // The size is echoed into hidden fields so it is carried back on postback.
            txtHeight.Value = height.ToString();
            txtWidth.Value = width.ToString();           

            #region 生成工作流程表
            DataSet ds = null;
            string retxml, data;
            if (!IsPostBack)
            {
                //工作流程
                bool ret = RoServer.WorkFlowConService().RetrieveWorkFlow(txtUserID.Value, out retxml, out data);
                if (ret)
                {
                    // Unlike the step query below, only retxml is parsed here. The data output is
                    // left unused.
                    ds = DSXmlConvertor.GetDSFromXml(retxml);
                    if (ds != null)
                    {
                        if (this.UserEntity.LoginLanguage == "English")
                        {
                            LanGridEnglish(ds);
                        }

                        // Marking the search type as "all" makes later postbacks reload the full
                        // list unless the client changes it.
                        txtSearchType.Value = "all";
                        MainGrid.DataSource = ds;
                        MainGrid.DataBind();
                        MainGrid.Width = width - 10;
                        // The key column is referred to by its Chinese column name, which
                        // LanGridEnglish leaves unchanged because it only alters captions.
                        MainGrid.KeyFieldName = "流程编号"; //关键字设置
                        MainGrid.SettingsPager.PageSize = 10;
                        MainGrid.Columns["流程名称"].Width = 150;
                        MainGrid.Columns["状态"].Width = 35;
                        MainGrid.Columns["功能编号"].Width = 60;
                        // This is a whitelist. Any grid column whose ToString() is not in this
                        // list is hidden.
                        string[] displayFiled = {"流程名称", "状态","功能编号", "数值型约束字段", "字符型约束字段", "下限值",
                                                    "上限值", "约束内容","登记日期", "说明", "启用复杂约束", "姓名","功能名称"
                                                };
                        List<string> displayList = displayFiled.ToList();
                        for (int i = 0; i < MainGrid.Columns.Count; i++)
                        {
                            if (!displayList.Contains(MainGrid.Columns[i].ToString()))
                                MainGrid.Columns[i].Visible = false;
                        }
                        MainGrid.SettingsBehavior.AllowFocusedRow = true;
                        // The scroll height is half the page height minus 140. For example, a
                        // height of 800 gives 400 - 140 = 260.
                        MainGrid.Settings.VerticalScrollableHeight = height/2 - 140;
                        MainGrid.SettingsText.EmptyDataRow = "没有要显示的数据！";

                        #region 流程步骤
                        string retxml1;
                        string data1;

                        // The step query is called with "1", and its columns are looked up by
                        // Chinese names to set translated captions.
                        RoServer.WorkFlowConService().RetrieveFlowStep(out retxml1,out data1, "1");
                        DataSet ds1 = DSXmlConvertor.GetDSFromXml(retxml1);
                        ds1.Tables[0].Columns["流程步骤编号"].Caption = this.WFStepName;
                        ds1.Tables[0].Columns["审批方式"].Caption = this.AppMootModel;
                        ds1.Tables[0].Columns["节点名称"].Caption = this.nodeName;
                        ds1.Tables[0].Columns["节点类别"].Caption = this.nodeType;
                        ds1.Tables[0].Columns["审批岗位编号"].Caption = this.appPostID;
                        ds1.Tables[0].Columns["审批岗位名称"].Caption = this.appPostName;
                        ds1.Tables[0].Columns["执行条件"].Caption = this.exectPrtion;
                        ds1.Tables[0].Columns["同步节点编号"].Caption = this.alikeNodeID;
                        ds1.Tables[0].Columns["是否可征询意见"].Caption = this.zehenxyijian;
                        ds1.Tables[0].Columns["是否并行审批"].Caption = this.isAlikeApp;
                        ds1.Tables[0].Columns["审批时限"].Caption = this.appLimit;
                        ds1.Tables[0].Columns["是否允许审批人修改"].Caption = this.appUserModify;
                        ds1.Tables[0].Columns["审批阶段"].Caption = this.AppTime;
                        ds1.Tables[0].Columns["是否岗位审批"].Caption = this.postionApp;
                        ds1.Tables[0].Columns["是否可更换流程"].Caption = this.isChangeWF;
                        // This caption is a fixed Chinese literal and is not translated.
                        ds1.Tables[0].Columns["是否可以否决"].Caption = "是否可以否决";
                        // The step grid is 10 narrower than the page and half its height minus 80.
                        // For example, width 1000 and height 800 give 990 by 320.
                        this.FlowStepDetailEMGrid(ds1, width-10, height/2 - 80);
                        #endregion
                    }
                }
            }
            else
            {
                //搜索工作流程
                if (txtSearchType.Value == "search")
                {
                    // On postback, a search type of "search" queries by the posted key and value.
                    // Any other value reloads all workflows. Column widths and visibility are not
                    // reapplied on this path.
                    if (RoServer.WorkFlowConService().SearchWorkFlow(txtUserID.Value, txtSearchKey.Value, txtSearchValue.Value, out retxml, out data))
                    {
                        ds = DSXmlConvertor.GetDSFromXml(retxml);
                        if (this.UserEntity.LoginLanguage == "English")
                        {
                            LanGridEnglish(ds);
                        }
                        MainGrid.DataSource = ds;
                        MainGrid.DataBind();
                        // Focus moves to the first row after each search.
                        MainGrid.FocusedRowIndex = 0;
                    }
                }
                //查询全部工作流程
                else
                {
                    if (RoServer.WorkFlowConService().RetrieveWorkFlow(txtUserID.Value, out retxml, out data))
                    {
                        ds = DSXmlConvertor.GetDSFromXml(retxml);
                        if (this.UserEntity.LoginLanguage == "English")
                        {
                            LanGridEnglish(ds);
                        }
                        MainGrid.DataSource = ds;
                        MainGrid.DataBind();
                    }
                }
            }
            #endregion
        }

        #region 绘制流程步骤
        /// <summary>
        /// Builds the step grid, registers its script, and places its container div on the page.
        /// </summary>
        private void FlowStepDetailEMGrid(DataSet ds, int width, int hight)
        {
            EMGridDisplyWorkFlow display = new EMGridDisplyWorkFlow();
            MilaVan.EMGrid emg = display.GetDetailEMGrid(ds, width, hight);
            emg.ClientScript = ClientScript;
            // RegScrollJs runs after ClientScript is assigned to the grid.
            emg.RegScrollJs();
            // A fresh GUID key is used on each call, so repeated registrations never collide.
            ClientScript.RegisterClientScriptBlock(typeof(String), Guid.NewGuid().ToString(), emg.GetEMGridJs(), true);
            div_FlowStepDetail.Controls.Add(emg.FatherDiv);
        }   
        #endregion

        /// <summary>
        /// Option values are the fixed Chinese column names, and only the displayed text is
        /// translated. This method needs InitTranslate to have run first.
        /// </summary>
        public string SearchControl()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("<option value=\"流程名称\">{0}</option>", WFName));
            sb.Append(string.Format("<option value=\"姓名\">{0}</option>", Princilple));
            sb.Append(string.Format("<option value=\"功能名称\">{0}</option>", GNName));
            sb.Append(string.Format("<option value=\"功能编号\">{0}</option>", GNID));
            return sb.ToString();
        }

        //语言转换
        private void LanGridEnglish(DataSet ds)
        {
            // Only captions change here. Column names stay Chinese, so lookups by name, such as
            // KeyFieldName, keep working.
            ds.Tables[0].Columns["流程名称"].Caption = this.WFName;
            ds.Tables[0].Columns["状态"].Caption = this.zhutai;
            ds.Tables[0].Columns["功能编号"].Caption = this.GNID;
            ds.Tables[0].Columns["数值型约束字段"].Caption = this.intCheckField;
            ds.Tables[0].Columns["字符型约束字段"].Caption = this.contentCheckField;
            ds.Tables[0].Columns["下限值"].Caption = this.minValue;
            ds.Tables[0].Columns["上限值"].Caption = this.maxValue;
            ds.Tables[0].Columns["约束内容"].Caption = this.checkContent;
            ds.Tables[0].Columns["登记日期"].Caption = this.Date;
            ds.Tables[0].Columns["说明"].Caption = this.expline;
            ds.Tables[0].Columns["启用复杂约束"].Caption = this.StartCheck;
            ds.Tables[0].Columns["姓名"].Caption = this.name;
            ds.Tables[0].Columns["功能名称"].Caption = this.GNName;
        }
    }
}

/*
 * Lets the current user view and save personal settings: page size, work-reminder period, the
 * save-button checkboxes, the panel-open defaults and the detail-grid edit mode. On the first
 * request BindData loads the stored row, or fills in defaults when there is none. On later
 * requests the posted control values are kept so SaveConfig can read them. SaveConfig checks both
 * numbers, then reloads the stored configuration to choose between update and insert. On success
 * it refreshes the application-level cache, and then it closes the window. Page_Load must bind
 * JavaManager to the current Response before any alert is raised.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mirono.DEO.Typed;
using MinoLix.Util.Xml;
using MinoLix.Javascript;
using MinoLix.OperateDataSet;
using MinoLix.Util.DS;


public partial class EMSoft_popedom_IndividualityConfiguration_Default : EMSessionPage, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlInputText CountOfLeaveMes;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkAwokeCyc;
        protected System.Web.UI.WebControls.DropDownList drp_DetailGridEditMode;
        protected System.Web.UI.WebControls.CheckBox ShowSaveAdd;
        protected System.Web.UI.WebControls.CheckBox ShowSaveClose;
        protected System.Web.UI.WebControls.CheckBox DefaultOpenLink;
        protected System.Web.UI.WebControls.CheckBox defaultOpenSearchTree;
        protected System.Web.UI.HtmlControls.HtmlButton enter;
        protected System.Web.UI.HtmlControls.HtmlForm form1;


        #region 多语言赋值

        /// <summary>
        /// Default display text. InitializationLanguage passes each field by reference to
        /// GetEMLanguageRef on every request, so these values may be replaced.
        /// </summary>
        public string titleText = "个性配置";        
        public string meiHangJiLuShu = "每页记录数";
        public string gongZuoTiXingZhouQi = "工作提醒周期";
        public string tiXingTianShu = "提醒天数";
        public string dengLuYuYan = "登录语言";
        public string enterText = "确定";
        public string closeText = "关闭";
        public string prompt1 = "配置完毕";
        public string prompt2 = "配置失败";
        public string tiao = "条";
        public string fen = "分";
        public string tian = "天";
        public string DataControlA = "数据需要在(1~2000)之间";
        public string DataControlB = "数据需要在(1~1500)之间";
        public string DataControlC = "数据需要在(1~100)之间";
        public string RemainedTitle = "整数格式非法！";

        #endregion

        /// <summary>
        /// SessionProfile。
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 应用程序实例化
        /// </summary>
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

   

        /// <summary>
        /// JavaManager is assigned in Page_Load. ConfigDS, DataSetXml and errorInfo are reused as
        /// out targets by BindData, SaveConfig and LoadPersonallyConfig.
        /// </summary>
        MinoLix.Javascript.JavaScriptAdapter JavaManager;
        AccessROServer link = new AccessROServer();
        DataSet ConfigDS;
        string DataSetXml;
        string errorInfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // UniqueInstance is one shared adapter, so the Initiator line after it must run on
            // each request to point alerts at this response.
            JavaManager = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
            JavaManager.Initiator = Response; ;     //这行代码的作用是将CoreClass和页面联系到了一个 javascriptMonitor对象上

            // Runs on postbacks too, so the alerts raised in SaveConfig use the same text as the
            // first view.
            InitializationLanguage();

            if (!IsPostBack)
            {
                // Binding only on the first request keeps the user's edits in the controls when
                // the save button posts back.
                BindData();
            }
        }
        #region 多语言处理
        protected void InitializationLanguage()
        {
            //个性配置
            GetEMLanguageRef(405, ref  titleText, ref  titleText);
            //初始化多语言-每页记录数
            GetEMLanguageRef(472, ref  meiHangJiLuShu, ref  meiHangJiLuShu);
            //初始化多语言-工作提醒周期
            GetEMLanguageRef(473, ref  gongZuoTiXingZhouQi, ref  gongZuoTiXingZhouQi);
            //提醒天数
            GetEMLanguageRef(475, ref  tiXingTianShu, ref  tiXingTianShu);
            //登录语言
            GetEMLanguageRef(477, ref dengLuYuYan, ref  dengLuYuYan);
            //确定
            GetEMLanguageRef(100, ref enterText, ref  enterText);
            enter.Attributes["title"] = enterText;
            //关闭
            GetEMLanguageRef(124, ref closeText, ref  closeText);
            //配置完毕
            GetEMLanguageRef(486, ref prompt1, ref  prompt1);
            //配置失败
            GetEMLanguageRef(489, ref prompt2, ref  prompt2);
            //条
            GetEMLanguageRef(490, ref tiao, ref tiao);
            //分
            GetEMLanguageRef(492, ref fen, ref fen);
            //天
            GetEMLanguageRef(493, ref tian, ref tian);
            //数据需要在(1~1500)之间
            GetEMLanguageRef(2010005, ref DataControlB, ref DataControlB);
            //数据需要在(1~100)之间
            GetEMLanguageRef(2010004, ref DataControlC, ref DataControlC);
            //整数格式非法！
            GetEMLanguageRef(1153, ref RemainedTitle, ref RemainedTitle);
        }
  #endregion
        /// <summary>
        /// 定义对获取数据的操作
        /// </summary>
        private void BindData()
        {

            if (link.GetPersonallyConfigRem().GetIndividualityConfiguration(UserID, out DataSetXml, out errorInfo))
            {
                ConfigDS = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(DataSetXml);
                // With no stored row, the page shows a page size of 30, a period of 1 and both
                // save checkboxes ticked. The other two checkboxes and the drop-down keep their
                // markup state.
                if (DataSetUtil.IsEmptyRows(ConfigDS))
                {
                    CountOfLeaveMes.Value = "30";
                    WorkAwokeCyc.Value = "1";
                    ShowSaveAdd.Checked = true;
                    ShowSaveClose.Checked = true;
                }
                else
                {
                    DataRow dr = ConfigDS.Tables[0].Rows[0];
                    CountOfLeaveMes.Value = dr["DefaultSearchPageSize"].ToString();
                    WorkAwokeCyc.Value = dr["DefaultWorkRemindPeriod"].ToString();                    
                    // A DBNull value becomes the text "False" before bool.Parse. Any other stored
                    // value must read "True" or "False", or bool.Parse throws.
                    ShowSaveAdd.Checked = bool.Parse(dr["DisplaySaveAndAdd"] == System.DBNull.Value ? false.ToString() : dr["DisplaySaveAndAdd"].ToString());
                    ShowSaveClose.Checked = bool.Parse(dr["DisplaySaveAndClose"] == System.DBNull.Value ? false.ToString() : dr["DisplaySaveAndClose"].ToString());
                    DefaultOpenLink.Checked = bool.Parse(dr["DefaultAssociatePanelOpen"] == System.DBNull.Value ? false.ToString() : dr["DefaultAssociatePanelOpen"].ToString());                    
                    defaultOpenSearchTree.Checked = bool.Parse(dr["DefaultSearchTreeOpen"] == System.DBNull.Value ? false.ToString() : dr["DefaultSearchTreeOpen"].ToString());      
                    // A DBNull edit mode selects "RowEdit". Whatever value is chosen must match an
                    // item value in the drop-down list.
                    drp_DetailGridEditMode.Text = dr["DetailGridEditMode"] == System.DBNull.Value ? "RowEdit" : dr["DetailGridEditMode"].ToString();
                }
            }
            else
            {
                JavaManager.Alert(errorInfo);
            }
        }
        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SaveConfig(object sender, EventArgs e)
        {
            // Blank inputs are written back as "1", so after the postback the form shows the value
            // that was actually saved.
            if (string.IsNullOrEmpty(CountOfLeaveMes.Value))
                CountOfLeaveMes.Value = "1";
            if (string.IsNullOrEmpty(WorkAwokeCyc.Value))
                WorkAwokeCyc.Value = "1";
            string PageSize = CountOfLeaveMes.Value.ToString();
            string CPSD = WorkAwokeCyc.Value.ToString();
            int tempVal = 0;
            // Both values must parse as int before the range checks; tempVal is only a throwaway
            // target for TryParse.
            if (!int.TryParse(PageSize, out tempVal))
            {
                JavaManager.Alert(RemainedTitle);
                return;
            }
            if (!int.TryParse(CPSD, out tempVal))
            {
                JavaManager.Alert(RemainedTitle);
                return;
            }
            //grid最大给行数
            string size = EMWebCommonTool.GetWebconfigKeyObj("GridDataPagingCount") == null ? "500" : EMWebCommonTool.GetWebconfigKeyObj("GridDataPagingCount").ToString();
            // Page size must lie in 1 to the bound. For example, 600 against a bound of 500 raises
            // the page-size caption followed by "数据需要在(1~500)之间", and the method returns.
            if (System.Convert.ToInt64(PageSize) < 1 || System.Convert.ToInt64(PageSize) > int.Parse(size))
            {
                JavaManager.Alert(meiHangJiLuShu + "数据需要在(1~" + size + ")之间");

                return;
            }
            else if (System.Convert.ToInt64(CPSD) < 1 || System.Convert.ToInt64(CPSD) > 1500)
            {
                JavaManager.Alert(gongZuoTiXingZhouQi + DataControlB);
                return;
            }
            // This local string is the language value passed to both the update call and the
            // insert call below.
            string Language = "简体中文";
            // Configuration is read again here to see whether a row already exists, which decides
            // update versus insert. The first table of the result must exist.
            if (link.GetPersonallyConfigRem().GetIndividualityConfiguration(UserID, out DataSetXml, out errorInfo))
            {
                ConfigDS = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(DataSetXml);
                string saveError;
                if (ConfigDS.Tables[0].Rows.Count > 0)
                {
                    if (link.GetPersonallyConfigRem().UpdateIndividualityConfiguration(UserID,
                        PageSize, CPSD, Language, ShowSaveAdd.Checked, ShowSaveClose.Checked, DefaultOpenLink.Checked,
                        defaultOpenSearchTree.Checked, drp_DetailGridEditMode.Text,
                        out saveError))
                    {
                        // On a successful save the cached copy is reloaded and the success prompt
                        // is shown.
                        LoadPersonallyConfig();
                    }
                    else
                    {
                        // saveError is not shown; the user only sees the generic failure prompt.
                        FailToConfig();
                    }
                }
                else
                {
                    if (link.GetPersonallyConfigRem().InsertIndividualityConfiguration(UserID,
                        PageSize, CPSD, Language, ShowSaveAdd.Checked, ShowSaveClose.Checked, DefaultOpenLink.Checked,
                        defaultOpenSearchTree.Checked, drp_DetailGridEditMode.Text,
                        out saveError))
                    {
                        LoadPersonallyConfig();
                    }
                    else
                    {
                        FailToConfig();
                    }
                }
            }
            else
            {
                FailToConfig();
            }
            // Reached after every save attempt, whether it worked or not, so the window closes.
            // The validation returns above skip this, which leaves the window open for correction.
            JavaManager.Excute("window.close();");
        }

        /// <summary>
        /// 载入个人数据
        /// </summary>
        private void LoadPersonallyConfig()
        {
            EMCacheManage CacheManage = new EMCacheManage();

            EMDataCache.EMClientDataCache Cache = new EMDataCache.EMClientDataCache();
            // The cache lives in the Application object, and the key ends with EMSessionID, so
            // each session has its own entry.
            Cache.DataCacheContainer = Application;
            // Stores a fresh load of this user's configuration, so later pages read the new
            // settings. The success prompt follows without checking errorInfo.
            Cache.SavePersonalData<MinoLix.EMData.SysEMPersonalityConfig>("SysEMPersonalityConfig" + EMSessionID, CacheManage.LoadSysEMPersonalityConfig(UserID), out errorInfo);
            JavaManager.Alert(prompt1);
        }
        /// <summary>
        /// 设置个性化失败
        /// </summary>
        private void FailToConfig()
        {
            JavaManager.Alert(prompt2);
        }  
    }

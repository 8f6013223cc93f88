/*
 * Shows the business-feedback list for one source record. On every request Page_Load reads
 * sourceID and keeps the current user in a hidden field. On first load it also stores sourceID,
 * the page GUID and the session language in hidden fields, translates the labels and builds the
 * grid. EMFeedBack builds the grid from that same GUID, sourceID and language; its script is
 * registered with the page, and its container div is inserted into div_FatherControl. Postbacks
 * skip translation and grid building.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MinoLix.FeedBack;
using MinoLix.Util.Xml;

namespace EM.Member.memberservice.feedback
{
	/// <summary>
	/// feedback 的摘要说明。
	/// </summary>
	public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_FeedBack_FeedBackPage : EMSessionPage
	{
        #region Variables
        #region 页面控件
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidExecMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidLanguage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentuser;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        #region 页面使用的变量
        public int pageCount = 0;
        public string keyFieldName = "";
        public string dataSetXml = "";
        public string errorMessage = "";
        public string sourceID;

        public string hasPeopdom;
        /// <summary>
        /// Default Chinese label text that Translate replaces through ref arguments.
        /// </summary>
        public string feedback = "业务反馈";
        public string submit = "提交";
		public string submitTitle;
        public string close = "关闭";
		public string closeTitle;
        public string feedbackEmployee = "反馈人员";
        public string feedbackTime = "反馈时间";
        public string feedbackSummary = "反馈摘要 ";
        public string feedbackSuggestion = "反馈意见";
        public string feedbackCategory = "反馈类别 ";
        public string strTanTitle = "业务反馈编辑";
        public string strFeedBackInfo = "业务反馈信息";
		public string strBrower = "浏览";
        #endregion
        #endregion

		#region 方法

        #region 页面加载
		protected void Page_Load(object sender, System.EventArgs e)
		{
            base.Page_Load(sender,e);
            sourceID=XmlParam.GetParamValue("sourceID");
            // Set on every request, unlike the hidden fields below, which are filled only on the
            // first GET.
            hidCurrentuser.Value = EMSessionBaseInfo.CurrentUserID;
            if (! this.Page.IsPostBack)
            {                
				hidSourceID.Value=sourceID;
                hidGUID.Value = GUID;
                string language = EMSessionBaseInfo.Language;
                // The same language string drives both Translate and the grid.
                hidLanguage.Value = language;
                //加载页面语言
                Translate(language);
                FunctionEMGrid(GUID, sourceID, language);

            }
        }

        /// <summary>
        /// 页面语言
        /// </summary>
        /// <param name="language">系统语言</param>
        private void Translate(string language)
        {
            string temp = string.Empty;
            //业务反馈编辑
            GetEMLanguageRef(561, ref strTanTitle, ref strTanTitle);
            //业务反馈
            GetEMLanguageRef(170, ref feedback, ref temp);
            //提交
            GetEMLanguageRef(524, ref submit, ref submitTitle);
            //关闭
            GetEMLanguageRef(124, ref close, ref closeTitle);
            //反馈人员
            GetEMLanguageRef(833, ref feedbackEmployee, ref temp);
            //反馈时间
            GetEMLanguageRef(832, ref feedbackTime, ref temp);
            //反馈摘要
            GetEMLanguageRef(565, ref feedbackSummary, ref temp);
            //反馈意见
            GetEMLanguageRef(566, ref feedbackSuggestion, ref temp);
            //反馈类别
            GetEMLanguageRef(1114, ref feedbackCategory, ref temp);
            //业务反馈信息
            GetEMLanguageRef(562, ref strFeedBackInfo, ref strFeedBackInfo);
			//浏览
			GetEMLanguageRef(105, ref strBrower, ref strBrower);

        }
        #endregion

        #region 功能：加载业务反馈grid
        /// <summary>
        /// 功能：加载业务反馈grid
        /// </summary>
        /// <param name="GUID">参数1</param>
		/// <param name="sourceID">参数1</param>
        private void FunctionEMGrid(string GUID, string sourceID, string lang)
        {
            // Built from the page GUID, sourceID and language, the same values written to the
            // hidden fields in Page_Load.
            MinoLix.FeedBack.EMFeedBack fb = new MinoLix.FeedBack.EMFeedBack(GUID,sourceID,lang);
            MilaVan.EMGrid grid = fb.GetContractEMGrid(590, 336);
            // The page's ClientScript is assigned before RegScrollJs and GetEMGridJs are called on
            // the grid.
            grid.ClientScript = this.ClientScript;
            grid.RegScrollJs();//注册滚动条
            // A fresh Guid key on each call keeps this block from colliding with any other
            // registration, and the final true wraps the grid script in script tags.
            this.ClientScript.RegisterClientScriptBlock(typeof(string),Guid.NewGuid().ToString(),grid.GetEMGridJs(),true);
            // Adding the grid's container div as a child of div_FatherControl is what places the
            // grid in the rendered page.
            div_FatherControl.Controls.Add(grid.FatherDiv);
        }
        #endregion
		#endregion
	}
}

/*
 * Shows and gates the detail settings of one function module, chosen by the funCode parameter.
 * Page_Load hands the Application state to the client data cache and translates the labels. It
 * then limits the workflow-mode options according to the EMWorkFlowType value stored on the
 * AppDomain, relabels the four options and binds. BindData looks up the module in the cached
 * module list to decide whether editing is allowed. It then loads the module's settings row from
 * the configuration service, selects the stored workflow mode, checks each stored flag and fills
 * the three name boxes. All of this runs on every request, postbacks included.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI. WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MinoLix.Language;
using MinoLix.EMData;
using MinoLix.OperateDataSet;
using MinoLix.Util;

using EMDataCache;
using MinoLix.Util.Xml;

namespace EM.Option.FunctionModuleManage 
{
	/// <summary>
	/// detailConfig 的摘要说明。
	/// </summary>
	public class AlviNo_OtherModule_ConfigFunctionModuleAttribute_DetailConfig : EMSessionPage
	{
        #region variables
        #region 页面使用的变量和控件
        /// <summary>
        /// Module ID from the query. It must parse as an int, because BindData passes it to
        /// int.Parse and Convert.ToInt32.
        /// </summary>
        public string funCode;
        /// <summary>
        /// Default Chinese labels, replaced through ref arguments in InitializationLanguage. The
        /// four workFlowModelText values become the option texts of WorkFlowSel.
        /// </summary>
        public string titleText = "详细配置";
        public string chineseText = "中文";
        public string fanTiText = "繁体";
        public string englishText = "英文";
        public string workFlowModelText = "工作流模块";
        public string allowEditAutoIDText = "允许修改自动编号";
        public string allowAutoAuditingText = "允许自行审核";
        public string allowBusinessPressText = "允许业务催办";
        public string allowBusinessTransferReadText = "允许业务传阅";
        public string allowAppendRecordText = "允许附加关联记录";
        public string allowBusinessAssignmentText = "允许业务协助";
        public string allowAutoAddHanderText = "允许自动填定经手人";
        public string saveText = "保存";
        public string saveTitle = "保存";
        public string cancelText = "关闭";
        public string cancelTitle = "关闭";
        public string workFlowModelTextNone = "未指定";
        public string workFlowModelTextFixed = "固定模式";
        public string workFlowModelTextFree = "自由模式";
        public string workFlowModelTextMixed = "混合模式";
        public string BYFJ = "不用附件";
        public string allowAuditorEdit = "允许审核人修改";
        public string SaveRecord = "保留记录版本";

        #endregion

        #region webcontrols
        protected System.Web.UI.HtmlControls.HtmlInputText txtChinese;
        protected System.Web.UI.HtmlControls.HtmlInputText txtFanTi;
        protected System.Web.UI.HtmlControls.HtmlInputText txtEnglish;
        protected System.Web.UI.HtmlControls.HtmlSelect WorkFlowSel; 
        /// <summary>
        /// Checkboxes paired one-to-one with the boolean columns read in BindData; all of them are
        /// disabled together when the module is not editable.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChbXGZDBH;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChbZXSHH;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChbYWCB;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChbYWCHY;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChbYWXZH;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChbZDTXJSHR;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChbFJGLJL;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox FuJianCheck;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox AllowAuditingEdit;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox SaveRecordCheck;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion
        #region 客户端缓存
        /// <summary>
        /// Its container is set to Application in Page_Load. BindData reads SysModuleList from it,
        /// so the container must be assigned first.
        /// </summary>
        private EMClientDataCache clientCache = new EMClientDataCache();
        #endregion
        #endregion

        #region functions
        #region 页面加载
        protected void Page_Load(object sender, System.EventArgs e)
		{
            base.Page_Load(sender,e);
                  
            // Must come before BindData, which reads clientCache.SysModuleList.
            clientCache.DataCacheContainer = Application;
            funCode = XmlParam.GetParamValue("funCode");
            InitializationLanguage();
            // Fallback workflow type used when the AppDomain holds no EMWorkFlowType value.
            int wftype=1;
            //工作流属性
            if(System.AppDomain.CurrentDomain.GetData("EMWorkFlowType")!=null)
            {
                // Convert.ToInt32 accepts an int or a numeric string; anything else throws here,
                // outside any try block.
                wftype = Convert.ToInt32(System.AppDomain.CurrentDomain.GetData("EMWorkFlowType"));
            }

            // The cast accepts any int, so a value with no named member reaches the default
            // branch.
            EMWFTypeEnum wfType = (EMWFTypeEnum)wftype;
            // FreeType leaves options 0 and 1 enabled, while MixType and NoType leave all four.
            // Every other value leaves only option 0.
            switch ( wfType )
            {
                case EMWFTypeEnum.FreeType:
                    this.WorkFlowSel.Items[2].Enabled = false; 
                    this.WorkFlowSel.Items[3].Enabled = false;
                    break; 
                case EMWFTypeEnum.MixType:  
                    break;
                case EMWFTypeEnum.NoType:
                    break;
                default:
                    this.WorkFlowSel.Items[1].Enabled = false;
                    this.WorkFlowSel.Items[2].Enabled = false;
                    this.WorkFlowSel.Items[3].Enabled = false;
                    break;
            }
            // Index-based relabeling assumes the select declares at least four options in the
            // order none, fixed, free, mixed. It runs after InitializationLanguage, so the
            // translated texts are used.
            this.WorkFlowSel.Items[0].Text = workFlowModelTextNone;
            this.WorkFlowSel.Items[1].Text = workFlowModelTextFixed;
            this.WorkFlowSel.Items[2].Text = workFlowModelTextFree;
            this.WorkFlowSel.Items[3].Text = workFlowModelTextMixed;
            this.BindData(funCode);
        }

        /// <summary>
        /// 初始化语言
        /// </summary>
        protected void InitializationLanguage()
        {

            // Each call passes the label field by ref so the lookup can overwrite the default;
            // only save and cancel keep separate title fields.
            GetEMLanguageRef(794, ref titleText, ref titleText);
            //中文
            GetEMLanguageRef(815, ref chineseText, ref chineseText);
            //繁体
            GetEMLanguageRef(816, ref fanTiText, ref fanTiText);
            //英文
            GetEMLanguageRef(817, ref englishText, ref englishText);
            //工作流模块
            GetEMLanguageRef(818, ref workFlowModelText, ref workFlowModelText);
            //允许修改自动编码
            GetEMLanguageRef(708, ref allowEditAutoIDText, ref allowEditAutoIDText);
            //允许自动审核
            GetEMLanguageRef(710, ref allowAutoAuditingText, ref allowAutoAuditingText);
            //允许业务催办
            GetEMLanguageRef(796, ref allowBusinessPressText, ref allowBusinessPressText);
            //允许业务传阅
            GetEMLanguageRef(805, ref allowBusinessTransferReadText, ref allowBusinessTransferReadText);
            //允许业务协助
            GetEMLanguageRef(806, ref allowBusinessAssignmentText, ref allowBusinessAssignmentText);
            //允许自动填写经手人
            GetEMLanguageRef(808, ref allowAutoAddHanderText, ref allowAutoAddHanderText);
            //允许附加关联记录
            GetEMLanguageRef(811, ref allowAppendRecordText, ref allowAppendRecordText);
            //保存
            GetEMLanguageRef(101, ref saveText, ref saveTitle);
            //取消
            GetEMLanguageRef(124, ref cancelText, ref cancelTitle);
            //未指定
            GetEMLanguageRef(140020, ref workFlowModelTextNone, ref workFlowModelTextNone);
            //固定模式
            GetEMLanguageRef(140021, ref workFlowModelTextFixed, ref workFlowModelTextFixed);
            //自由模式
            GetEMLanguageRef(140022, ref workFlowModelTextFree, ref workFlowModelTextFree);
            //混合模式
            GetEMLanguageRef(140023, ref workFlowModelTextMixed, ref workFlowModelTextMixed);
            //不用附件
            GetEMLanguageRef(140028, ref BYFJ, ref BYFJ);
            //允许审核人修改
            GetEMLanguageRef(140040, ref allowAuditorEdit, ref allowAuditorEdit);
            //是否保留记录版本
            GetEMLanguageRef(140041, ref SaveRecord, ref SaveRecord);

            // Only the success and failure messages are registered for the client. The
            // three-argument RegisterClientScriptBlock does not wrap the text in script tags.
            MinoLix.Language.LanguageBase inputLanguage =new MinoLix.Language.LanguageBase();
            inputLanguage.Add(983, "操作成功");
            inputLanguage.Add(984, "操作失败");
            RegisterLanguageVariableOperator clientScriptLanguage = new RegisterLanguageVariableOperator(inputLanguage, this.UILanguageEntity, Language);
            this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), clientScriptLanguage.GetJsVarList());
        }

        #endregion

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData(string funCode)
        {
            // Looks up the module by FunctionID in the cached list. int.Parse throws on a
            // non-numeric funCode, and this line sits outside the try block.
            SysModuleList moduleList = clientCache.SysModuleList.FindFirst("FunctionID", int.Parse(funCode));
            bool canEdit = true;
            // Editing is allowed only when the execute mode is exactly 录入数据; any other mode
            // disables every input below.
            if (moduleList.ExecuteMode != "录入数据")
            {
                canEdit = false;
            }
            AccessROServer RO = new AccessROServer();
            try
            {
                string info, dsXml;
                // When the service reports failure, the method returns without a message, leaving
                // the inputs as the markup defines them; info is not shown.
                if (!RO.GetConfigModuleService().GetPartModuleList(Convert.ToInt32(funCode), out dsXml, out info))
                {
                    return;
                }
                // From here on, only the first row of the first table is read.
                DataSet ds = OperateDataSet.ToDataSet( dsXml );

                // DBNull and empty text both mean no mode and select option 0. Any other value is
                // looked up among the option values; when none matches, FindByValue gives null and
                // the exception ends up in the catch block as an alert.
                if (ds.Tables[0].Rows[0]["工作流模式"] == System.DBNull.Value)
                {
                    this.WorkFlowSel.Items[0].Selected = true;
                }
                else if (ds.Tables[0].Rows[0]["工作流模式"].ToString() == "")
                {
                    this.WorkFlowSel.Items[0].Selected = true;
                }
                else
                {
                    this.WorkFlowSel.Items.FindByValue(ds.Tables[0].Rows[0]["工作流模式"].ToString()).Selected = true;
                }
                // Disabled state depends only on canEdit and is independent of the checked states
                // set next, so a module that cannot be edited still shows its stored flags.
                this.WorkFlowSel.Disabled = !canEdit;
                this.ChbXGZDBH.Disabled = !canEdit;
                this.ChbZXSHH.Disabled = !canEdit;
                this.ChbYWCB.Disabled = !canEdit;
                this.ChbYWCHY.Disabled = !canEdit;
                this.ChbYWXZH.Disabled = !canEdit;
                this.ChbZDTXJSHR.Disabled = !canEdit;
                this.ChbFJGLJL.Disabled = !canEdit;
                this.FuJianCheck.Disabled = !canEdit;
                this.AllowAuditingEdit.Disabled = !canEdit;
                this.SaveRecordCheck.Disabled = !canEdit;

                // Each flag is compared with the text True, which is how a boolean true prints; 1,
                // true or DBNull leave the box unchecked. Boxes are only ever checked here, never
                // cleared, so a false flag keeps the markup's initial state.
                if (ds.Tables[0].Rows[0]["允许修改自动编号"].ToString() == "True")
                {
                    this.ChbXGZDBH.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["允许自行审核"].ToString() == "True")
                {
                    this.ChbZXSHH.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["允许业务催办"].ToString() == "True")
                {
                    this.ChbYWCB.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["允许业务传阅"].ToString() == "True")
                {
                    this.ChbYWCHY.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["允许业务协助"].ToString() == "True")
                {
                    this.ChbYWXZH.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["允许自动填写经手人"].ToString() == "True")
                {
                    this.ChbZDTXJSHR.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["允许附加关联记录"].ToString() == "True")
                {
                    this.ChbFJGLJL.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["不用附件"].ToString() == "True")
                {
                    this.FuJianCheck.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["允许审核人修改"].ToString() == "True")
                {
                    this.AllowAuditingEdit.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["保留记录版本"].ToString() == "True")
                {
                    this.SaveRecordCheck.Checked = true;
                }
                // Names in the three languages come from the Chinese, FanTi and English columns; a
                // DBNull value prints as an empty string.
                this.txtChinese.Value = ds.Tables[0].Rows[0]["Chinese"].ToString();
                this.txtFanTi.Value = ds.Tables[0].Rows[0]["FanTi"].ToString();
                this.txtEnglish.Value = ds.Tables[0].Rows[0]["English"].ToString();
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing column, becomes an alert showing its message;
                // controls already set before the failure keep their values.
                this.Response.Write("<script>window.alert('" + ex.Message + "');</script>");
            }
        }
        #endregion
	}
}

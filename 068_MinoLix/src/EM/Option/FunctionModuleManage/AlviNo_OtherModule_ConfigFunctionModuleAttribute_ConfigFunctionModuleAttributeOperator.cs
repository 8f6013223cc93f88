/*
 * Prepares the function-module attribute list page. Every request, postbacks included, translates
 * the labels, registers client-side message texts as a script block and asks
 * ConfigFunctionModuleAttributeGrid for the module attribute DataSet. JQGridHelper then turns the
 * first table of that DataSet into column-name and column-model strings held in public fields.
 * Loading failures do not throw; they are reported by writing an alert script into the response.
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
using MinoLix.Util;
using MinoLix.Util.Xml;

using MinoLix.Language;
using MinoLix.OperateDataSet;

using MelsaNia;

using FastReport.Web;
using MinoLix.Common.Util;

namespace EM.Option.FunctionModuleManage
{
	/// <summary>
	/// configFunctionModuleAttributeOperator 的摘要说明。
	/// </summary>
	public partial class AlviNo_OtherModule_ConfigFunctionModuleAttribute_ConfigFunctionModuleAttributeOperator : EMSessionPage
	{
        #region variables
        #region 页面使用的变量和控件
        /// <summary>
        /// Default Chinese label text. InitializationLanguage passes each field by ref to
        /// GetEMLanguageRef so it can be replaced. Only the detail-config and operator entries have
        /// a separate title field; the rest pass one variable for both outputs.
        /// </summary>
        public string titleText = "配置功能模块属性";
        public string detailConfigText = "详细配置";
        public string detailConfigTitle = "详细配置";
        public string allowAutoIDText = "允许修改自动编号";
        public string allowAutoAuditingText = "允许自行审核";
        public string allowBusinessPressText = "允许业务催办";
        public string allowBusinessTransferReadText = "允许业务传阅";
        public string allowBusinessAssignmentText = "允许业务协助";
        public string allowAutoAddHanderText = "允许自动填定经手人";
        public string allowAppendRecordText = "允许附加关联记录";
        public string selectSpecifyOperatorText = "批量设置列";
        public string selectSpecifyOperatorTitle = "批量设置列";
        public string cancelSpecifyOperatorText = "取消指定操作";
        public string cancelSpecifyOperatorTitle = "取消指定操作";
        public string BYFJ = "不用附件";
        public string Configfun = "配置工作流属性";

        public int iPageH=0;
        public int iPageW=0;
        public int EmGWidth=942;
        public int EmGHeidth=100;
        /// <summary>
        /// Set at the end of Page_Load to the same Language value that translation and binding use.
        /// </summary>
        public string CurrernLanguage=null;
        /// <summary>
        /// Filled by BindData from the first table; both stay null when loading fails.
        /// </summary>
        public string ColumnNames=null;
        public string ColumnModels=null;


        #endregion

        #region webcontrols
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion
        #endregion

        #region functions
        #region 页面加载
        protected void Page_Load(object sender, System.EventArgs e)
		{
            base.Page_Load(sender,e);
           
			// Translation and client messages are registered first, then the grid definitions are
			// built for the same session language.
			this.InitializationLanguage();
            this.BindData(Language);
            CurrernLanguage = Language;
        }

        /// <summary>
        /// 初始化语言
        /// </summary>
        protected void InitializationLanguage()
        {
            //标题
            this.GetEMLanguageRef(793, ref titleText, ref titleText);
            //详细配置
            this.GetEMLanguageRef(794, ref detailConfigText, ref detailConfigTitle);
            //允许修改自动编号
            this.GetEMLanguageRef(708, ref allowAutoIDText, ref allowAutoIDText);
            //允许自行审核
            this.GetEMLanguageRef(710, ref allowAutoAuditingText, ref allowAutoAuditingText);
            //允许业务催办
            this.GetEMLanguageRef(796, ref allowBusinessPressText, ref allowBusinessPressText);
            //允许业务传阅
            this.GetEMLanguageRef(805, ref allowBusinessTransferReadText, ref allowBusinessTransferReadText);
            //允许业务协助
            this.GetEMLanguageRef(806, ref allowBusinessAssignmentText, ref allowBusinessAssignmentText);
            //允许自动填写经手人
            this.GetEMLanguageRef(808, ref allowAutoAddHanderText, ref allowAutoAddHanderText);
            //允许附加关联纪录
            this.GetEMLanguageRef(811, ref allowAppendRecordText, ref allowAppendRecordText);
            //指定操作人员
            this.GetEMLanguageRef(362, ref selectSpecifyOperatorText, ref selectSpecifyOperatorTitle);
            //取消指定操作
            this.GetEMLanguageRef(813, ref cancelSpecifyOperatorText, ref cancelSpecifyOperatorTitle);
            //不用附件
            this.GetEMLanguageRef(140028, ref BYFJ, ref BYFJ);
            //配置工作流属性 
            this.GetEMLanguageRef(140029, ref Configfun, ref Configfun);
            
            // Messages needed by the browser script. Each entry pairs a language number with its
            // Chinese default, and RegisterLanguageVariableOperator resolves them against the UI
            // language entity for the session language.
            MinoLix.Language.LanguageBase inputLanguage =new MinoLix.Language.LanguageBase();
            inputLanguage.Add(983, "操作成功");
            inputLanguage.Add(984, "操作失败");
            inputLanguage.Add(261, "请选择要操作的数据行！");
            inputLanguage.Add(103, "系统错误，请联系系统管理员！");
            //执行模式不是录入数据，不能设置。
            inputLanguage.Add(140039, "只有执行模式为录入数据的功能模块才能进行配置工作流属性的操作！");
            RegisterLanguageVariableOperator clientScriptLanguage = new RegisterLanguageVariableOperator(inputLanguage, this.UILanguageEntity, Language);
            // This three-argument overload does not add script tags around the text, and a fresh
            // Guid key keeps the block from colliding with other registrations.
            this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), clientScriptLanguage.GetJsVarList());
        }

        #endregion

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData(string language)
        {
             DataSet ds = new DataSet();
             AccessROServer RO = new AccessROServer();
             try
             {

                 ConfigFunctionModuleAttributeGrid grid = new ConfigFunctionModuleAttributeGrid();

                 // The attribute DataSet is requested for the page's Language property.
                 ds = grid.GetEMGConfigMouduleDS(Language);
                 // A null result or one with no tables counts as a failure and produces the fixed
                 // alert below.
                 if (ds != null && ds.Tables.Count > 0)
                 {
                     // Only the first table is used, and both strings are derived from that same
                     // table.
                     JQGridHelper helper = new JQGridHelper(ds.Tables[0]);
                     ColumnNames = helper.GetJQGridColumnNames();
                     ColumnModels = helper.GetJQGridColumnModels();
                 }
                 else
                 {

                     Response.Write("<script>window.alert('获取模块属性配置失败');</script>");
                 }
             }
             catch (Exception ex)
             {
                 // Any exception during loading becomes an alert showing its message; the page
                 // still renders, with the column fields left null.
                 this.Response.Write("<script>window.alert('" + ex.Message + "');</script>");
             }
        }
        #endregion
	}
}

/*
 * Edits one business-feedback entry for the record named by the sourceID parameter. Every request
 * copies sourceID into a hidden field and records the current user. The first GET also stores the
 * page GUID, fills the category drop-down from server XML, swaps the default Chinese labels for
 * the session language and sends localized validation messages to the browser. The label fields
 * are shared between the translation step and the message step, so Translate must finish before
 * LoadRemindInfo copies them. Postbacks skip all of the first-load steps.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Util;
using MinoLix.Language;
using MinoLix.Util.Xml;
using MinoLix.FeedBack;

namespace EM.Member.memberservice.feedback
{
    /// <summary>
    /// editFeedBack 的摘要说明。
    /// </summary>
    public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_FeedBack_EditFeedBackPage : EMSessionPage
    {
        #region 页面定义的控件
        /// <summary>
        /// Hidden inputs that carry the page GUID and the source ID in the posted form; both are
        /// written in Page_Load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden txtsourceID;
        protected System.Web.UI.HtmlControls.HtmlSelect selFeedBackType;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divFeedbacker;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        public string sourceID;

        #region 页面使用的变量
        /// <summary>
        /// Default Chinese label text. Translate passes each field by ref to GetEMLanguageRef so it
        /// can be replaced with the session language's text.
        /// </summary>
        public string feedBackEditing = "业务反馈编辑";
        public string feedBackInfo = "业务反馈信息";
        public string feedBackCategory = "业务反馈类别";
        public string selectEmployee = "选择回应人员";
        public string summary = "反馈摘要";
        public string suggestion = "反馈意见";
        public string ok = "保存";
        public string okTitle = "";
        public string close = "关闭";
        public string closeTitle = "";

        /// <summary>
        /// Private caption that Page_Load copies, after translation and with a full-width colon
        /// appended, into divFeedbacker.
        /// </summary>
        private string feedbackerCaption = "反馈人员";
        private string feedbackerTitle = "";

        public string currentUser = "";
        #endregion
        /// <summary>
        /// 交流服务端Helper
        /// </summary>
        EMFeedBackServer feedbackser = new EMFeedBackServer();


        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            sourceID = XmlParam.GetParamValue("sourceID");
            // Written on every request, postbacks included, so the hidden field follows the
            // current sourceID value.
            this.txtsourceID.Value = sourceID;
            string language = EMSessionBaseInfo.Language;
            // Refreshed from the session on every request, not only on first load.
            currentUser = EMSessionBaseInfo.CurrentUserID;
            if (!IsPostBack)
            {
                // Stored only on first load; on postback the hidden field comes back with the
                // value the browser posts.
                this.txtGUID.Value = GUID;
                this.txtsourceID.Value = sourceID;
                
                BindSelect();

                // Must run before the next two steps. The caption line reads feedbackerCaption,
                // and LoadRemindInfo copies summary and suggestion, all of which Translate may
                // replace.
                Translate(language);
                divFeedbacker.InnerText = feedbackerCaption + "：";

                LoadRemindInfo();

            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindSelect()
        {

            string xml = feedbackser.GetBindDataSelect();
            XmlDocument xmlDataSet = XmlOperator.Load(xml);
            // Each node found under the name 共享反馈类别 becomes one option.
            XmlNodeList selCategoryNodes = XmlOperator.GetNodeList(xmlDataSet, "共享反馈类别");

            foreach (XmlNode node in selCategoryNodes)
            {
                // Node text serves as both display text and value, so a category posts back its
                // own name; two nodes with the same text yield two identical options.
                System.Web.UI.WebControls.ListItem item = new ListItem(node.InnerText, node.InnerText);
                selFeedBackType.Items.Add(item);
            }
        }

        #region 语言
        /// <summary>
        /// 页面语言
        /// </summary>
        /// <param name="language">系统语言</param>
        private void Translate(string language)
        {
            
            // temp absorbs title outputs that are not kept; only the save, close and feedbacker
            // entries store their titles in fields.
            string temp = string.Empty;
            //业务反馈编辑
            GetEMLanguageRef(561, ref feedBackEditing, ref temp);
            //业务反馈信息
            GetEMLanguageRef(562, ref feedBackInfo, ref temp);
            //业务反馈类别
            GetEMLanguageRef(563, ref feedBackCategory, ref temp);
            //选择回应人员
            GetEMLanguageRef(564, ref selectEmployee, ref temp);
            //反馈摘要
            GetEMLanguageRef(565, ref summary, ref temp);
            //反馈意见 
            GetEMLanguageRef(566, ref suggestion, ref temp);
            //保存
            GetEMLanguageRef(100, ref ok, ref okTitle);
            //关闭
            GetEMLanguageRef(124, ref close, ref closeTitle);
            //反馈人员
            GetEMLanguageRef(833, ref feedbackerCaption, ref feedbackerTitle);
        }
        #endregion

        /// <summary>
        /// 加载友好提示信息
        /// </summary>
        private void LoadRemindInfo()
        {

            // Collects the validation messages the browser script shows. Each local starts with
            // its Chinese default, and the trailing number beside it is the language entry it is
            // looked up under.
            MinoLix.Language.EMLanguageRemindInfo remindInfor = new MinoLix.Language.EMLanguageRemindInfo();
            string strRange = "提交失败?";                   // 862
            string strExcceReRang = "输入长度超出范围";      // 1427
            string strrtThemeQE = "主题不能为空！";          // 1032
            string strrtAdviceQE = "反馈意见不能为空!";      // 1155
            string strtDesEqual = "不能反馈给自己";          //1915
            // Copied from the already translated labels, which is why Translate must run before
            // this method.
            string strSummary = summary;                     // 565
            string strSuggestion = suggestion;               // 566

            // The same variable is passed for both outputs, so no separate title is kept for these
            // messages.
            GetEMLanguageRef(862, ref strRange, ref strRange);
            GetEMLanguageRef(1427, ref strExcceReRang, ref strExcceReRang);
            GetEMLanguageRef(1032, ref strrtThemeQE, ref strrtThemeQE);
            GetEMLanguageRef(1155, ref strrtAdviceQE, ref strrtAdviceQE);
            GetEMLanguageRef(1915, ref strtDesEqual, ref strtDesEqual);

            // Each message is keyed by its language entry number, including the two reused labels
            // under 565 and 566.
            remindInfor.Add(862, strRange);
            remindInfor.Add(1427, strExcceReRang);
            remindInfor.Add(1032, strrtThemeQE);
            remindInfor.Add(1155, strrtAdviceQE);
            remindInfor.Add(565, strSummary);
            remindInfor.Add(566, strSuggestion);
            remindInfor.Add(1915, strtDesEqual);

            // All collected messages go out as one script block under the fixed key remind_Info.
            ClientScriptBlockRegister("remind_Info", remindInfor.JsRemindInfo());
        }
    }
}

/*
 * Fills a display of one feedback entry. On every request it asks EMFeedBackServer for the source
 * record's feedback history as XML. It then turns that XML into a DataSet and copies the row whose
 * 编号 equals the keyID parameter into five form fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using MinoLix.FeedBack;
using MinoLix.Util.Xml;

namespace EM.Member.memberservice.feedback
{
    /// <summary>
    /// browesFeedBack 的摘要说明。
    /// </summary>
    public partial class WebPage_FeedBack_BrowseFeedBackPage : EMSessionPage
    {
        #region Variables
        #region 页面定义的控件
		protected System.Web.UI.HtmlControls.HtmlInputText txtFeedBackEmployee;
        protected System.Web.UI.HtmlControls.HtmlInputText txtFeedBackType;
        protected System.Web.UI.HtmlControls.HtmlInputText txtFeedBackTime;
        protected System.Web.UI.HtmlControls.HtmlTextArea taSummary;
        protected System.Web.UI.HtmlControls.HtmlTextArea taSuggestion;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        #region 页面使用的变量

        public string feedbackEmployee = "反馈人员";
        public string feedbackTime = "反馈时间";
        public string feedbackSummary = "反馈摘要";
        public string feedbackSuggestion = "反馈意见";
        public string feedbackCategory = "反馈类别";
        public string strTanTitle = "业务反馈编辑";
        public string strFeedBackInfo = "业务反馈信息";
        #endregion
        #endregion

        #region 方法
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            // sourceID picks the history to load, and keyID picks the entry within it.
            string sourceID = XmlParam.GetParamValue("sourceID");
            string strID = XmlParam.GetParamValue("keyID");

            EMFeedBackServer ser = new EMFeedBackServer();
            // The page GUID is passed along with sourceID to fetch the history.
            string xml = ser.ObtainCooperationHistory(sourceID, GUID);
            System.Data.DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
            // Every row of the first table is scanned with no early exit. If several rows share
            // the ID, the last one wins; if none match, the fields keep their markup values.
            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
            {
                // Plain string equality on the text forms, so 12 matches 12 but not 012.
                if (dr["编号"].ToString() == strID)
                {
                    this.txtFeedBackEmployee.Value = dr["反馈人"].ToString();
                    this.txtFeedBackType.Value = dr["共享反馈类别"].ToString();
                    this.txtFeedBackTime.Value = dr["反馈时间"].ToString();
                    this.taSummary.Value = dr["反馈摘要"].ToString();
                    this.taSuggestion.Value = dr["反馈意见"].ToString();
                }
            }
        }
        #endregion
    }
}

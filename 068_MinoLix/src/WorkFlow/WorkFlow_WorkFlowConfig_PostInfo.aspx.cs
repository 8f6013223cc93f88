/*
 * Serves the dialog for choosing a workflow's positions. Page_Load reads the workflow and user IDs
 * from the query string and then loads translated labels and client messages through
 * InitTranslate. Two public methods build HTML fragments from service data: GetPostUseString makes
 * option elements for the positions already assigned to the workflow, and
 * FuncationPostDataToHtmlTable makes clickable table rows for every available position.
 * GetPostUseString reads WorkFlowID, so it depends on Page_Load having run first.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using DevExpress.Web;
using MinoLix.Util.Xml;
using DevExpress.Data;

namespace WorkFlow
{
    public partial class WorkFlow_WorkFlowConfig_PostInfo : EMSOABasePage
    {
        /// <summary>
        /// A single service accessor that both HTML-building methods use to reach the workflow
        /// configuration service.
        /// </summary>
        private WFAccessROServer RoServer = new WFAccessROServer();
        /// <summary>
        /// Comes straight from the workFlowID query parameter and is null when that parameter is
        /// absent.
        /// </summary>
        public string WorkFlowID;

        //语言版本
        public string IsChoosePost = "可供选择的岗位";
        public string UserPostion = "已选择的岗位";
        public string PostionID = "岗位编号";
        public string PostionName = "岗位名称";
        /// <summary>
        /// These start empty and get their text only in InitTranslate, which also adds the arrow
        /// marks.
        /// </summary>
        public string RightMove = ""; public string AllRightMove = ""; public string LeftMove = ""; public string AllLeftMove = "";
        public string OK = ""; public string Close = "";

        private void InitTranslate(string userID)
        {
            // AppDomain.GetData returns null when no entry is stored under this key. The cast then
            // leaves UserEntity null instead of throwing. It is set before any lookup below.
            UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);

            // The same variable is passed as both ref arguments, so both outputs of each lookup
            // end up in one field.
            GetEMLanguageRef(232, ref IsChoosePost, ref IsChoosePost);
            GetEMLanguageRef(247, ref UserPostion, ref UserPostion);
            GetEMLanguageRef(127, ref PostionID, ref PostionID);
            GetEMLanguageRef(190, ref PostionName, ref PostionName);
            GetEMLanguageRef(248, ref RightMove, ref RightMove);
            // The arrow is added after the lookup, so it survives whatever text the lookup wrote.
            // For example, a label "Add" becomes "Add>". The left-move labels get their arrows as
            // a prefix instead.
            RightMove = RightMove + ">";
            GetEMLanguageRef(249, ref AllRightMove, ref AllRightMove);
            AllRightMove = AllRightMove + ">>";
            GetEMLanguageRef(250, ref LeftMove, ref LeftMove);
            LeftMove = "<" + LeftMove;
            GetEMLanguageRef(251, ref AllLeftMove, ref AllLeftMove);
            AllLeftMove = "<<" + AllLeftMove;
            GetEMLanguageRef(17, ref OK, ref OK);
            GetEMLanguageRef(4, ref Close, ref Close);

            // These messages are locals, not page fields, so they reach the browser only through
            // the remind script below.
            string PostLoading = "";
            GetEMLanguageRef(263, ref PostLoading, ref PostLoading);
            string ok = "";
            GetEMLanguageRef(196, ref ok, ref ok);
            string RoleSaveTrue = "";
            GetEMLanguageRef(252, ref RoleSaveTrue, ref RoleSaveTrue);
            string NoContent = "";
            GetEMLanguageRef(206, ref NoContent, ref NoContent);
            string RoleSaveFalse = "";
            GetEMLanguageRef(254, ref RoleSaveFalse, ref RoleSaveFalse);

            MinoLix.Language.EMLanguageRemindInfo remind = new MinoLix.Language.EMLanguageRemindInfo();
            // Each message is registered under the same number used to look it up, which keeps the
            // two sides paired.
            remind.Add(252, RoleSaveTrue); remind.Add(263, PostLoading); remind.Add(206, NoContent); remind.Add(196, ok); remind.Add(254, RoleSaveFalse);
            // This registers the generated script under the key "remind_Info1".
            ClientScriptBlockRegister("remind_Info1", remind.JsRemindInfo());
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);                                  //继承基类Page_Load
            WorkFlowID = Request.QueryString["workFlowID"];             //工作流编号
            // Copying the ID into a hidden field also makes it available to the page's client
            // side.
            workFlowIDText.Value = WorkFlowID;
            string userid = Request.QueryString["userID"];              //用户标识
            // A missing userID parameter passes null, and AppDomain.GetData throws
            // ArgumentNullException for a null name.
            InitTranslate(userid);                                      //初始化语言          
        }


        /// <summary>
        /// 功能：获取岗位信息
        /// </summary>
        public string GetPostUseString()
        {
            string data = "";
            string userPostionID, userPostionName;
            StringBuilder sb = new StringBuilder();

            // If the call returns false, no options are added and an empty string is returned.
            if(RoServer.WorkFlowConService().RetrieveUsePost("工作流程表","允许使用岗位编号",WorkFlowID,null,out userPostionID,out userPostionName, out data))
            {
                // Both lists are comma-separated and paired by index. For example, ids "1,2" and
                // names "A,B" give two options, value 1 with text A and value 2 with text B. The
                // loop count follows the names list.
                string[] name = userPostionName.Split(",".ToCharArray());
                string[] id = userPostionID.Split(",".ToCharArray());
                for (int i = 0; i < name.Length; i++)
                {
                    // The value is attribute-encoded and the text is HTML-encoded before they are
                    // inserted into the markup.
                    sb.Append(string.Format("<option value=\"{0}\">{1}</option>", HttpUtility.HtmlAttributeEncode(id[i]), HttpUtility.HtmlEncode(name[i])));
                }
            }
            return sb.ToString();
        }

        public string FuncationPostDataToHtmlTable()
        {
            string Retxml = "";
            string data = "";
            StringBuilder sb = new StringBuilder();

            // The data output is parsed as XML into a DataSet, and one row is emitted per row of
            // its first table.
            if (RoServer.WorkFlowConService().RetrieveDepartmentInfo(out data, out Retxml))
            {
                foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(data).Tables[0].Rows)
                {
                    // Each row carries client handlers: a click for row selection and a
                    // double-click for moving the position.
                    sb.Append("<tr onclick=\"showChkBoxSelRow(this)\" ondblclick=\"dblChangePost(this)\" style='background-color: #fff;'>");
                    sb.Append("<td style=\"height:18px; font-size:12px;border-color:Gray\">" + dr["岗位编号"] + "</td>");
                    sb.Append("<td style=\"height:18px; width:100px; font-size:12px;border-color:Gray\">" + dr["岗位名称"] + "</td></tr>\n");
                }
            }

            return sb.ToString();
        }
    }
}

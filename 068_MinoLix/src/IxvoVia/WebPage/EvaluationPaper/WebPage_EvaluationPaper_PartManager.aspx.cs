/*
 * Backs the page for adding or editing one part of an evaluation paper. InitLang replaces the
 * default prompt, label and column strings with localized text and registers the prompts as
 * client-side variables. Page_Load then reads ExecType, PaperId and PartId from the query string,
 * puts the part id into a hidden field and, for "edit" only, loads the part's name and weight from
 * the evaluation-paper service. In any other mode PartName and PartWeight stay empty.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using MinoLix.Util.Xml;
namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_PartManager : EMSessionNotCheckUserPage
    {
        private void InitLang()
        {
            GetEMLanguage(200020, out remind1, out remind1);
            GetEMLanguage(200021, out remind2, out remind2);
            GetEMLanguage(200022, out remind3, out remind3);
            GetEMLanguage(200023, out remind4, out remind4);
            GetEMLanguage(200024, out remind6, out remind6);
            GetEMLanguage(200025, out remind7, out remind7);
            GetEMLanguage(200026, out remind8, out remind8);//顺序有重复，请重新设置！
            GetEMLanguage(211, out remind9, out remind9); //保存成功
            GetEMLanguage(200027, out remind10, out remind10);
            GetEMLanguage(103, out remind5, out remind5);
            // The prompts go into a LanguageBase under the same ids used to look them up, and the
            // operator below turns that set into a list of JavaScript variables.
            MinoLix.Language.LanguageBase langBase = new MinoLix.Language.LanguageBase();
            langBase.Add(200020, remind1);
            langBase.Add(200021, remind2);
            langBase.Add(200022, remind3);
            langBase.Add(200023, remind4);
            langBase.Add(103, remind5);
            langBase.Add(200024, remind6);
            langBase.Add(200025, remind7);
            langBase.Add(200026, remind8);
            langBase.Add(211, remind9);
            langBase.Add(200027, remind10);
            langBase.Add(200032, str3);
            RegisterLanguageVariableOperator operate = new RegisterLanguageVariableOperator(langBase, this.UILanguageEntity, Language);
            // This RegisterClientScriptBlock overload adds no script tags, so the text is emitted
            // exactly as GetJsVarList returns it; the new GUID key keeps it from colliding with
            // other blocks.
            ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), operate.GetJsVarList());
            // The strings from here on are localized for the server side only and are not part of
            // the client variable list.
            GetEMLanguage(101, out str4, out str4);
            GetEMLanguage(200030, out str5, out str5);
            GetEMLanguage(200010, out str1, out str1);
            GetEMLanguage(200031, out str2, out str2);
            GetEMLanguage(200032, out str3, out str3);
            GetEMLanguage(200046, out str6, out str6);

            GetEMLanguage(200019, out field1, out field1);
            GetEMLanguage(200028, out field2, out field2);
            GetEMLanguage(200015, out field3, out field3);
            GetEMLanguage(200029, out field4, out field4);
            GetEMLanguage(200017, out field5, out field5);
            GetEMLanguage(200016, out field6, out field6);
            GetEMLanguage(200018, out field7, out field7);
        }
        AccessROServer link = new AccessROServer();
        //状态变量
        public string AppQuestGuid = "";
        public string testID="";
        public string PartName = "";
        public string PartWeight = "";
        public string execType = "";

        //HTML字段变量
        public string field1 = "评测题权重";
        public string field2 = "评测题顺序";
        public string field3 = "评测题编号";
        public string field4 = "分类编号";
        public string field5 = "评测题名称";
        public string field6 = "评测题类型";
        public string field7 = "评测题说明";

        //其他字段
        public string str1 = "部分名称";
        public string str2 = "部分权重";
        public string str3 = "添加试题";
        public string str4 = "保存";
        public string str5 = "取消";
        public string str6 = "删除试题";

        //提示
        public string remind1 = "部分名称不能为空！";
        public string remind2 = "部分的比例不能大于100！";
        public string remind3 = "试卷部分总比例超出100！请重新设置！";
        public string remind4 = "您输入的试题比例不合法！";
        public string remind5 = "系统错误，请与管理员联系！";
        public string remind6 = "评测题权重不能为空！";
        public string remind7 = "评测题不能为空！";
        public string remind8 = "顺序有重复，请重新设置！";
        public string remind9 = "保存成功！";
        public string remind10 = "请输入0-100的整数";
        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            InitLang();
            execType = Request.QueryString["ExecType"];
            testID = Request.QueryString["PaperId"];
            AppQuestGuid = Request.QueryString["PartId"];
            // The part id is copied into the hidden field on every load, whatever the mode, so it
            // travels with the form on later postbacks.
            HidAppQuestGuid.Value = AppQuestGuid;
            if (execType == "edit")
            {
                AccessROServer link = new AccessROServer();
                string strMess = "";
                string strResult = "";
                // The service reports success through its return value and sends the part as XML
                // in strMess, which is turned into a DataSet.
                if(link.GetEvaluationPaperService().GetPartAndQuestions(testID,AppQuestGuid,out strMess,out strResult))
                {
                    DataSet dsTemp = new DataSet();
                     dsTemp = DSXmlConvertor.GetDSFromXml(strMess);
                    var allRow = from u in dsTemp.Tables[0].AsEnumerable() select u;
                    // Only the first row is read, for the part name and its share 所占比例; with no
                    // rows both fields stay empty.
                    if (allRow.Select(u => u).Count() > 0)
                    {
                        var surveyParts = allRow.Select(u => u).First();
                        PartName = surveyParts["部分名称"].ToString();
                        PartWeight = surveyParts["所占比例"].ToString();

                    }
                }
            }
        }
    }
}

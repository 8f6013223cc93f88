/*
 * Lists the questions that can still be added to an evaluation paper. InitLan localizes the client
 * prompts and the grid's column captions. Page_Load stores the query-string values, fetches every
 * question, asks the service which of those ids the paper already contains and removes them. It
 * then adds an empty weight column and binds the remaining rows to questionGrid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Text;
using MinoLix.Util.Xml;

namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_QuestionList : EMSessionPage
    {
        //状态变量
        public string appQuestID = "";
        public string paperId = "";
        public string execType = "";

        //语言定义
        public string remind1="请选择添加的试题！";
        public string remind2="系统错误请与系统管理员联系";

        public string field1 = "确定";
        public string field2="取消";

        //HTML
        public string field3 = "评测题编号";
        public string field4 = "分类名称";
        public string field5 = "评测题名称";
        public string field6 = "评测题类型";
        public string field7 = "评测题说明";
        public string field8 = "选择";
        private void InitLan()
        {
            GetEMLanguage(103, out remind2, out remind2);
            GetEMLanguage(200034, out remind1, out remind1);
            MinoLix.Language.LanguageBase langBase = new MinoLix.Language.LanguageBase();
            langBase.Add(200034, remind1);
            langBase.Add(103, remind2);
            RegisterLanguageVariableOperator operate = new RegisterLanguageVariableOperator(langBase, this.UILanguageEntity, Language);
            ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), operate.GetJsVarList());
            GetEMLanguage(100, out field1, out field1);
            GetEMLanguage(200030, out field2, out field2);
            GetEMLanguage(200015, out field3, out field3);
            GetEMLanguage(200029, out field4, out field4);
            GetEMLanguage(200017, out field5, out field5);
            GetEMLanguage(200016, out field6, out field6);
            GetEMLanguage(200018, out field7, out field7);
            GetEMLanguage(200033, out field8, out field8);
            // Captions are set by column position, so column 0 is the selection column and the
            // grid's columns have to stay in this order.
            this.questionGrid.Columns[0].Caption = field8;
            this.questionGrid.Columns[1].Caption = field3;
            this.questionGrid.Columns[2].Caption = field5;
            this.questionGrid.Columns[3].Caption = field6;
            this.questionGrid.Columns[4].Caption = field7;

            this.questionGrid.Columns[5].Caption = field4;
            
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            InitLan();
            appQuestID = Request.QueryString["appQuestID"];
            paperId = Request.QueryString["paperId"];
            execType = Request.QueryString["execType"];

            AccessROServer link = new AccessROServer();

            string strMess = "";
            string strResult = "";
            if (link.GetEvaluationPaperService().GetAllQuestions(true, out strMess, out strResult))
            {
                DataSet dsTemp = new DataSet();
                dsTemp = DSXmlConvertor.GetDSFromXml(strMess);
                StringBuilder strBuilder = new StringBuilder();
                // The ids become a quoted, comma-separated list: A1 and B2 give 'A1','B2', after
                // the loop, then 'A1','B2' once TrimEnd drops the trailing comma; no rows give an
                // empty string.
                var allRow = from r in dsTemp.Tables[0].AsEnumerable() select r.Field<string>("评测题编号");
                foreach (string key in allRow)
                {
                    strBuilder.Append("'" + key + "',");
                }
                string strEvalIds = strBuilder.ToString().TrimEnd(',');

                string strExistQuestions;
                // strExistQuestions goes into the IN filter as returned, so it has to be a list in
                // DataTable expression syntax; when the call returns false every question stays.
                if (link.GetEvaluationPaperService().CheckPaperQuestionExist(paperId, strEvalIds, out strExistQuestions))
                {
                    // Select returns an array, so removing rows inside the loop does not disturb
                    // the enumeration.
                    DataRow[] drs = dsTemp.Tables[0].Select("评测题编号 in (" + strExistQuestions + ")");
                    foreach (DataRow r in drs)
                    {
                        dsTemp.Tables[0].Rows.Remove(r);
                    }
                }
                // The weight column is added without values, so every row starts with a DBNull
                // weight.
                dsTemp.Tables[0].Columns.Add("评测题权重", typeof(int));

                questionGrid.DataSource = dsTemp;
                questionGrid.DataBind();
            }



        }
    }
}

/*
 * Fills a selection page for evaluation: it reads the project and paper ids from XmlParam, keeps
 * them with the session GUID in hidden fields, loads the project's evaluators into a drop-down
 * list and shows its evaluation targets in a client-side EMGrid. Page_Load does all of this on
 * every request and calls the evaluation-paper service twice, once for the evaluators and once for
 * the targets. GenerateGrid builds the grid through GetEvalTargetGrid, registers the grid's script
 * and places it into divGrid1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using MilaVan;
using MinoLix.Util.Xml;
using IxvoVia.WebPage.EvaluationPaper;


namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_BrowseTransitionPage : EMSessionPage
    {
        //界面语言
        public string str1 = "请选择评测人：";
        public string str2 = "请选择评测对象：";
        public string str3 = "确定";
        public string str4 = "取消";

        private void InitLang()
        {
            // Each call passes the same field for both out arguments, so the field keeps whichever
            // value GetEMLanguage assigns last; the defaults above stand until these calls run.
            GetEMLanguage(100, out str3, out str3);
            GetEMLanguage(200030, out str4, out str4);
            GetEMLanguage(200037, out str1, out str1);
            GetEMLanguage(200038, out str2, out str2);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            InitLang();
            AccessROServer link = new AccessROServer();
            string strTemp = "";
            string errTemp = "";
            string projID = XmlParam.GetParamValue("EvalProjId");
            string paperID = XmlParam.GetParamValue("EvalPaperId");
            string strMess = string.Empty;
            string strResult = string.Empty;
            hidEvalProjId.Value = projID;
            hidEvalPaperId.Value = paperID;
            hidGUID.Value = GUID;
            if (link.GetEvaluationPaperService().GetEvalProjDetail(projID, paperID, out strMess, out strResult))
            {
                DataSet dsTemp = DSXmlConvertor.GetDSFromXml(strMess);
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    // The first row holds the evaluators as two comma-separated lists paired by
                    // position: ids "1,2" with names "A,B" give items A→1 and B→2, so the name
                    // list needs at least as many entries as the id list.
                    string[] peopleid = dsTemp.Tables[0].Rows[0]["评测人编号"].ToString().Split(',');
                    string[] peoplename = dsTemp.Tables[0].Rows[0]["评测人名称"].ToString().Split(',');
                    for (int i = 0; i < peopleid.Length; i++)
                    {
                        ListItem li = new ListItem(peoplename[i], peopleid[i]);
                        this.ddlEvalPeople.Items.Add(li);
                    }

                }
            }
            if (link.GetEvaluationPaperService().GetEvalTargets(projID, out strTemp, out errTemp))
            {
                DataSet dsTemp = DSXmlConvertor.GetDSFromXml(strTemp);
                // The grid is built only when the project has at least one target, at 415 wide
                // with a content height of 215.
                if (dsTemp.Tables[0].Rows.Count > 0)
                {

                    GenerateGrid(dsTemp, 415, 215);
                }
            }
        }
        private void GenerateGrid(DataSet evaltarget, int width, int height)
        {
            MilaVan.EMGrid evalTargetGrid = GetEvalTargetGrid(evaltarget, width, height);
            evalTargetGrid.ClientScript = ClientScript;
            evalTargetGrid.RegScrollJs();
            // A fresh GUID as the key keeps this block from replacing any other registered block,
            // and the last argument makes ASP.NET add the script tags.
            ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), evalTargetGrid.GetEMGridJs(), true);
            divGrid1.Controls.Add(evalTargetGrid.FatherDiv);
        }
        private MilaVan.EMGrid GetEvalTargetGrid(DataSet ds, int width, int height)
        {
            MilaVan.EMGrid evalTargetGrid = new EMGrid();
            evalTargetGrid.ID = "evalTargetGrid";
            evalTargetGrid.SourceData = ds;
            evalTargetGrid.Width = width;
            evalTargetGrid.ContentHeight = height;
            evalTargetGrid.IsEditGrid = false;
            // The client instance name matches the ID, rows are keyed by the evaluation target id,
            // and the two detail columns are hidden before Create runs after every other setting.
            evalTargetGrid.ClientInstanceName ="evalTargetGrid";
            evalTargetGrid.KeyFieldName = "评测对象编号";
            evalTargetGrid.ControlHeadStyleSet["DetailGUID"].Visible = false;
            evalTargetGrid.ControlHeadStyleSet["细节编号"].Visible = false;
            evalTargetGrid.Create();
            
            return evalTargetGrid;
        }
        
    }
}

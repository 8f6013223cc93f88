/*
 * Lets a user set up the questions of one evaluation-paper part in an ASPxGridView while the
 * working DataSet lives in Application state under a GUID. On the first request the GUID is either
 * new, with every question loaded, or the PartId, with the part's questions loaded, and it goes
 * into HidAppQuestGuid. On postbacks Page_Load reloads the DataSet from the store by that hidden
 * value and binds it, so the row handlers, which run later and cast settingGrid.DataSource, see
 * the current data. Updates and deletes change the DataSet, cancel the grid's own edit, save the
 * DataSet back under the GUID and rebind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using DevExpress.Web.Data;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.BeldeVex;
namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_PartManger : EMSessionNotCheckUserPage
    {
        AccessROServer link = new AccessROServer();
        ApplicationDataSetStore applictionQuestion = null;
        //状态变量
        public string AppQuestGuid = "";
        public string testID = "";
        public string PartName = "";
        public string PartWeight = "";
        public string execType = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            execType = Request.QueryString["ExecType"];
            testID = Request.QueryString["PaperId"];
            string strMess;
            string strResult;
            if (!this.Page.IsPostBack)
            {
                if (execType=="add")
                { 
                    DataSet dstemp = new DataSet();
                  
                    // The new GUID names the Application slot for this editing session, and the
                    // hidden field carries it to later postbacks.
                    AppQuestGuid = Guid.NewGuid().ToString();
                    HidAppQuestGuid.Value = AppQuestGuid;
                    applictionQuestion = new ApplicationDataSetStore(AppQuestGuid, this.Context.Application);
                    link.GetEvaluationPaperService().GetAllQuestions(false, out strMess, out strResult);
                    dstemp = DSXmlConvertor.GetDSFromXml(strMess);
                    applictionQuestion.Save(dstemp, out strResult);
                    settingGrid.DataSource = dstemp;
                    settingGrid.DataBind();

                }
                else
                {
                    AppQuestGuid = Request.QueryString["PartId"];
                    HidAppQuestGuid.Value = AppQuestGuid;
                    if (link.GetEvaluationPaperService().GetPartAndQuestions(testID, AppQuestGuid, out strMess, out strResult))
                    {
                        DataSet dsTemp = new DataSet();
                        dsTemp = DSXmlConvertor.GetDSFromXml(strMess);
                        var allRow = from u in dsTemp.Tables[0].AsEnumerable() select u;
                        // If the part has no rows, nothing is saved under the GUID and the grid is
                        // left unbound.
                        if (allRow.Select(u => u).Count() > 0)
                        {
                            var surveyParts = allRow.Select(u => u).First();
                            PartName = surveyParts["部分名称"].ToString();
                            PartWeight = surveyParts["所占比例"].ToString();
                            applictionQuestion = new ApplicationDataSetStore(AppQuestGuid,this.Context.Application);
                            applictionQuestion.Save(dsTemp, out strResult);
                            settingGrid.DataSource = dsTemp;
                            settingGrid.DataBind();
                        }
                    }
                    
                }
            }
            else 
            {
                // On a postback the GUID comes from the hidden field rather than the query string,
                // and the DataSet saved earlier is reloaded.
                AppQuestGuid = HidAppQuestGuid.Value;
                DataSet dsTemp = new DataSet();
                applictionQuestion = new ApplicationDataSetStore(AppQuestGuid,this.Context.Application);
                dsTemp = applictionQuestion.Load(out strResult);
                settingGrid.DataSource = dsTemp;
                settingGrid.DataBind();
            }
        }

        protected void settingGrid_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            DataSet dstemp = new DataSet();
            dstemp = (DataSet)settingGrid.DataSource;
            string strQuestionId=e.Keys["评测题编号"].ToString();
            string strResult = "";
            // Cancelling both the edit and the event keeps the grid from applying the update
            // itself; the change is made in the DataSet and saved to the Application store so the
            // next postback loads it.
            settingGrid.CancelEdit();
            e.Cancel = true;
            // Single quotes are doubled for DataTable filter syntax, so key A'1 is matched by
            // 评测题编号='A''1'; indexing [0] throws when no row matches.
            DataRow dr= dstemp.Tables[0].Select("评测题编号='" + strQuestionId.Replace("'", "''") + "'")[0];
            dr["评测题权重"] = e.NewValues["评测题权重"].ToString();
            dr["评测题顺序"] = e.NewValues["评测题顺序"].ToString();
            applictionQuestion = new ApplicationDataSetStore(AppQuestGuid,this.Context.Application);
            applictionQuestion.Save(dstemp, out strResult);

            settingGrid.DataSource = dstemp;
            settingGrid.DataBind();
        }

        protected void settingGrid_RowCommand(object sender, DevExpress.Web.ASPxGridViewRowCommandEventArgs e)
        {
           
        }

        protected void settingGrid_CustomCallBack(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
          
            // Only the parameters "up" and "down" are handled, as offsets -1 and 1; any other
            // value does nothing.
            if (e.Parameters == "up")
            {
                MoveSelection(-1);
            }
            if (e.Parameters == "down")
            {
                MoveSelection(1);
            }
        }

        private void MoveSelection(int offset)
        {
            // Nothing happens when no row is selected or when CanMoveSelection rejects the offset.
            if (settingGrid.Selection.Count < 1)
                return;
            if (!CanMoveSelection(offset))
                return;
            int pageSize = settingGrid.SettingsPager.PageSize;
            DataSet dstemp = new DataSet();
            dstemp = (DataSet)settingGrid.DataSource;
            for (int i = 0; i < pageSize; i++)
            {
                if (settingGrid.Selection.IsRowSelected(i))
                { 
                  
                }
            }
          
        }
        private bool CanMoveSelection(int offset)
        {
            // Scans the visible rows for the lowest and highest selected index; the move is
            // allowed only if both, shifted by offset, stay between 0 and VisibleRowCount - 1.
            // With 5 rows and rows 0 and 2 selected, offset -1 gives -1 and is refused, while
            // offset 1 gives 1 and 3 and is allowed.
            var minIndex = int.MaxValue;
            var maxIndex = int.MinValue;
            for (int i = 0; i < settingGrid.VisibleRowCount; i++)
            {
                if (settingGrid.Selection.IsRowSelected(i))
                {
                    if (i < minIndex)
                        minIndex = i;
                    if (i > maxIndex)
                        maxIndex = i;
                }
            }
            return (minIndex + offset) > -1 && (maxIndex + offset) < settingGrid.VisibleRowCount;
        }

        protected void settingGrid_RowDeleting(object sender, DevExpress.Web.Data.ASPxDataDeletingEventArgs e)
        {
            DataSet dstemp = new DataSet();
            string strResult = string.Empty;
            dstemp = (DataSet)settingGrid.DataSource;
            string strQuestionId = e.Keys["评测题编号"].ToString();
            // The row is found by the same quote-escaped key filter as in updating and removed
            // from the DataSet, and the grid's own delete is cancelled so only the stored DataSet
            // changes.
            DataRow dr = dstemp.Tables[0].Select("评测题编号='" + strQuestionId.Replace("'", "''") + "'")[0];
            dstemp.Tables[0].Rows.Remove(dr);
            settingGrid.CancelEdit();
            e.Cancel = true;
            applictionQuestion = new ApplicationDataSetStore(AppQuestGuid,this.Context.Application);
            applictionQuestion.Save(dstemp, out strResult);
            settingGrid.DataSource = dstemp;
            settingGrid.DataBind();
        }

        /// <summary>
        /// When the weights add up to less than 100, the remainder is added to the row being edited.
        /// Example: weights 30 and 50 give 100-80, so this row gets 20 more.
        /// </summary>
        protected void settingGrid_StartRowEditing(object sender, ASPxStartRowEditingEventArgs e)
        {
            DataSet dstemp = new DataSet();
            dstemp = (DataSet)settingGrid.DataSource;

            int total = 0;
            foreach (DataRow dr in dstemp.Tables[0].Rows)
            {
                // The unboxing cast needs the weight column to hold Int32 values; DBNull counts as
                // 0.
                total += dr["评测题权重"] == DBNull.Value ? 0 : (int)dr["评测题权重"];
            }
            if (total < 100)
            {
                DataRow dr = dstemp.Tables[0].Select("评测题编号='" + e.EditingKeyValue.ToString().Replace("'", "''") + "'")[0];
                int curValue = dr["评测题权重"] == DBNull.Value ? 0 : (int)dr["评测题权重"];
                int notEntire = 100 - total;
                dr["评测题权重"] = curValue + notEntire;
                // Only the bound DataSet is changed and rebound here; this handler calls no Save
                // on the Application store.
                settingGrid.DataBind();
            }
        }
    }

}

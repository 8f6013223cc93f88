/*
 * Serves posted requests from the evaluation paper pages: each request body is an XML document
 * whose MainName element picks one action, and the string that action returns is written back as
 * the whole response. That string can be grid HTML, a search GUID, a status word or an error text.
 * Most actions pass request values to the evaluation paper service reached through the link field.
 * Others edit DataSets cached in HttpApplicationState under keys the client sends, so grid edits
 * persist across requests until a save or clear action. Several cite actions turn cached or
 * service data into XML conditions and return a search GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using System.Web.SessionState;
using MilaVan;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using NLog;
using MinoLix.Util.XmlCondition;
using System.Web.UI.HtmlControls;
namespace WebApp.WebUI.Researchplatform
{
    /// <summary>
    /// EvaluationPaperHandler 的摘要说明
    /// </summary>
    public class EvaluationPaperHandler : MinoLix.Handler.HandlerBaseClass
    {

        /// <summary>
        /// Created in the constructor and used by every action for service calls, each of which
        /// goes through GetEvaluationPaperService() on this object.
        /// </summary>
        public AccessROServer link=null;

        /// <summary>
        /// Runs the base handler constructor first, then builds the server link so it exists before
        /// any request is processed.
        /// </summary>
        public EvaluationPaperHandler()
            : base()
        {
            this.link = new AccessROServer();
        }
        

        public override void ProcessRequest(HttpContext context)
        {
            HttpResponse response = context.Response;
            HttpRequest request = context.Request;
            // The whole request body is read as text and parsed as one XML document; every action
            // reads its parameters from elements of this document by tag name.
            System.IO.StreamReader sr = new System.IO.StreamReader(request.InputStream);
            string receContent = sr.ReadToEnd();

            XmlDocument re_doc = XmlOperator.Load(receContent);

            
            // MainName selects the action; a name with no matching case leaves re_HtmlContent
            // empty, so the client receives an empty response.
            string mainName=XmlOperator.GetInnerText(re_doc,"MainName");
        
            string re_HtmlContent="";
            string totalXml="";
            string totalXml_PaperQuestion="";
            switch(mainName)
            {   
                case "GetQuestionDetail":

                    // Width and height are handed to the grid builder as the grid's size;
                    // non-numeric text makes Convert.ToInt32 throw FormatException, and nothing
                    // here catches it.
                    int width = Convert.ToInt32(XmlOperator.GetInnerText(re_doc, "width"));
                    int height = Convert.ToInt32(XmlOperator.GetInnerText(re_doc, "height"));


                    string testID = XmlOperator.GetInnerText(re_doc, "testID");
                    string partID = XmlOperator.GetInnerText(re_doc, "partID");


                    DataSet questionSet = new DataSet();
                    // The questions of the given part come back as XML in totalXml and are
                    // converted to a DataSet, from which TestDetail builds the grid whose table
                    // HTML becomes the response.
                    link.GetEvaluationPaperService().GetQuestionsByPartId(testID, partID, out totalXml, out totalXml_PaperQuestion);
                    questionSet = DSXmlConvertor.GetDSFromXml(totalXml);


                    TestDetail detail = new TestDetail();
                    EMGrid detailGrid = detail.GetTestDetailGrid(questionSet, width, height);

                    re_HtmlContent = detailGrid.GetContentTableHtml();
                    break;
                case "AddQustionList":
                    // Actions that edit cached grid data get the application state or the whole
                    // context, because the detail-grid caches live in context.Application.
                    re_HtmlContent = AddQuestion(re_doc,context.Application);
                    break;
                case "AddPartQuestion":
                    re_HtmlContent = SavePartQuestion(re_doc,context.Application);
                    break;
                case "ModifyPartQuestion":
                    re_HtmlContent = ModifyPartQuestion(re_doc, context.Application);
                    break;
                case "DeletePartQuestion":
                    re_HtmlContent = DeletePartQuestion(re_doc);
                    break;
                case "RefreshPartGrid":
                    re_HtmlContent = RefreshPartGrid(re_doc);
                    break;
                case "UpdatePartWeight":
                    re_HtmlContent = UpdatePartWeight(re_doc);
                    break;
                case "CreatEvalResult":
                    re_HtmlContent = CreatEvalResult(re_doc);
                    break;
                case "SendRemindMsg":
                    re_HtmlContent = SendRemindMsg(re_doc);
                    break;
                case "StartEvalProj":
                    re_HtmlContent = StartEvalProj(re_doc);
                    break;
                case "AddQuestionResult":
                    re_HtmlContent = AddQuestionResult(re_doc);
                    break;
                case "GetEvalExecId":
                    re_HtmlContent = GetEvalExecId(re_doc);
                    break;
                case "IsExecStartUpProject":
                    re_HtmlContent = IsExecStartUpProject(re_doc);
                    break;
                case "GetCiteExpertEvalorRelateAfterGUID":
                    re_HtmlContent = GetCiteExpertEvalorRelateAfterGUID(re_doc, context);
                    break;
                case "CreatCiteExpertEvalorGuid":
                    re_HtmlContent = CreatCiteExpertEvalorGuid(re_doc, context);
                    break;
                case "CreatCiteCompanyAfterEvalorGuid":
                    re_HtmlContent = CreatCiteCompanyAfterEvalorGuid(re_doc, context);
                    break;
                case "CreatCitedCompanyEvalorGuid":
                    re_HtmlContent = CreatCitedCompanyEvalorGuid(re_doc, context);
                    break;
                case "RefreshExpertRelatGrid":
                    re_HtmlContent = RefreshExpertRelatGrid(re_doc, context);
                    break;
                case "RefreshExpertRelatGridAfterCited":
                    re_HtmlContent = RefreshExpertRelatGridAfterCited(re_doc, context);
                    break;
                case "SaveEvalDetailRecord":
                    re_HtmlContent = SaveEvalDetailRecord(re_doc, context);
                    break;
                case "CreatCiteDataSearchGuid":
                    re_HtmlContent = CreatCiteDataSearchGuid(re_doc,context);
                    break;
                case "DelEvalProjDetailRow":
                    re_HtmlContent = DelEvalProjDetailRow(re_doc,context);
                    break;
                case "ChoseTestReviewUser":
                    re_HtmlContent = ChoseTestReviewUser(re_doc, context);
                    break;
                case "CheckUserReview":
                    re_HtmlContent = CheckUserReview(re_doc, context);
                    break;
                case "reviewQuestionResult":
                    re_HtmlContent = reviewQuestionResult(re_doc, context);
                    break;
                case "ClearCache":
                    re_HtmlContent = ClearCache(re_doc, context);
                    break;
                case "deleteLockReviewPaper":
                    re_HtmlContent = deleteLockReviewPaper(re_doc);
                    break;
                case "ClearCurrentExpertCache":
                    re_HtmlContent = ClearCurrentExpertCache(re_doc, context);
                    break;
                case "CreatCiteEvalPaperSearchGUID":
                    re_HtmlContent = CreatCiteEvalPaperSearchGUID(re_doc, context);
                    break;
                case "UpdatePaperStatus":
                    re_HtmlContent = UpdatePaperStatus(re_doc);
                    break;
                default:break;
            }
            // Whatever the chosen action returned is written unchanged; most actions report
            // failure with text that starts with ERROR rather than with an HTTP status.
            response.Write(re_HtmlContent);
        }


        #region 方法

        /// <summary>
        /// Maps the total part weight sent by the client to a paper status code: exactly 100 gives
        /// 3, 1 to 99 gives 2, and 0 gives 1. For example TotalWeight 60 calls
        /// UpdatePaperStatus(paperID, 2). A negative or over-100 total makes no call and returns an
        /// empty string, as does a service call that returns false; only a successful call yields
        /// OK.
        /// </summary>
        private string UpdatePaperStatus(XmlDocument oDoc)
        {
            string reStr = "";
            try
            {
                string paperID = XmlOperator.GetInnerText(oDoc, "PaperID");
                // int.Parse throws on empty or non-numeric text, and the catch below turns that
                // into ERROR followed by the exception message.
                int allPartWeight = int.Parse(XmlOperator.GetInnerXml(oDoc, "TotalWeight"));
                string errMsg = "";
                if(allPartWeight==100)
                {
                    if(link.GetEvaluationPaperService().UpdatePaperStatus(paperID,3,out errMsg ))
                    {
                        reStr = "OK";
                    }
                }
                else if(allPartWeight>0 &&allPartWeight<100)
                {
                    if(link.GetEvaluationPaperService().UpdatePaperStatus(paperID,2,out errMsg ))
                    {
                        reStr = "OK";
                    }
                }
                else if (allPartWeight == 0)
                {
                    if (link.GetEvaluationPaperService().UpdatePaperStatus(paperID, 1, out errMsg))
                    {
                        reStr = "OK";
                    }

                }


            }
            catch (Exception ex) 
            {
                reStr = "ERROR" + ex.Message;
            }
            return reStr;
        }

        /// <summary>
        /// Builds a search that leaves out every evaluation paper already listed in the cached
        /// paper detail grid, then returns a search GUID. With cached papers P1 and P2 the
        /// conditions read 评测卷编号 != P1 AND 评测卷编号 != P2, because every condition except the last
        /// links with AND and the last one links with None.
        /// </summary>
        private string CreatCiteEvalPaperSearchGUID(XmlDocument oDoc,HttpContext context)
        {
            string reStr = "";
            string oldGUID = XmlOperator.GetInnerText(oDoc, "GUID");
            string userID = XmlOperator.GetInnerXml(oDoc, "UserID");
            //评测试卷
            string EvalPaperRelaxName = XmlOperator.GetInnerXml(oDoc, "evalPaperRelaxName");

            // SearchGNID becomes the session's function code; int.Parse throws if it is missing or
            // not numeric, and this method has no catch, so the exception leaves ProcessRequest.
            int searchGNID = int.Parse(XmlOperator.GetInnerXml(oDoc, "SearchGNID"));


            MinoLix.DetailDataVindication.EMDetailGridOperator detailOp = new MinoLix.DetailDataVindication.EMDetailGridOperator();
            // These DataStoreTypeManager settings are assigned through the type before they are
            // copied onto the operator, so every request that touches a detail grid sets them
            // again to the application-state store first.
            MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;//选择一种数据暂存器。
            MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = context.Application;//直接用httpApplication地址

            detailOp.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;//设置数据缓存类型------------加上这句就把缓存内容缓存到了hmt。
            detailOp.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer; //缓存传入
            // ApplicationKey selects which cached DataSet is loaded; when the client sends the
            // same name as PaperRelaxName, this is the set that SaveEvalDetailRecord and
            // DelEvalProjDetailRow edit.
            detailOp.ApplicationKey = EvalPaperRelaxName;
            DataSet evalPaperDetailDataSet = detailOp.LoadHistoryDetailGridData();
            XmlConditionBuilder condiBuilder = new XmlConditionBuilder();
            int i = 0;
            // Only the first table is read, and an empty table appends no conditions.
            for (i = 0; i < evalPaperDetailDataSet.Tables[0].Rows.Count; i++)
            {
                if (i < evalPaperDetailDataSet.Tables[0].Rows.Count - 1)
                {
                    condiBuilder.AppendSelCondition(1, "评测卷编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                    evalPaperDetailDataSet.Tables[0].Rows[i]["评测卷编号"].ToString(), 1, EnumLinkLogic.AND);
                }
                else
                {
                    condiBuilder.AppendSelCondition(1, "评测卷编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                                       evalPaperDetailDataSet.Tables[0].Rows[i]["评测卷编号"].ToString(), 1, EnumLinkLogic.None);
                }
            }


            // GetXmlCondition returns the XML for all appended conditions; only the inner XML of
            // its XmlConditionGroup element becomes the session's FindCondition.
            string condition = condiBuilder.GetXmlCondition();
            EMSessionCreator session = new EMSessionCreator();
            session.FunCode = searchGNID;
            // The client cache is pointed at the application state, so the session keeps its
            // search data there.
            EMDataCache.EMClientDataCache ClientCache = new EMDataCache.EMClientDataCache();
            ClientCache.DataCacheContainer = context.Application;
            session.ClientCache = ClientCache;

            XmlDocument findXmlDoc = new XmlDocument();
            findXmlDoc.LoadXml(condition);
            session.FindCondition = XmlOperator.GetInnerXml(findXmlDoc, "XmlConditionGroup");
            // OldGUID carries the client's previous search GUID into the session, and the order-by
            // list is left empty.
            session.OldGUID = oldGUID;
            session.OrderByFieldList = String.Empty;
            session.UserID = userID;
            // The GUID produced in OpenNewWin mode is returned as the response text.
            reStr = session.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            return reStr;
        }
        //清除当前专家信息的缓存，打开弹出框的时候调用
        private string ClearCurrentExpertCache(XmlDocument oDoc, HttpContext context)
        {
            string reStr="";
            try
            {
                // Only in Add mode does this delete the cached expert relation rows whose 评测试卷编号
                // equals EvalPaperID and save the table back; other modes change nothing. Without
                // this step, the Add branch of RefreshExpertRelatGrid, which only appends, would
                // leave earlier rows for the same paper in the cache.
                string expertRelatRelaxName = XmlOperator.GetInnerText(oDoc, "ExpertRelatRelaxName");
                string evalPaperId = XmlOperator.GetInnerText(oDoc, "EvalPaperID");
                string openType = XmlOperator.GetInnerText(oDoc, "openType");
                if (openType == "Add")
                {
                    //缓存，用于记录上次专家关联的缓存
                    MinoLix.DetailDataVindication.EMDetailGridOperator detailOp = new MinoLix.DetailDataVindication.EMDetailGridOperator();
                    MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;//选择一种数据暂存器。
                    MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = context.Application;//直接用httpApplication地址

                    detailOp.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;//设置数据缓存类型------------加上这句就把缓存内容缓存到了hmt。
                    detailOp.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer; //缓存传入
                    detailOp.ApplicationKey = expertRelatRelaxName;
                    DataSet expertRelatDataSet = detailOp.LoadHistoryDetailGridData();
                    // Select returns an array of the matching rows, so removing those rows from
                    // the table inside the loop does not disturb the enumeration.
                    DataRow[] expertRelatDataSetRows = expertRelatDataSet.Tables[0].Select("评测试卷编号='" + evalPaperId + "'");
                    foreach (DataRow expertRelatDataSetRow in expertRelatDataSetRows)
                    {
                        expertRelatDataSet.Tables[0].Rows.Remove(expertRelatDataSetRow);
                    }
                    // SaveDetailGridData writes the trimmed set back under the same
                    // ApplicationKey, which makes the removal visible to later requests.
                    detailOp.SaveDetailGridData(expertRelatDataSet);
                }
                   
            }
            catch(Exception ex)
            {
                // The message is stored and the exception is then rethrown with its original
                // stack, so it leaves ProcessRequest unhandled; a successful call returns an empty
                // string.
                reStr = "ERROR" + ex.Message;
                throw;
            }
            return reStr;
        }
        /// <summary>
        /// Saves null into the application store keyed by partID, which empties the cached question
        /// set that SavePartQuestion and ModifyPartQuestion load under the same part key. It
        /// answers OK or Error, in mixed case unlike the ERROR prefix used elsewhere, depending on
        /// what the store reports.
        /// </summary>
        private string ClearCache(XmlDocument oDoc,HttpContext context)
        {
            string reStr = "";
            string errMsg = "";
            string partID = XmlOperator.GetInnerText(oDoc, "partID");
            MinoLix.BeldeVex.ApplicationDataSetStore store = new MinoLix.BeldeVex.ApplicationDataSetStore(partID, context.Application);
            if (store.Save(null, out errMsg))
            {
                reStr = "OK";
            }
            else
            {
                reStr = "Error";
            }
            return reStr;
        }

        //多人评卷，点评按钮执行
        public string reviewQuestionResult(XmlDocument oDoc, HttpContext context)
        {
            string testID = XmlOperator.GetInnerText(oDoc, "testID");
            string execID = XmlOperator.GetInnerText(oDoc, "ExecID");
            // The question element's inner text is wrapped in a root element so the service
            // receives a single-rooted XML fragment; testCount must be an integer or int.Parse
            // throws.
            string testObj = "<root>" + XmlOperator.GetInnerText(oDoc, "question") + "</root>";
            int testCount = int.Parse(XmlOperator.GetInnerText(oDoc, "testCount"));
            string reviewUserID = XmlOperator.GetInnerText(oDoc, "userID");
            string errMsg;
            string itemID = XmlOperator.GetInnerText(oDoc, "itemID");

            // The service's own message is discarded; the client receives only OK or ERROR.
            bool isSuccess = link.GetEvaluationPaperService().reviewTestPaper(testID, execID, reviewUserID, itemID, testObj, testCount, out errMsg);
            if (isSuccess)
            {
                errMsg = "OK";
            }
            else
            {
                errMsg = "ERROR";
            }
            return errMsg;
        }

        public string CheckUserReview(XmlDocument oDoc,HttpContext context)
        {
            // Asks the service to lock the paper given as sourceID for the reviewing user under
            // function GNID. The initial OK is always replaced, because the service assigns the
            // out argument before the result is examined.
            string paperID = XmlOperator.GetInnerText(oDoc,"sourceID");
            string reviewUserID = XmlOperator.GetInnerText(oDoc, "reviewUserID");
            int gnid = int.Parse(XmlOperator.GetInnerText(oDoc, "GNID"));

            string errMsg = "OK";

            // On success, a non-empty message from the service is reported as EXIST, and an empty
            // one is returned as it is, so the client gets an empty string; a failed call gives
            // ERROR.
            if (link.GetEvaluationPaperService().LockReviewUser(gnid,paperID,reviewUserID,out errMsg))
            {
                if (!string.IsNullOrEmpty(errMsg))
                {
                    errMsg = "EXIST";
                }
                
            }
            else
            {
                errMsg = "ERROR";
            }
            return errMsg;
        }
        


        public string ChoseTestReviewUser(XmlDocument oDoc,HttpContext context)
        {
            string errMsg = "";
            // Passes the chosen reviewer for a project to ModifyReviewUser and returns its bool
            // result as the text True or False; the service's error message is not sent. A
            // non-numeric GNID makes int.Parse throw, with no catch here.
            string principalID =XmlOperator.GetInnerText(oDoc, "principalID");
            int gnid = int.Parse(XmlOperator.GetInnerText(oDoc, "GNID"));
            string reviewUserID =XmlOperator.GetInnerText(oDoc,"reviewUserID");
            string projectID = XmlOperator.GetInnerText(oDoc, "projectID");
            string reviewUserName = XmlOperator.GetInnerText(oDoc, "reviewUserName");

            return link.GetEvaluationPaperService().ModifyReviewUser(principalID, projectID, gnid, reviewUserID, reviewUserName, out errMsg).ToString();

        }

        private string DelEvalProjDetailRow(XmlDocument oDoc, HttpContext context)
        {
            // Removes one paper row from the cached paper detail grid and then every cached expert
            // relation row for that paper, so the two caches stay consistent. Success returns an
            // empty string, and any exception is returned as ERROR plus its message.
            string reStr="";
            try
            {
                //评测试卷
                string EvalPaperRelaxName = XmlOperator.GetInnerXml(oDoc, "PaperRelaxName");
                //专家关联关系RelaxName
                string expertRelatRelaxName = XmlOperator.GetInnerXml(oDoc, "ExpertRelatRelaxName");

                // DelRowIndex is a zero-based position in the first table; an index out of range
                // throws, and the catch reports it as ERROR.
                int delRowIndex = int.Parse(XmlOperator.GetInnerXml(oDoc, "DelRowIndex"));
                //删除评测试卷数据缓存相关操作
                MinoLix.DetailDataVindication.EMDetailGridOperator detailOp = new MinoLix.DetailDataVindication.EMDetailGridOperator();
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;//选择一种数据暂存器。
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = context.Application;//直接用httpApplication地址

                detailOp.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;//设置数据缓存类型------------加上这句就把缓存内容缓存到了hmt。
                detailOp.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer; //缓存传入
                detailOp.ApplicationKey = EvalPaperRelaxName;
                DataSet evalPaperDetailDataSet = detailOp.LoadHistoryDetailGridData();
                DataRow evalPaperDetailDataSetRow = evalPaperDetailDataSet.Tables[0].Rows[delRowIndex];
                // The paper ID is read before the row is removed, because it is needed afterwards
                // to find that paper's expert relation rows.
                string evalPaperId = evalPaperDetailDataSetRow["评测卷编号"].ToString();
                evalPaperDetailDataSet.Tables[0].Rows.Remove(evalPaperDetailDataSetRow);
                detailOp.SaveDetailGridData(evalPaperDetailDataSet);
                //删除专家关联缓存
                detailOp = new MinoLix.DetailDataVindication.EMDetailGridOperator();
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;//选择一种数据暂存器。
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = context.Application;//直接用httpApplication地址

                detailOp.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;//设置数据缓存类型------------加上这句就把缓存内容缓存到了hmt。
                detailOp.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer; //缓存传入
                detailOp.ApplicationKey = expertRelatRelaxName;
                evalPaperDetailDataSet = detailOp.LoadHistoryDetailGridData();
                // Expert relation rows keep the paper ID in 评测试卷编号, while paper rows keep it in
                // 评测卷编号; here both hold the same value.
                DataRow[] expertRelatDataSetRows = evalPaperDetailDataSet.Tables[0].Select("评测试卷编号='" + evalPaperId + "'");
                foreach (DataRow expertRelatDataSetRow in expertRelatDataSetRows)
                {
                    evalPaperDetailDataSet.Tables[0].Rows.Remove(expertRelatDataSetRow);
                }
                detailOp.SaveDetailGridData(evalPaperDetailDataSet);
            
            
            }
            catch(Exception ex)
            {
                reStr = "ERROR" + ex.Message.ToString();
            }
            return reStr;
        }

        private string CreatCiteDataSearchGuid(XmlDocument oDoc,HttpContext context)
        {
            // Creates a search GUID with no conditions: the builder is used without
            // AppendSelCondition, so the session gets only the group element found in
            // GetXmlCondition's output. Any failure, including a non-numeric SearchGNID, is logged
            // at Debug level and returned as ERROR plus the message.
            string reStr="";
            try
            {
                string userID =XmlOperator.GetInnerXml(oDoc,"UserID");
                string oldGUID = XmlOperator.GetInnerXml(oDoc,"GUID");
                int searchGNID = int.Parse(XmlOperator.GetInnerXml(oDoc,"SearchGNID"));
                XmlConditionBuilder condiBuilder = new XmlConditionBuilder();
                string condition = condiBuilder.GetXmlCondition();
                EMSessionCreator session = new EMSessionCreator();
                session.FunCode = searchGNID;
                EMDataCache.EMClientDataCache ClientCache = new EMDataCache.EMClientDataCache();
                ClientCache.DataCacheContainer = context.Application;
                session.ClientCache = ClientCache;

                XmlDocument findXmlDoc = new XmlDocument();
                findXmlDoc.LoadXml(condition);
                session.FindCondition = XmlOperator.GetInnerXml(findXmlDoc, "XmlConditionGroup");
                session.OldGUID = oldGUID;
                session.OrderByFieldList = String.Empty;
                session.UserID = userID;
                reStr = session.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            }catch(Exception ex)
            {
                reStr = "ERROR"+ex.Message.ToString();
                LogManager.GetCurrentClassLogger().Debug(ex);
            }
            return reStr;
        }
        private string SaveEvalDetailRecord(XmlDocument oDoc, HttpContext context)
        {
            // Adds or edits one paper row in the cached paper detail grid keyed by PaperRelaxName,
            // then saves the whole set back to the application cache. An empty result means
            // success, redupPaper means the paper ID already appears in another row, and ERROR
            // plus a message reports an exception.
            string reStr = "";
            try
            {
                //openType
                string openType = XmlOperator.GetInnerText(oDoc, "OpenType");
                //评测试卷
                string paperRelaxName = XmlOperator.GetInnerText(oDoc, "PaperRelaxName");
                //评测卷编号
                string evalPaperID = XmlOperator.GetInnerText(oDoc, "EvalPaperID");
                //评测卷名称
                string evalPaperName = XmlOperator.GetInnerText(oDoc, "EvalPaperName");
                //评测标准编号
                string evalRuleID = XmlOperator.GetInnerText(oDoc, "EvalRuleID");
                //外部评测人来源
                string evalExpertSource = XmlOperator.GetInnerText(oDoc, "EvalExpertSource");
                //内部评测人编号
                string companyEvalor = XmlOperator.GetInnerText(oDoc, "CompanyEvalor");
                //内部评测人名称
                string companyEvalorName = XmlOperator.GetInnerText(oDoc, "CompanyEvalorName");
                //外部评测人员编号
                string expertEvalor = XmlOperator.GetInnerText(oDoc, "ExpertEvalor");
                //外部评测人名称
                string expertEvalorName = XmlOperator.GetInnerText(oDoc, "ExpertEvalorName");

                //编辑行索引
                string editRowIndex = XmlOperator.GetInnerText(oDoc, "EditRowIndex");
                // EvalExpertSource is parsed once. A non-integer value sets isIntType to false,
                // and the 外部评测人来源 column is then left unassigned instead of failing the save.
                bool isIntType = true;
                int intEvalExpertSource;
                try
                {
                    intEvalExpertSource = int.Parse(evalExpertSource);
                }
                catch (Exception ex)
                {
                    intEvalExpertSource = 0;
                    isIntType = false;
                }

                
                //评测试卷新增相关,用于写XML
                MinoLix.DetailDataVindication.EMDetailGridOperator detailOp = new MinoLix.DetailDataVindication.EMDetailGridOperator();
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;//选择一种数据暂存器。
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = context.Application;//直接用httpApplication地址

                detailOp.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;//设置数据缓存类型------------加上这句就把缓存内容缓存到了hmt。
                detailOp.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer; //缓存传入
                detailOp.ApplicationKey = paperRelaxName;
                DataSet evalPaperDetailDataSet = detailOp.LoadHistoryDetailGridData();

                // In Add mode every existing row takes part in the duplicate check, so adding P1
                // while any row already holds P1 returns redupPaper without saving.
                if (openType == "Add")
                {
                    //判断是否存在重复评测卷 如果重复的话 要给出提示 直接返回
                    List<string> allPaperID = evalPaperDetailDataSet.Tables[0].AsEnumerable().Select(tdr => tdr["评测卷编号"].ToString()).ToList();
                    if (allPaperID.Contains(evalPaperID))
                    {
                        reStr = "redupPaper";
                        return reStr;
                    }
                    DataRow evalPaperDetailDataSetRow = evalPaperDetailDataSet.Tables[0].NewRow();
                    evalPaperDetailDataSetRow["评测标准编号"] = evalRuleID;
                    evalPaperDetailDataSetRow["评测卷编号"] = evalPaperID;
                    evalPaperDetailDataSetRow["评测卷名称"] = evalPaperName;
                    // The combined evaluator columns take whichever side is present, or both
                    // joined by a comma: company E1 with no expert gives E1, and company E1 with
                    // expert X9 gives E1,X9, with the names joined the same way. The separate
                    // company and expert columns keep the raw values.
                    if (string.IsNullOrEmpty(companyEvalor))
                    {
                        evalPaperDetailDataSetRow["评测人编号"] = expertEvalor;
                        evalPaperDetailDataSetRow["评测人名称"] = expertEvalorName;
                    }
                    else if (string.IsNullOrEmpty(expertEvalor))
                    {
                        evalPaperDetailDataSetRow["评测人编号"] = companyEvalor;
                        evalPaperDetailDataSetRow["评测人名称"] = companyEvalorName;
                    }
                    else
                    {
                        evalPaperDetailDataSetRow["评测人编号"] = companyEvalor + "," + expertEvalor;
                        evalPaperDetailDataSetRow["评测人名称"] = companyEvalorName + "," + expertEvalorName;
                    }
                    evalPaperDetailDataSetRow["内部评测人编号"] = companyEvalor;
                    evalPaperDetailDataSetRow["内部评测人名称"] = companyEvalorName;
                    evalPaperDetailDataSetRow["外部评测人编号"] = expertEvalor;
                    evalPaperDetailDataSetRow["外部评测人名称"] = expertEvalorName;
                    if (isIntType)
                    {
                        evalPaperDetailDataSetRow["外部评测人来源"] = intEvalExpertSource;
                    }
                    evalPaperDetailDataSet.Tables[0].Rows.Add(evalPaperDetailDataSetRow);

                }
                else
                {
                    // When rows exist outside Add mode, the duplicate check runs on a copy with
                    // the edited row removed. Saving row 2 again with its own paper ID therefore
                    // passes, while choosing a paper held by row 0 returns redupPaper.
                    // EditRowIndex must be a valid zero-based index, or RemoveAt throws.
                    if (evalPaperDetailDataSet.Tables[0].Rows.Count > 0)
                    {
                        //判断是否存在重复评测卷 如果重复的话 要给出提示 直接返回
                        DataTable evalPaperTB = evalPaperDetailDataSet.Tables[0].Copy();
                        evalPaperTB.Rows.RemoveAt(int.Parse(editRowIndex));
                        List<string> allPaperID = evalPaperTB.AsEnumerable().Select(tdr => tdr["评测卷编号"].ToString()).ToList();
                        if (allPaperID.Contains(evalPaperID))
                        {
                            reStr = "redupPaper";
                            return reStr;
                        }

                        DataRow evalPaperDetailDataSetRow = evalPaperDetailDataSet.Tables[0].Rows[int.Parse(editRowIndex)];
                        // BeginEdit and EndEdit wrap the column assignments into one edit of the
                        // existing row in place.
                        evalPaperDetailDataSetRow.BeginEdit();
                        evalPaperDetailDataSetRow["评测标准编号"] = evalRuleID;
                        evalPaperDetailDataSetRow["评测卷编号"] = evalPaperID;
                        evalPaperDetailDataSetRow["评测卷名称"] = evalPaperName;
                        if (string.IsNullOrEmpty(companyEvalor))
                        {
                            evalPaperDetailDataSetRow["评测人编号"] = expertEvalor;
                            evalPaperDetailDataSetRow["评测人名称"] = expertEvalorName;
                        }
                        else if (string.IsNullOrEmpty(expertEvalor))
                        {
                            evalPaperDetailDataSetRow["评测人编号"] = companyEvalor;
                            evalPaperDetailDataSetRow["评测人名称"] = companyEvalorName;
                        }
                        else
                        {
                            evalPaperDetailDataSetRow["评测人编号"] = companyEvalor + "," + expertEvalor;
                            evalPaperDetailDataSetRow["评测人名称"] = companyEvalorName + "," + expertEvalorName;
                        }
                        evalPaperDetailDataSetRow["内部评测人编号"] = companyEvalor;
                        evalPaperDetailDataSetRow["内部评测人名称"] = companyEvalorName;
                        evalPaperDetailDataSetRow["外部评测人编号"] = expertEvalor;
                        evalPaperDetailDataSetRow["外部评测人名称"] = expertEvalorName;
                        if (isIntType)
                        {
                            evalPaperDetailDataSetRow["外部评测人来源"] = intEvalExpertSource;
                        }

                        evalPaperDetailDataSetRow.EndEdit();
                    }
                    else
                    {
                        // When the cache has no rows outside Add mode, the record is appended as a
                        // new row instead of editing one.
                        DataRow evalPaperDetailDataSetRow = evalPaperDetailDataSet.Tables[0].NewRow();
                        evalPaperDetailDataSetRow["评测标准编号"] = evalRuleID;
                        evalPaperDetailDataSetRow["评测卷编号"] = evalPaperID;
                        evalPaperDetailDataSetRow["评测卷名称"] = evalPaperName;
                        evalPaperDetailDataSetRow["评测人编号"] = companyEvalor + "," + expertEvalor;
                        evalPaperDetailDataSetRow["评测人名称"] = companyEvalorName + "," + expertEvalorName;
                        evalPaperDetailDataSetRow["内部评测人编号"] = companyEvalor;
                        evalPaperDetailDataSetRow["内部评测人名称"] = companyEvalorName;
                        evalPaperDetailDataSetRow["外部评测人编号"] = expertEvalor;
                        evalPaperDetailDataSetRow["外部评测人名称"] = expertEvalorName;
                        if (isIntType)
                        {
                            evalPaperDetailDataSetRow["外部评测人来源"] = int.Parse(evalExpertSource);
                        }
                        evalPaperDetailDataSet.Tables[0].Rows.Add(evalPaperDetailDataSetRow);

                    }
                }
                // Both branches save the whole set back under PaperRelaxName; an early redupPaper
                // return skips this step and leaves the cache unchanged.
                detailOp.SaveDetailGridData(evalPaperDetailDataSet);
               
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Debug(ex);
                reStr = "ERROR"+ex.Message.ToString();
            }
            return reStr;
        }


        private string RefreshExpertRelatGridAfterCited(XmlDocument oDoc, HttpContext context)
        {
            string reStr="";
            try
            {
                // After an employee is chosen for one expert, this updates that expert's relation
                // row for the paper in the cache and returns grid HTML for that paper's rows only.
                // The row gets the employee ID and name, the valid date parsed from RunFinshTime
                // and the current time as the register date. Text that DateTime.Parse cannot read
                // throws; the exception is logged and returned as ERROR plus the message.
                string expertRelatRelaxName = XmlOperator.GetInnerText(oDoc, "ExpertRelatRelaxName");
                string evalPaperId = XmlOperator.GetInnerText(oDoc, "EvalPaperID");
                int currentRowIndex = int.Parse(XmlOperator.GetInnerText(oDoc, "CurrentRowIndex"));
                string citeEmployeeID = XmlOperator.GetInnerText(oDoc, "CiteEmployeeID");
                string citeEmployeeName = XmlOperator.GetInnerText(oDoc, "CiteEmployeeName");
                string expertEvalorID = XmlOperator.GetInnerText(oDoc, "ExpertEvalorID");
                string runFinshTime = XmlOperator.GetInnerText(oDoc, "RunFinshTime");

                //缓存，用于记录上次专家关联的缓存
                MinoLix.DetailDataVindication.EMDetailGridOperator detailOp = new MinoLix.DetailDataVindication.EMDetailGridOperator();
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;//选择一种数据暂存器。
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = context.Application;//直接用httpApplication地址

                detailOp.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;//设置数据缓存类型------------加上这句就把缓存内容缓存到了hmt。
                detailOp.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer; //缓存传入
                detailOp.ApplicationKey = expertRelatRelaxName;
                DataSet expertRelatDataSet = detailOp.LoadHistoryDetailGridData();
                // Clone copies only the schema, so the display set starts without rows and
                // receives one row for each matching cached row.
                DataSet expertRelatDataSet1 = expertRelatDataSet.Clone();
                expertRelatDataSet1.Tables[0].Rows.Clear();
                DataRow[] expertRelatRows = expertRelatDataSet.Tables[0].Select("评测试卷编号='" + evalPaperId + "'");
                foreach (DataRow expertRelaRow in expertRelatRows)
                {
                    DataRow expertRelatDataSetRow = expertRelatDataSet1.Tables[0].NewRow();
                    // ItemArray copies the cached row's values into the new display row; when 专家编号
                    // matches, both copies are changed so the cache and the display agree.
                    expertRelatDataSetRow.ItemArray = expertRelaRow.ItemArray;
                    if (expertRelaRow["专家编号"].ToString() == expertEvalorID)
                    {
                        expertRelatDataSetRow["员工编号"] = citeEmployeeID;
                        expertRelatDataSetRow["员工名称"] = citeEmployeeName;
                        expertRelatDataSetRow["有效日期"] = DateTime.Parse(runFinshTime);
                        expertRelatDataSetRow["登记日期"] = DateTime.Now;
                        expertRelaRow.BeginEdit();
                        expertRelaRow["员工编号"] = citeEmployeeID;
                        expertRelaRow["员工名称"] = citeEmployeeName;
                        expertRelaRow["有效日期"] = DateTime.Parse(runFinshTime);
                        expertRelaRow["登记日期"] = DateTime.Now;
                        expertRelaRow.EndEdit();
                       
                    }
                    expertRelatDataSet1.Tables[0].Rows.Add(expertRelatDataSetRow);
                }
                // The cache set is saved rather than the display set, so rows of other papers are
                // kept.
                detailOp.SaveDetailGridData(expertRelatDataSet);
                EMGrid expertRelatGrid = new EMGrid();
                ExpertRelatGridCreator gridCreator = new ExpertRelatGridCreator();
                // The grid is built from the display set alone, at a fixed size of 675 by 400.
                expertRelatGrid = gridCreator.CreatExpertRelatGrid(expertRelatDataSet1, 675, 400);
                reStr = expertRelatGrid.GetContentTableHtml();

            }
            catch (Exception ex)
            {
                reStr = "ERROR" + ex.Message.ToString();
                LogManager.GetCurrentClassLogger().Debug(ex);
            }
            return reStr;
        }

        //专家关联关系
        private string RefreshExpertRelatGrid(XmlDocument oDoc, HttpContext context)
        {
            // Rebuilds the cached expert relation rows for one paper from comma-separated expert
            // IDs and names, and returns grid HTML showing only that paper's rows. Which update
            // happens depends on openType and ExpertSourceGNIDChange. Errors are logged at Debug
            // level and produce an empty response rather than an ERROR text.
            string reStr="";
            try
            {
                //openType
                string openType = XmlOperator.GetInnerText(oDoc, "openType");
                //GNID变化标识
                bool gnidChange = bool.Parse(XmlOperator.GetInnerText(oDoc, "ExpertSourceGNIDChange").ToLower());
                //专家关联
                string expertRelatRelaxName = XmlOperator.GetInnerText(oDoc, "ExpertRelatRelaxName");
                string expertEvalor = XmlOperator.GetInnerText(oDoc, "ExpertEvalor");
                string expertEvalorName = XmlOperator.GetInnerText(oDoc, "ExpertEvalorName");

                string evalPaperId = XmlOperator.GetInnerText(oDoc, "EvalPaperID");
                string prvEvalPaperId = XmlOperator.GetInnerText(oDoc, "PrvEvalPaperID");

                // IDs and names are paired by position: ExpertEvalor A,B with names Na,Nb gives
                // the rows (A, Na) and (B, Nb). Fewer names than IDs throws
                // IndexOutOfRangeException in the loops below.
                string[] allExpertEvalor = expertEvalor.Split(',');
                string[] allExpertEvalorName = expertEvalorName.Split(',');
                //缓存，用于记录上次专家关联的缓存
                MinoLix.DetailDataVindication.EMDetailGridOperator detailOp = new MinoLix.DetailDataVindication.EMDetailGridOperator();
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;//选择一种数据暂存器。
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = context.Application;//直接用httpApplication地址

                detailOp.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;//设置数据缓存类型------------加上这句就把缓存内容缓存到了hmt。
                detailOp.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer; //缓存传入
                detailOp.ApplicationKey = expertRelatRelaxName;
                DataSet expertRelatDataSet = detailOp.LoadHistoryDetailGridData();
                DataSet expertRelatDataSet1 = expertRelatDataSet.Clone();
                expertRelatDataSet1.Tables[0].Rows.Clear();
                // Edit mode with a changed expert source: all cached rows for the previous paper
                // ID are dropped, and a new row for each expert is written under the current paper
                // ID into both the cache and the display set.
                if(openType!="Add" &&gnidChange!=false)
                {
                    //评测试卷删除相关
                    DataRow[] expertRelatDataSetRows = expertRelatDataSet.Tables[0].Select("评测试卷编号='" + prvEvalPaperId + "'");
                    foreach (DataRow expertRelatDataSetRow in expertRelatDataSetRows)
                    {
                        expertRelatDataSet.Tables[0].Rows.Remove(expertRelatDataSetRow);
                    }
                    for (int i = 0; i < allExpertEvalor.Length; i++)
                    {
                        DataRow expertRelatDataSetRow = expertRelatDataSet1.Tables[0].NewRow();
                        expertRelatDataSetRow["评测试卷编号"] = evalPaperId;
                        expertRelatDataSetRow["专家编号"] = allExpertEvalor[i];
                        expertRelatDataSetRow["专家名称"] = allExpertEvalorName[i];
                        expertRelatDataSet1.Tables[0].Rows.Add(expertRelatDataSetRow);

                        DataRow expertRelatDataSetRow1 = expertRelatDataSet.Tables[0].NewRow();
                        // The cache receives its own row, copied through ItemArray, because a
                        // DataRow belongs to one table and cannot be added to two.
                        expertRelatDataSetRow1.ItemArray = expertRelatDataSetRow.ItemArray;
                        expertRelatDataSet.Tables[0].Rows.Add(expertRelatDataSetRow1);
                    }
                }
                else if (openType == "Add")
                {                    
                    // Add mode appends the experts under the current paper ID and removes nothing;
                    // in Add mode, ClearCurrentExpertCache is what drops this paper's earlier
                    // rows.
                    for (int i = 0; i < allExpertEvalor.Length; i++)
                    {
                        DataRow expertRelatDataSetRow = expertRelatDataSet1.Tables[0].NewRow();
                        expertRelatDataSetRow["评测试卷编号"] = evalPaperId;
                        expertRelatDataSetRow["专家编号"] = allExpertEvalor[i];
                        expertRelatDataSetRow["专家名称"] = allExpertEvalorName[i];
                        expertRelatDataSet1.Tables[0].Rows.Add(expertRelatDataSetRow);

                        DataRow expertRelatDataSetRow1 = expertRelatDataSet.Tables[0].NewRow();
                        expertRelatDataSetRow1.ItemArray = expertRelatDataSetRow.ItemArray;
                        expertRelatDataSet.Tables[0].Rows.Add(expertRelatDataSetRow1);
                    }

                }
                else 
                {
                    // Edit mode without a source change keeps the existing experts and only moves
                    // them to the new paper ID. Rows filed under PrvEvalPaperID are copied into
                    // the display set with the new ID, and their cached originals are changed the
                    // same way, so a change from paper P1 to P2 moves P1's rows to P2.
                    DataRow[] expertRelatDataSetRows = expertRelatDataSet.Tables[0].Select("评测试卷编号='" + prvEvalPaperId + "'");
                    foreach (DataRow expertRelatDataSetRow in expertRelatDataSetRows)
                    {
                        DataRow expertRelatRow = expertRelatDataSet1.Tables[0].NewRow();
                        expertRelatRow.ItemArray = expertRelatDataSetRow.ItemArray;
                        expertRelatRow["评测试卷编号"] = evalPaperId;
                        expertRelatDataSet1.Tables[0].Rows.Add(expertRelatRow);

                        expertRelatDataSetRow.BeginEdit();
                        expertRelatDataSetRow["评测试卷编号"] = evalPaperId;
                        expertRelatDataSetRow.EndEdit();
                    }

                }
                // The cache is saved before the grid is built, so the updated rows stay cached
                // even if grid creation then throws.
                detailOp.SaveDetailGridData(expertRelatDataSet);
                EMGrid expertRelatGrid = new EMGrid();
                ExpertRelatGridCreator gridCreator = new ExpertRelatGridCreator();
                expertRelatGrid = gridCreator.CreatExpertRelatGrid(expertRelatDataSet1, 675, 400);
                reStr=expertRelatGrid.GetContentTableHtml();

           }catch(Exception ex)
            {
                LogManager.GetCurrentClassLogger().Debug(ex);
            }
            return reStr;
        }

        private string CreatCitedCompanyEvalorGuid(XmlDocument oDoc,HttpContext context)
        {
            string reStr = "";
            try
            {
                // Turns the comma-separated employee IDs in CurrentCited into Like conditions on
                // 员工编号 joined by AND, and returns a search GUID for function code 104. For E1,E2
                // the condition reads 员工编号 Like E1 AND 员工编号 Like E2. Errors are logged at Debug
                // level and leave the response empty.
                string allCompanyEvalorID =XmlOperator.GetInnerText(oDoc,"CurrentCited");
                string userID=XmlOperator.GetInnerXml(oDoc,"UserID");
                string oldGUID = XmlOperator.GetInnerXml(oDoc,"GUID");
                // An empty CurrentCited still splits into one empty string, so one condition with
                // an empty value is appended.
                string[] tempCompanyEvalorID=allCompanyEvalorID.Split(',');
                XmlConditionBuilder condiBuilder = new XmlConditionBuilder();
                for (int i = 0; i < tempCompanyEvalorID.Length; i++)
                {
                    if (i < tempCompanyEvalorID.Length - 1)
                    {
                        condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                        tempCompanyEvalorID[i], 1, EnumLinkLogic.AND);
                    }
                    else
                    {
                        condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                                          tempCompanyEvalorID[i], 1, EnumLinkLogic.None);
                    }
                }

                string condition = condiBuilder.GetXmlCondition();
                EMSessionCreator session = new EMSessionCreator();
                session.FunCode = 104;
                EMDataCache.EMClientDataCache ClientCache = new EMDataCache.EMClientDataCache();
                ClientCache.DataCacheContainer = context.Application;
                session.ClientCache = ClientCache;

                XmlDocument findXmlDoc = new XmlDocument();
                findXmlDoc.LoadXml(condition);
                session.FindCondition = XmlOperator.GetInnerXml(findXmlDoc, "XmlConditionGroup");
                session.OldGUID = oldGUID;
                session.OrderByFieldList = String.Empty;
                session.UserID = userID;
                reStr = session.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
           }catch(Exception ex)
            {
                LogManager.GetCurrentClassLogger().Debug(ex);
            }
            return reStr;
        }
        /// <summary>
        /// 点击频查后的的选择内部评测人、专家操作---返回内部评测人
        /// </summary>
        /// <param name="oDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private string CreatCiteCompanyAfterEvalorGuid(XmlDocument oDoc,HttpContext context)
        {
            string reStr="";
            string userID=XmlOperator.GetInnerXml(oDoc,"UserID");
            string oldGUID = XmlOperator.GetInnerXml(oDoc,"GUID");
            string totalXml="";
            string errMsg="";
            // The service supplies every employee currently recorded as an outside person, and
            // each one becomes a NotEqual condition on 员工编号, so the search for function 104 leaves
            // them out. If that list is empty no search is created and the response is empty; a
            // failed service call returns ERROR plus its message.
            if(link.GetEvaluationPaperService().GetTestOutSidePerson(out totalXml,out errMsg))
            {
                //总的可以被参照的外部评测人
                DataSet allOutSidePersonDS = DSXmlConvertor.GetDSFromXml(totalXml);
                XmlConditionBuilder condiBuilder = new XmlConditionBuilder();
                if (!DataSetUtil.IsEmptyRows(allOutSidePersonDS))
                {
                    foreach (DataRow rs in allOutSidePersonDS.Tables[0].Rows)
                    {

                        condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                    rs["员工编号"].ToString(), 1, EnumLinkLogic.None);

                    }
                    string condition = condiBuilder.GetXmlCondition();
                    EMSessionCreator session = new EMSessionCreator();
                    session.FunCode = 104;
                    EMDataCache.EMClientDataCache ClientCache = new EMDataCache.EMClientDataCache();
                    ClientCache.DataCacheContainer = context.Application;
                    session.ClientCache = ClientCache;

                    XmlDocument findXmlDoc = new XmlDocument();
                    findXmlDoc.LoadXml(condition);
                    session.FindCondition = XmlOperator.GetInnerXml(findXmlDoc, "XmlConditionGroup");
                    session.OldGUID = oldGUID;
                    session.OrderByFieldList = String.Empty;
                    session.UserID = userID;
                    reStr = session.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
                }
               
            }
            else
            {
                reStr="ERROR"+errMsg;
            } 
              
            return reStr;
    
        }



        /// <summary>
        /// 点击频查后的的选择外部评测人操作---返回外部评测人
        /// </summary>
        /// <param name="oDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private string CreatCiteExpertEvalorGuid(XmlDocument oDoc, HttpContext context)
        {
            string reStr = "";
            try
            {
                string allExpertEvalorID = XmlOperator.GetInnerText(oDoc, "CurrentCited");
                string userID = XmlOperator.GetInnerXml(oDoc, "UserID");
                string oldGUID = XmlOperator.GetInnerXml(oDoc, "GUID");
                int funcode = int.Parse(XmlOperator.GetInnerXml(oDoc, "SourceGNID"));

                string expertEvalorField = "";
                string totalXml = "";
                string errMsg = "";
                bool result = false;
                // The column to filter on is not fixed: the service maps the function SourceGNID
                // to a column name, which is read from the first row of its result and used for
                // every Like condition.
                result = link.GetEvaluationPaperService().GetEMExportAndSourceFieldRelate(funcode, out totalXml,out errMsg);
                if (result)
                {
                    expertEvalorField = DSXmlConvertor.GetDSFromXml(totalXml).Tables[0].Rows[0]["MapEvalExpertSourceFiled "].ToString();
                }
                else
                {
                    // If the mapping call fails, the method stops here with ERROR plus the service
                    // message and builds no search.
                    reStr = "ERROR"+errMsg;
                    return reStr;
                }
                string[] tempExpertEvalorID = allExpertEvalorID.Split(',');
                XmlConditionBuilder condiBuilder = new XmlConditionBuilder();
                // The loop advances i twice per pass, so only the entries at positions 0, 2, 4 and
                // so on become conditions. With four entries E0 to E3, E0 and E2 are used and both
                // link with AND; with three entries, E0 links with AND and E2 with None.
                for (int i = 0; i < tempExpertEvalorID.Length; i++, i++)
                {
                    if (i < tempExpertEvalorID.Length - 1)
                    {
                        condiBuilder.AppendSelCondition(1, expertEvalorField, EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                        tempExpertEvalorID[i], 1, EnumLinkLogic.AND);
               
                    }
                    else
                    {
                        condiBuilder.AppendSelCondition(1, expertEvalorField, EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                                          tempExpertEvalorID[i], 1, EnumLinkLogic.None);
                    }
                 
                }

                string condition = condiBuilder.GetXmlCondition();
                EMSessionCreator session = new EMSessionCreator();
                // Unlike the company searches, the session's function code is the SourceGNID from
                // the request, the same value used to find the field mapping.
                session.FunCode = funcode;
                EMDataCache.EMClientDataCache ClientCache = new EMDataCache.EMClientDataCache();
                ClientCache.DataCacheContainer = context.Application;
                session.ClientCache = ClientCache;

                XmlDocument findXmlDoc = new XmlDocument();
                findXmlDoc.LoadXml(condition);
                session.FindCondition = XmlOperator.GetInnerXml(findXmlDoc, "XmlConditionGroup");
                session.OldGUID = oldGUID;
                session.OrderByFieldList = String.Empty;
                session.UserID = userID;
                reStr = session.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            }
            catch (Exception ex)
            {
                reStr = "ERROR" + ex.Message.ToString();
            }
            return reStr;

        }


        /// <summary>
        ///  频查外部评测人（以后改为从系统登记提取）
        /// </summary>
        /// <param name="oDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>

        private string GetCiteExpertEvalorRelateAfterGUID(XmlDocument oDoc, HttpContext context)
        {
            string reStr = "";
            string totalXml;
            string errMsg = "";
            //获取当前使用过的员工编号
            bool result =link.GetEvaluationPaperService().GetTestOutSidePerson(out totalXml,out errMsg);
            if (result)
            {
                DataSet CrrrentUsedeEployeeDS = DSXmlConvertor.GetDSFromXml(totalXml);
                result = link.GetEvaluationPaperService().GetTimeLimitExpert(out totalXml,out errMsg);

                if (result)
                {
                    DataSet employeeForEvalDS = DSXmlConvertor.GetDSFromXml(totalXml);
                    reStr = CreateExpertEvalorRelateAfterGUID(employeeForEvalDS, CrrrentUsedeEployeeDS, oDoc, context);
               
                }
                else
                {
                    reStr="ERROR"+errMsg;
                }

            }
            else
            {
                reStr="ERROR"+errMsg;
            }


            return reStr;

        }

        private string CreateExpertEvalorRelateAfterGUID(DataSet employeeForEvalDS,DataSet CrrrentUsedeEployeeDS, XmlDocument oDoc, HttpContext context)
        {
            // Builds one condition list from three sources and returns a search GUID for function
            // 104. It includes the GetTimeLimitExpert employees with Like on 员工编号, excludes
            // employees already used, and excludes those the client listed in
            // CiteExpertRelatPerson. An empty DataSet adds nothing for its part. No exception is
            // caught here, so XML or session errors leave ProcessRequest.
            string reStr = "";
            string userID = XmlOperator.GetInnerXml(oDoc, "UserID");
            string oldGUID = XmlOperator.GetInnerXml(oDoc, "GUID");
           //选中的外部评测人
            string citeExpertRelatPerson = XmlOperator.GetInnerXml(oDoc, "CiteExpertRelatPerson");
       
            XmlConditionBuilder condiBuilder = new XmlConditionBuilder();
            if (!DataSetUtil.IsEmptyRows(employeeForEvalDS))
            {
                int i = 0;
                foreach (DataRow empoyeeForEVal in employeeForEvalDS.Tables[0].Rows)
                {
                    // When a group has several rows, its first condition passes 2 as the first
                    // argument and its last passes 2 as the seventh, with AND between conditions
                    // and None after the last; a single row passes 1 and 1. For rows R0, R1, R2
                    // the calls are R0 (2,…,1,AND), R1 (1,…,1,AND), R2 (1,…,2,None).
                    if (i < employeeForEvalDS.Tables[0].Rows.Count - 1)
                    {
                        if (i == 0)
                        {
                            condiBuilder.AppendSelCondition(2, "员工编号", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                        empoyeeForEVal["员工编号"].ToString(), 1, EnumLinkLogic.AND);
                        }
                        else
                        {
                            condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                        empoyeeForEVal["员工编号"].ToString(), 1, EnumLinkLogic.AND);
                        }
                    }
                    else if (i==0)
                    {
                        condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                      empoyeeForEVal["员工编号"].ToString(), 1, EnumLinkLogic.None); 

                    }
                    else
                    {
                        condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value,
                                      empoyeeForEVal["员工编号"].ToString(), 2, EnumLinkLogic.None); 

                    }
                    i++;
                }
            }
            //当前使用过的员工在后续的选中中需要被隐藏
            if (!DataSetUtil.IsEmptyRows(CrrrentUsedeEployeeDS))
            {
                // The used-employee group follows the same first-and-last argument pattern, with
                // NotEqual in place of Like.
                int i = 0;
                foreach (DataRow empoyeeForEVal in CrrrentUsedeEployeeDS.Tables[0].Rows)
                {
                    if (i < CrrrentUsedeEployeeDS.Tables[0].Rows.Count - 1)
                    {
                        if (i == 0)
                        {
                            condiBuilder.AppendSelCondition(2, "员工编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                        empoyeeForEVal["员工编号"].ToString(), 1, EnumLinkLogic.AND);
                        }
                        else
                        {
                            condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                        empoyeeForEVal["员工编号"].ToString(), 1, EnumLinkLogic.AND);
                        }
                    }
                    else if (i == 0)
                    {
                        condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                    empoyeeForEVal["员工编号"].ToString(), 1, EnumLinkLogic.None);

                    }
                    else
                    {
                        condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                     empoyeeForEVal["员工编号"].ToString(), 2, EnumLinkLogic.None);

                    }
                    i++;
                }
            }
            // Names the client has already picked are excluded one by one; empty pieces from
            // doubled or trailing commas are ignored, so A,,B, adds conditions for A and B only.
            if(!string.IsNullOrEmpty(citeExpertRelatPerson))
            {
                string[] citedExpert=citeExpertRelatPerson.Split(',');
                if (citedExpert.Length > 0)
                {

                    foreach (string citeExpert in citedExpert)
                    {
                        if(!string .IsNullOrEmpty(citeExpert))
                        {
                            condiBuilder.AppendSelCondition(1, "员工编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value,
                                    citeExpert, 1, EnumLinkLogic.None);
                        }
                        
                    }

                }
            
            }
            string condition = condiBuilder.GetXmlCondition();
            EMSessionCreator session = new EMSessionCreator();
            session.FunCode = 104;
            EMDataCache.EMClientDataCache ClientCache = new EMDataCache.EMClientDataCache();
            ClientCache.DataCacheContainer = context.Application;
            session.ClientCache = ClientCache;

            XmlDocument findXmlDoc = new XmlDocument();
            findXmlDoc.LoadXml(condition);
            session.FindCondition = XmlOperator.GetInnerXml(findXmlDoc, "XmlConditionGroup");
            session.OldGUID = oldGUID;
            session.OrderByFieldList = String.Empty;
            session.UserID = userID;
            reStr = session.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            return reStr;
            
        }

        private string StartEvalProj(XmlDocument oDoc)
        {
            // Marks the project as started by passing true to SetEvalProjStatus. Success is
            // reported as 1 rather than OK, and failure as ERROR plus the service message.
            string result = "1";
            string evalProjId = XmlOperator.GetInnerText(oDoc, "EvalProjId");
            string errMsg = "";

            if (link.GetEvaluationPaperService().SetEvalProjStatus(evalProjId, true, out errMsg))
            {
                result = "1";
            }
            else
            {
                result = "ERROR" + errMsg;
            }

            return result;
        }

        private string CreatEvalResult(XmlDocument oDoc)
        {
            // Asks the service to generate the project's results; like StartEvalProj, it answers 1
            // on success and ERROR plus the message otherwise.
            string returnStr = "1";
            string evalProjID = XmlOperator.GetInnerText(oDoc, "EvalProjID");
            string errMsg = "";

            if (link.GetEvaluationPaperService().GenerateProjResult(evalProjID, out errMsg))
            {
                returnStr = "1";
            }
            else
            {
                returnStr = "ERROR" + errMsg;
            }
            return returnStr;
        }


        private string AddQuestion(System.Xml.XmlDocument oDoc, System.Web.HttpApplicationState appliction)
        {
            // Adds the questions in questionList, a comma-separated ID list, to a part's question
            // set cached under appQuestID. The answer is true or false as text, depending on
            // whether the questions were fetched and the cache was saved.
            string reStr = "";
            string totalXml = "";
            string errMsg = ""; 
            string itemQuestionList = XmlOperator.GetInnerText(oDoc, "questionList");
            string appQuestId = XmlOperator.GetInnerText(oDoc, "appQuestID");
            string paperId = XmlOperator.GetInnerText(oDoc, "paperId");             
            string execType = XmlOperator.GetInnerText(oDoc, "execType");   
    
            //验证问题是否已经存在试卷当中
            if (link.GetEvaluationPaperService().CheckPaperQuestionExist(paperId, itemQuestionList, out errMsg))
            {
                return "ERROR" + errMsg;
            }

            //获得缓存数据
            MinoLix.BeldeVex.ApplicationDataSetStore store = new MinoLix.BeldeVex.ApplicationDataSetStore(appQuestId, appliction);
            // store.Load reads the set cached under appQuestID; a null result goes to the
            // replacing branch below.
            DataSet existQuestion = store.Load(out errMsg);
            // Edit mode with a non-empty cache merges into it. Every other case, including edit
            // mode with an empty or missing cache, replaces the cache with only the fetched
            // questions.
            if (existQuestion != null && execType == "edit" && existQuestion.Tables[0].Rows.Count > 0)
            {
                DataTable table = existQuestion.Tables[0];

                // New rows take the part name and share from the first cached row, and their order
                // numbers continue from the last row: if that row has 评测题顺序 5, two added questions
                // get 6 and 7.
                string partName = table.Rows[0]["部分名称"].ToString();
                string partPercent = table.Rows[0]["所占比例"].ToString();
                int order = int.Parse(table.Rows[table.Rows.Count-1]["评测题顺序"].ToString()) + 1;
                // TrimEnd removes trailing commas, so Q1,Q2, is sent as Q1,Q2.
                if (link.GetEvaluationPaperService().GetQuestionsByIds(itemQuestionList.TrimEnd(','), out totalXml, out errMsg))
                {
                    DataSet questions = DSXmlConvertor.GetDSFromXml(totalXml);
                    foreach (DataRow row in questions.Tables[0].Rows)
                    {
                        // A question already cached under the same 评测题编号 is skipped, so resending
                        // a list adds nothing twice; ImportRow copies the fetched row into the
                        // cached table, and that new last row is then filled in.
                        if (existQuestion.Tables[0].Select("评测题编号='" + row["评测题编号"].ToString() + "'").Count()<=0)
                        {
                            table.ImportRow(row);
                            table.Rows[table.Rows.Count - 1]["部分名称"] = partName;
                            table.Rows[table.Rows.Count - 1]["所占比例"] = partPercent;
                            // New questions start with weight 0; SavePartQuestion refuses the part
                            // until the weights add up to 100.
                            table.Rows[table.Rows.Count - 1]["评测题权重"] = 0;
                            table.Rows[table.Rows.Count - 1]["评测题顺序"] = order;
                            order++;
                        }
                    }
                    // Saving replaces the whole cached set under appQuestID with the merged table.
                    if (store.Save(existQuestion, out errMsg))
                    {
                        reStr = "true";
                    }
                    else
                    {
                        reStr = "false";
                    }
                }
                else
                {
                    reStr = "false";
                }
            }
            else
            {
                //获得试题
                DataSet questionDS = new DataSet();
                if (link.GetEvaluationPaperService().GetQuestionsByIds(itemQuestionList.TrimEnd(','), out totalXml, out errMsg))
                {
                    questionDS = DSXmlConvertor.GetDSFromXml(totalXml);
                    // The weight and order columns are added as int; every question starts with
                    // weight 0, and the orders run 1, 2, 3 in the service's row order.
                    questionDS.Tables[0].Columns.Add("评测题权重", typeof(int));
                    questionDS.Tables[0].Columns.Add("评测题顺序", typeof(int));
                    int i = 1;
                    foreach (DataRow row in questionDS.Tables[0].Rows)
                    {
                        row["评测题权重"] = 0;
                        row["评测题顺序"] = i;
                        i++;
                    }
                    // The new set replaces whatever was cached under appQuestID.
                    if (store.Save(questionDS, out errMsg))
                    {
                        reStr = "true";
                    }
                    else
                    {
                        reStr = "false";
                    }
                }
                else
                {
                    reStr = "false";
                }
            }
            return reStr;
        }


        /// <summary>
        /// 保存评测部分到数据库中
        /// </summary>
        /// <param name="oDoc"></param>
        /// <param name="appliction"></param>
        /// <returns></returns>
        private string SavePartQuestion(System.Xml.XmlDocument oDoc, System.Web.HttpApplicationState appliction)
        {
            // Checks the part's cached questions and sends the part with its questions to
            // AddPaperPart as one XML document. The checks run in this order: no cached rows gives
            // nullQuestion, any empty weight gives nullWeight, repeated order numbers give
            // errOrder, and weights that do not sum to 100 give maxMin. The service is called only
            // when all checks pass, and the answer is then OK or ERROR.
            string reStr = "";
            string paperId = XmlOperator.GetInnerText(oDoc, "testID");
            string partID = XmlOperator.GetInnerText(oDoc, "partID");
            string partName = XmlOperator.GetInnerText(oDoc, "partName");
            string partPercent = XmlOperator.GetInnerText(oDoc, "partPercent");
            string userID = XmlOperator.GetInnerText(oDoc, "userID");
            string partOrder = XmlOperator.GetInnerText(oDoc, "partOrder");
            string errMsg = "";

            //获得缓存内评测部分包含题目
            MinoLix.BeldeVex.ApplicationDataSetStore store = new MinoLix.BeldeVex.ApplicationDataSetStore(partID, appliction);
            DataSet questionDs = new DataSet();
            StringBuilder sBuilder = new StringBuilder();
            questionDs = store.Load(out errMsg);
            // A missing cache and an empty first table both lead to nullQuestion.
            if (questionDs != null && questionDs.Tables[0].Rows.Count > 0)
            {
                // Select(u => u) keeps the query deferred, so each later use enumerates the table
                // rows again; the set is not changed in between.
                var questions = questionDs.Tables[0].AsEnumerable().Select(u => u);
                foreach (DataRow dataRow in questions)
                {
                    if (dataRow["评测题权重"] == DBNull.Value) 
                    {
                        return "nullWeight";
                    }
                }
                // Field<int> reads the weights as int; the DBNull check above runs first, so no
                // null weight reaches this sum. Weights 40, 30, 30 sum to 100 and pass.
                int sumWeight =questions.Sum(u => u.Field<int>("评测题权重"));
                int sumCount = questions.Count();
                // Order numbers must be unique: orders 1, 2, 2 give three rows but two distinct
                // values, so errOrder is returned even when the weights total 100.
                int distinctOrder = questions.Select(r => r.Field<int>("评测题顺序")).Distinct().Count();
                if (sumCount != distinctOrder) { return "errOrder"; }
                if (sumWeight != 100) { return "maxMin"; }
                // Part fields from the request and each question's ID, weight and order are
                // written as text in the shape the service reads: root, then Part, then Questions
                // with one Question element for each row.
                sBuilder.Append(String.Format("<root><Part><PaperId>{0}</PaperId>", paperId));
                sBuilder.Append(String.Format("<PartID>{0}</PartID>", partID));
                sBuilder.Append(String.Format("<UserId>{0}</UserId>", userID));
                sBuilder.Append(String.Format("<PartName>{0}</PartName>", partName));
                sBuilder.Append(String.Format("<PartWeight>{0}</PartWeight>", partPercent));
                sBuilder.Append(String.Format("<PartOrder>{0}</PartOrder>", partOrder));
                sBuilder.Append("<Questions>");
                foreach (DataRow dataRow in questions)
                {
                    sBuilder.Append(String.Format("<Question><QuestionId>{0}</QuestionId><QuestionWeight>{1}</QuestionWeight><QuestionSort>{2}</QuestionSort></Question>",
                       dataRow.Field<string>("评测题编号").ToString(), dataRow.Field<int>("评测题权重"), dataRow.Field<int>("评测题顺序")));
                }
                sBuilder.Append("</Questions>");
                sBuilder.Append("</Part></root>");
                if (link.GetEvaluationPaperService().AddPaperPart(sBuilder.ToString(), out errMsg))
                {
                    reStr = "OK";
                }
                else
                {
                    reStr = "ERROR";
                }
            }
            else
            {
                reStr = "nullQuestion";
            }
            return reStr;
        }
        /// <summary>
        /// 修改评测部分
        /// </summary>
        /// <param name="oDoc"></param>
        /// <param name="appliction"></param>
        /// <returns></returns>
        private string ModifyPartQuestion(System.Xml.XmlDocument oDoc, System.Web.HttpApplicationState appliction)
        {
            // Runs the same checks as SavePartQuestion on the part's cached questions, but checks
            // order uniqueness before the weight sum, and sends UserId and PartWeight empty to
            // UpdatePartQuestions.
            string reStr = "";
            string errMsg = "";
            string paperId = XmlOperator.GetInnerText(oDoc, "testID");
            string partID = XmlOperator.GetInnerText(oDoc, "partID");
            string partName = XmlOperator.GetInnerText(oDoc, "partName");

            MinoLix.BeldeVex.ApplicationDataSetStore store = new MinoLix.BeldeVex.ApplicationDataSetStore(partID, appliction);
            DataSet questionDs = new DataSet();
            StringBuilder sBuilder = new StringBuilder();
            questionDs = store.Load(out errMsg);
            if (questionDs != null && questionDs.Tables[0].Rows.Count > 0)
            {
                var questions = questionDs.Tables[0].AsEnumerable().Select(u => u);
                foreach (DataRow dataRow in questions)
                {
                    if (dataRow["评测题权重"] == DBNull.Value) 
                    {
                        return "nullWeight";
                    }
                }
                int sumCount = questions.Count();
                int distinctOrder = questions.Select(r => r.Field<int>("评测题顺序")).Distinct().Count();
                if (sumCount != distinctOrder) { return "errOrder"; }
                int sumWeight =questions.Sum(u => u.Field<int>("评测题权重"));
                // A weight total other than 100 sets maxMin and skips the service call below,
                // although the XML is still built.
                if (sumWeight != 100) { reStr = "maxMin"; }
                sBuilder.Append(String.Format("<root><Part><PaperId>{0}</PaperId>", paperId));
                sBuilder.Append(String.Format("<PartID>{0}</PartID>", partID));
                sBuilder.Append(String.Format("<UserId>{0}</UserId>", ""));
                sBuilder.Append(String.Format("<PartName>{0}</PartName>", partName));
                sBuilder.Append(String.Format("<PartWeight>{0}</PartWeight>", ""));
                sBuilder.Append("<Questions>");
                foreach (DataRow dataRow in questions)
                {
                    sBuilder.Append(String.Format("<Question><QuestionId>{0}</QuestionId><QuestionWeight>{1}</QuestionWeight><QuestionSort>{2}</QuestionSort></Question>",
                       dataRow.Field<string>("评测题编号").ToString(), dataRow.Field<int>("评测题权重"), dataRow.Field<int>("评测题顺序")));
                }
                sBuilder.Append("</Questions>");
                sBuilder.Append("</Part></root>");
            }
            else
            {
                reStr = "nullQuestion";
            }
            // reStr is still empty only when every check passed, which is the condition for
            // calling the service.
            if (string.IsNullOrEmpty(reStr))
            {
                bool result = link.GetEvaluationPaperService().UpdatePartQuestions(sBuilder.ToString(), out errMsg);
                // The loaded set is saved back to the cache after the update whatever the service
                // returned; the answer still comes from the update alone, OK or ERROR.
                store.Save(questionDs, out errMsg);
                if (result)
                {
                    reStr = "OK";
                }
                else
                {
                    reStr = "ERROR";
                }
            }
            return reStr;
        }
        /// <summary>
        /// 删除评测部分
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        private string DeletePartQuestion(System.Xml.XmlDocument oDoc)
        {
            // Deletes a part with its questions, then runs UpdatePaperStatus on the same request
            // document, so the request must also carry PaperID and TotalWeight for the status
            // step. It answers OK only when both steps succeed and ERROR when the deletion fails.
            // It answers with an empty string when the deletion succeeds but the status step does
            // not, which includes a TotalWeight outside 0 to 100.
            string reStr = "";
            string errMsg = ""; 
            string paperId = XmlOperator.GetInnerText(oDoc, "PaperID");
            string partId = XmlOperator.GetInnerText(oDoc, "PartID");
            string tempTotalWeight = XmlOperator.GetInnerText(oDoc, "TotalWeight");

            if (link.GetEvaluationPaperService().DeletePartAndQuestion(paperId, partId, out errMsg))
            {
                string isOk = UpdatePaperStatus(oDoc);
                if (isOk == "OK")
                {
                    reStr = "OK";
                }
            }
            else
            {
                reStr = "ERROR";
            }
            return reStr;
        }
        /// <summary>
        /// 刷新评测部分Grid
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        private string RefreshPartGrid(System.Xml.XmlDocument oDoc)
        {
            // Fetches all parts of the paper and renders them as a read-only grid keyed on 部分编号,
            // with the paper name and entry person columns hidden. When the service call fails it
            // returns null instead of markup.
            string reStr = "";
            string totalXml = "";
            string errMsg = ""; 
            int width = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "width"));
            int height = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "height"));
            string paperId = XmlOperator.GetInnerText(oDoc, "testID");

            DataSet partDs = new DataSet();
            if (link.GetEvaluationPaperService().GetPartsByPaperId(paperId, out totalXml, out errMsg))
            {
                partDs = DSXmlConvertor.GetDSFromXml(totalXml);
                EMGrid grid = new EMGrid();
                grid.ID = "testPart";
                grid.SourceData = partDs;
                grid.Width = width;
                grid.ContentHeight = height;
                grid.IsEditGrid = false;
                grid.ClientInstanceName = "testPart";
                grid.KeyFieldName = "部分编号";

                // All settings, including the hidden columns, are assigned before Create is called
                // and the markup is taken.
                grid.ControlHeadStyleSet["评测卷名称"].Visible = false;
                grid.ControlHeadStyleSet["录入人姓名"].Visible = false;

                grid.Create();
                return grid.GetContentTableHtml();
            }
            return null;
        }
        /// <summary>
        /// 部分修改保存
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private string UpdatePartWeight(System.Xml.XmlDocument doc)
        {
            // Removes the MainName and PaperId elements from the request and passes the remaining
            // XML, the part updates, to the service together with the paper ID. Both elements must
            // be direct children of the document's first node, since XmlNode.RemoveChild throws
            // ArgumentException for a node that is not its child. The request document is changed
            // in place, and nothing reads it afterwards. Answers OK or ERROR.
            string reStr = "";
            string errMsg = "";
            XmlNode mainNode = doc.GetElementsByTagName("MainName")[0];
            doc.FirstChild.RemoveChild(mainNode);
            string paperId = XmlOperator.GetInnerText(doc, "PaperId");
            XmlNode paperNode = doc.GetElementsByTagName("PaperId")[0];
            doc.FirstChild.RemoveChild(paperNode);
            if (link.GetEvaluationPaperService().UpdatePart(paperId, doc.InnerXml, out errMsg))
            {
                return "OK";
            }
            return "ERROR";
        }

        private string SendRemindMsg(System.Xml.XmlDocument doc)
        {
            // Asks the service to send a reminder for the project on behalf of UserId; answers OK,
            // or ERROR with the service message.
            string reStr = "";
            string evalProjId = XmlOperator.GetInnerText(doc, "EvalProjId");
            string userId = XmlOperator.GetInnerText(doc, "UserId");
            string errMsg = "";

            if (link.GetEvaluationPaperService().SendRemindMsg(evalProjId, userId, out errMsg))
            {
                return "OK";
            }
            return "ERROR"+errMsg;
        }

        private string AddQuestionResult(System.Xml.XmlDocument oDoc)
        {
            // Stores one evaluator's answers: the question element's text is wrapped in a root
            // element and sent with the test, target and timing data to UpdateTestResult. The
            // service's error text is not passed on; the answer is OK or ERROR.
            string reStr = "";

            string userId = XmlOperator.GetInnerText(oDoc, "userID");
            string question = XmlOperator.GetInnerText(oDoc, "question");
            string testId = XmlOperator.GetInnerText(oDoc, "testID");
            string testObj = XmlOperator.GetInnerText(oDoc, "testObj");
            string testRelation = XmlOperator.GetInnerText(oDoc, "testRelation");
            // testCount and startTime go through Convert, so text that cannot be converted throws
            // FormatException, and nothing here catches it.
            int testCount = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "testCount"));
            string testObjName = XmlOperator.GetInnerText(oDoc, "testObjName");
            string itemID = XmlOperator.GetInnerText(oDoc, "itemID");
            DateTime startTime = Convert.ToDateTime(XmlOperator.GetInnerText(oDoc, "startTime"));
            string errorInfo = "";

            if (link.GetEvaluationPaperService().UpdateTestResult(itemID, testId, userId, testObj, testRelation, testCount, testObjName, startTime, "<root>" + question + "</root>", out errorInfo))
            {
                reStr = "OK";
            }
            else
            {
                reStr = "ERROR";
            }
            return reStr;
        }


        private string GetEvalExecId(System.Xml.XmlDocument doc)
        {
            // Looks up the result record for a project, paper and target and returns its ID
            // directly, so a successful answer is the bare ID and a failure starts with ERROR.
            string result = "";
            string errMsg = "";
            string evalProjId = XmlOperator.GetInnerText(doc, "EvalProjId");
            string paperId = XmlOperator.GetInnerText(doc, "PaperId");
            string targetId = XmlOperator.GetInnerText(doc, "TargetId");

            if (link.GetEvaluationPaperService().GetEvalResultId(evalProjId, paperId, targetId, out result, out errMsg))
            {
                return result;
            }
            return "ERROR" + errMsg;
        }

        private string IsExecStartUpProject(System.Xml.XmlDocument doc)
        {
            // Returns True when GetEnabledProject succeeds for the project; otherwise it returns
            // the service's message as it is, with no ERROR prefix.
            string projectID = XmlOperator.GetInnerText(doc, "projectID");
            string errMsg = "";
            if (link.GetEvaluationPaperService().GetEnabledProject(projectID, out errMsg))
            {
                return true.ToString();
            }
            return errMsg;
        }

        private string deleteLockReviewPaper(System.Xml.XmlDocument doc)
        {
            // Asks the service to delete the review lock for the given test and execution IDs;
            // success answers OK.
            string errMsg = "";
            string testID = XmlOperator.GetInnerText(doc, "testID");
            string execID = XmlOperator.GetInnerText(doc, "ExecID");
            if (link.GetEvaluationPaperService().DeleteLockForReview(testID,execID,out errMsg))
            {
                return "OK";
            }
            return "errMsg";
        }
        #endregion



    }
}

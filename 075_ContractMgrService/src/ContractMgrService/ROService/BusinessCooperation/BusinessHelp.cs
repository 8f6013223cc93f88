/*
 * Handles business help requests in 业务协作办理表. A request is opened for a handler, the handler
 * agrees, resolves or sends it back, and rows can be deleted. Each write that affects rows adds or
 * removes a reminder through BaseRemind. GetCooperationRecord loads cooperationHistory, which
 * CurrentIsExecutor and DeleteCooperationRecord read, so it must run first. The three write
 * methods turn any exception into a false result instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.RemindServer;
namespace ContractMgrService.ROService.BusinessCooperation
{
    public class BusinessHelp:BusinessBase
    {
        /// <summary>
        /// Hands the received XML to BusinessBase; xmlDocument, sourceID, funCode and the user
        /// fields used below are inherited from it.
        /// </summary>
        public BusinessHelp(string receivedXML)
            :base(receivedXML)
        {
        }
 
        public override bool ApplyForCooperation()
        {
            try
            {
                // Each request gets a new GUID as its 编号, which later responses and deletes refer
                // to.
                string id = Guid.NewGuid().ToString();
                string currentSubject = XmlOperator.GetInnerText(xmlDocument, "CooSubject");
                string currentExecutor = XmlOperator.GetInnerText(xmlDocument, "Executor");
                string currentExecutorName = XmlOperator.GetInnerText(xmlDocument, "ExecutorName");
                string coopType = XmlOperator.GetInnerText(xmlDocument, "CooType");
                string sql = @"INSERT INTO 业务协作办理表(编号, 来源编号, 功能编号, 协作事项, 经办人编码, 登记日期, 解决日期, 是否同意, 是否解决, 经办日志, 责任人, 双方确认, 备注, 协作审批状态, 协助类型,经办人姓名,责任人姓名) "+
                            @" VALUES (@编号,@来源编号,@功能编号,@协作事项,@经办人编码,@登记日期,@解决日期,@是否同意,@是否解决,@经办日志,@责任人,@双方确认,@备注,@协作审批状态,@协助类型,@经办人姓名,@责任人姓名)";
                // This local list is separate from the inherited tempParamList that the query
                // methods use.
                EMParameterList tempParamList = new EMParameterList();
                tempParamList.Add("@编号", id);
                tempParamList.Add("@来源编号", sourceID);
                tempParamList.Add("@功能编号", funCode);
                tempParamList.Add("@协作事项", currentSubject);
                tempParamList.Add("@经办人编码", currentExecutor);
                // A new request starts unagreed and unresolved, with no resolve date and an empty
                // log, remark and approval state.
                tempParamList.Add("@登记日期", DateTime.Now);
                tempParamList.Add("@解决日期", DBNull.Value);
                tempParamList.Add("@是否同意", false);
                tempParamList.Add("@是否解决", false);
                tempParamList.Add("@经办日志", string.Empty);
                tempParamList.Add("@责任人", currentUserID);
                tempParamList.Add("@双方确认", false);
                tempParamList.Add("@备注", string.Empty);
                tempParamList.Add("@协作审批状态", string.Empty);
                tempParamList.Add("@协助类型", coopType);
                tempParamList.Add("@经办人姓名", currentExecutorName);
                tempParamList.Add("@责任人姓名", currentUserName);
                int result = tempinf.ExecuteNonQuery(CommandType.Text, sql, tempParamList);
                if (result > 0)
                {
                    BaseRemind remind = new BaseRemind();
                    DBUlity dbRead = new DBUlity();
                    string[] currentExecutorArry = new string[] { currentExecutor };
                    // The request type from CooType also serves as the reminder type, and only the
                    // one named handler is reminded.
                    remind.AddRemind(currentSubject, sourceID, funCode, currentExecutorArry, currentUserID, coopType, false);
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public override bool ResponseCooperation()
        {
            try
            {
                // Response has the form "id,result,msg"; fewer than three parts throws here and
                // ends in false. For example, "X,agree,Solve" sets agreed and resolved with the
                // current time. "X,agree,Later" agrees without resolving. Any result other than
                // "agree" leaves both flags false and the date null.
                string[] sendBack = XmlOperator.GetInnerText(xmlDocument, "Response").Split(',');
                string id = sendBack[0];
                string result = sendBack[1];
                string msg = sendBack[2];
                bool isAgree = false;
                bool isResolved = false;
                DateTime? solveDate = null;
                if (result == "agree")
                {
                    isAgree = true;
                    if (msg == "Solve")
                    {
                        isResolved = true;
                        solveDate = DateTime.Now;
                    }
                }
                string sql = @"update 业务协作办理表 set 是否同意=@是否同意,是否解决=@是否解决,解决日期=@解决日期 where 编号=@编号";
                EMParameterList tempParamList = new EMParameterList();
                tempParamList.Add("@是否同意", isAgree);
                tempParamList.Add("@是否解决", isResolved);
                tempParamList.Add("@解决日期", solveDate);
                tempParamList.Add("@编号", id);
                int resultNumber = tempinf.ExecuteNonQuery(CommandType.Text, sql, tempParamList);
                // A resolved request stops here. Any other outcome, agreed or sent back, reminds
                // the group to handle it again.
                if (resultNumber > 0&&(!isResolved))
                {
                    // GroupInfo entries look like "E01(name)". The text before the first '(' is
                    // kept as the ID, and an entry without '(' is kept whole.
                    string[] groupInfomation = XmlOperator.GetInnerText(xmlDocument, "GroupInfo").Split(',');
                    int executorNumber = groupInfomation.Length;
                    string[] currentExecutorArry = new string[executorNumber];
                    for (int i = 0; i < executorNumber; i++)
                    {
                        currentExecutorArry[i] = groupInfomation[i].Split('(')[0];
                    }
                    BaseRemind remind = new BaseRemind();
                    DBUlity dbRead = new DBUlity();
                    // The source ID is read back from the updated row rather than taken from
                    // sourceID.
                    string sourceId= dbRead.GetFieldAccordId<string, string>("编号", id, "业务协作办理表", "来源编号");
                    // The reminder text is dbRead.mainBodyFieldValue, read after
                    // GetMainBodyFieldValue runs for this source.
                    dbRead.GetMainBodyFieldValue(funCode, sourceId);
                    remind.AddRemind(dbRead.mainBodyFieldValue, sourceId, funCode, currentExecutorArry, currentUserID, "重新办理", false);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        public override bool DeleteCooperationRecord()
        {
            try
            {
                string code = XmlOperator.GetInnerText(xmlDocument, "Code");
                // Looks up the row in the loaded cooperationHistory to find its handler. A code
                // not loaded there makes deleteRows[0] throw, and the method returns false.
                DataRow[] deleteRows = cooperationHistory.Tables[0].Select("编号='" + code.Replace("'", "''") + "'");
                string executorID = deleteRows[0]["经办人编码"].ToString();
                // The source and function conditions limit the delete to this source's rows.
                string sql = "delete 业务协作办理表 where 编号=@编号 AND 来源编号=@来源编号 AND 功能编号=@功能编号";
                EMParameterList tempParamList = new EMParameterList();
                tempParamList.Add("@编号", code);
                tempParamList.Add("@来源编号", sourceID);
                tempParamList.Add("@功能编号", funCode);
                int result = tempinf.ExecuteNonQuery(CommandType.Text, sql, tempParamList);
                if (result > 0)
                {
                    BaseRemind remind = new BaseRemind();
                    DBUlity dbRead = new DBUlity();
                    dbRead.GetMainBodyFieldValue(funCode, sourceID);
                    // Removes only the deleted row's handler reminder, under the 业务协作 type.
                    remind.RemoveRemind(sourceID, funCode, new string[] { executorID }, currentUserID, "业务协作");
                }
                return result == 0 ? false : true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool CurrentIsExecutor()
        {
            tempParamList.Clear();
            // The cached rows are checked first. When none are loaded for this source and
            // function, no query runs and the answer is false.
            DataRow[] dr = cooperationHistory.Tables[0].Select("来源编号='" + sourceID + "' AND 功能编号='" + funCode + "'");
            if (dr.Length == 0)
            {
                return false;
            }
            else
            {
                tempParamList.Add("@来源编号", sourceID);
                tempParamList.Add("@功能编号", funCode);
                // Counts rows where the current user is the handler; any count above zero means
                // the user is an executor.
                tempParamList.Add("@经办人编码", currentUserID);
                string selectSql = MinoLix.Util.Str.SqlUtil.GetSelSql("COUNT(*)", "业务协作办理表", "来源编号=@来源编号 AND 功能编号=@功能编号 AND 经办人编码=@经办人编码");
                int statues = int.Parse(tempinf.ExecuteScalar(CommandType.Text, selectSql, tempParamList).ToString());
                return statues==0?false:true;
            }
        }
        public override string GenerateButton()
        {
            string title = string.Empty;
            string msg = string.Empty;
            string title1 = string.Empty;
            string msg1 = string.Empty;
            string title2 = string.Empty;
            string msg2 = string.Empty;
            string title3 = string.Empty;
            string msg3 = string.Empty;
            string title4 = string.Empty;
            string msg4 = string.Empty;
            string title5 = string.Empty;
            string msg5 = string.Empty;
            TranslateUI(102, out title, out msg);
            TranslateUI(106, out title1, out msg1);
            TranslateUI(111, out title2, out msg2);
            TranslateUI(124, out title3, out msg3);
            TranslateUI(131, out title4, out msg4);
            TranslateUI(132, out title5, out msg5);
            StringBuilder methodButtonHtmlBuilder = new StringBuilder();     
            // deleteStatus starts true and becomes false for anyone who is not the principal;
            // approveStatus becomes true only for an executor.
            bool deleteStatus=true;
            bool approveStatus = false;
            // Both checks run before any button is built, and CurrentIsExecutor may query the
            // database.
            bool principal = CurrentUserIsPrincipal();
            bool executor = CurrentIsExecutor();
            // The principal also gets Add and HelpCoordination.
            if (principal)
            {
                methodButtonHtmlBuilder.Append(GenerateSingleButton("btnAdd", "Add()",
                                                        title, msg, "add"));
                methodButtonHtmlBuilder.Append(GenerateSingleButton("btnHelpCoordination", "HelpCoordination()",
                                                        title1, msg1, "coordination"));
            }
            else 
            {
                deleteStatus = false;
            }
            if(executor)
            {
                approveStatus = true;
            }
            // Delete, Pass and Back are appended for every user, with the flags above as their
            // last argument; Close gets no flag.
            methodButtonHtmlBuilder.Append(GenerateSingleButton("btnDelete", "Delete()",
                                                        title2, msg2, "hardball",deleteStatus));
            methodButtonHtmlBuilder.Append(GenerateSingleButton("btnDelete", "Pass()",
                                                        title4, msg4, "pass",approveStatus));
            methodButtonHtmlBuilder.Append(GenerateSingleButton("btnDelete", "Back()",
                                                        title5, msg5, "back",approveStatus));
            methodButtonHtmlBuilder.Append(GenerateSingleButton("btnClose", "Close()",
                                                        title3, msg3, "close"));                                           
            return methodButtonHtmlBuilder.ToString();
        }

        public override DataSet GetCooperationRecord()
        {
            tempParamList.Clear();
            tempParamList.Add("@来源编号",sourceID);
            tempParamList.Add("@功能编号",funCode);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "业务协作办理表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            // The result is cached in cooperationHistory for CurrentIsExecutor and
            // DeleteCooperationRecord.
            cooperationHistory = tempinf.GetDBDataSet(sql,tempParamList);
            return cooperationHistory;
        }

        public override DataSet GetCooperationRecordToDisplay()
        {
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);
              // Reads every column of the display view for the same source and function, without
              // touching cooperationHistory.
              string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "业务协作办理视图", "来源编号=@来源编号 AND 功能编号=@功能编号");
       
            DataSet ds = tempinf.GetDBDataSet(sql, tempParamList);
            return ds;
        }
    }
}

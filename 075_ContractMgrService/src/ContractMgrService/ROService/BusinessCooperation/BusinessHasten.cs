/*
 * Records business hastening requests for one source record and function code, and builds the
 * matching page state. Hasten first checks that every named handler still has a pending approval
 * or review item. It then appends one row per handler to the inherited cooperationHistory table,
 * saves the rows through a SqlDataAdapter and sends a single reminder that covers all handlers.
 * GetCooperationRecord fills cooperationHistory, and Hasten, GenerateButton and
 * DeleteCooperationRecord all read it, so GetCooperationRecord has to run before them. The query
 * methods clear and refill the shared tempParamList.
 */
using System.Data.SqlClient;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using System;
using System.Data;
using System.Text;
using ContractMgrService.ROService.RemindServer;

namespace ContractMgrService.ROService.BusinessCooperation
{
    public class BusinessHasten : BusinessBase
    {
        /// <summary>
        /// The received XML goes to BusinessBase; xmlDocument, sourceID, funCode, currentUserID and
        /// the other unqualified members used below are inherited from it.
        /// </summary>
        public BusinessHasten(string receivedXML)
            :base(receivedXML)
        {
        }

        /// <summary>
        /// 业务催办
        /// </summary>
        /// <returns></returns>
        private bool Hasten()
        {
            // Nothing is written when any handler has no pending item to urge;
            // HastenQualifiactionValidate makes that decision.
            if (!HastenQualifiactionValidate())
            {
                return false;
            }
            DBUlity dbRead = new DBUlity();
            // 员工编号 and 承办人姓名 are parallel comma lists matched by position, e.g. "E1,E2" with
            // "N1,N2". The name list needs at least as many entries as the ID list, or the
            // indexing in the loop goes out of range.
            string[] currentExecutorArry = XmlOperator.GetInnerText(xmlDocument, "员工编号").Split(',');
            string[] currentExecutorArryName = XmlOperator.GetInnerText(xmlDocument, "承办人姓名").Split(',');
            string currentSubject = XmlOperator.GetInnerText(xmlDocument, "Subject");
            string hastenType = XmlOperator.GetInnerText(xmlDocument, "HastenType");
            // The module name is looked up in sysModuleList by funCode and stored in each row as
            // its source type.
            string sourceType = dbRead.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
            SqlDataAdapter tempDA = (SqlDataAdapter)tempinf.GetDBDataAdapter();
            // The command builder derives the INSERT that Update needs from the adapter's SELECT
            // on 业务催办表.
            SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(tempDA);
            // The always-false condition returns no rows, because the builder only needs the table
            // schema.
            string sql = @"select * from 业务催办表 where 1<>1";
            tempDA.SelectCommand = (SqlCommand)tempinf.GetDbCommand(sql, tempParamList);
            int executeCount = currentExecutorArry.Length;
            for (int i = 0; i < executeCount; i++)
            {
                // New rows go into the already loaded cooperationHistory table, so its first table
                // must carry the 业务催办表 columns, which GetCooperationRecord provides.
                DataRow newRow = cooperationHistory.Tables[0].NewRow();
                newRow["编号"] = Guid.NewGuid();
                newRow["来源编号"] = sourceID;
                newRow["来源类型"] = sourceType;
                newRow["功能编号"] = funCode;
                newRow["承办人编号"] = currentExecutorArry[i];
                newRow["承办人姓名"] = currentExecutorArryName[i];
                newRow["催办主题"] = currentSubject;
                newRow["催办类型"] = hastenType;
                newRow["责任人"] = currentUserID;
                // The registration date is stored as the string form of the local time.
                newRow["登记日期"] = DateTime.Now.ToString();
                newRow["是否已阅"] = false;
                cooperationHistory.Tables[0].Rows.Add(newRow);
            }
            // Update issues an INSERT for each added row and returns the number of rows affected,
            // e.g. 2 for two handlers.
            int resultExcute = tempDA.Update(cooperationHistory);
            if (resultExcute > 0)
            {
                // One reminder covers every handler in currentExecutorArry and uses the hasten
                // subject as its text.
                BaseRemind remind = new BaseRemind();
                dbRead.GetMainBodyFieldValue(funCode, sourceID);
                remind.AddRemind(currentSubject, sourceID, funCode, currentExecutorArry, currentUserID, "业务催办", false);
            }
            // A zero count means nothing was saved, and the caller receives false.
            if (resultExcute == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// For this cooperation type, applying means hastening, so the whole request goes through
        /// Hasten.
        /// </summary>
        public override bool ApplyForCooperation()
        {
            return Hasten();
        }
        /// <summary>
        /// 不进行配置 业务董总确认，故都返回true，系统能按一个环节自动流转
        /// </summary>
        /// <returns></returns>
        public override bool ResponseCooperation()
        {
            return true;
        }
        /// <summary>
        /// 催办的合法性验证
        /// </summary>
        /// <returns></returns>
        public bool HastenQualifiactionValidate()
        {
            // Each handler in the 员工编号 list must have at least one open item of the given kind.
            // The loop stops at the first handler with none and returns false. A HastenType that
            // is neither 审批会签 nor 业务审核 runs no query and returns true.
            int recordNumber = 0;
            bool result = true;
            string[] currentExecutorArry = XmlOperator.GetInnerText(xmlDocument, "员工编号").Split(',');
            string hastenType = XmlOperator.GetInnerText(xmlDocument, "HastenType");//催办类型
            int executeCount = currentExecutorArry.Length;
            // This local array hides the inherited tempParamList, so the shared list stays as it
            // was; each handler gets its own parameter list.
            EMParameterList[] tempParamList = new EMParameterList[executeCount];
            if (hastenType.Equals("审批会签"))
            {
                for (int i = 0; i < executeCount; i++)
                {
                    tempParamList[i] = new EMParameterList();
                    tempParamList[i].Add("@来源编号", sourceID);
                    tempParamList[i].Add("@功能编号", funCode);
                    // Only approval records still marked 未处理 count. For example, with handlers
                    // "A,B" where B has no such record, the method returns false.
                    tempParamList[i].Add("@审批结果", "未处理");
                    tempParamList[i].Add("@审批人编号", currentExecutorArry[i]);
                    string selectSql = MinoLix.Util.Str.SqlUtil.GetSelSql("COUNT(*)", "审批记录表", "来源编号=@来源编号 AND 功能编号=@功能编号 AND 审批结果=@审批结果 AND 审批人编号=@审批人编号");
                    recordNumber = int.Parse(tempinf.ExecuteScalar(CommandType.Text, selectSql, tempParamList[i]).ToString());
                    if (recordNumber==0)
                    {
                        result = false;
                        break;
                    }
                }

            }
            if (hastenType.Equals("业务审核"))//催办目前分两类：审批会签和业务审核
            {
                for (int i=0;i<executeCount;i++)
                {
                    tempParamList[i] = new EMParameterList();
                    tempParamList[i].Add("@来源编号", sourceID);
                    tempParamList[i].Add("@功能编号", funCode);
                    tempParamList[i].Add("@审核人编号", currentExecutorArry[i]);
                    // For reviews, a record whose 审核时间 is still null is the open one.
                    string selectSql = MinoLix.Util.Str.SqlUtil.GetSelSql("COUNT(*)", "审核记录表", "来源编号=@来源编号 AND 功能编号=@功能编号 AND 审核时间 IS NULL AND 审核人编号=@审核人编号");
                    recordNumber =int.Parse(tempinf.ExecuteScalar(CommandType.Text, selectSql, tempParamList[i]).ToString());
                    if (recordNumber==0)
                    {
                        result = false;
                        break;
                    }
                } 
            }
            return result;

        }

        /// <summary>
        /// 根据身份获取页面操作按钮权限
        /// </summary>
        /// <returns></returns>
        public override int PeopdomToClick()
        {
            bool isPrincipal=CurrentUserIsPrincipal();//判断承办负责人
            // Returns 1 for the principal or for a user ID exactly equal to "Admin" (the
            // comparison is case-sensitive), otherwise 0.
            if (isPrincipal ||currentUserID.Equals("Admin"))//管理员具有同样的权限
            {
                return 1;
            }
            else
            {
                return 0;
            }
            
        }
        /// <summary>
        ///判断当前登陆人是否为执行人
        /// </summary>
        /// <returns></returns>
        public override bool CurrentIsExecutor()
        {
            // Every user counts as an executor for hastening.
            return true;
        }
        /// <summary>
        /// 获取PageHelper的html串
        /// </summary>
        /// <returns>html</returns>
        public override string GenerateButton()
        {
            string title = string.Empty;
            string msg = string.Empty;
            string title1 = string.Empty;
            string msg1 = string.Empty;
            string title3 = string.Empty;
            string msg3 = string.Empty;
            // The numbers select the localized title and message for the Add, Delete and Close
            // buttons.
            TranslateUI(102, out title, out msg);
            TranslateUI(106, out title1, out msg1);
            TranslateUI(124, out title3, out msg3);
            StringBuilder methodButtonHtmlBuilder = new StringBuilder();           
            bool principal = CurrentUserIsPrincipal();
            // Only the principal gets Add and Delete. deleteStatus turns true only when
            // cooperationHistory already holds hasten rows.
            if (principal)
            {
                bool deleteStatus = false;
                methodButtonHtmlBuilder.Append(GenerateSingleButton("btnAdd", "Add()",
                                                        title, msg, "add"));
                if (cooperationHistory.Tables[0].Rows.Count > 0)
                {
                    deleteStatus = true;
                }
                methodButtonHtmlBuilder.Append(GenerateSingleButton("btnDelete", "Delete()",
                                                        title1, msg1, "delete", deleteStatus));
            }
            // Close is appended for every user.
            methodButtonHtmlBuilder.Append(GenerateSingleButton("btnClose", "Close()",
                                                        title3, msg3, "close"));
            return methodButtonHtmlBuilder.ToString();
        }
        /// <summary>
        /// 删除测试后续处理
        /// </summary>
        /// <returns>删除成功返回 true,失败返回false</returns>
        public override bool DeleteCooperationRecord()
        {
            try
            {
                // Code is the 編号 of the row to delete. Doubling single quotes keeps it a literal
                // inside the DataTable filter.
                string code = XmlOperator.GetInnerText(xmlDocument, "Code");
                DataRow[] deleteRows = cooperationHistory.Tables[0].Select("编号='" + code.Replace("'", "''") + "'");
                // When no loaded row matches, this index throws, and the catch turns that into
                // false.
                string executorID = deleteRows[0]["承办人编号"].ToString();
                // The source and function conditions stop a code from another source from deleting
                // anything.
                string sql = "delete 业务催办表 where 编号=@编号 AND 来源编号=@来源编号 AND 功能编号=@功能编号";
                EMParameterList deleteParamList = new EMParameterList();
                deleteParamList.Add("@编号", code);
                deleteParamList.Add("@来源编号", sourceID);
                deleteParamList.Add("@功能编号", funCode);
                int result = tempinf.ExecuteNonQuery(CommandType.Text, sql, deleteParamList);
                if (result > 0)
                {
                    BaseRemind remind = new BaseRemind();
                    // Only the reminder for the deleted row's handler is removed.
                    remind.RemoveRemind(sourceID, funCode, new string[] { executorID }, currentUserID, "业务催办");
                }
                return result == 0 ? false : true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override DataSet GetCooperationRecord()
        {
            // The shared parameter list is cleared first because every query method reuses the
            // same list.
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "业务催办表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            // The result is stored in cooperationHistory for Hasten, GenerateButton and
            // DeleteCooperationRecord.
            cooperationHistory = tempinf.GetDBDataSet(sql, tempParamList);
            return cooperationHistory;
        }

        public override DataSet GetCooperationRecordToDisplay()
        {
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);
           // Reads from the display view, which adds 责任人姓名; cooperationHistory is left unchanged.
           string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("编号,来源类型,承办人编号,承办人姓名,催办主题,催办类型,责任人,登记日期,责任人姓名", "业务催办视图", "来源编号=@来源编号 AND 功能编号=@功能编号");
            return tempinf.GetDBDataSet(sql, tempParamList);
        }
    }
}

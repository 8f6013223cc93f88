/*
 * Manages business assistance for one source record and function: the current user asks colleagues
 * for help, a helper answers, and a request can be deleted. A request writes rows to 业务协助表 and
 * grants each helper a 修改 or 补充 permission in 业务协助权限表 inside one SQL transaction. The transaction
 * commits only when both writes report affected rows, and reminders change only after the commit.
 * Answering marks the helper's pending row as done and removes their permission.
 * cooperationHistory holds the loaded 业务协助表 rows, which GetCooperationRecord fills and the add,
 * answer and delete paths edit in place. The shared tempParamList is cleared and refilled by
 * several steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.RemindServer;

namespace ContractMgrService.ROService.BusinessCooperation
{
    // 【业务协助】类
    public class BusinessAssistance : BusinessBase
    {
        /// <summary>
        /// Set from the Peopdom element by AddPeopdomRecord; the exact text 补充 selects the
        /// supplement flag, and any other value selects 修改.
        /// </summary>
        private string peopdom;                     // 权限类型（修改、补充）
        /// <summary>
        /// Set only by ModifyPeopdom, from the 承办人编号 of the record named in the No element.
        /// </summary>
        private string undertakerID;                // 承办人编号
        private string subject;                     // 协助主题
        /// <summary>
        /// Filled once in the constructor with every permission row for this source and function.
        /// RemovePeopdomRecord deletes from it and writes it back, so rows that AddPeopdomRecord
        /// inserts later are not in it.
        /// </summary>
        private DataSet peopdomDataSet;             // 协助权限表的数据集
        // 【方法】：【构造函数】
        public BusinessAssistance(string receivedXML)
            :base(receivedXML)
        {
            // The permission query below uses sourceID and funCode, so both must already be set
            // when the constructor body runs.
            this.subject = string.Empty;        // 协助主题

            // 取得业务协助表相关记录
            this.GetAssistancePeopdomRecord();
        }

        // 【Public方法】：【生成页面按钮】
        public override string GenerateButton()
        {
            // 初始化语言文字
            string btnConfig=string.Empty; string btnConfigCaption=string.Empty;                
            string btnAdd = string.Empty; string btnAddCaption = string.Empty;                  
            string btnDelete = string.Empty; string btnDeleteCaption = string.Empty;                
            string btnClose = string.Empty; string btnCloseCaption = string.Empty;

            // Each call fills a button's text and caption through its out parameters, chosen by
            // the numeric key.
            TranslateUI(501, out btnConfig, out btnConfigCaption);
            TranslateUI(102, out btnAdd, out btnAddCaption);
            TranslateUI(106, out btnDelete, out btnDeleteCaption);
            TranslateUI(124, out btnClose, out btnCloseCaption);

            // 按钮的生成
            bool IsBtnConfigDisabled = false;
            string btnString = string.Empty;          // 按钮HTML字符串

            // flag lets one fixed company code, paired with the user ID Admin, see the editing
            // buttons as well.
            bool flag = false;
            if (strUserCompanyCode == "TALVIVIO" && currentUserID == "Admin")
            {
                flag = true;
            }

            // 首先判断是否有操作页面的权限
            if (this.CurrentUserIsPrincipal() == true || this.IsApproveManModify() || flag)
            {
                // A row with a null 协助时间 is a request nobody has answered yet. While any such row
                // exists, IsBtnConfigDisabled is true and goes to the config and delete buttons,
                // whereas add always passes true. This needs cooperationHistory to be loaded, for
                // example by GetCooperationRecord.
                if (this.cooperationHistory.Tables[0].Select("协助时间 is null").Length > 0)  // 有未执行协助
                {
                    IsBtnConfigDisabled = true;
                }
                btnString += GenerateSingleButton("btnConfig", "ClickAdvanced()", btnConfig, btnConfigCaption, "config", IsBtnConfigDisabled);
                btnString += GenerateSingleButton("btnAdd", "ClickAdd()", btnAdd, btnAddCaption, "add", true);
                btnString += GenerateSingleButton("btnDelete", "ClickDelete()", btnDelete, btnDeleteCaption, "delete", IsBtnConfigDisabled);
            }

            // The close button is added for every user, even one who sees no other button.
            btnString += GenerateSingleButton("btnClose", "Close()", btnClose, btnCloseCaption, "close", true);

            return btnString;
        }

        // 【private方法】：【判断当前用户是否具有审批修改权限】
        private bool IsApproveManModify()
        {
            // Returns true when 审批记录表 holds at least one row for this source and function whose
            // approver is the current user and whose result is still 未处理. The shared tempParamList
            // is cleared here, so any earlier parameters in it are lost.
            bool flag = false;

            //首先判断是否具有审批修改权限
            base.tempParamList.Clear();
            base.tempParamList.Add("@来源编号", sourceID);
            base.tempParamList.Add("@功能编号", funCode);
            base.tempParamList.Add("@审批人编号", currentUserID);
            base.tempParamList.Add("@审批结果", "未处理");
            string tempApprove = SqlUtil.GetSelSql("*", "审批记录表", "功能编号=@功能编号 AND 来源编号=@来源编号 and 审批人编号=@审批人编号 and 审批结果=@审批结果");
            if (!DataSetUtil.IsEmptyRows(this.tempinf.GetDBDataSet(tempApprove, base.tempParamList)))
            {
                flag = true;
            }

            return flag;
        }

        // 【Public方法】：修改权限（修改、补充）
        public bool ModifyPeopdom()
        {
            // Changes the permission kind of one existing sharer. The No element names a 业务协助表
            // record, and its 承办人编号 is looked up. That person's row in 业务协助权限表 for this source and
            // function is then updated. Nothing is inserted when no such row exists, and the
            // method returns false.
            bool result = false;
            DBUlity dbOperator = new DBUlity();
            EMParameterList paraList = new EMParameterList();

            string xmlCode = XmlOperator.GetInnerText(this.xmlDocument, "No");
            string xmlPeopdom = XmlOperator.GetInnerText(this.xmlDocument, "Peopdom");

            this.undertakerID = dbOperator.GetFieldAccordId<string, string>("编号", xmlCode, "业务协助表", "承办人编号");

            paraList.Add("@共享人编号", undertakerID);
            paraList.Add("@来源编号", sourceID);
            paraList.Add("@功能编号", funCode);

            // Only the exact text 修改 selects modify; any other value, including an empty one, sets
            // 补充 instead, so the two flags are always opposite.
            if (xmlPeopdom.Equals("修改"))              // 修改权限
            {
                paraList.Add("@修改", true);
                paraList.Add("@补充", false);
            }
            else                                        // 补充权限
            {
                paraList.Add("@修改", false);
                paraList.Add("@补充", true);
            }

            paraList.Add("@修改时间", DateTime.Now);

            string ModifySql = SqlUtil.GetUpdatesql("业务协助权限表", 
                                                    "修改=@修改,补充=@补充,修改时间=@修改时间", 
                                                    "来源编号=@来源编号 AND 功能编号=@功能编号 AND 共享人编号=@共享人编号");
            int AISum = -1;
            AISum = this.tempinf.ExecuteNonQuery(CommandType.Text, ModifySql, paraList);
            // If several rows match the same sharer, all of them are updated and the result is
            // still true.
            result = AISum > 0 ? true : false;

            return result;
        }

        // 【Public方法】：【设置页面Internsysid的值】
        public override int PeopdomToClick()
        {
            if (this.CurrentUserIsPrincipal() == true)                                    // 表示当前用户是责任人，可以操作页面 
            {
                return 1;
            }                      
            return 0;          // 表示当前用户是共享人
        }

        // 【Public方法】：【判断当前用户是不是执行人】
        public override bool CurrentIsExecutor()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        // 【Public方法】：【申请业务协助】
        public override bool ApplyForCooperation()
        {
            return this.ApplyForAssistance();
        }

        // 【Public方法】：【回应业务协助】
        public override bool ResponseCooperation()
        {
            return this.ExecuteAssistance();
        }

        // 【Public方法】：【删除协助】
        public override bool DeleteCooperationRecord()
        {           
            // The Code element must match a 编号 already loaded in cooperationHistory; with no
            // match, dr[0] throws before any transaction starts.
            string code = XmlOperator.GetInnerText(this.xmlDocument, "Code");

            DataRow[] dr = this.cooperationHistory.Tables[0].Select("编号='" + code + "'");
            string assistanceuserid = dr[0]["承办人编号"].ToString();                // 协助人编号
            string responsibeusercode = dr[0]["责任人"].ToString();                  // 责任人编号
            // Answering a request already removed the helper's permission rows. For an answered
            // request j is therefore fixed at 1; otherwise a zero delete count would roll the
            // whole delete back.
            bool responded = dr[0]["协助时间"] != DBNull.Value;                        // 已回应时权限已删除

            // The connection is opened here when it is closed, and both removals share the one
            // transaction started on it.
            SqlConnection con = (SqlConnection)this.tempinf.GetDbConn();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            SqlTransaction trans = con.BeginTransaction();

            int i = this.RemoveCooperation(code, trans);
            int j = responded ? 1 : this.RemovePeopdomRecord(assistanceuserid, trans);

            // Both counts must be non-zero: for example, i = 1 and j = 0 give 0 and a rollback.
            // The helper methods log any exception and return 0, so a failed write also ends in a
            // rollback.
            bool flag = (i * j == 0 ? false : true);

            if (flag)
            {
                trans.Commit();

                // 删除相关提醒
                BaseRemind remind = new BaseRemind();
                // The reminder is removed only after the commit and outside the transaction, so an
                // exception here leaves the committed delete in place.
                remind.RemoveRemind(sourceID, funCode, new string[] { assistanceuserid }, responsibeusercode, "业务协助");
            }
            else
            {
                trans.Rollback();
            }
            return flag;
        }

        // 【Public方法】：【取得业务协助记录】
        public override DataSet GetCooperationRecord()
        {
            // Reloads the 业务协助表 rows for this source and function and keeps them in
            // cooperationHistory. GenerateButton, DeleteCooperationRecord and the add and answer
            // paths then read and edit these rows.
            this.tempParamList.Clear();
            this.tempParamList.Add("@来源编号", this.sourceID);
            this.tempParamList.Add("@功能编号", this.funCode);

            string selSql = SqlUtil.GetSelSql("承办人编号, 承办人姓名, 协助主题, 是否已协助, 协助时间, 来源编号, 来源类型, 功能编号,  责任人, 登记日期, 协助类别, 编号,协助时限", 
                                               "业务协助表", 
                                               "功能编号=@功能编号 AND 来源编号=@来源编号");
            this.cooperationHistory = this.tempinf.GetDBDataSet(selSql, this.tempParamList);
            return this.cooperationHistory;
        }

        // 【Public方法】：【取得业务协助记录，带来源类型，供前台显示列表】
        public override DataSet GetCooperationRecordToDisplay()
        {
            // Uses the same filter as GetCooperationRecord with fewer columns, but only returns
            // the result; cooperationHistory is left as it was.
            this.tempParamList.Clear();
            this.tempParamList.Add("@来源编号", this.sourceID);
            this.tempParamList.Add("@功能编号", this.funCode);

            string selSql = SqlUtil.GetSelSql("承办人编号,承办人姓名,协助时间,协助主题,责任人,登记日期,是否已协助,编号,来源类型", 
                                              "业务协助表", 
                                              "功能编号=@功能编号 AND 来源编号=@来源编号");

            return this.tempinf.GetDBDataSet(selSql, this.tempParamList);
        }


        /*
         * 【private方法】：【申请业务协助】
         *                   1、业务协助表加记录
         *                   2、业务协助权限表加记录
         *                   3、相关人员添加提醒
         */
        private bool ApplyForAssistance()
        {
            // Opens the connection if needed so that both inserts can run in one transaction on
            // it.
            SqlConnection con = (SqlConnection)this.tempinf.GetDbConn();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SqlTransaction trans = con.BeginTransaction();
            int a = this.AddAssistanceRecord(trans);

            // For example, with two helpers a is 2 and the permission count is 2, so the product
            // is 4 and the transaction commits. If either count is 0, everything is rolled back.
            bool flag = (a * this.AddPeopdomRecord(trans) == 0 ? false : true);
            if (flag)
            {
                trans.Commit();

                // 发送提醒
                BaseRemind remind = new BaseRemind();

                string datStr = XmlOperator.GetInnerText(this.xmlDocument, "员工编号");
                string[] emparray = datStr.Split(',');
                string subject = XmlOperator.GetInnerText(this.xmlDocument, "Subject");
                DBUlity dbOperator = new DBUlity();
                // Each ID from the comma-separated 员工编号 is passed to AddRemind together with 请您协助,
                // the current user and 业务协助.
                remind.AddRemind("请您协助", sourceID, funCode, emparray, currentUserID, "业务协助", false);
            }
            else
            {
                trans.Rollback();
            }
            return flag;
        }

        // 【private】：【添加业务协助记录】
        private int AddAssistanceRecord(SqlTransaction transaction)
        {
            DBUlity dbOperate = new DBUlity();

            // 员工编号 and 承办人姓名 are parallel comma lists, so the i-th name belongs to the i-th ID.
            // The name list must have at least as many entries as the ID list, or indexing
            // nameStrArray throws.
            string datStr = XmlOperator.GetInnerText(this.xmlDocument, "员工编号");
            string namestr = XmlOperator.GetInnerText(this.xmlDocument, "承办人姓名");
            string[] emparray = datStr.Split(',');
            string[] nameStrArray = namestr.Split(',');
            string strDate = XmlOperator.GetInnerText(this.xmlDocument, "CheckTime");
            string assistanceOption = XmlOperator.GetInnerText(this.xmlDocument, "协助类别");
            // The function name from sysModuleList for funCode is stored in each row as 来源类型.
            string sourceType = dbOperate.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
            string subject = XmlOperator.GetInnerText(this.xmlDocument, "Subject");         // 协助主题

            int lng = emparray.Length;
            SqlDataAdapter da = (SqlDataAdapter)this.tempinf.GetDBDataAdapter();
            SqlCommandBuilder builder = new SqlCommandBuilder(da);
            // The 1<>1 query returns no rows, only the table shape, from which SqlCommandBuilder
            // derives the insert command. It is built with whatever tempParamList currently holds.
            SqlCommand com = (SqlCommand)this.tempinf.GetDbCommand("select * from 业务协助表 where 1<>1", this.tempParamList);

            da.SelectCommand = com;
            com.Transaction = transaction;

            for (int i = 0; i < lng; i++)
            {
                // New rows go into cooperationHistory, so it must be loaded first. One row with a
                // fresh GUID 编号 is added per helper; for example, 员工编号 A,B adds two rows.
                DataRow dr = this.cooperationHistory.Tables[0].NewRow();
                dr["编号"] = Guid.NewGuid().ToString();
                dr["来源编号"] = this.sourceID;
                dr["来源类型"] = sourceType;
                dr["功能编号"] = funCode;
                dr["承办人编号"] = emparray[i];
                dr["承办人姓名"] = nameStrArray[i];
                dr["协助类别"] = assistanceOption;
                dr["协助主题"] = subject;
                dr["责任人"] = currentUserID;
                // CheckTime must be an integer; int.Parse throws on any other text, and this
                // happens before the try below.
                dr["协助时限"] = int.Parse(strDate);
                dr["登记日期"] = DateTime.Now.ToString();
                dr["是否已协助"] = false;
                this.cooperationHistory.Tables[0].Rows.Add(dr);
            }

            int result = 0;

            try
            {
                // Update writes every pending change in cooperationHistory and returns the
                // affected count, which is 2 in the example above. An exception is logged and
                // leaves the result at 0.
                result = da.Update(this.cooperationHistory);
            }
            catch (Exception exp)
            {
                ExceptionHandler.GetMessageAndLogByException(exp);
            }

            return result;
        }

        // 【private方法】：【添加协助权限表】
        private int AddPeopdomRecord(SqlTransaction transaction)
        {
            // Inserts or updates one permission row per helper: rows that already exist for the
            // listed IDs get the new permission kind, and the rest are inserted.
            DBUlity dbOperate = new DBUlity();
            string datStr = XmlOperator.GetInnerText(this.xmlDocument, "员工编号");
            string namestr = XmlOperator.GetInnerText(this.xmlDocument, "承办人姓名");
            string[] emparray = datStr.Split(',');
            string[] nameStrArray = namestr.Split(',');

            this.peopdom = XmlOperator.GetInnerText(this.xmlDocument, "Peopdom");

            string sourceType = dbOperate.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
            SqlDataAdapter da = (SqlDataAdapter)this.tempinf.GetDBDataAdapter();
            SqlCommandBuilder builder = new SqlCommandBuilder(da);


            // Builds one parameter name per helper for the IN list below; for example, two IDs
            // give @共享人编号0,@共享人编号1. The next loop binds each name to its ID.
            string tempResult = "";
            for (int k = 0; k < emparray.Length; k++)
            {
                tempResult += "@共享人编号" + k + ",";
            }
            tempResult = tempResult.TrimEnd(',');
            
            // 获得协助权限数据集
            this.tempParamList.Clear();
            // tempParamList is cleared here, so whatever earlier steps put in it is discarded.
            this.tempParamList.Add("@功能编号", funCode);
            this.tempParamList.Add("@来源编号", sourceID);
            for (int k = 0; k < emparray.Length; k++)
            {
                this.tempParamList.Add("@共享人编号" + k, emparray[k]);
            }


            string SelSql = SqlUtil.GetSelSql("*", "业务协助权限表","来源编号=@来源编号 and 功能编号=@功能编号");
            SqlCommand com = (SqlCommand)this.tempinf.GetDbCommand(SelSql+" and  共享人编号 in ("+tempResult+")", this.tempParamList);
            com.Transaction = transaction;
            da.SelectCommand = com;
          
            int result = 0;
            // This local set shadows the peopdomDataSet field, so the rows loaded in the
            // constructor are not changed here.
            DataSet peopdomDataSet = new DataSet();
            da.Fill(peopdomDataSet);

            List<string> tempCodeList = new List<string>();
            // Existing rows for the listed helpers get the new flags and share time. Their IDs go
            // into tempCodeList so that they are not inserted a second time.
            if (!DataSetUtil.IsEmptyRows(peopdomDataSet))   // 为修改
            {
                foreach (DataRow peopdomRow in peopdomDataSet.Tables[0].Rows)
                {
                    peopdomRow.BeginEdit();
                    peopdomRow["来源编号"] = this.sourceID;
                    peopdomRow["功能编号"] = this.funCode;
                    peopdomRow["责任人"] = this.currentUserID;
                    peopdomRow["来源类型"] = sourceType;

                    if (this.peopdom.Equals("补充"))              // 补充权限
                    {
                        peopdomRow["补充"] = true;
                        peopdomRow["修改"] = false;
                    }
                    else                                        // 修改权限
                    {
                        peopdomRow["补充"] = false;
                        peopdomRow["修改"] = true;
                    }
 
                    peopdomRow["共享时间"] = DateTime.Now.ToString();
                    peopdomRow.EndEdit();

                    tempCodeList.Add(peopdomRow["共享人编号"].ToString());
                }
            }

            // tempCodeList holds only the IDs found in the database, so an ID repeated in the
            // input is inserted once per repetition.
            for (int i = 0; i < emparray.Length; i++)
            {
                if (!tempCodeList.Contains(emparray[i]))
                {
                    DataRow peopdomNewRow = peopdomDataSet.Tables[0].NewRow();
                    peopdomNewRow["来源编号"] = this.sourceID;
                    peopdomNewRow["功能编号"] = this.funCode;
                    peopdomNewRow["责任人"] = this.currentUserID;
                    peopdomNewRow["来源类型"] = sourceType;

                    if (this.peopdom.Equals("补充"))              // 补充权限
                    {
                        peopdomNewRow["补充"] = true;
                        peopdomNewRow["修改"] = false;
                    }
                    else                                        // 修改权限
                    {
                        peopdomNewRow["补充"] = false;
                        peopdomNewRow["修改"] = true;
                    }

                    peopdomNewRow["共享时间"] = DateTime.Now.ToString();
                    peopdomNewRow["共享人编号"] = emparray[i];
                    peopdomNewRow["共享人姓名"] = nameStrArray[i];
                    peopdomDataSet.Tables[0].Rows.Add(peopdomNewRow);
                }
            }

            try
            {
                // Returns the count of updated plus inserted rows; for example, one existing and
                // one new helper give 2. An exception is logged and gives 0, which makes
                // ApplyForAssistance roll back.
                result = da.Update(peopdomDataSet);
            }
            catch (Exception exp)
            {
                ExceptionHandler.GetMessageAndLogByException(exp);
            }
            return result;
        }


        // 【private方法】：【删除业务协助记录】
        private int RemoveCooperation(string code, SqlTransaction transaction)
        {           
            // The row must already be in cooperationHistory. It is marked deleted, and Update then
            // sends the delete. A 编号 with no loaded row makes dr[0] throw.
            DataRow[] dr = this.cooperationHistory.Tables[0].Select("编号='" + code + "'");

            SqlDataAdapter da = (SqlDataAdapter)this.tempinf.GetDBDataAdapter();
            SqlCommandBuilder builder = new SqlCommandBuilder(da);

            tempParamList.Clear();
            tempParamList.Add("@编号", code);
            // This select, filtered by @编号, gives SqlCommandBuilder the table shape it needs for
            // the delete command. It also replaces the contents of tempParamList.
            SqlCommand com = (SqlCommand)this.tempinf.GetDbCommand("select * from 业务协助表 where 编号=@编号", this.tempParamList);
            da.SelectCommand = com;
            com.Transaction = transaction;

            dr[0].Delete();

            int result = 0;     

            try
            {
                result = da.Update(this.cooperationHistory);
            }
            catch (Exception exp)
            {
                ExceptionHandler.GetMessageAndLogByException(exp);
            }

            return result;
        }

        // 【private方法】：【获得协助权限表相关记录】
        private void GetAssistancePeopdomRecord()
        {
            // Runs in the constructor, and its result is the baseline that RemovePeopdomRecord
            // later deletes from.
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);

            string SelSql = SqlUtil.GetSelSql("*", "业务协助权限表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            this.peopdomDataSet = this.tempinf.GetDBDataSet(SelSql,tempParamList);
        }

        // 【private方法】：【协助完毕在业务协助表中修改记录】
        private int ModifyAssistanceTable(string underTakerID, SqlTransaction transaction)
        {
            SqlDataAdapter da = (SqlDataAdapter)this.tempinf.GetDBDataAdapter();
            SqlCommandBuilder builder = new SqlCommandBuilder(da);
            SqlCommand com = (SqlCommand)this.tempinf.GetDbCommand("select * from 业务协助表 where 1<>1", tempParamList);
            da.SelectCommand = com;
            com.Transaction = transaction;

            // funCode is inserted unquoted, as a number, while the IDs are quoted. Only rows still
            // without 协助时间 match, and drArray[0] takes the first of them; it throws if the user
            // has no pending row.
            DataRow[] drArray = this.cooperationHistory.Tables[0].Select("来源编号='" + this.sourceID + "' and 功能编号=" + this.funCode +
                                                                            " and 承办人编号='" + underTakerID + "' and 协助时间 is null");
            drArray[0]["是否已协助"] = true;
            // Setting 协助时间 takes the row out of the pending set that GenerateButton checks. It
            // also makes DeleteCooperationRecord treat the row as answered.
            drArray[0]["协助时间"] = DateTime.Now.ToString();

            int result = 0;
          
            try
            {
                result = da.Update(this.cooperationHistory);
            }
            catch (Exception exp)
            {
                ExceptionHandler.GetMessageAndLogByException(exp);
            }

            return result;
        }

        // 【private方法】：【回应协助】
        private bool ExecuteAssistance()
        {                    
            // The current user answers their own request. Their pending row is marked done and
            // their permission rows are deleted in one transaction, and both counts must be
            // non-zero for a commit.
            SqlConnection con = (SqlConnection)this.tempinf.GetDbConn();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            SqlTransaction trans = con.BeginTransaction();    
            int i = this.ModifyAssistanceTable(currentUserID,trans);
            int j = this.RemovePeopdomRecord(currentUserID, trans);

            bool flag = (i * j == 0 ? false : true);
            if (flag)
            {
                trans.Commit();

                // 取得责任人编号
                string responsibleCode = this.cooperationHistory.Tables[0].Rows[0]["责任人"].ToString();

                // 发送提醒
                BaseRemind remind = new BaseRemind();
                // After the commit, the helper's 业务协助 reminder is removed and a 协助完毕 reminder is
                // sent to the responsible person.
                remind.RemoveRemind(sourceID, funCode, new string[] { currentUserID },responsibleCode, "业务协助");
                remind.AddRemind("协助完毕", sourceID, funCode, new string[] { responsibleCode }, currentUserID, "自由提醒",true);

            }
            else
            {
                trans.Rollback();
            }
            return flag;
        }

        // 【private方法】：【删除协助权限表记录】
        private int RemovePeopdomRecord(string underTabkerID, SqlTransaction transaction)
        {
            SqlDataAdapter da = (SqlDataAdapter)this.tempinf.GetDBDataAdapter();
            SqlCommandBuilder builder = new SqlCommandBuilder(da);

            SqlCommand com = (SqlCommand)this.tempinf.GetDbCommand("select * from 业务协助权限表 where 1<>1", tempParamList);
            da.SelectCommand = com;
            com.Transaction = transaction;

            // Works on the peopdomDataSet loaded at construction. Every matching row for this
            // sharer is marked deleted, and Update returns how many were removed. That count is 0
            // when none matched, which rolls back the caller's transaction.
            foreach (DataRow itemDR in this.peopdomDataSet.Tables[0].Select("来源编号='" + sourceID + "' and 功能编号=" + funCode + " and 共享人编号 = '" + underTabkerID + "'"))
            {
                itemDR.Delete();
            }   

            int result = 0;
           
            try
            {
                result = da.Update(this.peopdomDataSet);
            }
            catch (Exception exp)
            {
                ExceptionHandler.GetMessageAndLogByException(exp);
            }

            return result;
        }
    }
}

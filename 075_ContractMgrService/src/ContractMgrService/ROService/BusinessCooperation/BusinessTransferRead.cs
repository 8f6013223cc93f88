/*
 * Implements the 业务传阅 cooperation type on top of BusinessBase. The overrides route starting,
 * reading and removing circulation entries to private helpers and build the button bar. They share
 * inherited state: the request xmlDocument, sourceID, funCode, currentUserID, the tempinf data
 * access object with tempParamList, and the cooperationHistory DataSet. GetCooperationRecord loads
 * the 业务传阅表 rows for the current source into cooperationHistory, and Read, GenerateButton,
 * TransferRead and DeleteCooperationRecord work on that DataSet's first table. Creating and
 * reading entries also adds and removes reminders through BaseRemind.
 */
using System;
using System.Linq;
using System.Text;
using ContractMgrService.ROService.Common;
using System.Data.SqlClient;
using System.Data;
using ContractMgrService.ROService.RemindServer;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Xml;

namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// 业务传阅
    /// </summary>
    public class BusinessTransferRead:BusinessBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="receivedXML"></param>
        public BusinessTransferRead(string receivedXML)
            : base(receivedXML)
        {
        }

        /// <summary>
        /// 发起传阅
        /// </summary>
        /// <returns></returns>
        private bool TransferRead()
        {
            DBUlity db=new DBUlity();
            // Employee IDs arrive comma-separated, and each entry becomes one row; empty text
            // still gives one entry, the empty string.
            string[] operators = XmlOperator.GetInnerText(xmlDocument, "员工编号").Split(',');
            string subject = XmlOperator.GetInnerText(xmlDocument, "Subject");
            // The function code for the new rows is parsed from session XML stored in EMSession
            // under GUID, not taken from the funCode field.
            string xml = db.GetFieldAccordId<string,string>("GUID",GUID, "EMSession", "EMSessionXML");
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(xml);

            int funCode = int.Parse(XmlOperator.GetInnerText(xd, "FunCode"));
            string funName = db.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
            SqlDataAdapter da = (SqlDataAdapter)tempinf.GetDBDataAdapter();
            // The command builder derives the INSERT and DELETE statements from the select
            // command. The select matches no rows because of 1<>1, so only its columns matter.
            SqlCommandBuilder sc = new SqlCommandBuilder(da);
            da.SelectCommand =(SqlCommand) tempinf.GetDbCommand("select * from 业务传阅表 where 1<>1", tempParamList);
            int rowsCount = operators.Length;
            DataTable emCooperation = cooperationHistory.Tables[0];
            for (int i = 0; i < rowsCount; i++)
            {
                // New rows go into cooperationHistory's first table, so da.Update inserts them
                // together with any other pending changes in that DataSet.
                DataRow dr = emCooperation.NewRow();
                dr["来源编号"] = sourceID;
                dr["来源类型"] = funName;
                dr["功能编号"] = funCode;
                dr["传阅主题"] = subject;
                dr["责任人"] = currentUserID;
                dr["是否已阅"] = false;
                dr["登记日期"] = System.DateTime.Now;
                dr["编号"] = Guid.NewGuid().ToString();
                dr["承办人编号"] = operators[i];
                // The operator's name is looked up with one query per operator.
                string operatorName = db.GetFieldAccordId<string, string>("员工编号", operators[i], "员工表", "姓名");
                dr["承办人姓名"] = operatorName;
                emCooperation.Rows.Add(dr);
            }
            int result = 0;
            try
            {
                // An exception from Update leaves result at 0, so the method returns false and
                // sends no reminder.
                result = da.Update(cooperationHistory);
            }
            catch 
            {
               
            }
            if (result > 0)
            {
                BaseRemind remind = new BaseRemind();
                // One reminder is created for all listed operators, with the current user as
                // sender.
                remind.AddRemind(subject, sourceID, funCode, operators, currentUserID, "业务传阅", false, null, null,null,null);
            }
            return result==0?false:true;
        }
        /// <summary>
        /// 阅读完成
        /// </summary>
        /// <returns></returns>
        private bool Read()
        {
            tempParamList.Clear();
            // The principal is taken from the first loaded row, so cooperationHistory must hold at
            // least one row or this line throws.
            string principal = cooperationHistory.Tables[0].Rows[0]["责任人"].ToString();

            string operatorID = currentUserID;
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);
            tempParamList.Add("@承办人编号", operatorID);
            tempParamList.Add("@是否已阅", true);
            tempParamList.Add("@阅读时间", DateTime.Now);
            // The condition 阅读时间 IS NULL makes a second read by the same operator affect zero
            // rows, which returns false and skips the reminder changes.
            string sql = SqlUtil.GetUpdatesql("业务传阅表", "是否已阅=@是否已阅,阅读时间=@阅读时间",
                                                   "来源编号=@来源编号 AND 功能编号=@功能编号 AND 承办人编号=@承办人编号 AND 阅读时间 IS NULL");
            bool result = false;
            result = tempinf.ExecuteNonQuery(CommandType.Text, sql, tempParamList) == 0 ? false : true;
            if (result)
            {
                BaseRemind remind = new BaseRemind();
                // The reader's pending reminder is removed, then a 阅读完毕 reminder is sent back to
                // the principal.
                remind.RemoveRemind(sourceID, funCode, new string[] { operatorID }, principal, "业务传阅");
                remind.AddRemind("阅读完毕", sourceID, funCode, new string[] { principal }, currentUserID, "业务传阅", true, null, null,null,null);
            }
            return result;
        }
        /// <summary>
        /// 页面按钮是否有权限
        /// </summary>
        /// <returns>1为有权限，0为无权限</returns>
        public override int PeopdomToClick()
        {
            bool isPrincipal = CurrentUserIsPrincipal();
            // Returns 1 for the principal or for the user ID "Admin", otherwise 0.
            if (isPrincipal || currentUserID.Equals("Admin"))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 当前用户是否是承办人
        /// </summary>
        /// <returns></returns>
        public override bool CurrentIsExecutor()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 发起业务传阅
        /// </summary>
        /// <returns></returns>
        public override bool ApplyForCooperation()
        {
            bool success = TransferRead();
            return success;
        }

        
        /// <summary>
        /// 做出业务传阅响应
        /// </summary>
        /// <returns></returns>
        public override bool ResponseCooperation()
        {
            bool success = Read();
            return success;
        }
        /// <summary>
        /// 生成下方按钮
        /// </summary>
        /// <returns></returns>
        public override string GenerateButton()
        {
            string con0 = string.Empty;
            string icon0 = string.Empty;
            string con1 = string.Empty;
            string icon1 = string.Empty;
            string con2 = string.Empty;
            string icon2 = string.Empty;
            TranslateUI(102,  out con0,  out icon0);
            TranslateUI(106,  out con1,  out icon1);
            TranslateUI(124,  out con2,  out icon2);
            StringBuilder buttons = new StringBuilder();
            string principal=GetPrincipal();
            // Only the principal gets the add and delete buttons; every user gets the close
            // button.
            if (currentUserID.Equals(principal))
            {
                buttons.Append(GenerateSingleButton( "btnAdd", "Add()",  con0,  icon0,"add",true));
                bool enable=true;
                // Delete is enabled only while at least one loaded row has no 阅读时间, meaning
                // someone has not yet read the item.
                if (cooperationHistory.Tables[0].Select("阅读时间 is null").Length > 0)
                {
                    enable = true;
                }
                else
                {
                    enable = false;
                }
                buttons.Append(GenerateSingleButton( "btnDelete", "Delete()",  con1,  icon1, "delete",enable));
            }
            buttons.Append(GenerateSingleButton("btnClose", "Close()", con2, icon2, "close", true));
            return buttons.ToString();

        }
        /// <summary>
        /// 删除部分参与人
        /// </summary>
        /// <returns></returns>
        public override bool DeleteCooperationRecord()
        {
            string cooperationID = XmlOperator.GetInnerText(xmlDocument, "Code");
            SqlDataAdapter da = (SqlDataAdapter)tempinf.GetDBDataAdapter();
            SqlCommandBuilder sc = new SqlCommandBuilder(da);
            SqlCommand cmd = (SqlCommand)tempinf.GetDbCommand("select * from 业务传阅表 where 1<>1",null);
            da.SelectCommand = cmd;
            // Single quotes are doubled to keep the code inside the DataTable.Select string
            // literal, and a null code becomes empty; if no row matches, drDel[0] throws.
            DataRow[] drDel = cooperationHistory.Tables[0].Select("编号='" + (cooperationID ?? string.Empty).Replace("'", "''") + "'");
            string operatorID = drDel[0]["承办人编号"].ToString();
            string principal = drDel[0]["责任人"].ToString();
            // Delete only marks the row, and da.Update then sends the DELETE for it.
            drDel[0].Delete();
            int result = da.Update(cooperationHistory);
            if (result > 0)
            {
                BaseRemind remind = new BaseRemind();
                remind.RemoveRemind(sourceID, funCode, new string[] { operatorID }, principal, "业务传阅");
            }
            return result == 0 ? false : true;

        }
        /// <summary>
        /// 获取业务传阅记录
        /// </summary>
        /// <returns></returns>
        public override DataSet GetCooperationRecord()
        {
            tempParamList.Clear();
            tempParamList.Add("@功能编号", funCode);
            tempParamList.Add("@来源编号", sourceID);
            string strSql = SqlUtil.GetSelSql("*", "业务传阅表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            // The result replaces cooperationHistory, which the other methods read.
            cooperationHistory = tempinf.GetDBDataSet(strSql, tempParamList);
            return cooperationHistory;
        }
        /// <summary>
        /// 获取跟主键匹配的业务传阅记录。
        /// </summary>
        /// <returns></returns>
        public override DataSet GetCooperationRecordToDisplay()
        {
            tempParamList.Clear();
            tempParamList.Add("@功能编号", funCode);
            tempParamList.Add("@来源编号", sourceID);
            // Uses the same filter with a narrower column list and does not change
            // cooperationHistory.
            string strSql = SqlUtil.GetSelSql("编号,来源类型,承办人编号,承办人姓名,传阅主题,责任人,登记日期,是否已阅,阅读时间", "业务传阅表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            return tempinf.GetDBDataSet(strSql, tempParamList);
        }
    }
}

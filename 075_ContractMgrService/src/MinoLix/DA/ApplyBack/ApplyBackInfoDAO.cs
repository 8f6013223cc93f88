/*
 * Records review feedback requests and their answers in 审签反馈表, and keeps the matching reminder
 * rows in 提醒信息表 in step. Each group of writes runs in one transaction on a connection from
 * GetTransDbConn. Request and answer data arrive as XML strings whose element texts are read by
 * name, and an optional attachment is fetched beforehand from EMTempImage by GUID. InsertApplyBack
 * creates one feedback row and one reminder for each listed feedback person.
 * InsertApplyBackMindContent fills in the answer and moves the reminder from that person to the
 * principal. DeleteApplyBack removes a request that is still unanswered. All methods share the
 * inherited ParamList, and each clears it before binding its own parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using RemObjects.SDK;
using System.Xml;
using MinoLix.Remind;

namespace MinoLix.DA.ApplyBack
{
    /// <summary>
    /// 类名：ApplyBackInfoDAO
    /// 审签反馈信息DAO层
    /// </summary>
    public class ApplyBackInfoDAO : DAOBase
    {
        #region 审录反馈信息表
        /// <summary>
        /// 存储反馈信息
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool InsertApplyBack(string xml, out string errMsg)
        {
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null the parser resolves no external entities or DTDs, so
            // loading reads only the given string.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            errMsg = "";
            string tiemlimit = XmlOperator.GetInnerText(doc, "timeLimit");
            // gnid is converted outside the try block, so a non-numeric value throws to the caller
            // instead of setting errMsg and returning false.
            int gnid = Convert.ToInt32(XmlOperator.GetInnerText(doc, "gnid"));
            string sourceID = XmlOperator.GetInnerText(doc, "sourceID");
            string remindName = XmlOperator.GetInnerText(doc, "remindName");
            string PrincipalID = XmlOperator.GetInnerText(doc, "PrincipalID");
            string remindContent = XmlOperator.GetInnerText(doc, "remindContent");
            string remindType = XmlOperator.GetInnerText(doc, "remindType");
            string applyBackType = XmlOperator.GetInnerText(doc, "ApplyBackType");
            byte[] image;//图像数据
            // The attachment is read before the loop builds its parameters, because GetImageField
            // clears ParamList. Its bool result is ignored; only a non-null image adds the
            // attachment columns.
            GetImageField(XmlOperator.GetInnerText(doc, "FileGUID"), out image);//获得Image对象数据

            //设置图像类型名称
            string FileName = XmlOperator.GetInnerText(doc, "FileName");
            string ApplyBackID = "";
            string ManID = "";
            string FKManName = "";
            string RemindID = "";
            // Ids and names are comma lists paired by position: FKManID "a,b" with FKManName "x,y"
            // gives the rows (a,x) and (b,y). A names list shorter than the ids list throws inside
            // the loop, which rolls back every row written so far. An empty FKManID still yields
            // one entry, the empty string.
            string[] FKManIDs = XmlOperator.GetInnerText(doc, "FKManID").Split(',');//反馈人编号集合
            string[] FKManNames = XmlOperator.GetInnerText(doc, "FKManName").Split(',');//反馈人集合
            DbConnection transConn = this.DaoService.GetTransDbConn();
            transConn.Open();
            DbTransaction transaction = transConn.BeginTransaction();//开始事物
            DbCommand cmd = null;
            try
            {
                for (int i = 0; i < FKManIDs.Length; i++)
                {
                    // Each feedback person gets a fresh GUID as 编号, and the same GUID is passed to
                    // the reminder as its 发起记录编号.
                    ApplyBackID = System.Guid.NewGuid().ToString();     //通过方法来创建一个上传明细表编号
                    ManID = FKManIDs[i].ToString();
                    FKManName = FKManNames[i].ToString();
                    //回顾xmldoc，找到对应的传入类中的属性，根据参数名称插入该属性值
                    ParamList.Clear();
                    // Parameters are rebuilt on every pass, because InsertRemindInfo at the end of
                    // the previous pass cleared ParamList and filled it with its own values.
                    ParamList.Add("@ApplyBackID", ApplyBackID);
                    ParamList.Add("@Gnid", gnid);
                    ParamList.Add("@sourceID", sourceID);
                    ParamList.Add("@applyTarget", XmlOperator.GetInnerText(doc, "applyTarget"));
                    ParamList.Add("@ManID", ManID);
                    ParamList.Add("@FKManName", FKManName);
                    ParamList.Add("@ApplyBackType", applyBackType);
                    ParamList.Add("@PrincipalID", PrincipalID);
                    StringBuilder sql1 = new StringBuilder();
                    StringBuilder sql2 = new StringBuilder();
                    sql1.Append("编号,功能编号,来源编号,提交目的,反馈人编号,反馈人姓名,反馈类别,责任人");
                    sql2.Append("@ApplyBackID,@Gnid,@sourceID,@applyTarget,@ManID,@FKManName,@ApplyBackType,@PrincipalID");
                    // A time limit is added only when it is neither empty nor "0". For example,
                    // "24" stores 24 as 反馈工时 and the current time plus 24 hours as 反馈时限. A
                    // non-integer value throws inside the try and rolls back. The column list and
                    // the value list are appended in matching order, so each column lines up with
                    // its parameter.
                    if (tiemlimit != "" && tiemlimit != "0")
                    {
                        int limit = Convert.ToInt32(tiemlimit);
                        ParamList.Add("@timeLimit", limit);
                        ParamList.Add("@timeLimitDate", DateTime.Now.AddHours(limit));
                        sql1.Append(",反馈时限,反馈工时");
                        sql2.Append(",@timeLimitDate,@timeLimit");
                    }
                    if (image != null)
                    {
                        ParamList.Add("@subMitTextName", FileName);
                        ParamList.Add("@fujianContent", image);
                        sql1.Append(",提交文本,提交文本名称");
                        sql2.Append(",@fujianContent,@subMitTextName");
                    }
                    string sql = SqlUtil.GetInsertsql("审签反馈表", sql1.ToString(), sql2.ToString());
                    cmd = this.DaoService.GetDbCommand(transConn, sql, ParamList);
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    RemindID = System.Guid.NewGuid().ToString();     //通过方法来创建一个上传明细表编号
                    DateTime RegisterDate = System.DateTime.Now;
                    // The reminder goes to this feedback person (ManID), with PrincipalID as 责任人.
                    // It runs on the same connection and transaction, so a failed reminder also
                    // undoes the feedback row.
                    InsertRemindInfo(cmd, transaction, transConn, RemindID, remindName, sourceID, gnid, ManID, PrincipalID, RegisterDate, remindContent, remindType, ApplyBackID);
                }
                // Commit happens once, after the loop, so either every feedback person's pair of
                // rows is saved or none is.
                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is reported; nothing is logged on this path.
                errMsg = ex.Message;
                transaction.Rollback();
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }
        /// <summary>
        /// 新增提醒信息
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="trans"></param>
        /// <param name="transConn"></param>
        /// <param name="RemindID"></param>
        /// <param name="RemindName"></param>
        /// <param name="sourceID"></param>
        /// <param name="Gnid"></param>
        /// <param name="ReminderID"></param>
        /// <param name="PrincipalID"></param>
        /// <param name="RegisterDate"></param>
        /// <param name="RemindContent"></param>
        /// <param name="RemindType"></param>
        /// <param name="ApproveID"></param>
        public void InsertRemindInfo(DbCommand cmd, DbTransaction trans, DbConnection transConn, string RemindID, string RemindName, string sourceID, int Gnid,
            string ReminderID, string PrincipalID, DateTime RegisterDate, string RemindContent, string RemindType, string ApproveID)
        {
            // Clears ParamList, so any parameters a caller bound earlier are gone once this method
            // returns. The cmd argument is reassigned only locally; the caller's variable still
            // refers to its own command.
            ParamList.Clear();
            ParamList.Add("@RemindID", RemindID); //程序的标志编号
            ParamList.Add("@RemindName", RemindName);   //提醒主题
            ParamList.Add("@SourceID", sourceID);     //来源标志编号
            ParamList.Add("@Gnid", Gnid);     //功能编号
            ParamList.Add("@ReminderID", ReminderID);     //被提醒人编号            
            ParamList.Add("@PrincipalID", PrincipalID);     //责任人
            ParamList.Add("@RegisterDate", RegisterDate);        //登记日期
            ParamList.Add("@RemindContent", RemindContent);   //提醒内容
            ParamList.Add("@RemindType", RemindType);  //提醒类别           
            ParamList.Add("@CanDel", 1);    //可否手动删除
            ParamList.Add("@ApproveID", ApproveID);    //审签反馈表关联编号
            string sqlNoticeInfo = SqlUtil.GetInsertsql("提醒信息表", "编号,提醒主题,来源编号,功能编号,被提醒人编号,责任人,登记日期,提醒内容,提醒类别,可以手动删除,发起记录编号",
                                                        "@RemindID,@RemindName,@SourceID,@Gnid,@ReminderID,@PrincipalID,@RegisterDate,@RemindContent,@RemindType,@CanDel,@ApproveID");
            // The insert runs on the caller's connection and transaction, so it commits or rolls
            // back together with the caller's other writes.
            cmd = this.DaoService.GetDbCommand(transConn, sqlNoticeInfo, ParamList);
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 删除提醒信息
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="trans"></param>
        /// <param name="transConn"></param>
        /// <param name="Gnid"></param>
        /// <param name="sourceID"></param>
        /// <param name="ReminderID"></param>
        /// <param name="ApproveID"></param>
        public void DeleteRemindInfo(DbCommand cmd, DbTransaction trans, DbConnection transConn, int Gnid, string sourceID,
            string ReminderID, string ApproveID)
        {
            ParamList.Clear();
            ParamList.Add("@SourceID", sourceID);     //来源记录编号
            ParamList.Add("@Gnid", Gnid);     //功能编号
            ParamList.Add("@ReminderID", ReminderID);     //被提醒人编号            
            ParamList.Add("@ApproveID", ApproveID);    //审签反馈表关联编号
            // All four keys must match, so only the reminder created for that person by that
            // feedback request is removed. Zero matches is not an error.
            string sqlNoticeInfo = SqlUtil.GetDelsql("提醒信息表", "来源编号=@SourceID and 功能编号=@Gnid and 被提醒人编号=@ReminderID and 发起记录编号=@ApproveID");
            cmd = this.DaoService.GetDbCommand(transConn, sqlNoticeInfo, ParamList);
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 存储反馈意见
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool InsertApplyBackMindContent(string xml, out string errMsg)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            errMsg = "";
            // applyBackID selects the feedback row to answer. ApproveID is read separately and is
            // used only as the 发起记录编号 of the new reminder.
            string applyBackID = XmlOperator.GetInnerText(doc, "applyBackID");
            string Mind = XmlOperator.GetInnerText(doc, "mind");
            byte[] image;//图像数据
            GetImageField(XmlOperator.GetInnerText(doc, "FileGUID"), out image);//获得Image对象数据
            //设置图像类型名称
            string FileName = XmlOperator.GetInnerText(doc, "FileName");
            string remindName = XmlOperator.GetInnerText(doc, "remindName");
            string sourceID = XmlOperator.GetInnerText(doc, "sourceID");
            // As in InsertApplyBack, gnid is parsed before the try block, so a bad value throws to
            // the caller.
            int Gnid = Convert.ToInt32(XmlOperator.GetInnerText(doc, "gnid"));
            string ReminderID = XmlOperator.GetInnerText(doc, "FKManID");
            string PrincipalID = XmlOperator.GetInnerText(doc, "PrincipalID");
            string remindContent = XmlOperator.GetInnerText(doc, "remindContent");
            string remindType = XmlOperator.GetInnerText(doc, "remindType");
            string ApproveID = XmlOperator.GetInnerText(doc, "ApproveID");
            DbConnection transConn = this.DaoService.GetTransDbConn();
            transConn.Open();
            DbTransaction transaction = transConn.BeginTransaction();//开始事物
            DbCommand cmd = null;
            try
            {
                // Writing 反馈时间 marks the request as answered. GetApplyBackInfo then stops counting
                // it as pending, and DeleteApplyBack no longer deletes it.
                DateTime applyBackTime = System.DateTime.Now;
                ParamList.Clear();
                ParamList.Add("@applyBackTime", applyBackTime);
                ParamList.Add("@Mind", Mind);
                ParamList.Add("@ApplyBackID", applyBackID);
                string sql = "";
                // Without an attachment, only the time and the opinion are updated, and any stored
                // 反馈内容 and 反馈文件名称 stay unchanged.
                if (image == null)
                {
                    sql = SqlUtil.GetUpdatesql("审签反馈表", "反馈时间=@applyBackTime,反馈意见=@Mind", "编号=@ApplyBackID");
                }
                else
                {
                    ParamList.Add("@contenct", image);
                    ParamList.Add("@FKFileName", FileName);
                    sql = SqlUtil.GetUpdatesql("审签反馈表", "反馈时间=@applyBackTime,反馈意见=@Mind,反馈内容=@contenct,反馈文件名称=@FKFileName", "编号=@ApplyBackID");
                }
                cmd = this.DaoService.GetDbCommand(transConn, sql, ParamList);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
                // Removes the reminder that InsertApplyBack created for this feedback person,
                // matched by applyBackID as its 发起记录编号.
                DeleteRemindInfo(cmd, transaction, transConn, Gnid, sourceID, ReminderID, applyBackID);

                string RemindID = System.Guid.NewGuid().ToString();     //通过方法来创建一个上传明细表编号
                DateTime RegisterDate = System.DateTime.Now;
                // PrincipalID and ReminderID are passed in the opposite positions to the parameter
                // names. The new reminder therefore goes to the principal, with the feedback
                // person stored as 责任人.
                InsertRemindInfo(cmd, transaction, transConn, RemindID, remindName, sourceID, Gnid, PrincipalID, ReminderID, RegisterDate, remindContent, remindType, ApproveID);

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                transaction.Rollback();
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }
        /// <summary>
        /// 获取反馈信息
        /// </summary>
        /// <param name="ManID"></param>
        /// <param name="gnid"></param>
        /// <param name="sourceID"></param>
        /// <param name="FKNum"></param>
        /// <param name="FKRowIndex"></param>
        /// <returns></returns>
        public DataSet GetApplyBackInfo(string ManID, int gnid, string sourceID, out int FKNum, out int FKRowIndex)
        {
            string sql = SqlUtil.GetSelSql("*", "审签反馈表", "功能编号=@gnid and 来源编号=@sourceID and (责任人 = @ManID or 反馈人编号 = @ManID)");
            // ParamList is cleared before these parameters are added, so nothing left by a
            // previous call is bound.
            ParamList.Clear();
            ParamList.Add("@ManID", ManID);
            ParamList.Add("@gnid", gnid);
            ParamList.Add("@sourceID", sourceID);
            DataSet ds = this.DaoService.GetDBDataSet(sql, ParamList);
            // FKNum counts the rows where ManID is the feedback person and 反馈时间 is empty, and
            // FKRowIndex is the index of the last such row. For example, rows [answered, pending,
            // principal-only, pending] give FKNum 2 and FKRowIndex 3. With no pending row both
            // stay 0, so FKRowIndex means something only when FKNum is above 0.
            FKNum = 0;
            FKRowIndex = 0;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];
                if (dr["反馈人编号"].ToString() == ManID)
                {
                    // A database NULL arrives as DBNull, whose ToString is empty, so the second
                    // test is the one that catches unanswered rows.
                    if (dr["反馈时间"] == null || dr["反馈时间"].ToString() == "")
                    {
                        ++FKNum;
                        FKRowIndex = i;
                    }
                }
            }
            return ds;
        }
        /// <summary>
        /// 获取母法类型
        /// </summary>
        /// <param name="field"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public DataSet GetSelType(string field, string table)
        {
            // field may be a comma-separated list, while table must be a single name. Null or
            // empty names pass the check.
            if (!IsSafeSqlName(field, true) || !IsSafeSqlName(table, false))
            {
                throw new ArgumentException("非法的字段名或表名");
            }
            string sql = SqlUtil.GetSelSql(field, table);
            return this.DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
        }
        /// <summary>
        /// 检查字段名或表名中是否只包含合法字符
        /// </summary>
        /// <param name="names"></param>
        /// <param name="allowList">是否允许以逗号分隔的多个名称</param>
        /// <returns></returns>
        private static bool IsSafeSqlName(string names, bool allowList)
        {
            if (string.IsNullOrEmpty(names))
            {
                // Empty or null input counts as valid, so a missing name is not rejected here.
                return true;
            }
            string[] parts = allowList ? names.Split(',') : new string[] { names };
            foreach (string part in parts)
            {
                // Each trimmed part may hold only word characters, dots, square brackets and
                // asterisks. For example, "[名称], 编号" passes, while "a b" or "x;y" fails and makes
                // GetSelType throw ArgumentException.
                if (!Regex.IsMatch(part.Trim(), @"^[\w\.\[\]\*]+$"))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 删除反馈信息
        /// </summary>
        /// <param name="applyBackID"></param>
        /// <param name="sourceID"></param>
        /// <param name="Gnid"></param>
        /// <param name="ReminderID"></param>
        /// <param name="ApproveID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteApplyBack(string applyBackID, string sourceID, int Gnid, string ReminderID, string ApproveID, out string errMsg)
        {
            errMsg = "";
            DbConnection transConn = this.DaoService.GetTransDbConn();
            transConn.Open();
            DbTransaction transaction = transConn.BeginTransaction();//开始事物
            DbCommand cmd = null;
            try
            {
                ParamList.Clear();
                ParamList.Add("@applyBackID", applyBackID);
                // The 反馈时间 is null condition limits deletion to requests that have not been
                // answered. An answered id deletes nothing, and that is not an error.
                string sql = SqlUtil.GetDelsql("审签反馈表", "编号=@applyBackID and 反馈时间 is null");
                cmd = this.DaoService.GetDbCommand(transConn, sql, ParamList);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
                // The reminder delete runs whether or not the row delete above matched, inside the
                // same transaction.
                DeleteRemindInfo(cmd, transaction, transConn, Gnid, sourceID, ReminderID, ApproveID);

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                transaction.Rollback();
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }
        /// <summary>
        /// 查找EMTempImage表中的图像 参数为自增长的GUID
        /// </summary>
        /// <param name="guid">自增长的GUID</param>
        /// <param name="imageField">存储图像的Field</param>
        public bool GetImageField(string guid, out byte[] imageField)
        {
            try
            {
                //通过GUID获得图像数据
                ParamList.Clear();
                ParamList.Add("@GUID", guid);
                string mySelImageSql = SqlUtil.GetSelSql("ImageField", "EMTempImage", "GUID=@GUID");
                //获得对应的Image对象存储的数据
                object data = this.DaoService.ExecuteScalar(CommandType.Text, mySelImageSql, ParamList);
                //返回字节型数组
                imageField = (byte[])data;
                return true;
            }
            catch (Exception)
            {
                imageField = null;
                return false;
            }
        }
        #endregion
    }
}

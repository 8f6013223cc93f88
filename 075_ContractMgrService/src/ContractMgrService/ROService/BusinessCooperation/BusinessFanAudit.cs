/*
 * Manages requests to reverse the audit of a business record, kept as rows in 业务反审核表.
 * ApplyForCooperation inserts a request row and sends a reminder to the user "Admin", and
 * DeleteCooperationRecord removes a request by its 编号 and withdraws that reminder.
 * ResponseCooperation, run as "Admin", sets the source record's 审核标志 to 0, stamps 反审核时间 on the
 * matching request rows and notifies the record's responsible user. GenerateButton and
 * PeopdomToClick decide what the page offers from the request history and the source record. Each
 * query method keeps its parameters in the shared ParamList field and rebuilds or clears it before
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.Str;
using ContractMgrService.ROService.RemindServer;

namespace ContractMgrService.ROService.BusinessCooperation
{
    public class BusinessFanAudit : BusinessBase
    {
        /// <summary>
        /// 参数列表
        /// </summary>
        private EMParameterList ParamList;

        /// <summary>  
        /// 子类重写此构造函数能够对一些协作属性进行设定
        /// </summary>
        /// <param name="receivedXML"></param>
        public BusinessFanAudit(string receivedXML)
            : base(receivedXML)
        {
        }

        /// <summary>
        /// 获取反审核协作记录
        /// </summary>
        /// <returns></returns>
        public override DataSet GetCooperationRecord()
        {
            //Xml中的协作提交方的功能编号
            string FfunCode = XmlOperator.GetInnerText(this.xmlDocument, "gnID");
            //Xml中的协作提交方的来源编号
            string FsourceID = XmlOperator.GetInnerText(this.xmlDocument, "SourceID");
            // Requests are matched on both function code and source number, so the same source
            // number under another function gives no rows.
            ParamList = new EMParameterList();
            ParamList.Add("@gnID", FfunCode);
            ParamList.Add("@SourceID", FsourceID);
            //生成相应SQL语句
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "业务反审核表", "功能编号=@gnID and 来源编号=@SourceID");
            //查询相应记录
            DataSet ds = this.tempinf.GetDBDataSet(sql, ParamList);
            return ds;
        }

        /// <summary>
        /// 获取要显示出来的协作记录
        /// </summary>
        /// <returns></returns>
        public override DataSet GetCooperationRecordToDisplay()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 删除协作记录
        /// </summary>
        /// <returns></returns>
        public override bool DeleteCooperationRecord()
        {
            try
            {
                // The key is read from the ID element of the received XML, so it must be the 编号 of
                // the request row itself, not the source number.
                string CooPerationKeyValue = XmlOperator.GetInnerText(this.xmlDocument, "ID");
                ParamList = new EMParameterList();
                ParamList.Add("@ID", CooPerationKeyValue);
                string FString = MinoLix.Util.Str.SqlUtil.GetDelsql("业务反审核表", "编号=@ID");  //生成相应的sql语句
                int rValue = this.tempinf.ExecuteNonQuery(System.Data.CommandType.Text, FString, ParamList);   //执行sql语句,用删除到的条目数来判断删除操作是否成功,成功>0,失败=0
                // The reminder is withdrawn only when a row was actually deleted; an ID that
                // matches nothing returns false and leaves the reminder in place.
                if (rValue > 0)
                {
                    BaseRemind remind = new BaseRemind();
                    // Uses the receiver "Admin" and the reminder type 业务反审核提醒, the same pair that
                    // ApplyForCooperation uses when it adds the reminder.
                    remind.RemoveRemind(sourceID, funCode, new string[] { "Admin" }, currentUserID, "业务反审核提醒");

                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // Any failure, including one in the reminder call after a successful delete, is
                // logged and reported as false.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
                return false;
            }

        }

        /// <summary>
        /// 重写来生成对应的按钮
        /// </summary>
        /// <returns>字符串,如<button onclick="test">测试按钮<button>,<button>测试按钮2</button>到各种按钮</returns>
        public override string GenerateButton()
        {
            StringBuilder strBui = new StringBuilder();

            //先查看是否已经申请过协作,如果申请过,则加入两个按钮,一个为确定,一个为取消协作,否则加一个按钮为请求协作
            IEnumerable<DataRow> DCooPerationHistory = this.cooperationHistory.Tables[0].AsEnumerable();
            if (DCooPerationHistory.Count() > 0)
            {
                // A row whose 反审核时间 is still null has not been handled by ResponseCooperation. For
                // example, two rows with one stamped and one null give the delete button, while
                // two stamped rows give submit.
                IEnumerable<DataRow> D1 = from u in DCooPerationHistory
                                          where u.IsNull("反审核时间")
                                          select u;
                if (D1.Count() > 0)
                {
                    strBui.Append(GenerateSingleButton("btnDelete", "fanDelete()", "删除", "删除", "delete", false));
                }
                else
                {
                    strBui.Append(GenerateSingleButton("btnSubmit", "fanSubmit()", "提交", "提交", "add", true));
                }
            }
            else
            {
                strBui.Append(GenerateSingleButton("btnSubmit", "fanSubmit()", "提交", "提交", "add", true));
            }

            // The close button is appended in every case, after whichever of delete or submit was
            // chosen.
            strBui.Append(GenerateSingleButton("btnClose", "fanClose()", "关闭", "关闭", "close", true));

            return strBui.ToString();
        }

        /// <summary>
        /// 申请协作
        /// </summary>
        /// <returns></returns>
        public override bool ApplyForCooperation()
        {
            try
            {
                //源编号
                string souceId = XmlOperator.GetInnerText(this.xmlDocument, "SourceID");
                //业务数据类
                BusinessData bsData = new BusinessData(funCode);
                //源类型
                string FsourceType = bsData.MainTableSysModuleList.FunctionName;

                string Fresult = XmlOperator.GetInnerText(this.xmlDocument, "Result");   //反审核说明

                // GetUserName runs its own query and replaces ParamList, so it has to run before
                // the insert parameters are added below.
                string userName = GetUserName();
                ParamList = new EMParameterList();
                ParamList.Add("@principalName", userName);
                ParamList.Add("@gnID", funCode);
                ParamList.Add("@principalID", currentUserID);
                ParamList.Add("@sourceID", souceId);
                ParamList.Add("@sourceType", FsourceType);
                // A fresh GUID string becomes the request's 编号, the value DeleteCooperationRecord
                // later expects in the ID element.
                ParamList.Add("@ID", Guid.NewGuid().ToString());
                ParamList.Add("@submitTime", DateTime.Now);
                ParamList.Add("@submitExpline", Fresult);
                //生成相应的sql语句
                string sql = SqlUtil.GetInsertsql("业务反审核表",
                            "编号,来源编号,功能编号,来源类型,责任人,责任人姓名,提交时间,提交说明",
                            "@ID,@sourceID,@gnID,@sourceType,@principalID,@principalName,@submitTime,@submitExpline");
                // The affected row count is not checked; only an exception makes this method
                // return false.
                tempinf.ExecuteNonQuery(CommandType.Text, sql, ParamList);

                #region "提醒
                // The reminder goes only to "Admin", the one user that ResponseCooperation lets
                // act on the request.
                BaseRemind remind = new BaseRemind(souceId, funCode, new string[] { "Admin" }, currentUserID, "请您反审核", Fresult, "业务反审核提醒");
                remind.AddRemind();
                #endregion

                return true;
            }
            catch (Exception e)
            {
                // The row is inserted before the reminder is added, so a failure while adding the
                // reminder leaves the row in 业务反审核表 while false is returned.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
                return false;
            }
        }

        /// <summary>
        /// 验证是否是操作者,这个反审核的验证不需要这个方法
        /// </summary>
        /// <returns>是操作者则返回True反之False</returns>
        public override bool CurrentIsExecutor()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 响应协作
        /// </summary>
        /// <returns></returns>
        public override bool ResponseCooperation()
        {
            bool result = false;
            // Exact, case-sensitive match; any other user gets false and no database change.
            if (this.currentUserID == "Admin")   //传入用户是否是管理员用户
            {
                #region 移除提醒
                BaseRemind remind = new BaseRemind();
                string[] reciever = { this.currentUserID };

                // If the source record is not found, nothing is changed and false is returned.
                DataSet ds = this.GetOriginalRecord();         //得到源编号对应的记录
                if (ds.Tables[0].Rows.Count > 0)  //判断是否为0
                {
                    // Picks the user to notify: the 责任人 column if the table has one, else 录入人编号,
                    // else an empty string.
                    string FResponseUser = ds.Tables[0].Columns.Contains("责任人") ? ds.Tables[0].Rows[0]["责任人"].ToString() : (ds.Tables[0].Columns.Contains("录入人编号") ? ds.Tables[0].Rows[0]["录入人编号"].ToString() : "");                           //添加人编号
                    remind.RemoveRemind(sourceID, funCode, reciever, FResponseUser, "业务反审核提醒");
                    #region "更改原记录的相关内容,审核标志字段改成0"
                    string tableName = "";
                    string primaryKey = "";
                    GetTableNameAndPrimaryKeyName(out tableName, out primaryKey);
                    // Resets the audit flag of the source record, keyed by sourceID in whichever
                    // primary key column the table uses.
                    string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql(tableName,
                        "审核标志=0", primaryKey + "=@keyValue");
                    ParamList = new EMParameterList();
                    ParamList.Add("@keyValue", sourceID);
                    tempinf.ExecuteNonQuery(System.Data.CommandType.Text, sql, ParamList);
                    #endregion

                    #region "修改反审核记录中的反审核时间字段为现在时间"
                    // Every request row for this function and source gets the same time, so none
                    // of them stays pending in GenerateButton.
                    sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("业务反审核表",
                        "反审核时间=@UnCheckTime", "功能编号=@GNID and 来源编号=@keyValue");
                    // ParamList still holds @keyValue from the previous update, so only the two
                    // new names are added.
                    ParamList.Add("@UnCheckTime", DateTime.Now);
                    ParamList.Add("@GNID", funCode);
                    tempinf.ExecuteNonQuery(System.Data.CommandType.Text, sql, ParamList);
                    #endregion

                    #region "对反审核的发起者进行提醒"
                    reciever = new string[] { FResponseUser };
                    // The user found above receives the 业务反审核反馈 notice, sent from the current
                    // admin.
                    remind.AddRemind("反审核成功", sourceID, funCode, reciever, currentUserID, "业务反审核反馈", true);
                    #endregion

                    result = true;
                }
                #endregion
                
            }
            return result;
        }

        /// <summary>
        /// 当前用户为已审核记录的责任人时才生成按钮
        /// </summary>
        /// <returns>返回1为生成，0为不生成</returns>
        public override int PeopdomToClick()
        {
            // Stays 0 unless the source record exists, has 审核标志 set to true and has the current
            // user as 责任人.
            int result = 0;
            DataSet ds = new DataSet();
            string tableName = "";
            string primaryKey = "";
            GetTableNameAndPrimaryKeyName(out tableName, out primaryKey);
            //执行sql语句
            string strg = MinoLix.Util.Str.SqlUtil.GetSelSql("*", tableName,
                    primaryKey + "=@keyField and 审核标志=@flag and 责任人=@userID");
            // Empties the parameters left by an earlier call on this instance before the three
            // below are added.
            ParamList.Clear();
            ParamList.Add("@keyField", sourceID);
            ParamList.Add("@flag", true);
            ParamList.Add("@userID", currentUserID);
            ds = tempinf.GetDBDataSet(strg, ParamList);
            if (ds.Tables[0].Rows.Count > 0)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <returns></returns>
        private string GetUserName()
        {
            // The 姓名 found for currentUserID in 员工表 is stored as the request's 责任人姓名.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("姓名", "员工表", "员工编号=@userID");
            ParamList = new EMParameterList();
            ParamList.Add("@userID", currentUserID);
            Object userName = tempinf.ExecuteScalar(System.Data.CommandType.Text, sql,ParamList);
            return userName.ToString();
        }

    }
}

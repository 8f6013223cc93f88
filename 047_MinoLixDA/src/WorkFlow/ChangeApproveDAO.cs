/*
 * Records a request to change an approval. It parses the request XML, then on one transaction
 * inserts the change request, marks the flow instance as 变更审批 and adds a reminder for the fixed
 * recipient "Admin". It then updates the elapsed work hours of the related approval record. On
 * success it commits and returns 1; any exception rolls back the transaction's statements and
 * returns -1. Other methods read change requests by function and source number, and delete a flow
 * instance's requests whose 变更状态 is still 0.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using NLog;
using MinoLix.DataModel.WorkFlow;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 变更审批DAO
    /// </summary>
    public class ChangeApproveDAO : DAOBase
    {
        /// <summary>
        /// 插入一条变更审批的申请记录
        /// </summary>
        /// <param name="strXml">申请参数组类</param>
        /// <returns>成功需要>0</returns>
        public int InsertChangeApp(string strXml)
        {
            XmlDocument xmldom = new XmlDocument();
            // With no resolver, loading the request text does not fetch external DTDs or entities.
            xmldom.XmlResolver = null;
            xmldom.LoadXml(strXml);
            //申请人编号
            string applyerID = XmlOperator.GetInnerText(xmldom, "ApplyerID");
            //变更类型
            string changeType = XmlOperator.GetInnerText(xmldom, "changeType");
            //变更说明
            string changeRemark = XmlOperator.GetInnerText(xmldom, "changeRemark");
            //流程实例编号
            string WFInstanceID = XmlOperator.GetInnerText(xmldom, "FlowInstanceID");
            //approveID 审批记录中的编号
            string approveID = XmlOperator.GetInnerText(xmldom, "ApproveID");
            //功能编号
            int gnid = Convert.ToInt32(XmlOperator.GetInnerText(xmldom, "Gnid"));
            //来源编号
            string sourceID = XmlOperator.GetInnerText(xmldom, "SourceID");
            //变更值
            int changeValue = Convert.ToInt32(XmlOperator.GetInnerText(xmldom, "changeValue"));
            //变更值对应文本
            string changeText = XmlOperator.GetInnerText(xmldom, "changeText");

            //打开事务
            DbConnection conn = DaoService.GetTransDbConn();
            // The connection opened here is closed in the finally block on every path, whether the
            // method commits or rolls back.
            conn.Open();
            DbTransaction tran = conn.BeginTransaction();
            DbCommand cmd = null;
            string sql = "";
            try
            {
                sql = SqlUtil.GetInsertsql("审批变更申请表", "编号,流程实例编号,功能编号,来源编号,申请人编号,审批记录编号,变更类型,变更值,变更内容,变更状态,申请时间,变更说明"
                    , "@ID,@FlowInstanceID,@Gnid,@sourceID,@applyerID,@approveID,@changeType,@changeValue,@changeText,@changeStatus,@applyTime,@changeRemark");
                ParamList.Clear();
                // The request key is a plain GUID string, while the reminder row below wraps its
                // GUID in braces.
                ParamList.Add("@ID", Guid.NewGuid().ToString());
                ParamList.Add("@FlowInstanceID", WFInstanceID);
                ParamList.Add("@approveID", approveID);
                ParamList.Add("@Gnid", gnid);
                ParamList.Add("@sourceID", sourceID);
                ParamList.Add("@applyerID", applyerID);
                ParamList.Add("@changeType", changeType);
                ParamList.Add("@changeValue", changeValue);
                ParamList.Add("@changeText", changeText);
                // New requests start with 变更状态 false; DeleteChangeAppData removes only requests
                // still at 0.
                ParamList.Add("@changeStatus", false);
                ParamList.Add("@applyTime", DateTime.Now);
                ParamList.Add("@changeRemark", changeRemark);
                cmd = DaoService.GetDbCommand(conn, sql, ParamList);
                // Binding each command to tran makes the insert commit or roll back together with
                // the later statements.
                cmd.Transaction = tran;
                cmd.ExecuteNonQuery();

                //修改流程实例运行状态：变更审批
                ParamList.Clear();
                ParamList.Add("@FlowInstanceID", WFInstanceID);
                ParamList.Add("@RunStatus", "变更审批");
                sql = SqlUtil.GetUpdatesql("流程实例表", "运行状态=@RunStatus", "流程实例编号=@FlowInstanceID");
                cmd = DaoService.GetDbCommand(conn, sql, ParamList);
                cmd.Transaction = tran;
                cmd.ExecuteNonQuery();

                //添加提醒信息
                ParamList.Clear();
                ParamList.Add("@ID", "{" + Guid.NewGuid().ToString() + "}");
                ParamList.Add("@RemindTitle", "审批变更提醒");
                ParamList.Add("@Gnid", gnid);
                ParamList.Add("@sourceID", sourceID);
                // The reminder goes to the fixed recipient "Admin", with the applicant as
                // responsible person, and 可以手动删除 is set to 1.
                ParamList.Add("@ReminderID", "Admin");
                ParamList.Add("@applyerID", applyerID);
                ParamList.Add("@RegDate", DateTime.Now);
                ParamList.Add("@RemindContent", "审批变更提醒");
                ParamList.Add("@RemindType", "审批变更提醒");
                ParamList.Add("@CanDel", 1);
                ParamList.Add("@approveID", approveID);
                sql = SqlUtil.GetInsertsql("提醒信息表", "编号,提醒主题,功能编号,来源编号,被提醒人编号,责任人,登记日期,提醒内容,提醒类别,可以手动删除,发起记录编号"
                    , "@ID,@RemindTitle,@Gnid,@sourceID,@ReminderID,@applyerID,@RegDate,@RemindContent,@RemindType,@CanDel,@approveID");
                cmd = DaoService.GetDbCommand(conn, sql, ParamList);
                cmd.Transaction = tran;
                cmd.ExecuteNonQuery();
                //更新审批记录的停留工时
                ApproveRecordDAO approveRecordDao = new ApproveRecordDAO();
                // The approval record is read through a separate ApproveRecordDAO; when none
                // exists, the hours step is skipped and the request still commits.
                ApproveRecord ar = approveRecordDao.GetApproveRecord(approveID);
                if (ar != null)
                {
                    ar.UpdateElapsedWorkHours();
                    bool val = approveRecordDao.UpdateAppMoot(ar);
                    if (!val)
                    {
                        // A failed update throws, so the catch below rolls back the statements
                        // already run on the transaction.
                        throw new Exception("审批记录更新失败：" + ar.ToString());
                    }
                }
                tran.Commit();
                return 1;
            }
            catch (Exception ex) { LogManager.GetCurrentClassLogger().Error(ex);
                // The exception is logged before the rollback, and -1 tells the caller nothing was
                // committed.
                tran.Rollback();
                return -1;
            }
            finally
            {
                //关闭对象
                conn.Close();
            }
        }

        /// <summary>
        /// 取得变更审批申请数据
        /// </summary>
        /// <param name="strXml">申请参数组类</param>
        /// <returns>变更审批申请数据集</returns>
        public DataSet GetChangeAppData(string strXml)
        {
            XmlDocument xmldom = new XmlDocument();
            xmldom.XmlResolver = null;
            xmldom.LoadXml(strXml);
            string applyerID = XmlOperator.GetInnerText(xmldom, "ApplyerID");
            int gnid = Convert.ToInt32(XmlOperator.GetInnerText(xmldom, "Gnid"));
            string sourceID = XmlOperator.GetInnerText(xmldom, "SourceID");
            DataSet ds = null;
            // Returns every change request for the business record identified by function number
            // and source number.
            string sql = SqlUtil.GetSelSql("*", "审批变更申请表", "功能编号=@Gnid and 来源编号=@sourceID");
            ParamList.Clear();
            ParamList.Add("@Gnid", gnid);
            ParamList.Add("@sourceID", sourceID);
            ParamList.Add("@applyerID", applyerID);
            ds = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
            return ds;
        }

        /// <summary>
        /// 根据实例编号Id删除变更审批的申请数据
        /// </summary>
        /// <param name="WFInstanceID">实例编号</param>
        /// <returns>删除结果</returns>
        public int DeleteChangeAppData(string WFInstanceID)
        {
            // Only requests whose 变更状态 is 0 are deleted; the number of removed rows is returned.
            string sql = SqlUtil.GetDelsql("审批变更申请表", "流程实例编号=@WFInstanceID and 变更状态=0");
            ParamList.Clear();
            ParamList.Add("@WFInstanceID", WFInstanceID);
            return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
    }
}

/*
 * Implements the feedback kind of business cooperation on top of BusinessBase, using inherited
 * state such as xmlDocument, funCode, sourceID, currentUserID, emSessionXML, tempinf and
 * tempParamList. ApplyForCooperation writes one row to 共享反馈记录表 and, if a row was written, sends a
 * reminder to each code in the comma-separated sharer list. CurrentIsExecutor checks whether the
 * current user is in a stored sharer list. The read methods query 共享反馈记录视图 by source and function,
 * and the delete method removes one record by the Code element of the request XML.
 * ResponseCooperation always succeeds and GenerateButton returns an empty string.
 */
using System;
using System.Text;
using System.Xml;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;
using System.Data;
using ContractMgrService.ROService.RemindServer;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.BusinessCooperation
{
    public class BusinessFeedBack:BusinessBase
    {
        public BusinessFeedBack(string receivedXML) : base(receivedXML) { }


        /// <summary>
        /// Reads the feedback fields from the request XML, resolves names, inserts the record and
        /// then sends reminders.
        /// </summary>
        private bool FeedBack()
        {
            DBUlity DBU = new DBUlity();
            //----------获取参数--------------
            string currentPricipalId = XmlOperator.GetInnerText(xmlDocument, "员工编号");
            string FeedBackType = XmlOperator.GetInnerText(xmlDocument, "FeedBackType");
            string FeedBackSummary = XmlOperator.GetInnerText(xmlDocument, "FeedBackSummary");
            string Suggestion = XmlOperator.GetInnerText(xmlDocument, "Suggestion");

            //将EMSessionXML转换为XmlDocument
            string sourceType = DBU.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
            XmlDocument EMSessionXMLDoc = new XmlDocument();            
            // Throws XmlException if emSessionXML is not well-formed XML, and that exception is
            // not caught here.
            EMSessionXMLDoc.LoadXml(emSessionXML);
            string viewName = XmlOperator.GetInnerText(EMSessionXMLDoc, "viewName");
            string currentuUserName = DBU.GetFieldAccordId<string, string>("员工编号", currentUserID, "员工表", "姓名");

            string CooperatorEmpCodeList = string.Empty;
            // When the request names no employee, the inherited GetPrincipal supplies the
            // recipients. Either way the value is treated below as a comma-separated list.
            if (string.IsNullOrEmpty(currentPricipalId))
            {
                CooperatorEmpCodeList = GetPrincipal();
            }
            else
            {
                CooperatorEmpCodeList = currentPricipalId;
            }
            EMParameterList FeedBackList = new EMParameterList();
            FeedBackList.Add("@来源编号", sourceID);
            FeedBackList.Add("@功能编号", funCode);
            FeedBackList.Add("@共享人编号", CooperatorEmpCodeList);
            FeedBackList.Add("@编号", Guid.NewGuid().ToString());
            FeedBackList.Add("@来源类型",sourceType);
            FeedBackList.Add("@共享反馈类别", FeedBackType);
            FeedBackList.Add("@反馈摘要", FeedBackSummary);
            // Stored as text in the current culture's date format.
            FeedBackList.Add("@反馈时间", DateTime.Now.ToString());
            FeedBackList.Add("@反馈意见", Suggestion);
            FeedBackList.Add("@责任人姓名", currentuUserName);
            FeedBackList.Add("@责任人", currentUserID);

            string strsql = SqlUtil.GetInsertsql("共享反馈记录表", "编号,来源编号,来源类型,功能编号,共享反馈类别,反馈摘要,反馈时间,反馈意见,责任人,责任人姓名,共享人编号", "@编号,@来源编号,@来源类型,@功能编号,@共享反馈类别,@反馈摘要,@反馈时间,@反馈意见,@责任人,@责任人姓名,@共享人编号");
            int result = tempinf.ExecuteNonQuery(CommandType.Text, strsql, FeedBackList);
            if (result > 0)
            {
                // Reminders go out only after a successful insert. For example, "E01,E02" splits
                // into two recipients.
                string[] remindList = CooperatorEmpCodeList.Split(',');
                BaseRemind remind = new BaseRemind();
                remind.AddRemind("请您反馈", sourceID, funCode, remindList, currentUserID, "业务反馈提醒",true);
            }

            if(result !=0)
            {
                return true;
            }
            return false;
        }

        public override int PeopdomToClick()
        {
            return 1;
        }

        /// <summary>
        /// Returns true when any feedback record for this source and function lists the current
        /// user among its sharers.
        /// </summary>
        public override bool CurrentIsExecutor()
        {
            bool result = false;
            EMParameterList FeedBackList = new EMParameterList();
            FeedBackList.Add("@来源编号", sourceID);
            FeedBackList.Add("@功能编号", funCode);
            FeedBackList.Add("@共享人编号", currentUserID);
            // Wrapping both the stored list and the code in commas makes LIKE match whole codes
            // only. For the list "E1,E12", user E1 matches ",E1,E12," through "%,E1,%", while user
            // E2 does not match.
            string sql = SqlUtil.GetSelSql("COUNT(*)", "共享反馈记录表", "来源编号=@来源编号 AND 功能编号=@功能编号 AND ',' + 共享人编号 + ',' LIKE '%,' + @共享人编号 + ',%'");
            if (int.Parse(tempinf.ExecuteScalar(CommandType.Text, sql, FeedBackList).ToString()) > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 发起人点击按钮，可见功能栏目下第一个按钮
        /// <returns>是否成功</returns>
        /// </summary>
        public override bool ApplyForCooperation()
        {
            return FeedBack();
        }

        /// <summary>
        /// 共享人点击按钮，可见功能栏目下第一个按钮
        /// <returns>是否成功</returns>
        /// </summary>
        public override bool ResponseCooperation()
        {
            return true;
        }

        /// <summary>
        /// 生成共享按钮
        /// <returns>按钮XML</returns>
        /// </summary>
        public override string GenerateButton()
        {
            return "";
        }

        /// <summary>
        /// 删除反馈记录
        /// </summary>
        /// <returns></returns>
        public override bool DeleteCooperationRecord()
        {
            // The record key comes from the Code element of the request XML. Any nonzero count
            // from the helper counts as success.
            string Code = XmlOperator.GetInnerText(xmlDocument, "Code");
            DBUlity DBO = new DBUlity();
            if (DBO.DeleteRecordAccordPrimaryKey<string>("编号", Code, "共享反馈记录表") != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取共享反馈信息
        /// </summary>
        /// <returns>共享反馈记录</returns>
        public override DataSet GetCooperationRecordToDisplay()
        {
            // The display version leaves out 责任人 and 共享人编号 and does not fill cooperationHistory.
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);
            string strsql = SqlUtil.GetSelSql("来源编号,来源类型,功能编号,编号,责任人姓名 as 反馈人,共享反馈类别,反馈摘要,反馈时间,反馈意见", "共享反馈记录视图", "来源编号=@来源编号 AND 功能编号=@功能编号");
            return tempinf.GetDBDataSet(strsql, tempParamList);
        }

        /// <summary>
        /// 获取共享反馈信息
        /// </summary>
        /// <returns>共享反馈记录</returns>
        public override DataSet GetCooperationRecord()
        {
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);
            string strsql = SqlUtil.GetSelSql("来源编号,来源类型,功能编号,编号,责任人,责任人姓名 as 反馈人,共享反馈类别,反馈摘要,反馈时间,反馈意见,共享人编号",
                "共享反馈记录视图", "来源编号=@来源编号 AND 功能编号=@功能编号");
            // Also stores the result in the inherited cooperationHistory field.
            cooperationHistory = tempinf.GetDBDataSet(strsql, tempParamList);
            return cooperationHistory;
        }

        /// <summary>
        /// 将byte[] 转换成string
        /// </summary>
        /// <param name="barray"></param>
        /// <returns>string</returns>
        private string ByteArrayTostring(byte[] barray)
        {
            // Encoding.Default is the system's ANSI code page on .NET Framework, so the result
            // depends on the machine's settings.
            Encoding MyEncode = Encoding.Default;
            return MyEncode.GetString(barray);
        }
    }
}

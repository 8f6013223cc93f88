/*
 * Builds an HTML history table of approval records: one row per record, made by filling
 * placeholders in a caller-supplied row template. The constructor lets an optional converter
 * replace the default label texts. GetHtmlTable then encodes each record's values into the
 * template and adds the labels as they stand. For a record with an annex it inserts a download
 * button whose script arguments are escaped by scriptArg, and it colours the row when
 * isBeyondAppDeadline finds the deadline passed.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Net;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util;

namespace MinoLix.WorkFlowClient.UI
{
    /// <summary>
    /// 这里提供用来设定语言转换器的委托类型。客户程序可以传递自己的转换器到下面方法。
    /// </summary>
    public delegate void EMLanguageConverter(int iID, ref string strCaption, ref string strTitle);

    /// <summary>
    /// 表示工作流页面数据处理类。
    /// </summary>
    public class WFHistoryListView
    {
        /// <summary>
        /// 超出审批期限后的背景色
        /// </summary>
        public System.Drawing.Color BgColorOutofDeadline = System.Drawing.Color.FromName("#d74747");

        /// <summary>
        /// Kept after construction, but the labels are converted only once, inside the constructor.
        /// </summary>
        public EMLanguageConverter LangConvertor;

        /// <summary>
        /// 工时
        /// </summary>
        public readonly string Lang_ElapsedWorkHours = "耗费工时";
        /// <summary>
        /// 逾期工时
        /// </summary>
        public readonly string Lang_OverflowWorkHours = "超出工时";
        /// <summary>
        /// 附件
        /// </summary>
        public readonly string Lang_Annex = "附件";
        /// <summary>
        /// 点击下载附件
        /// </summary>
        public readonly string Lang_Download = "点击下载附件";
        /// <summary>
        /// 审批意见
        /// </summary>
        public readonly string Lang_Remind = "意见";
        /// <summary>
        /// 审批结果
        /// </summary>
        public readonly string Lang_appMootResult = "审签结果";
        /// <summary>
        /// 审批人姓名
        /// </summary>
        public readonly string Lang_appMootName = "审签人姓名";
        /// <summary>
        /// 提交时间
        /// </summary>
        public readonly string Lang_submitTime = "提交时间";
        /// <summary>
        /// 审核时间
        /// </summary>
        public readonly string Lang_appMootTime = "审签时间";

        /// <summary>
        /// 表示页面数据处理对象类的构造函数。
        /// </summary>
        public WFHistoryListView(EMLanguageConverter langConverter)
        {
            this.LangConvertor = langConverter;
            if (this.LangConvertor != null)
            {
                // Each label field is passed as both the caption and the title argument, so
                // whatever the converter writes last to either ref becomes the label. Readonly
                // fields can be passed by ref only inside a constructor, so this conversion cannot
                // be redone later.
                LangConvertor(322, ref this.Lang_ElapsedWorkHours, ref this.Lang_ElapsedWorkHours);
                LangConvertor(323, ref this.Lang_OverflowWorkHours, ref this.Lang_OverflowWorkHours);
                LangConvertor(38, ref this.Lang_Annex, ref this.Lang_Annex);
                LangConvertor(39, ref this.Lang_Download, ref this.Lang_Download);
                LangConvertor(40, ref this.Lang_Remind, ref this.Lang_Remind);
                LangConvertor(41, ref this.Lang_appMootResult, ref this.Lang_appMootResult);
                LangConvertor(42, ref this.Lang_appMootName, ref this.Lang_appMootName);
                LangConvertor(43, ref this.Lang_submitTime, ref this.Lang_submitTime);
                LangConvertor(44, ref this.Lang_appMootTime, ref this.Lang_appMootTime);
            }
        }

       /// <summary>
       /// An empty list yields just the opening and closing table tags. Record values are
       /// HTML-encoded, but the label texts are inserted unencoded. A placeholder missing from
       /// trTpl is simply skipped.
       /// </summary>
       public string GetHtmlTable(System.Collections.Generic.List<ApproveRecord> appRecList, string trTpl)
        {

            ApproveRecordCollection appRecCol = new ApproveRecordCollection(appRecList);

            StringBuilder sb = new StringBuilder(387);

            sb.Append("<table class=\"historyClass\" border=\"1\" bordercolor=\"gray\" cellpadding=\"0\" cellspacing=\"0\">");
          
            foreach (ApproveRecord ar in appRecCol)
            {
                // An unset ApproveTime (default DateTime) is shown as "0000-00-00 00:00" rather
                // than 0001-01-01. The background style is added only for overdue records, and the
                // annex button only when AnnexName is non-empty.
                string tr = trTpl.Replace("{@AppDeptName}", WebUtility.HtmlEncode(ar.ApproveDepartment)).Replace("{@SubmitPurpose}", WebUtility.HtmlEncode(ar.SubmitPurpose))
                    .Replace("{@AppAppendix}", StringExtension.EMIsNullOrEmpty(ar.AnnexName) ? "" : this.getDownLoadBtn("编号", "审批记录表", ar.ID, "审批附件", ar.AnnexName))
                    .Replace("{@AppSuggestion}", WebUtility.HtmlEncode(ar.MindOfApprover)).Replace("{@AppSuggestionTitle}", Lang_Remind)
                    .Replace("{@BgColorStyle}", this.isBeyondAppDeadline(ar) ? StringExtension.EMFormat("background-color:{0}", new object[] { BgColorOutofDeadline.Name }) : "")
                    .Replace("{@AppResultTitle}", Lang_appMootResult).Replace("{@AppResult}",WebUtility.HtmlEncode(ar.AppMootVerdict))
                    .Replace("{@ApproverNameTitle}", Lang_appMootName).Replace("{@ApproverName}", WebUtility.HtmlEncode(ar.ApproverName))
                    .Replace("{@SubmitTimeTitle}", Lang_submitTime).Replace("{@SubmitTime}", ar.SubmitTime.ToString("yyyy-MM-dd HH:mm"))
                    .Replace("{@AppExecTimeTitle}", Lang_appMootTime).Replace("{@AppExecTime}", ar.ApproveTime == default(DateTime) ? "0000-00-00 00:00" : ar.ApproveTime.ToString("yyyy-MM-dd HH:mm"))
                    .Replace("{@ElapsedWorkHoursTitle}", Lang_ElapsedWorkHours).Replace("{@ElapsedWorkHours}", ar.ElapsedWorkHours.EMToString())
                    .Replace("{@OverflowWorkHoursTitle}", Lang_OverflowWorkHours).Replace("{@OverflowWorkHours}", ar.OverflowWorkHours.EMToString());

                sb.Append(tr);
            
            }
            // The table is closed even when no rows were added, so the markup stays well-formed.
            sb.Append("</table>");
            return sb.ToString();
        }
       /// <summary>
       /// Returns an empty string for an empty annex name. Otherwise it returns one input element
       /// whose onclick calls Download with, in order, keyValue, tableName, keyFeild, imageFeild
       /// and annexName.
       /// </summary>
       private string getDownLoadBtn(string keyFeild, string tableName, string keyValue, string imageFeild, string annexName)
       {
           StringBuilder sb = new StringBuilder();
           if (!string.IsNullOrEmpty(annexName))
           {
               // The arguments sit inside single-quoted script strings within a double-quoted
               // attribute, so they go through scriptArg. The button text, tooltip and id are only
               // HTML-encoded.
               sb.Append(string.Format(@"<input id=""{7}"" value=""{5}"" class=""btn"" style=""width:35px;height:18px;cursor:hand;text-align:center;padding-top:4px"" onclick=""Download('{0}','{1}','{2}','{3}','{4}')"" title=""{6}""/>",
                   scriptArg(keyValue), scriptArg(tableName), scriptArg(keyFeild), scriptArg(imageFeild), scriptArg(annexName),
                   WebUtility.HtmlEncode(Lang_Annex), WebUtility.HtmlEncode(Lang_Download), WebUtility.HtmlEncode(keyValue)));
           }
           return sb.ToString();
       }
       /// <summary>
       /// Null or empty input returns "". The result can sit inside a single-quoted script string
       /// within an HTML attribute.
       /// </summary>
       private static string scriptArg(string value)
       {
           if (string.IsNullOrEmpty(value))
           {
               return "";
           }
           StringBuilder sb = new StringBuilder(value.Length);
           foreach (char c in value)
           {
               if ((c < 128 && char.IsLetterOrDigit(c)) || (c >= 128 && c != '\u2028' && c != '\u2029'))
               {
                   sb.Append(c);
               }
               else
               {
                   sb.Append("\\u").Append(((int)c).ToString("x4"));
               }
           }
           // After escaping, only ASCII letters, digits, backslashes, u and non-ASCII characters
           // remain, so HTML encoding mostly leaves the text as it is.
           return WebUtility.HtmlEncode(sb.ToString());
       }
       private bool isBeyondAppDeadline(ApproveRecord ar)
       {
           bool beyondAppDeadline = false;
           // A zero time limit means the record is never overdue, whatever its deadline.
           if (ar.AppMootTimeLimit != 0)
           {
               // For a record not yet approved, the current time is used. With a deadline of
               // 10:00, no approval and a current time of 11:00, the record counts as overdue.
               if (ar.AppMootDeadline < (ar.ApproveTime == default(DateTime) ? DateTime.Now : ar.ApproveTime))
               {
                   beyondAppDeadline = true;
               }
           }
           return beyondAppDeadline;
       }
    }
}

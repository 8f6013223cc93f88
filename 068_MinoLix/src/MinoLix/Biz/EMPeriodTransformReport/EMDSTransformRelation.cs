/*
 * Turns one configuration DataRow into a transform setting for a period report. Every status first
 * copies the common columns. The Status value then picks which further columns are read and how
 * placeholder tokens in RelativeSelector and ResultColName are filled in. Status 1 uses today's
 * date, statuses 3 and 5 use the chosen period's begin and end, and statuses 7 and 8 use quarter
 * and month dates and names from EMPeriodDict. Status 4 copies its values verbatim, while 2, 6 and
 * any unknown value keep only the common fields. The constructor stores the dates and dictionary
 * before the switch because the replace helpers read them.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace MinoLix.Biz.EMPeriodTransformReport
{
  public  class EMDSTransformRelation
    {
        /// <summary>
        /// 配置类别：字断横/纵向复制类型
        /// </summary>
        private const int TrsConfigStatus1 = 1;
        /// <summary>
        /// 配置类别：区间累计
        /// </summary>
        private const int TrsConfigStatus2 = 2;
        /// <summary>
        /// 配置类别：批量区间累计
        /// </summary>
        private const int TrsConfigStatus3 = 3;
        /// <summary>
        /// 配置类别：显示所有区间字段
        /// </summary>
        private const int TrsConfigStatus4 = 4;
        /// <summary>
        /// 配置类别：区间对比
        /// </summary>
        private const int TrsConfigStatus5 = 5;
        /// <summary>
        /// Status 6 shares the default branch, so only the common fields are set for it.
        /// </summary>
        private const int TrsConfigStatus6 = 6;
        /// <summary>
        /// 配置类别: 季度列数表
        /// </summary>
        private const int TrsConfigStatus7 = 7;
        /// <summary>
        /// 配置类别: 月份列数表
        /// </summary>
        private const int TrsConfigStatus8 = 8;

        /// <summary>
        /// 配置数据行
        /// </summary>
        private DataRow drconfig;
        /// <summary>
        /// 区间字典
        /// </summary>
        private EMPeriodDict EMPDict;

        /// <summary>
        /// 多列关联功能模块ID
        /// </summary>
        public int RelativeGNID { get; set; }
        /// <summary>
        /// 多列关联显示/产生值字段
        /// </summary>
        public string RelativeSelector { get; set; }
        /// <summary>
        /// 多列组合运算方式
        /// </summary>
        public string Operation { get; set; }
        /// <summary>
        /// 多列组合后生成列名称
        /// </summary>
        public string ResultColName { get; set; }
        /// <summary>
        /// 结果列的类型
        /// </summary>
        public string ResultColType { get; set; }
        /// <summary>
        /// 多列排序显示字段
        /// </summary>
        public string OrderField { get; set; }
        /// <summary>
        /// 多列关联显示的参照列
        /// </summary>
        public string AssColName { get; set; }
        /// <summary>
        /// 多列内置名称前缀
        /// </summary>
        public string ColPrefix { get; set; }
        /// <summary>
        /// 字段横向复制记数
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 配置类别
        /// </summary>
        public int Status { get; private set; }
        /// <summary>
        /// 内置标题前缀
        /// </summary>
        public string InnerTitlePrefix { get; set; }
        /// <summary>
        /// 选择区间起始日期
        /// </summary>
        public DateTime dtBeginPeriod { get; set; }
        /// <summary>
        ///选择区间结束日期
        /// </summary>
        public DateTime dtEndPeriod { get; set; }

        /// <summary>
        /// Every value is fixed here; after construction only the public setters change anything.
        /// </summary>
        public EMDSTransformRelation(DataRow dr,DateTime dtbegin, DateTime dtend,EMPeriodDict PDict)
        {
            // These are assigned before setEMDSTransformRelationcommon and the switch, because the
            // replace helpers read EMPDict and the period dates.
            EMPDict = PDict;
            this.dtBeginPeriod = dtbegin;
            this.dtEndPeriod = dtend;
            this.drconfig = dr;
            setEMDSTransformRelationcommon();
            // Status is read again here with the same EMGet call that set the Status property, so
            // the switch and the property agree.
            int status = dr.EMGet<int>("Status");
            switch (status)
            {
                case TrsConfigStatus1:
                    // Each branch reads only the columns it needs, so a row for one status does
                    // not need the other statuses' values filled in.
                    this.setStatus1(dr.EMGet<string>("RelativeSelector"), dr.EMGet<string>("Operation"), dr.EMGet<string>("ResultColName"));
                    break;
                case TrsConfigStatus2:
                    this.setStatus2();
                    break;
                case TrsConfigStatus3:
                    this.setStatus3(dr.EMGet<int>("TransCount"), dr.EMGet<string>("RelativeSelector"));
                    break;
                case TrsConfigStatus4:
                    this.setStatus4(dr.EMGet<int>("TransCount"), dr.EMGet<string>("InnerTitlePrefix"), dr.EMGet<string>("ResultColName"));
                    break;
                case TrsConfigStatus5:
                    this.setStatus5(dr.EMGet<string>("RelativeSelector"), dr.EMGet<string>("Operation"), dr.EMGet<string>("ResultColName"));
                    break;
                case TrsConfigStatus6:
                default:
                    break;
                case TrsConfigStatus7:
                    this.setStatus7(dr.EMGet<string>("RelativeSelector"), dr.EMGet<string>("Operation"), dr.EMGet<string>("ResultColName"));
                    break;
                case TrsConfigStatus8:
                    this.setStatus8(dr.EMGet<string>("RelativeSelector"), dr.EMGet<string>("Operation"), dr.EMGet<string>("ResultColName"));
                    break;
             }
        }
        /// <summary>
        /// 设置基础类成员数据
        /// </summary>
        private void setEMDSTransformRelationcommon()
        {
            // Copied for every status; statuses 1, 5, 7 and 8 then overwrite AssColName and
            // ColPrefix with empty strings.
            this.Status = drconfig.EMGet<int>("Status");
            this.RelativeGNID = drconfig.EMGet<int>("RelativeGNID");
            this.AssColName = drconfig.EMGet<string>("AssColName");
            this.ColPrefix = drconfig.EMGet<string>("ColPrefix");
            this.OrderField = drconfig.EMGet<string>("OrderField");
            this.ResultColType = drconfig.EMGet<string>("ResultColType");
        }
      
       /// <summary>
        /// 配置类别：单列修改复制
       /// </summary>
        private void setStatus1(string relativeSelector,string operation,string resultColName)
        {
            // Only status 1 fills in dates relative to today; the period-based statuses use the
            // replace helpers instead.
            RelativeSelector = ProcessDateParams(relativeSelector);
            Operation=operation;
            ResultColName=resultColName;
            AssColName="";
            ColPrefix="";
        }
        /// <summary>
        /// 配置类别：区间累计
        /// </summary>
        private void setStatus2()
        {
        }
       /// <summary>
        ///  配置类别：批量区间累计
       /// </summary>
        private void setStatus3(int count, string relativeSelector)
        {
            // Status 3 sets only Count and the selector, so Operation and ResultColName stay null.
            Count=count;
            RelativeSelector =replacePeriodParams(relativeSelector);
        }
       /// <summary>
        /// 配置类别：所有区间值横向复制
       /// </summary>
        private void setStatus4(int count,string innerTitlePrefix,string resultColName)
        {
            // These values are stored exactly as read, with no token replacement.
            Count=count;
            InnerTitlePrefix=innerTitlePrefix;
            ResultColName=resultColName;
        }
        /// <summary>
        /// 配置类别：区间对比
        /// </summary>
        private void setStatus5(string relativeSelector,string operation,string resultColName)
        {
            // Same fields as status 1, but @BeginPeriod and @EndPeriod are replaced by the chosen
            // period instead of today's date.
            RelativeSelector =replacePeriodParams(relativeSelector);
            Operation=operation;
            ResultColName=resultColName;
            AssColName="";
            ColPrefix="";
        }
        /// <summary>
        /// 配置类别：季度列数组配置
        /// </summary>
        private void setStatus7(string relativeSelector, string operation, string resultColName)
        {
            // The selector gets quarter dates from the bare keys, and the column name gets quarter
            // names from the brace-wrapped keys.
            RelativeSelector = replacePeriodQuarterParams(relativeSelector);
            Operation = operation;
            ResultColName = replacePeriodQuarterColname(resultColName);
            AssColName = "";
            ColPrefix = "";
        }
        /// <summary>
        /// 配置类别：月份列数配置
        /// </summary>
        private void setStatus8(string relativeSelector, string operation, string resultColName)
        {
            RelativeSelector = replacePeriodMonthParams(relativeSelector);
            Operation = operation;
            ResultColName = replacePeriodMonthColname(resultColName);
            AssColName = "";
            ColPrefix = "";
        }
        /// <summary>
        /// 输入字符串不为空,并且字符中包含“@”处理客户输入日期
        /// </summary>
        private string ProcessDateParams(string param)
        {
            // A null input returns null, and a string without "@" comes back unchanged.
            string result = param;
            if (result == null) return null;
            if (result.Contains("@"))
            {
               // The pattern matches a quoted @word, a plus sign and a signed integer; for
               // example, '@DateNow'+-3 becomes today's date minus 3 days in single quotes.
               Regex regex = new Regex(@"'@\w+'\+(-?\d+)");//定义匹配的表达式
                    // Each match is replaced where it stands, so a token that is the start of a
                    // longer one ("+1" of "+10") is never rewritten inside it. int.Parse throws
                    // when the digits overflow Int32; the exception leaves the constructor.
                    result = regex.Replace(result, match => "'" + DateTime.Now.AddDays(int.Parse(match.Groups[1].Value)).ToShortDateString() + "'");
                
                // This runs after the regex pass, because replacing the bare token first would
                // leave '...'+n text that the pattern no longer matches; @DateYearNow becomes the
                // current year followed by "-1-1".
                result = result.Replace("@DateNow", DateTime.Now.ToShortDateString());
                result = result.Replace("@DateYearNow", string.Format("{0}-1-1", DateTime.Now.Year));
            }
            return result;
        }
        /// <summary>
        /// 替换所有起始日期行“@BeginPeriod”为时间段起始日期
        ///和结束日期行替换参数值“@EndPeriod”为时间段结束日期
        /// </summary>
        /// <param name="param">列配置参数</param>
        private string replacePeriodParams(string param)
        {
            string result = param;
            if (result == null) return null;
            if (result.Contains("@"))
            {
                // ToShortDateString follows the current culture, so the text put into the selector
                // changes with the server's culture settings.
                result = result.Replace("@BeginPeriod", dtBeginPeriod.ToShortDateString());
                result = result.Replace("@EndPeriod", dtEndPeriod.ToShortDateString());
            }
            return result;
        }

        /// <summary>
        /// 替换季度参数为季度日期
        /// </summary>
        /// <param name="param">列配置参数</param>
        private string replacePeriodQuarterParams(string param)
        {
            string result = param;
            if (result == null) return null;
            // Each dictionary key is replaced as a raw substring, so when one key starts another
            // (for example "@Q1" and "@Q10"), whichever is replaced first rewrites part of the
            // longer one.
            if ((result.Contains("@Q")) && EMPDict.PeriodQuarterDict.Count > 0)
            {
                foreach (string quarternum in EMPDict.PeriodQuarterDict.Keys)
                    result = result.Replace(quarternum, EMPDict.PeriodQuarterDict[quarternum].ToShortDateString());

            }
            return result;
        }
        /// <summary>
        /// 替换列名中的季度参数为季度名称
        /// </summary>
        /// <param name="param">列配置参数</param>
        private string replacePeriodQuarterColname(string param)
        {
            string result = param;
            if (result == null) return null;
            if ((result.Contains("@Q")) && EMPDict.PeriodQuarterNameDict.Count > 0)
            {
                foreach (string quarternum in EMPDict.PeriodQuarterNameDict.Keys)
                    result = result.Replace("{" + quarternum + "}", EMPDict.PeriodQuarterNameDict[quarternum].EMToString());
            }
            return result;
        }
        /// <summary>
        /// 替换月份参数为月份日期
        /// </summary>
        /// <param name="param">列配置参数</param>
        private string replacePeriodMonthParams(string param)
        {
            string result = param;
            if (result == null) return null;
            // Runs only when the text has "@M" and the dictionary is not empty; otherwise the
            // selector is returned unchanged.
            if ((result.Contains("@M")) && EMPDict.PeriodMonthDict.Count > 0)
            {
                foreach (string monthnum in EMPDict.PeriodMonthDict.Keys)
                    result = result.Replace(monthnum, EMPDict.PeriodMonthDict[monthnum].ToShortDateString());
            }
            return result;
        }

        /// <summary>
        /// 替换列名中的月份参数为“年月”名称
       /// </summary>
        /// <param name="param">列配置参数</param>
        private string replacePeriodMonthColname(string param)
        {
            string result = param;
            if (result == null) return null;
                if ((result.Contains("@M"))&&result.Contains("@M") && EMPDict.PeriodMonthDict.Count > 0)
                {
                    foreach (string monthnum in EMPDict.PeriodMonthDict.Keys)
                        result = result.Replace("{" + monthnum + "}",EMPDict.PeriodMonthDict[monthnum].Year.ToString()+"年"+EMPDict.PeriodMonthDict[monthnum].Month.ToString()+"月");
                }
            return result;
        }
    }
}

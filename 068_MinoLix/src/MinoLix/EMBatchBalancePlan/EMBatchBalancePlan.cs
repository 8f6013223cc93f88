/*
 * Builds and saves a batch settlement plan for a contract from an XML request.
 * ExecBatchBalancePlan reads ExecMode. For "structTable" it reads rate, count, contract balance,
 * cycle and first date, splits the balance into per-settlement amounts with one of two algorithms
 * chosen in app settings, converts them by the rate, derives the settlement dates, and renders the
 * rows as EMGrid HTML. For "Save" it hands the detail and contract XML to
 * EMBatchBalancePlanServer. The client data cache and Language must be set before a grid is built,
 * since the amount split and the captions read them.
 */
using System;
using System.Data;
using System.Xml;
using System.Configuration;
using MinoLix.Util.Xml;
using MilaVan;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using System.Data.Common;

namespace MinoLix.EMBatchBalancePlan
{
    public class EMBatchBalancePlan
    {
        /// <summary>
        /// Supplies SysEMGlobalConfig for the decimal accuracy and EMUILanguage for the captions.
        /// It has to be assigned before a "structTable" request.
        /// </summary>
        private EMDataCache.EMClientDataCache _clientDataCache;
        private string _Language;
        private EMBatchBalancePlanServer BatchBalanceSer;

        public EMBatchBalancePlan()
        {
            BatchBalanceSer = new EMBatchBalancePlanServer();
        }

        #region 属性
        public EMDataCache.EMClientDataCache clientDataCache
        {
            get { return _clientDataCache; }
            set { _clientDataCache = value; }
        }
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        #endregion

        /// <summary>
        /// 批量结算计划各个参数处理方法。
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        public string ExecBatchBalancePlan(XmlDocument oDoc)
        {
            string str = "";
            // Any ExecMode other than the two handled leaves the result empty.
            switch (XmlOperator.GetInnerText(oDoc, "ExecMode"))
            {
                case "structTable":
                    //生成EmGrid
                    str = ConstructEmGrid(oDoc).GetContentTableHtml();
                    break;
                case "Save":
                    // Returns the saved contract ID or an empty string, as SaveBalance decides.
                    str=SaveBalance(oDoc);
                    break;
            }
            return str;
        }

        /// <summary>
        /// 拼装EmGrid，读取XML取出各值。
        /// </summary>
        /// <param name="Document"></param>
        /// <returns></returns>
        private EMGrid ConstructEmGrid(XmlDocument Document)
        {
            EMGrid retEMGrid = UseEMGrid(GetEmGridDataSource(Document));
            return retEMGrid;
        }

        /// <summary>
        /// 读取XML，实际是一个EmGrid所需要的DataSet。
        /// </summary>
        /// <param name="Document"></param>
        /// <returns></returns>
        private DataSet GetEmGridDataSource(XmlDocument Document)
        {
            // Numeric and date fields are parsed with Convert under the current culture, so they
            // must arrive in that format. Text that does not parse throws before any row is built.
            decimal rate = System.Convert.ToDecimal(XmlOperator.GetInnerText(Document, "rate"));//汇率.
            int balanceCount = System.Convert.ToInt32(XmlOperator.GetInnerText(Document, "count"));//次数.
            string contractResidual = XmlOperator.GetInnerText(Document, "contractResidual"); //合同余额.
            string contractID = XmlOperator.GetInnerText(Document, "contractID");//合同编号.
            int intervalCycle = System.Convert.ToInt32(XmlOperator.GetInnerText(Document, "cycle"));//间隔周期.
            string CycleUnits = XmlOperator.GetInnerText(Document, "balanceCycleUnits");//天\月\年.
            DateTime firstBalanceDate = System.Convert.ToDateTime(XmlOperator.GetInnerText(Document, "first"));//首次结算日期.
            // All three arrays have exactly balanceCount entries, which the row loop below relies
            // on.
            decimal[] jec = GetJec(contractResidual, balanceCount);//金额
            decimal[] jecBB = ExchangeRate(jec, balanceCount, rate);//金额本币
            string[] pay_date = GetPay_date(CycleUnits, firstBalanceDate, intervalCycle, balanceCount);//结算日期
            DataSet retDS = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("编号");
            dt.Columns.Add("收付方向");
            dt.Columns.Add("结算方式");
            dt.Columns.Add("结算性质");
            dt.Columns.Add("金额");
            dt.Columns.Add("金额本币");
            dt.Columns.Add("结算日期");
            string deliveryDerection = XmlOperator.GetInnerText(Document, "deliveryDerection");//收付方向
            string balanceWay = XmlOperator.GetInnerText(Document, "balanceWay");//结算方式
            string balanceKind = XmlOperator.GetInnerText(Document, "balanceKind");//结算性质
            for (int i = 0; i < balanceCount; i++)
            {
                DataRow dr = dt.NewRow();
                // Row numbers start at 1 and also serve as the grid's key field.
                dr[0] = i + 1;
                dr[1] = deliveryDerection;
                dr[2] = balanceWay;
                dr[3] = balanceKind;
                dr[4] = jec[i];
                dr[5] = jecBB[i];
                dr[6] = pay_date[i];
                dt.Rows.Add(dr);
            }
            retDS.Tables.Add(dt);
            return retDS;
        }

        /// <summary>
        /// 控制A\C方法.
        /// </summary>
        /// <param name="contractResidual">合同余额.</param>
        /// <param name="balanceCount">次数</param>
        /// <returns></returns>
        private decimal[] GetJec(string contractResidual, int balanceCount)
        {
            // Any setting other than "minvariance" (compared in lower case) selects the scaled
            // average split.
            if (ConfigurationManager.AppSettings["BatchPayMentPlanArithmetic"].ToString().ToLower() != "minvariance")
            {
                return GetAverageJec(contractResidual, balanceCount);
            }
            else return GetMinVarianceJec(contractResidual, balanceCount);
        }

        /// <summary>
        /// 计算方法A.
        /// </summary>
        /// <param name="contractResidual"></param>
        /// <param name="balanceCount"></param>
        /// <returns></returns>
        private decimal[] GetAverageJec(string contractResidual, int balanceCount)
        {
            string[] array = contractResidual.ToString().Split('.');
            // Only the first global config row is consulted. Its DecimalAccuracy sets the scale
            // factor i = 10^accuracy.
            EntitySet<SysEMGlobalConfig> sys_cfgs = _clientDataCache.SysEMGlobalConfig;
            int i = 1;
            for (int j = 0; j < sys_cfgs[0].DecimalAccuracy; j++)
            {
                i = i * 10; //配置表小数位数.
            }
            // The amount is scaled to whole minimal units, and the cast truncates digits past the
            // configured accuracy. Example: "100.00", accuracy 2, 3 payments gives lixi 10000,
            // jec1 3333 and yushu 1, so the payments are 33.33, 33.33 and 33.34, summing to
            // 100.00.
            long lixi = (long)(Convert.ToDecimal(contractResidual) * i);
            // balanceCount must be at least 1, because both the division and the last-index write
            // depend on it.
            long jec1 = lixi / balanceCount;
            long yushu = lixi % balanceCount;
            decimal[] Jec = new decimal[balanceCount];
            for (int j = 0; j < balanceCount; j++)
            {
                Jec[j] = (decimal)jec1 / i;
            }
            Jec[balanceCount - 1] += (decimal)yushu / i;
            return Jec;
        }

        /// <summary>
        /// 计算方法C.
        /// </summary>
        /// <param name="contractResidual"></param>
        /// <param name="balanceCount"></param>
        /// <returns></returns>
        private decimal[] GetMinVarianceJec(string contractResidual, int balanceCount)
        {
            // The whole part is split as integers, and the fraction is added to the last payment
            // at the end. The whole part must fit in an int.
            int totalAmount = (int)Math.Truncate(Convert.ToDecimal(contractResidual));
            decimal totalAmountDecimal = totalAmount;
            decimal totalAmountRest = totalAmountDecimal - Convert.ToDecimal(contractResidual);
            // After negation, totalAmountRest holds the fractional part, e.g. 0.50 for "10.50".
            totalAmountRest = 0 - totalAmountRest;
            int remainder = totalAmount % balanceCount;
            int quotient = (totalAmount - remainder) / balanceCount;
            decimal[] ret = new decimal[balanceCount];
            for (int i = 0; i < balanceCount; i++)
            {
                ret[i] = quotient;
            }
            ret[balanceCount - 1] = ret[balanceCount - 1] + remainder;

            //为最后一个结算计划加上多余的.

            decimal diff = ret[balanceCount - 1] - ret[0];
            // If the last payment exceeds the first by 2 or more, diff - 1 units move one at a
            // time from the last payment to the preceding ones, walking backwards. This leaves
            // integer parts differing by at most 1. Example: 10.50 in 4 gives quotient 2,
            // remainder 2 and [2,2,2,4]. With diff 2, one unit moves to index 2, giving [2,2,3,3],
            // and adding 0.50 gives [2,2,3,3.5].
            if (diff >= 2)
            {
                // diff is fixed before the loop. The lowest index written is balanceCount -
                // remainder, which is at least 1 because remainder < balanceCount.
                for (int i = 0; i < diff - 1; i++)
                {
                    ret[balanceCount - (1 + (i + 1))] = ret[balanceCount - (1 + (i + 1))] + 1;
                    ret[balanceCount - 1] = ret[balanceCount - 1] - 1;
                }
            }
            ret[balanceCount - 1] = ret[balanceCount - 1] + totalAmountRest;
            return ret;
        }

        /// <summary>
        /// 金额转换成金额本币
        /// </summary>
        /// <param name="jec"></param>
        /// <param name="count"></param>
        /// <param name="rate"></param>
        /// <returns></returns>
        private decimal[] ExchangeRate(decimal[] jec, int count, decimal rate)
        {
            decimal[] jecBB = new decimal[count];
            for (int i = 0; i < count; i++)
            {
                // No rounding is applied, so local-currency amounts keep every decimal of amount ×
                // rate, e.g. 33.34 × 6.5 = 216.710.
                jecBB[i] = jec[i] * rate;
            }
            return jecBB;
        }

        /// <summary>
        /// 取出结算日期.
        /// </summary>
        /// <param name="CycleUnits"></param>
        /// <param name="firstBalanceDate"></param>
        /// <param name="intervalCycle"></param>
        /// <param name="balanceCount"></param>
        /// <returns></returns>
        private string[] GetPay_date(string CycleUnits, DateTime firstBalanceDate, int intervalCycle, int balanceCount)
        {
            string[] retString = new string[balanceCount];
            // Each date is offset from the first date by intervalCycle × i units, not from the
            // previous entry. So monthly steps from 31 Jan give 31 Jan, 28 or 29 Feb, then 31 Mar,
            // because AddMonths clamps to month end only for that one result. Dates are formatted
            // in the current culture's short form. Any other unit string leaves every entry null.
            switch (CycleUnits)
            {
                case "PassDay":
                    for (int i = 0; i < balanceCount; i++)
                    {
                        retString[i] = firstBalanceDate.AddDays(intervalCycle * i).ToShortDateString();
                    }
                    break;
                case "PassMonth":
                    for (int i = 0; i < balanceCount; i++)
                    {
                        retString[i] = firstBalanceDate.AddMonths(intervalCycle * i).ToShortDateString();
                    }
                    break;
                case "PassYear":
                    for (int i = 0; i < balanceCount; i++)
                    {
                        retString[i] = firstBalanceDate.AddYears(intervalCycle * i).ToShortDateString();
                    }
                    break;
            }
            return retString;
        }

        /// <summary>
        /// 建立EMGrid.
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private EMGrid UseEMGrid(DataSet ds)
        {
            String ErrorInfo = "";
            string str1 = "编号";
            string str2 = "收付方向";
            string str3 = "结算方式";
            string str4 = "结算性质";
            string str5 = "金额";
            string str6 = "结算日期";
            // Captions start as the Chinese column names and are passed by ref so the language
            // lookup can replace them.
            EMLanguageManage lm = new EMLanguageManage(this.Language, clientDataCache.EMUILanguage);
            lm.getLanguageref(536, ref str1, ref ErrorInfo);
            lm.getLanguageref(546, ref str2, ref ErrorInfo);
            lm.getLanguageref(547, ref str3, ref ErrorInfo);
            lm.getLanguageref(548, ref str4, ref ErrorInfo);
            lm.getLanguageref(543, ref str5, ref ErrorInfo);
            lm.getLanguageref(572, ref str6, ref ErrorInfo);
            ds.Tables[0].Columns[0].Caption = str1;
            ds.Tables[0].Columns[1].Caption = str2;
            ds.Tables[0].Columns[2].Caption = str3;
            ds.Tables[0].Columns[3].Caption = str4;
            ds.Tables[0].Columns[4].Caption = str5;
            // Column 5, the local-currency amount, gets no caption here, so it shows its column
            // name.
            ds.Tables[0].Columns[6].Caption = str6;
            EMGrid grid = new EMGrid();
            grid.ID = "BalanceGrid";
            grid.SourceData = ds;
            grid.Width = 643;
            grid.ContentHeight = 350;
            ControlStyle controlStyle = new ControlStyle();
            controlStyle.Width = 95;
            // Styles and the key field are matched by column name rather than by the localized
            // caption, so they still apply after translation.
            grid.AddControlStyleSet("编号", controlStyle);
            grid.AddControlStyleSet("收付方向", controlStyle);
            grid.AddControlStyleSet("结算方式", controlStyle);
            grid.AddControlStyleSet("结算性质", controlStyle);
            grid.IsEditGrid = false;
            grid.IsAppendDbClick = true;
            grid.ClientInstanceName = "Test";
            grid.KeyFieldName = "编号";
            // Create is called last, once the data source and all settings are in place.
            grid.Create();
            return grid;
        }

        /// <summary>
        /// 保存结算计划.
        /// </summary>
        /// <param name="Document"></param>
        /// <returns></returns>
        private string SaveBalance(XmlDocument Document)
        {
            string str = "";
            string outContractID = "";
            string detailInfoDSxml = XmlOperator.GetInnerXml(Document, "detailInfoDS");
            string contractInfoDSxml = XmlOperator.GetInnerXml(Document, "contractInfoDS");
            // outContractID is returned only when the server call returns false. A true result
            // yields an empty string.
            bool IsExistErrMsg = BatchBalanceSer.AddBatchBalanceDetail(detailInfoDSxml, contractInfoDSxml, out outContractID);
            if (!IsExistErrMsg)
            {
                str = outContractID;
            }
            return str;
        }
    }
}

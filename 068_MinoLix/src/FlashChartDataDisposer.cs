/*
 * Reshapes the first table of a chart DataSet before plotting, picking the step from a string key
 * in GetDSByDisposeDataType: it fills gaps on the x-axis field with empty rows, sorts by that
 * field, orders contract stages or folds months into quarters. The fill-and-sort helpers share one
 * pattern: add a row holding only the x value for each missing key, order the rows, then copy each
 * ItemArray into a copy of the DataSet whose rows were cleared, so the result keeps the schema.
 * GetSeasonsForOneYear builds on GetFullYearDS. GetDataSourceMinAndMaxTime, GetDSFullDays and
 * GetDSByIntersectDay work across several DataSets: the first two find the overall range or the
 * union of x values, and the third pads one DataSet to such a list and sorts it by date. Several
 * methods also add or edit rows in the DataSet passed in, besides returning a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Web;
using System.Data;

public class FlashChartDataDisposer
{
    /// <summary>
    /// 根据图表所设置的不同分析类型得到预处理数之后的Ds
    /// </summary>
    /// <param name="ReBuildDS">未经预处理的DS</param>
    /// <param name="DisposeDataType">数据预处理标识</param>
    /// <param name="MinDate">ds查询的最小时间</param>
    /// <param name="MaxData">DS查询的最大时间</param>
    /// <returns>结果DS</returns>
    public DataSet GetDSByDisposeDataType(
        DataSet ReBuildDS,
        string DisposeDataType,
        string MinDate,
        string MaxData,
        string OutX_AxisField)
    {
        // Both dates are parsed before the switch, so an unparsable MinDate or MaxData throws even
        // for keys that never use them, such as ReOrderDS.
        DateTime st ;
        DateTime  et ;
        st = DateTime.Parse(MinDate);
        et = DateTime.Parse(MaxData);
        // A key that matches no case returns the input DataSet unchanged.
        switch (DisposeDataType)
        {
            case "GetFullYearMonth":
                ReBuildDS = this.GetFullYearDS(ReBuildDS, OutX_AxisField);
                break;
            case "GetFullYearSeason":
                ReBuildDS = this.GetSeasonsForOneYear(ReBuildDS, OutX_AxisField);
                break;
            case "GetAppointDateMonth":
                ReBuildDS = this.GetAppointDateMonth(ReBuildDS, st, et, OutX_AxisField);
                break;
            case "GetAppointDataDay":
                ReBuildDS = this.GetAppointDataDay(ReBuildDS, st, et, OutX_AxisField);
                break;
            case "ReOrderDS":
                ReBuildDS = this.GetDSByContractFlow(ReBuildDS, OutX_AxisField);
                break;
        }
        return ReBuildDS;
    }
    /// <summary>
    /// 按合同流程顺字重新排列DS
    /// </summary>
    /// <param name="ReBuildDS">未排序的源数据DS</param>
    /// <param name="OutX_AxisField">源数据中对应的字段名</param>
    /// <returns>按订单流程重新排序的DS</returns>
    private DataSet GetDSByContractFlow(DataSet ReBuildDS, string OutX_AxisField)
    {
        // Blank x values are labelled first: row 0 gets 未分类 if it is the only row and 合同未分类
        // otherwise, and any later blank row gets 合同草案未分类; for rows blank, blank, 在审批会签中, row 0
        // becomes 合同未分类 and row 1 合同草案未分类.
        for (int i = 0; i < ReBuildDS.Tables[0].Rows.Count; i++)
        {
            bool flag = false;
            DataRow dr = ReBuildDS.Tables[0].Rows[i];
            string ContractName = dr[OutX_AxisField] == DBNull.Value ? "" : dr[OutX_AxisField].ToString();
            if (string.IsNullOrEmpty(ContractName))
            {
                flag = true;
            }
            if (i == 0 && flag != false && ReBuildDS.Tables[0].Rows.Count == 1)
            {
                dr.BeginEdit();
                dr[OutX_AxisField] = "未分类";
                dr.EndEdit();
            }
            else if (i == 0 && flag != false)
            {
                dr.BeginEdit();
                dr[OutX_AxisField] = "合同未分类";
                dr.EndEdit();
            }
            else if (string.IsNullOrEmpty(ContractName))
            {
                dr.BeginEdit();
                dr[OutX_AxisField] = "合同草案未分类";
                dr.EndEdit();
            }
        }
        // Rows are emitted grouped in this stage order; the first label is the one later blank
        // rows received above.
        string[] orderOfContractFlow = { "合同草案未分类", "尚未提交审批", "在审批会签中", "通过审批会签", "未通过审批会签" };
        DataSet tempDisposeDS = new DataSet();
        // Copy then clear keeps the columns and constraints but no rows, so rows can be re-added
        // in the new order.
        tempDisposeDS = ReBuildDS.Copy();
        tempDisposeDS.Tables[0].Rows.Clear();
        StringBuilder otherOrderContractNameGrs = new StringBuilder();
        otherOrderContractNameGrs.Append("(");
        foreach (string ContractFlow in orderOfContractFlow)
        {
            DataRow[] DRGrsByContractFlow = ReBuildDS.Tables[0].Select(OutX_AxisField + "='" + ContractFlow + "'");
            foreach (DataRow dr in DRGrsByContractFlow)
            {
                System.Data.DataRow tdr = tempDisposeDS.Tables[0].NewRow();
                tdr.ItemArray = dr.ItemArray;
                tempDisposeDS.Tables[0].Rows.Add(tdr);
            }
            otherOrderContractNameGrs.Append("'" + ContractFlow + "',");
        }
        // Drops the trailing comma, giving a list of the form ('a','b',...) for the not in filter
        // below.
        otherOrderContractNameGrs.Remove(otherOrderContractNameGrs.Length - 1, 1);
        otherOrderContractNameGrs.Append(")");
        // Rows whose label is outside the list, including 合同未分类 and 未分类 from the first pass,
        // follow last in table order.
        DataRow[] otherContractFlowGrs = ReBuildDS.Tables[0].Select(OutX_AxisField + " not in " + otherOrderContractNameGrs.ToString());
        foreach (DataRow dr in otherContractFlowGrs)
        {
            System.Data.DataRow tdr = tempDisposeDS.Tables[0].NewRow();
            tdr.ItemArray = dr.ItemArray;
            tempDisposeDS.Tables[0].Rows.Add(tdr);
        }
        return tempDisposeDS;
    }
    /// <summary>
    /// 按指定的时间段上的具体每日
    /// </summary>
    private DataSet GetAppointDataDay(DataSet SoucreDS, DateTime minDt, DateTime maxDt, string OutX_AxisField)
    {
        // One is added for the inclusive end and one more day beyond it: 1 March to 3 March gives
        // Days 2, so days is 4 and 1 to 4 March are checked; a span of 19 or more whole days
        // throws.
        TimeSpan ts = maxDt - minDt;
        int days = ts.Days + 2;
        if (days > 20)
        {
            throw new Exception("当前对比数据跨度太大！系统不能执行！");
        }
        for (int i = 0; i < days; i++)
        {
            System.DateTime addDt;
            addDt = minDt.AddDays(i);
            // Matching uses ToShortDateString, which follows the current culture; each missing day
            // gets a row with only the x value and nulls elsewhere.
            DataRow[] drs = SoucreDS.Tables[0].Select(OutX_AxisField + "='" + addDt.ToShortDateString() + "'");
            if (drs.Length < 1)
            {
                System.Data.DataRow ndr = SoucreDS.Tables[0].NewRow();
                ndr[OutX_AxisField] = addDt.ToShortDateString();
                SoucreDS.Tables[0].Rows.Add(ndr);
            }
        }

        #region 重新构建DS
        // Field<DateTime> requires the column to hold DateTime values; OrderBy is stable, so rows
        // with equal dates keep their order.
        var orderdDrGrs = SoucreDS.Tables[0].AsEnumerable().OrderBy(SourceDR => SourceDR.Field<System.DateTime>(OutX_AxisField));
        DataSet currentDS = SoucreDS.Copy();
        currentDS.Tables[0].Rows.Clear();
        foreach (DataRow dr in orderdDrGrs)
        {
            System.Data.DataRow DRNEW = currentDS.Tables[0].NewRow();
            DRNEW.ItemArray = dr.ItemArray;
            currentDS.Tables[0].Rows.Add(DRNEW);
        }
        #endregion

        return currentDS;
    }
    /// <summary>
    /// 按指定的时间段上的具体每月
    /// </summary>
    private DataSet GetAppointDateMonth(DataSet SoucreDS, DateTime minDt, DateTime maxDt, string OutX_AxisField)
    {
        // Every month of every year from minDt.Year to maxDt.Year is padded regardless of the
        // months of the two dates; 2023 to 2024 checks the 24 keys 202301 through 202412.
        int minYear = minDt.Year;
        int maxYear = maxDt.Year;
        int minMonth = minDt.Month;
        int maxMonth = maxDt.Month;
        for (int i = minYear; i <= maxYear; i++)
        {
            for (int j = 1; j < 13; j++)
            {
                string tempStr = "";
                // The month is padded to two digits so the key is yyyyMM, e.g. year 2024 and month
                // 3 give 202403.
                if (j <= 9)
                {
                    tempStr = i.ToString() + "0" + j.ToString();
                }
                else
                {
                    tempStr = i.ToString() + j.ToString();
                }
                if (SoucreDS.Tables[0].Select(OutX_AxisField + "='" + tempStr + "'").Length < 1)
                {
                    System.Data.DataRow ndr = SoucreDS.Tables[0].NewRow();
                    ndr[OutX_AxisField] = tempStr;
                    SoucreDS.Tables[0].Rows.Add(ndr);
                }
            }
        }

        #region 重新按指定执行构建DS

        // The sort reads the column as int, so the field must be an integer column holding yyyyMM
        // values; the string keys added above are converted on assignment.
        var result = SoucreDS.Tables[0].AsEnumerable().OrderBy(SourceDR => SourceDR.Field<int>(OutX_AxisField)); ;
        DataSet currentDS = SoucreDS.Copy();
        currentDS.Tables[0].Rows.Clear();
        foreach (DataRow dr in result)
        {
            System.Data.DataRow DRNEW = currentDS.Tables[0].NewRow();
            DRNEW.ItemArray = dr.ItemArray;
            currentDS.Tables[0].Rows.Add(DRNEW);
        }
        #endregion

        return currentDS;
    }
    /// <summary>
    /// 构建full按月统计DS
    /// </summary>
    /// <param name="SoucreDS">源数据DS</param>
    /// <param name="DisposeField">需要匹配处理的字段</param>
    /// <returns>处理的DS</returns>
    private DataSet GetFullYearDS(DataSet SoucreDS, string DisposeField)
    {
        // Padding rows go into this copy, so the Where below scans only the original rows of
        // SoucreDS.
        DataSet tempDS = new DataSet();
        tempDS = SoucreDS.Copy();
        for (int i = 1; i < 13; i++)
        {
            // The field holds month numbers 1 to 12 as int; each month with no row gets one whose
            // other columns are null.
            var result = SoucreDS.Tables[0].AsEnumerable().Where(SourceDR => SourceDR.Field<int>(DisposeField) == i);
            if (result.Count() == 0)
            {
                System.Data.DataRow ndr = tempDS.Tables[0].NewRow();
                ndr[DisposeField] = i.ToString();
                tempDS.Tables[0].Rows.Add(ndr);
            }
        }
        #region 重新按指定执行构建DS
        // This empties the caller's DataSet of all tables; the parameter is then pointed at a copy
        // of tempDS so the sort can read from it while tempDS is cleared and refilled.
        SoucreDS.Tables.Clear();
        SoucreDS = tempDS.Copy();
        // Months come out ascending: rows for months 5 and 2 plus the padding yield 1 through 12.
        var result2 = SoucreDS.Tables[0].AsEnumerable().OrderBy(SourceDR => SourceDR.Field<int>(DisposeField));
        tempDS.Tables[0].Rows.Clear();
        foreach (DataRow dr in result2)
        {
            System.Data.DataRow DRNEW = tempDS.Tables[0].NewRow();
            DRNEW.ItemArray = dr.ItemArray;
            tempDS.Tables[0].Rows.Add(DRNEW);
        }
        #endregion
        return tempDS;
    }
    /// <summary>
    /// 获取指定ds按季度统计DS
    /// </summary>
    public DataSet GetSeasonsForOneYear(DataSet sourceDS, string disposeField)
    {

        // Pads the table to twelve month rows first; this call also clears the tables of sourceDS.
        DataSet tempDS = GetFullYearDS(sourceDS, disposeField);
        if (tempDS.Tables.Count > 0)
        {
            DataTable sourceTb = tempDS.Tables[0];
            // Clone copies the schema with no rows, so the quarter table has the same columns as
            // the month table.
            DataSet tableHead = tempDS.Clone();
            tableHead.Tables[0].Columns[disposeField].ColumnName = disposeField;
            //取第二列列明
            string secondColName = sourceTb.Columns[1].ColumnName;
            // Months 1 to 3, 4 to 6, 7 to 9 and 10 to 12 form the four quarters; values 10, 20 and
            // 5 for months 1 to 3 give a first-quarter sum of 35.
            var firstSeasonsSum = sourceTb.AsEnumerable().Where(r => r.EMGet<int>(disposeField) <= 3).Sum(r => r.EMGet<double>(secondColName));
            var secondSeasonsSum = sourceTb.AsEnumerable().Where(r => r.EMGet<int>(disposeField) > 3 && r.EMGet<int>(disposeField) <= 6).Sum(r => r.EMGet<double>(secondColName));
            var thirdSeasonsSum = sourceTb.AsEnumerable().Where(r => r.EMGet<int>(disposeField) > 6 && r.EMGet<int>(disposeField) <= 9).Sum(r => r.EMGet<double>(secondColName));
            var fourthSeasonsSum = sourceTb.AsEnumerable().Where(r => r.EMGet<int>(disposeField) > 9 && r.EMGet<int>(disposeField) <= 12).Sum(r => r.EMGet<double>(secondColName));

            // Rows.Add fills columns by position, putting the quarter number in the first column
            // and the sum in the second.
            tableHead.Tables[0].Rows.Add(1, firstSeasonsSum);
            tableHead.Tables[0].Rows.Add(2, secondSeasonsSum);
            tableHead.Tables[0].Rows.Add(3, thirdSeasonsSum);
            tableHead.Tables[0].Rows.Add(4, fourthSeasonsSum);

            return tableHead;
        }
        else
        {
            return sourceDS;
        }
    }
    /// <summary>
    /// 获取多个datasource的最早和最迟时间
    /// </summary>
    public string[] GetDataSourceMinAndMaxTime(DataSet[] DisposeDataDSGrs,
    string X_AsixFieldType, string X_AxisFieldName)
    {
        // Both entries stay null if the type string is neither int nor dateTime.
        string[] minAndMaxTime = new string[2];
        switch (X_AsixFieldType)
        {
            case "int":
                // In the int case the values are yyyyMM keys; the smallest and largest over all
                // DataSets are kept.
                int priorMinTime = 0, priorMaxTime = 0;
                for (int i = 0; i < DisposeDataDSGrs.Length; i++)
                {
                    // First and Last throw InvalidOperationException if any table is empty.
                    var order = DisposeDataDSGrs[i].Tables[0].AsEnumerable().OrderBy(row => row.Field<int>(X_AxisFieldName));
                    int currMinTime = order.First().Field<int>(X_AxisFieldName);
                    int currMaxTime = order.Last().Field<int>(X_AxisFieldName);
                    if (i == 0)
                    {
                        priorMinTime = currMinTime;
                        priorMaxTime = currMaxTime;
                    }
                    else
                    {
                        if (currMinTime < priorMinTime)
                        {
                            priorMinTime = currMinTime;
                        }
                        if (currMaxTime > priorMaxTime)
                        {
                            priorMaxTime = currMaxTime;
                        }
                    }
                }
                // 202403 becomes 2024-03-1; the value needs at least six digits or Substring
                // throws.
                minAndMaxTime[0] = priorMinTime.ToString().Substring(0, 4) + "-" + priorMinTime.ToString().Substring(4, 2) + "-1";
                minAndMaxTime[1] = priorMaxTime.ToString().Substring(0, 4) + "-" + priorMaxTime.ToString().Substring(4, 2) + "-1";
                break;

            case "dateTime":
                // With an empty array the loop never runs, so both results are today's date.
                DateTime priorMinTime2 = DateTime.Now, priorMaxTime2 = DateTime.Now;
                for (int i = 0; i < DisposeDataDSGrs.Length; i++)
                {
                    var order = DisposeDataDSGrs[i].Tables[0].AsEnumerable().OrderBy(row => row.Field<DateTime>(X_AxisFieldName));
                    DateTime currMinTime = order.First().Field<DateTime>(X_AxisFieldName);
                    DateTime currMaxTime = order.Last().Field<DateTime>(X_AxisFieldName);
                    if (i == 0)
                    {
                        priorMinTime2 = currMinTime;
                        priorMaxTime2 = currMaxTime;
                    }
                    else
                    {
                        if (currMinTime < priorMinTime2)
                        {
                            priorMinTime2 = currMinTime;
                        }
                        if (currMaxTime > priorMaxTime2)
                        {
                            priorMaxTime2 = currMaxTime;
                        }
                    }
                }
                // The short date string follows the current culture, the same form
                // GetAppointDataDay matches against.
                minAndMaxTime[0] = priorMinTime2.ToShortDateString();
                minAndMaxTime[1] = priorMaxTime2.ToShortDateString();
                break;
        }
        return minAndMaxTime;
    }
    /// <summary>
    /// 取得多Dt之间的交集,如果不存在则会新添加此空纪录
    /// </summary>
    /// <param name="FullDayGrs">全部日期集</param>
    /// <param name="CurrentDisposeDS">当前正在判断的DS</param>
    /// <param name="X_AxisFieldName">日期标识字段</param>
    /// <returns>判断完交集之后的DS</returns>
    public DataSet GetDSByIntersectDay(string[] FullDayGrs, DataSet CurrentDisposeDS, string X_AxisFieldName)
    {
        // Each day string not found gets a row holding only that value; assigning it to a DateTime
        // column parses the string.
        foreach (string day in FullDayGrs)
        {
            if (CurrentDisposeDS.Tables[0].Select(X_AxisFieldName + "='" + day + "'").Length < 1)
            {
                System.Data.DataRow ndr = CurrentDisposeDS.Tables[0].NewRow();
                ndr[X_AxisFieldName] = day;
                CurrentDisposeDS.Tables[0].Rows.Add(ndr);
            }
        }
        // Sorting goes into a cleared copy, so the DataSet passed in keeps the added rows in
        // insertion order while the returned one is ordered by date.
        var orderedGrs = CurrentDisposeDS.Tables[0].AsEnumerable().OrderBy(order => order.Field<DateTime>(X_AxisFieldName));
        DataSet NewCurrentDisposeDS = new DataSet();
        NewCurrentDisposeDS = CurrentDisposeDS.Copy();
        NewCurrentDisposeDS.Tables[0].Rows.Clear();
        foreach (DataRow dr in orderedGrs)
        {
            System.Data.DataRow NewDR = NewCurrentDisposeDS.Tables[0].NewRow();
            NewDR.ItemArray = dr.ItemArray;
            NewCurrentDisposeDS.Tables[0].Rows.Add(NewDR);
        }
        return NewCurrentDisposeDS;
    }
    /// <summary>
    /// 获取传入的DS集中x轴字段的所有值
    /// </summary>
    /// <param name="DisposeDataDSGrs">DS集合</param>
    /// <param name="X_AxisFieldName">传入的字段名称</param>
    /// <returns>此字段列的所有集</returns>
    public string[] GetDSFullDays(DataSet[] DisposeDataDSGrs, string X_AxisFieldName)
    {
        // Values are gathered as ToString text, so DateTime values include the time and follow the
        // current culture.
        List<string> days = new List<string>();
        for (int i = 0; i < DisposeDataDSGrs.Length; i++)
        {
            // Rows of the first DataSet are added without a duplicate check; later DataSets add
            // only unseen values, in order of first appearance: {A,B} then {B,C} gives A,B,C.
            if (i == 0)
            {
                foreach (DataRow dr in DisposeDataDSGrs[i].Tables[0].Rows)
                {
                    days.Add(dr[X_AxisFieldName].ToString());
                }
            }
            else
            {
                foreach (DataRow dr in DisposeDataDSGrs[i].Tables[0].Rows)
                {
                    string day = dr[X_AxisFieldName].ToString();
                    if (!days.Contains(day))
                    {
                        days.Add(day);
                    }
                }
            }
        }
        // Copies the list into an array of the same length and order.
        string[] FullDayGrs = new string[days.Count];
        {
            int i = 0;
            foreach (string day in days)
            {
                FullDayGrs[i] = day;
                i++;
            }
            return FullDayGrs;
        }
    }
}

/*
 * Builds chart data for two views. The first is a pie breakdown per centre of contracts signed,
 * money received and income, from the start of a year up to the end of a chosen quarter. The
 * second is a bar comparison of a year's plan, that year's actual results and a comparison year's
 * results. GetPieChartData stores the year and quarter in fields that GetDateCondition reads while
 * the three data getters build their date filters, so those getters give the intended range only
 * after that call. GetBarContrastData rebuilds BarGridData on each call and adds one grid row for
 * each bar group it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

    public class ChartsForFENNEDEX
    {
        /// <summary>
        /// Query helper created once in the constructor; every data read in this class goes through
        /// it.
        /// </summary>
        private ChartsDAO dao;
        /// <summary>
        /// 绑定到图表Grid的数据集
        /// </summary>
        public DataSet BarGridData { get; set; }
        /// <summary>
        /// 饼图统计年
        /// </summary>
        private int pie_StatYear;
        /// <summary>
        /// 饼图统计季度
        /// </summary>
        private int pie_StatSeason;

        public ChartsForFENNEDEX()
        {
            dao = new ChartsDAO();
        }

        #region 饼图——签订合同情况、到款情况、合同收入情况

        /// <summary>
        /// 重构 获得主要业务指标饼图数据
        /// </summary>
        public List<EMChartPoint> GetPieChartData(int statYear, int statSeason)
        {
            // These two fields are the only way the year and quarter reach GetDateCondition, so
            // they must be set before any of the three getters below run.
            pie_StatYear = statYear;
            pie_StatSeason = statSeason;
            List<EMChartPoint> points = new List<EMChartPoint>();
            // Series are appended in a fixed order: contracts, then receipts, then income. Any
            // exception is logged and rethrown, so the caller gets either the full list or no
            // list.
            try
            {
                /* 添加合同数据 */
                DataSet execDs = GetExecContractData();
                // The Name on each point ('合同', '到款' or '收入') marks its series. The same centre
                // can therefore appear once in each of the three series.
                List<EMChartPoint> contractPoints = GetPieDataPoint(execDs, "合同");
                points.AddRange(contractPoints);
                /* 添加到款数据 */
                DataSet receiptDs = GetReceiptData();
                List<EMChartPoint> receiptPoints = GetPieDataPoint(receiptDs, "到款");
                points.AddRange(receiptPoints);
                /* 添加课题收入数据 */
                DataSet incomeDs = GetIncomeData();
                List<EMChartPoint> incomePoints = GetPieDataPoint(incomeDs, "收入");
                points.AddRange(incomePoints);
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                // A bare throw rethrows after logging and keeps the original stack trace.
                throw;
            }

            return points;
        }

        #endregion

        #region 柱状图——年度经营指标完成情况
        /// <summary>
        /// 绑定图表
        /// </summary>
        /// <param name="statYear">统计年</param>
        /// <param name="contYear">同期对比年</param>
        public List<EMChartPoint> GetBarContrastData(int statYear, int contYear)
        {
            List<EMChartPoint> points = new List<EMChartPoint>();
            // Runs before the try, so the grid is replaced by a fresh empty table on every call,
            // even one that later fails. Rows from an earlier call never carry over.
            InitBarGridDS();
            try
            {
                /* 计划 */
                DataSet planDs = GetBarPlanData(statYear);
                // The plan group is optional. When the plan view has no row for statYear, no plan
                // points or plan grid row are added, and the chart shows only the actual and
                // comparison groups.
                if (!planDs.IsEmptyRows())
                {
                    // Only the first plan row is used; any further rows for the same year are
                    // ignored.
                    DataRow dr = planDs.Tables[0].Rows[0];

                    // For example, statYear 2015 gives the group name '2015计划'; the actual and
                    // comparison groups below are named the same way.
                    string name = statYear.ToString() + "计划";

                    points.Add(new EMChartPoint { Name = name, Argument = "合同额", Value = dr.EMGet<string>("新增合同额总计") });
                    points.Add(new EMChartPoint { Name = name, Argument = "到款", Value = dr.EMGet<string>("新增到款总计") });
                    points.Add(new EMChartPoint { Name = name, Argument = "收入", Value = dr.EMGet<string>("主营收入总计") });

                    //增加一条数据到GridView
                    DataRow planRow = BarGridData.Tables[0].NewRow();
                    planRow.EMSetField("时间", name);
                    planRow.EMSetField("合同额", dr.EMGet<string>("新增合同额总计"));
                    planRow.EMSetField("到款", dr.EMGet<string>("新增到款总计"));
                    planRow.EMSetField("收入", dr.EMGet<string>("主营收入总计"));
                    BarGridData.Tables[0].Rows.Add(planRow);
                }

                /* 实现 */
                string acName = statYear.ToString() + "实现";

                // Actual figures come from the same three views as the pie chart. They are summed
                // over the whole calendar year rather than up to a quarter end.
                EMChartPoint acContract = new EMChartPoint
                {
                    Name = acName,
                    Argument = "合同额",
                    Value = CalcModuleYearSum("到款合同视图", "合同金额", "签订日期", statYear)
                };
                points.Add(acContract);

                EMChartPoint acReceipt = new EMChartPoint
                {
                    Name = acName,
                    Argument = "到款",
                    Value = CalcModuleYearSum("合同收款单视图", "金额", "到款日期", statYear)
                };
                points.Add(acReceipt);

                EMChartPoint acIncome = new EMChartPoint
                {
                    Name = acName,
                    Argument = "收入",
                    Value = CalcModuleYearSum("课题收入视图", "金额", "开票日期", statYear)
                };
                points.Add(acIncome);

                //增加一条数据到GridView
                DataRow acRow = BarGridData.Tables[0].NewRow();
                acRow.EMSetField("时间", acName);
                // The grid row reuses the strings already computed for the points, so the grid and
                // the chart show the same figures without a second query.
                acRow.EMSetField("合同额", acContract.Value);
                acRow.EMSetField("到款", acReceipt.Value);
                acRow.EMSetField("收入", acIncome.Value);
                BarGridData.Tables[0].Rows.Add(acRow);

                /* 同期 */
                string beName = contYear.ToString() + "同期";

                EMChartPoint beContract = new EMChartPoint
                {
                    Name = beName,
                    Argument = "合同额",
                    Value = CalcModuleYearSum("到款合同视图", "合同金额", "签订日期", contYear)
                };
                points.Add(beContract);

                EMChartPoint beReceipt = new EMChartPoint
                {
                    Name = beName,
                    Argument = "到款",
                    Value = CalcModuleYearSum("合同收款单视图", "金额", "到款日期", contYear)
                };
                points.Add(beReceipt);

                EMChartPoint beIncome = new EMChartPoint
                {
                    Name = beName,
                    Argument = "收入",
                    Value = CalcModuleYearSum("课题收入视图", "金额", "开票日期", contYear)
                };
                points.Add(beIncome);

                //增加一条数据到GridView
                DataRow beRow = BarGridData.Tables[0].NewRow();
                beRow.EMSetField("时间", beName);
                beRow.EMSetField("合同额", beContract.Value);
                beRow.EMSetField("到款", beReceipt.Value);
                beRow.EMSetField("收入", beIncome.Value);
                BarGridData.Tables[0].Rows.Add(beRow);
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                throw;
            }

            return points;
        }

        /// <summary>
        /// 获取柱状图(计划)数据
        /// </summary>
        /// <returns></returns>
        private DataSet GetBarPlanData(int year)
        {
            string tableName = "年度经营指标计划视图";
            string columns = "新增合同额总计,新增到款总计,主营收入总计";
            // For example, year 2015 gives the condition 预计年='2015'.
            string conditions = string.Format("预计年='{0}'", year.ToString());

            return dao.GetTableData(columns, tableName, conditions);
        }

        private void InitBarGridDS()
        {
            // The four columns are added without a type, so they hold strings, matching the string
            // values written into them above.
            BarGridData = new DataSet();
            BarGridData.Tables.Add();
            BarGridData.Tables[0].Columns.Add("时间");
            BarGridData.Tables[0].Columns.Add("合同额");
            BarGridData.Tables[0].Columns.Add("到款");
            BarGridData.Tables[0].Columns.Add("收入");
        }
        #endregion

        /// <summary>
        /// 为饼图构造点数据
        /// </summary>
        /// <param name="ds">一般为饼图提供数据的数据集</param>
        /// <param name="name"></param>
        /// <returns></returns>
        private List<EMChartPoint> GetPieDataPoint(DataSet ds, string name)
        {
            // Columns are read by position: column 0 is the group key, column 1 the amount and
            // column 2 the tag. The getters below must list their columns in that order.
            List<EMChartPoint> points = new List<EMChartPoint>();
            // An empty set yields an empty list, so that series simply gets no slices.
            if (!ds.IsEmptyRows())
            {
                // Rows are grouped by the text of column 0. For example, rows (A, 100), (A, 50),
                // (B, 30) become two points: A summing to 150 and B to 30.
                var execContracts = (from r in ds.Tables[0].AsEnumerable()
                                     group r by r[0].EMToString()).ToList();
                execContracts.ForEach(e =>
                {
                    // Tag is taken from the first row of each group. If rows sharing a key differ
                    // in column 2, only the first value is kept.
                    EMChartPoint p = new EMChartPoint()
                    {
                        Argument = e.Key,
                        Value = e.Sum(r => r.EMGet<decimal>(1)).EMToString(),
                        Name = name,
                        Tag = e.FirstOrDefault().EMGet<string>(2)
                    };
                    points.Add(p);
                });
            }
            return points;
        }

        /// <summary>
        /// 获得年度统计上某模块数据的和
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="sumField"></param>
        /// <param name="dateField"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        private string CalcModuleYearSum(string viewName, string sumField, string dateField, int year)
        {
            // Starting at 0 means a year with no rows still yields "0". Unlike GetPieDataPoint,
            // the amount here is read by column name.
            decimal total = 0;
            string columns = sumField;
            // The filter spans the whole calendar year. For example, year 2015 on 签订日期 gives
            // 签订日期>='2015-01-01' and 签订日期<='2015-12-31 23:59:59'.
            DataSet ds = dao.GetTableData(columns, viewName, GetYearDateCondition(dateField, year));
            if (!ds.IsEmptyRows())
            {
                total = ds.Tables[0].AsEnumerable().Sum(r => r.EMGet<decimal>(sumField));
            }
            return total.ToString();
        }


        #region 获取某一模块数据(执行合同、到款、收入)

        /// <summary>
        /// 获取执行合同数据
        /// </summary>
        /// <date>2014-12-17</date>
        private DataSet GetExecContractData()
        {
            string tableName = "到款合同视图";
            // This order (key, amount, tag) is what GetPieDataPoint reads by position; the other
            // two getters follow the same order.
            string columns = "所属中心简称,合同金额,所属中心名称";
            return dao.GetTableData(columns, tableName, GetDateCondition("签订日期"));
        }

        /// <summary>
        /// 获取到款数据
        /// </summary>
        /// <date>2014-12-17</date>
        private DataSet GetReceiptData()
        {
            string tableName = "合同收款单视图";
            string columns = "所属中心简称,金额,所属中心名称";
            return dao.GetTableData(columns, tableName, GetDateCondition("到款日期"));
        }

        /// <summary>
        /// 获取课题收入数据
        /// </summary>
        /// <date>2014-12-17</date>
        private DataSet GetIncomeData()
        {
            string tableName = "课题收入视图";
            string columns = "所属中心简称,金额,所属中心名称";
            return dao.GetTableData(columns, tableName, GetDateCondition("开票日期"));
        }

        /// <summary>
        /// 获得某年的条件Sql
        /// </summary>
        /// <param name="searchDateField"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        private string GetYearDateCondition(string searchDateField, int year)
        {
            // The upper bound is inclusive at 23:59:59, so entries timed during the last day of
            // the year are counted.
            return string.Format("{0}>='{1}' and {0}<='{2}'", searchDateField, year.ToString() + "-01-01", year.ToString() + "-12-31 23:59:59");
        }

        /// <summary>
        /// 获取日期查询条件（关于Access数据库可能存在问题，请注意）
        /// </summary>
        /// <param name="searchDateField"></param>
        /// <returns></returns>
        /// <date>2015-01-06</date>
        private string GetDateCondition(string searchDateField)
        {

            System.Text.StringBuilder sbConditions = new System.Text.StringBuilder();
            //统计季度的起始日期
            string signdate = pie_StatYear + "-01-01";
            sbConditions.Append(string.Format("{0}>='{1}' and ", searchDateField, signdate));

            string endDate = null;
            // Quarters 1 to 3 end exclusively at the first day of the next quarter; quarter 4 ends
            // inclusively at 23:59:59 on 31 December. For example, quarter 2 of 2015 gives
            // 签订日期>='2015-01-01' and 签订日期<'2015-07-01'. Only the values 1 to 4 append an upper
            // bound.
            switch (pie_StatSeason)
            {
                case 1:
                    endDate = pie_StatYear + "-04-01";
                    sbConditions.Append(string.Format("{0}<'{1}'", searchDateField, endDate));
                    break;
                case 2:
                    endDate = pie_StatYear + "-07-01";
                    sbConditions.Append(string.Format("{0}<'{1}'", searchDateField, endDate));
                    break;
                case 3:
                    endDate = pie_StatYear + "-10-01";
                    sbConditions.Append(string.Format("{0}<'{1}'", searchDateField, endDate));
                    break;
                case 4:
                    endDate = pie_StatYear + "-12-31 23:59:59";
                    sbConditions.Append(string.Format("{0}<='{1}'", searchDateField, endDate));
                    break;
            }
            return sbConditions.ToString();
        }
        #endregion

        /// <summary>
        /// 统计合同额数据
        /// </summary>
        /// <param name="points"></param>
        /// <param name="year"></param>
        private void PopulateActualDataByYear(List<EMChartPoint> points, int year, string name)
        {
            // Sums 合同金额 from 到款合同视图 over one calendar year, the same figure CalcModuleYearSum
            // gives for the contract bar. It appends the result as a '合同额' point named by the year
            // followed by name.
            DataSet ds = dao.GetTableData("合同金额", "到款合同视图", GetYearCondition("签订日期", year));
            decimal total = 0;
            if (!ds.IsEmptyRows())
            {
                // Reads the first column by position, which is the only column requested.
                total = ds.Tables[0].AsEnumerable().Sum(r => r.Field<decimal>(0));
            }
            points.Add(new EMChartPoint { Name = year.ToString() + name, Argument = "合同额", Value = total.ToString() });
        }

        //获取年度条件Sql
        private string GetYearCondition(string dateField, int year)
        {
            // Produces the same condition text as GetYearDateCondition.
            return string.Format("{0}>='{1}' and {0}<='{2}'", dateField, year.ToString() + "-01-01", year.ToString() + "-12-31 23:59:59");
        }
    }

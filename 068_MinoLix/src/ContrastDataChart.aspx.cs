/*
 * Builds a department-by-department comparison chart and a matching summary grid for one chart
 * schema, a statistic year, a contrast year and either a year-to-date or a quarter window.
 * GetChartEntity drives it: it loads the schema's config rows and the repair config, then for each
 * config row queries source data, aggregates it per department with the configured operation, adds
 * repair amounts, and appends one chart point per department. PopulateChartGridData groups the
 * points by legend name into grid rows, adds the 同比 and 完成度 rate rows, and GetTotalize fills the
 * 总计 column. RepairSearchStr is shared state: GetSourceData sets it through GetDateCondition, and
 * the following CalcAndAddToEntity reads it, so each source query must come before its
 * aggregation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using MinoLix.Util;
using MinoLix.Common.EmException;
using System.Xml;
using System.IO;
public class ContrastDataChart
{
    #region 1 字段、属性

    /// <summary>
    /// Selects the config rows and the repair config rows; the parameterless constructor leaves it
    /// at 0.
    /// </summary>
    private int SchemaID;

    /// <summary>
    /// 统计年份
    /// </summary>
    private int StatYear;
    /// <summary>
    /// 统计年份对比年
    /// </summary>
    private int ContrastYear;

    /// <summary>
    /// 统计季度
    /// </summary>
    private int StatSeason;

    /// <summary>
    /// DAO
    /// </summary>
    private ContrastDataChartDAO dao;
    /// <summary>
    /// Config rows for SchemaID; the first row supplies the titles, and each row yields one to
    /// three series.
    /// </summary>
    private DataSet ConfigData;

    /// <summary>
    /// XML copy of ConfigData, set by InitConfigData.
    /// </summary>
    public string ConfigDataXML;

    /// <summary>
    /// Column 时间 holds the legend name, followed by one column per department plus 其他 and 总计; there
    /// is one row per legend name, plus the rate rows.
    /// </summary>
    public DataSet ChartGridData;

    /// <summary>
    /// Rows of EMYearSegmentRepairConfig for SchemaID. Only the first row is read, and
    /// GetSourceData and CalcAndAddToEntity index it without a check, so it must hold at least one
    /// row.
    /// </summary>
    public DataSet RepairConfig;

    /// <summary>
    /// Filter on 修订日期 for the year last passed to GetDateCondition; GetRepairData reads it.
    /// </summary>
    public string RepairSearchStr;

    /// <summary>
    /// 季度统计
    /// </summary>
    public bool IsStatSeason = false;

    /// <summary>
    /// Set to the first config row's SchemaCaption; CalcAndAddToEntityForFENNEDEX takes values from
    /// the column with that name.
    /// </summary>
    public string field;

    /// <summary>
    /// 小数点位数
    /// </summary>
    private int digits = 1;

    #endregion

    #region 2 构造函数

    /// <summary>
    /// Leaves the schema, years and season at 0. That is enough for GetContrastDataConfigEntity,
    /// which takes its id as an argument.
    /// </summary>
    public ContrastDataChart()
    {       
        dao = new ContrastDataChartDAO();       
    }


    #endregion
    /// <summary>
    /// 获取对比数据配置
    /// </summary>
    /// <param name="funId"></param>
    /// <returns></returns>
    public List<ContrastDataChartEntity> GetContrastDataConfigEntity(int funId)
    {
        // Builds one entity per row of the main config for funId; no rows give an empty list.
        List<ContrastDataChartEntity> arry = new List<ContrastDataChartEntity>();
        foreach (DataRow dr in this.dao.GetMainConfig(funId).Tables[0].Rows)
        {
            
            ContrastDataChartEntity entity = new ContrastDataChartEntity();
            entity.EMGNID = dr.EMGet<int>("EMGNID");
            entity.SchemaCaption =dr.EMGet<string>("SchemaCaption");
            entity.SchemaID = dr.EMGet<int>("SchemaID");
            entity.XAxisTitle = dr.EMGet<string>("XAxisTitle");
            entity.YAxisTitle = dr.EMGet<string>("YAxisTitle");
            arry.Add(entity);
        }
        return arry;
    }

    /// <summary>
    /// GetChartEntity needs this constructor. statSeason is read only when IsStatSeason is true,
    /// and the quarter cases cover 1 to 4.
    /// </summary>
    public ContrastDataChart(int schemaID, int statYear, int contrastYear,int statSeason,bool IsStatSeason)
    {
        digits = 1;
        SchemaID = schemaID;
        StatYear = statYear;
        ContrastYear = contrastYear;
        StatSeason = statSeason;
        this.IsStatSeason = IsStatSeason;
        dao = new ContrastDataChartDAO();  
    }

    public EMChartEntity GetChartEntity()
    {
        // For this company code the rate percentages get whole-number precision. GetTotalize
        // repeats the check because it is public.
        if (EMCommonConst.UserCompanyCode == "BJJDYJS")
        {
            digits = 0;
        }

        EMChartEntity entity = new EMChartEntity();
        // The order matters: the grid table must exist before points add columns, and RepairConfig
        // must be loaded before GetSourceData and CalcAndAddToEntity read its first row.
        InitConfigData();
        InitChartGridDS();
        RepairConfig = GetRepairConfig();
       
        // With no config rows the entity comes back without titles or points, and the grid keeps
        // only its 时间 column.
        if (!ConfigData.IsEmptyRows())
        {
            DataRow configDr = ConfigData.Tables[0].Rows[0];
            entity.ChartTitle = configDr.EMGet<string>("SchemaCaption");
            field = configDr.EMGet<string>("SchemaCaption");
            entity.XAxisTitle = configDr.EMGet<string>("XAxisTitle");
            entity.YAxisTitle = configDr.EMGet<string>("YAxisTitle");
           
            foreach (DataRow drConfigData in ConfigData.Tables[0].Rows)// 依据数表所有配置信息 分为 本年度 对比年度  2个按钮
            {
                DataSet resultDS = new DataSet();
                DataSet resultDS1 = new DataSet();
                // With a single config row, the fixed-year points are added first, so their legend
                // name becomes grid row 0, the divisor of 完成度. The stat-year points follow as row
                // 1 and the contrast year as row 2.
                if (drConfigData.EMGet<bool>("FixedYearData"))//是否指定固定年份数据
                {
                    resultDS = GetYearPlanDataForFENNEDEX(drConfigData); //拿预计年数据
                    resultDS1 = GetSourceData(drConfigData, false);

                    CalcAndAddToEntityForFENNEDEX(drConfigData, resultDS, entity, SchemaID); //构造对象
                    CalcAndAddToEntity(drConfigData, resultDS1, entity, false);
                }
                else 
                {
                    resultDS = GetSourceData(drConfigData, false);
                    CalcAndAddToEntity(drConfigData, resultDS, entity, false);//构造对象
                }
                // This GetSourceData call resets RepairSearchStr to the contrast year before
                // CalcAndAddToEntity reads it for the repair query.
                if (drConfigData.EMGet<bool>("HasContrastYear"))//是否有对比年数据
                {
                    resultDS = GetSourceData(drConfigData, true); 
                    CalcAndAddToEntity(drConfigData, resultDS, entity, true); 
                }              
            }
            // Runs once after all config rows, so each grid row gathers every point that carries
            // its legend name.
            PopulateChartGridData(entity.PointsData);
        }

        return entity;
    }
    /// <summary>
    /// Fetches the plan data labelled 预计年 for StatYear.
    /// </summary>
    private DataSet GetYearPlanDataForFENNEDEX(DataRow configdr)
    {
        return dao.GetFixedYearDataForFENNEDEX("预计年", StatYear);
    }
    /// <summary>
    /// 按部门统计并添加到图表对象
    /// </summary>
    /// <param name="configDr"></param>
    /// <param name="sourceDS"></param>
    /// <param name="entity"></param>
    /// <param name="isContrastYear"></param>
    private void CalcAndAddToEntity(DataRow configDr, DataSet sourceDS, EMChartEntity entity,bool isContrastYear)
    {
        // Creating the list only on first use lets several calls append to one list.
        if (entity.PointsData == null)
        {
            entity.PointsData = new List<EMChartPoint>();
        }

        // Running total of this call's 其他 points, kept as text to match point.Value.
        string a = "0";//其他的值
        string xField = configDr.EMGet<string>("XAxisStatField");
        string yField = configDr.EMGet<string>("YAxisStatField");

        //汇总数据
        EnumerableRowCollection<DataRow> allRowCollection = sourceDS.Tables[0].AsEnumerable(); //  选择所有的表 的所有数据行
        //修订的数据为一条
        DataRow configRepairDr = RepairConfig.Tables[0].Rows[0];
        // Queries the repair config's view with RepairSearchStr, so it covers the same year and
        // window as the last GetSourceData call.
        DataSet repairDataDS = GetRepairData(configRepairDr);
        EnumerableRowCollection<DataRow> allRepairRowCollection = repairDataDS.Tables[0].AsEnumerable();

        //查询出各个部门
        IEnumerable<string> args = allRowCollection.Select(r => r.EMGet<string>(xField)).Distinct();

        XmlDocument jkdoc = new XmlDocument();
        // The department list file is read only for BJJDYJS. If the file is missing,
        // departmentvalue stays empty and no names are added.
        string path = HttpRuntime.AppDomainAppPath + "XMLConfigFile/department.xml";
        string departmentvalue = string.Empty;
        #region 添加集团的id
        if (EMCommonConst.UserCompanyCode == "BJJDYJS")
        {
            if (System.IO.File.Exists(path))
            {
                jkdoc = MinoLix.Util.Xml.XmlOperator.Load(path, MinoLix.Util.Xml.XmlOperator.LoadMode.Physical);
                departmentvalue = MinoLix.Util.Xml.XmlOperator.GetInnerText(jkdoc, "department"); //取xml文件中本年调整开关配置的数据(需要添加是"集团企划"的部门)
            }
            // Listed departments without source rows are appended so they still get a point. For
            // these, funCollection is empty: sum and count give 0, but max and min make Enumerable
            // throw InvalidOperationException.
            List<string> arglist = args.ToList();
            foreach (string arg in departmentvalue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!args.ToList().Contains(arg))
                {
                    arglist.Add(arg);
                }

            }
            args = arglist.AsEnumerable();
        }
        #endregion

        //遍历各个部门
        foreach (string arg in args)
        {
            #region 
            EMChartPoint point = new EMChartPoint();
            //设置区域
            // For BJJDYJS the config list is split without dropping empties and compared against
            // the trimmed name. A null department, or one not in the list, counts as "其他". For
            // other company codes the Argument is the department name itself, and the grid skips
            // points with an empty Argument.
            if (EMCommonConst.UserCompanyCode == "BJJDYJS"
                && (arg == null || !departmentvalue.Split(new char[] { ',' }).ToList().Contains(arg.Trim())))
            {
                point.Argument = "其他";
            }
            else { point.Argument = arg == null ? string.Empty : arg; }
            //统计计算
            var funCollection = allRowCollection.Where(r => r.EMGet<string>(xField) == arg);
            // CalcByOperation returns text, which is parsed back to double below.
            string funValue = CalcByOperation(configDr.EMGet<string>("StatOperation"),
                yField, funCollection);

            //修订统计计算
            var repairRowCollection = allRepairRowCollection.Where(r => r.EMGet<string>("部门简称") == arg);
            // Repair amounts are matched on 部门简称 whatever xField is, then added to the
            // department's value.
            string repairvalue = CalcByOperation("sum", "修订金额", repairRowCollection);

            if (point.Argument == "其他")
            {
                // Each 其他 point carries the running total, so the last one holds the sum of all
                // departments grouped there: values 5 and 3 give points of 5 and then 8.
                point.Value = (double.Parse(a) + double.Parse(funValue) + double.Parse(repairvalue)).ToString();
                a = point.Value;
            }
            else
            {
                point.Value = (double.Parse(funValue) + double.Parse(repairvalue)).ToString();
            }

            // The legend name becomes the grid row key, so the contrast and factual formats must
            // give different names to produce separate rows. Both @@year and @@Year are replaced.
            if (isContrastYear)
            {
                string format = configDr.EMGet<string>("ContrastLegendFormat");
                point.Name = format.Replace("@@year", ContrastYear.ToString()).Replace("@@Year", ContrastYear.ToString());
            }
            else
            {
                string format = configDr.EMGet<string>("FactualLegendFormat");
                point.Name = format.Replace("@@year", StatYear.ToString()).Replace("@@Year", StatYear.ToString());
            }

            //设计表记录项
            if (!String.IsNullOrEmpty(point.Argument) && !ChartGridData.Tables[0].Columns.Contains(point.Argument))
            {
                // Columns are added in first-seen order; an empty Argument gets no column.
                ChartGridData.Tables[0].Columns.Add(point.Argument);
            }
            //表
            entity.PointsData.Add(point);
             #endregion
        }

        //增加总计行
        if (!ChartGridData.Tables[0].Columns.Contains("其他"))
        {
            // 其他 and 总计 are ensured even when no point used them, because GetTotalize indexes 总计
            // by name.
            ChartGridData.Tables[0].Columns.Add("其他");
        }
        if (!ChartGridData.Tables[0].Columns.Contains("总计"))
        {
            ChartGridData.Tables[0].Columns.Add("总计");
        }
    }

    private void CalcAndAddToEntityForFENNEDEX(DataRow configDr, DataSet ds, EMChartEntity entity, int schemaID)
    {
        if (entity.PointsData == null)
        {
            entity.PointsData = new List<EMChartPoint>();
        }
        EnumerableRowCollection<DataRow> allRowCollection = ds.Tables[0].AsEnumerable(); //  选择所有的表 的所有数据行
        // Departments here come from 部门简称, not from XAxisStatField.
        IEnumerable<string> args = allRowCollection.Select(r => r.EMGet<string>("部门简称")).Distinct();//查询出部门分组
        //遍历各个部门
        foreach (string arg in args)
        {
            EMChartPoint point = new EMChartPoint();
            //统计计算
            var funCollection = allRowCollection.Where(r => r.EMGet<string>("部门简称") == arg);
            // Takes the value from the first row for the department, in the column named by field.
            // A missing value becomes an empty string, which the grid's zero pass turns into 0.
            point.Value = funCollection.Select(r => r.EMGet<string>(field, string.Empty)).FirstOrDefault();
            point.Argument = arg == null ? string.Empty : arg;
            // Uses LegendFormat rather than FactualLegendFormat, which keeps these points in their
            // own grid row when the two names differ.
            point.Name = configDr.EMGet<string>("LegendFormat").Replace("@@year", StatYear.ToString()).Replace("@@Year", StatYear.ToString());
            if (!String.IsNullOrEmpty(point.Argument) && !ChartGridData.Tables[0].Columns.Contains(point.Argument))
            {
                ChartGridData.Tables[0].Columns.Add(point.Argument);
            }
            entity.PointsData.Add(point);
        }
    }


    private DataSet GetSourceData(DataRow configDr, bool isContrastYear)
    {
        string viewName = configDr.EMGet<string>("SearchViewName");
        // Besides building the range, GetDateCondition sets RepairSearchStr for this year as a
        // side effect.
        string dateCondition = GetDateCondition(configDr.EMGet<string>("SearchDateField"), isContrastYear);

        //根据XML条件生成器字段得出查询条件
        string appsearchXml = configDr.EMGet<string>("AppendSearchXml");
        DataRow drRepairConfigData = RepairConfig.Tables[0].Rows[0];
        #region EMConditionXml
        string appWhere;
        // An EMConditionXml condition is joined to the date range with " and ".
        if (!String.IsNullOrEmpty(appsearchXml))
        {
            appWhere = MinoLix.Util.EMCustomQueryCondition.GetConditionByEMConditionXml(appsearchXml).WhereConditionWithValues;
            dateCondition = dateCondition + " and " + appWhere;
        }
        #endregion
        // Only the x, y and date fields are selected.
        string fieldName = string.Format("{0},{1},{2}", configDr.EMGet<string>("XAxisStatField"), configDr.EMGet<string>("YAxisStatField"), configDr.EMGet<string>("SearchDateField"));
        return this.dao.GetTableData(fieldName, viewName, dateCondition);
    }

    private string CalcByOperation(string op, string statField, IEnumerable<DataRow> drs)
    {
        // op is lowercased, so "Sum" and "SUM" match. Any other op counts rows, and a null op
        // throws.
        switch (op.ToLower())
        {
            case "sum":
                return drs.Sum(r => r.EMGet<decimal>(statField)).EMToString();
            case "count":
                return drs.Count().EMToString();
            case "max":
                return drs.Max(r => r.EMGet<decimal>(statField)).EMToString();
            case "min":
                return drs.Min(r => r.EMGet<decimal>(statField)).EMToString();
            default:
                return drs.Count().EMToString();
        }
    }

    /// <summary>
    /// 获取统计日期范围查询条件
    /// </summary>
    private string GetDateCondition(string searchDateField, bool isContrastYear)
    {
        StringBuilder sb = new StringBuilder();
        //当前日期
        var thisYear = isContrastYear ? ContrastYear.ToString() : StatYear.ToString();
        string startDate = thisYear + "-01-01";

        // The start bound is inclusive, from the first of January of the chosen year; the end
        // bounds below are exclusive for source data.
        sb.Append(String.Format("{0}>='{1}' and ", searchDateField, startDate));
        string enDate = null;
        //月统计
        if (!IsStatSeason)
        {
            DateTime CurDateTime = DateTime.Now;
            int Month = Convert.ToInt32(CurDateTime.Month) + 1;
            string next_month = Month.ToString();
            DateTime RRQ_Date = DateTime.Now;
            // Year-to-date: the end keeps the current month, day and time but takes the chosen
            // year, so the contrast year covers the same span as the stat year.
            String enDateString = RRQ_Date.ToString("MM-dd HH:mm:ss");
            // The 29th of February does not exist in a non-leap target year, so it becomes the
            // 28th.
            if (!DateTime.IsLeapYear(Convert.ToInt32(thisYear)) && enDateString.Contains("02-29"))
            {
                enDateString = enDateString.Replace("02-29", "02-28");
            }
            enDate = thisYear + "-" + enDateString;
            sb.Append(String.Format("{0}<'{1}'", searchDateField, enDate));
            // The repair range ends with <= while the source range uses <.
            RepairSearchStr = "修订日期<='" + enDate + "' and 修订日期>='" + startDate + "'";
        }
        
        //季统计
        else
        {
            // Each quarter ends on the first day of the next quarter: StatSeason 2 selects the
            // first of January up to, but not including, the first of July. Quarter 4 rolls over
            // to the first of January of the next year.
            switch (StatSeason)
            {
                case 1:
                    enDate = thisYear + "-04-01";
                    sb.Append(String.Format("{0}<'{1}'", searchDateField, enDate));
                    break;
                case 2:
                    enDate = thisYear + "-07-01";
                    sb.Append(String.Format("{0}<'{1}'", searchDateField, enDate));
                    break;
                case 3:
                    enDate = thisYear + "-10-01";
                    sb.Append(String.Format("{0}<'{1}'", searchDateField, enDate));
                    break;
                case 4:
                    int thisYeartoint = Convert.ToInt32(thisYear) + 1;
                    enDate = thisYeartoint.ToString() + "-01-01";
                    sb.Append(String.Format("{0}<'{1}'", searchDateField, enDate));
                    break;
            }
            RepairSearchStr = "修订日期<'" + enDate + "' and 修订日期>='" + startDate + "'";
        }

        return sb.ToString();
    }

    private void InitConfigData()
    {
        try
        {
            ConfigData = dao.GetConfig(SchemaID);
            ConfigDataXML = ConfigData.ToXmlString();
        }
        catch (Exception ex)
        {
            // Logs and rethrows, so GetChartEntity fails.
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }
    private DataSet GetRepairConfig()
    {
        return dao.GetTableData("*", "EMYearSegmentRepairConfig", "SchemaID=" + SchemaID);
    }
    private DataSet GetRepairData(DataRow DrConfigData)
    {
         DataSet ds = new DataSet();
         ds = dao.GetTableData("*", DrConfigData.EMGet<string>("SearchViewName"), RepairSearchStr);
         return ds;
    }
    private void InitChartGridDS()
    {
        // Recreated on every GetChartEntity call, so earlier grid data is dropped.
        ChartGridData = new DataSet();
        ChartGridData.Tables.Add();
        ChartGridData.Tables[0].Columns.Add("时间");
    }

    private void PopulateChartGridData(List<EMChartPoint> list)
    {
        if (list != null)
        {
            // Gives one row per legend name, in order of first appearance; each point writes its
            // value into its department column.
            var groups = list.GroupBy(p => p.Name);

            foreach (var item in groups)
            {
                DataRow dr = ChartGridData.Tables[0].NewRow();
                dr.EMSetField("时间", item.Key);

                foreach (var point in item)
                {
                    dr.EMSetField(point.Argument, point.Value);
                }

                ChartGridData.Tables[0].Rows.Add(dr);
            }
        }
        // Departments with no point in a series stay blank, and so does 总计. This pass zeroes them
        // so the parses below succeed.
        foreach (DataRow dr in ChartGridData.Tables[0].Rows)
        {
            foreach (DataColumn dc in ChartGridData.Tables[0].Columns)
            {               
                    if (dr[dc] == null || string.IsNullOrEmpty(dr[dc].ToString()))
                    {
                        dr[dc] = 0;
                    }
            }
        }
        //计算完成度 同比数据
        DataRow dr1 = ChartGridData.Tables[0].NewRow();
        DataRow dr2 = ChartGridData.Tables[0].NewRow();
        // The rates read three rows; a schema without fixed-year data or without a contrast year
        // gives fewer, and its grid then has no rate rows.
        bool hasRateRows = ChartGridData.Tables[0].Rows.Count >= 3;

        foreach (DataColumn dc in ChartGridData.Tables[0].Columns)
        {
            if (!hasRateRows) break;
            if (dc.ColumnName != "时间")
            {
                // Rows[0], Rows[1] and Rows[2] are the grid rows in the order
                // PopulateChartGridData added them, one per distinct legend name. With fixed-year
                // data on and a contrast year, that order is the fixed-year points, then this
                // year, then the contrast year, so this is this year over the contrast year.
                double rate1 = (double.Parse(ChartGridData.Tables[0].Rows[1][dc.ColumnName].ToString())) / (double.Parse(ChartGridData.Tables[0].Rows[2][dc.ColumnName].ToString()));
                // A double division by zero gives Infinity or NaN without throwing. This check
                // replaces the result with 一一 when either side is ≤ 0. The 总计 column is still 0
                // here, so its rates read 一一 until GetTotalize overwrites them.
                if ((double.Parse(ChartGridData.Tables[0].Rows[1][dc.ColumnName].ToString())) <= 0 ||
                    (double.Parse(ChartGridData.Tables[0].Rows[2][dc.ColumnName].ToString()) <= 0))
                {
                    dr1.SetField(dc.ColumnName, "一一");
                }
                else
                {
                    // Rounding the ratio to digits+2 places gives digits places of the percentage:
                    // with digits 1, 45 over 60 gives 0.75 and shows as 75%.
                    dr1.SetField(dc.ColumnName, (Math.Round(rate1, digits + 2) * 100) + "%");
                }

                // 完成度 divides this year's row by the fixed-year row.
                double rate2 = (double.Parse(ChartGridData.Tables[0].Rows[1][dc.ColumnName].ToString())) / (double.Parse(ChartGridData.Tables[0].Rows[0][dc.ColumnName].ToString()));
                if ((double.Parse(ChartGridData.Tables[0].Rows[1][dc.ColumnName].ToString())) <= 0 ||
                    (double.Parse(ChartGridData.Tables[0].Rows[0][dc.ColumnName].ToString()) <= 0))
                {
                    dr2.SetField(dc.ColumnName, "一一");
                }
                else
                {
                    dr2.SetField(dc.ColumnName, (Math.Round(rate2, digits + 2) * 100) + "%");
                }
            }

            else
            {
                dr2.SetField("时间", "完成度");
                dr1.SetField("时间", "同比");
            }
        }

        if (ChartGridData.Tables[0].Columns["其他"] != null)
        {
            // Moves 其他 to the next-to-last column position.
            ChartGridData.Tables[0].Columns["其他"].SetOrdinal(ChartGridData.Tables[0].Columns.Count - 2);
        }
        if (hasRateRows)
        {
            // InsertAt past the end appends. With three data rows, dr1 (同比) lands at index 3, then
            // dr2 (完成度) goes in at 2, giving the order fixed, this year, 完成度, contrast, 同比.
            // GetTotalize relies on this layout.
            ChartGridData.Tables[0].Rows.InsertAt(dr1, 4);
            ChartGridData.Tables[0].Rows.InsertAt(dr2, 2);
        }
        GetTotalize(ChartGridData);       
    }
    /// <summary>
    /// Expects 时间 and 总计 columns and, when rate rows exist, the row layout set up by
    /// PopulateChartGridData.
    /// </summary>
    public void GetTotalize(DataSet ds)
    {
        //累计计算总计
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            double sumRow = 0;
            // Every cell in a data row that parses as a number is summed; 总计 itself is still 0
            // from the zero pass.
            if (dr["时间"].ToString() != "完成度" && dr["时间"].ToString() != "同比")
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    double douValue;
                    if (double.TryParse(dr[dc].ToString(), out douValue))
                    {
                        sumRow += double.Parse(dr[dc].ToString());
                    }

                }

                dr["总计"] = sumRow;
            }
        }

        if (EMCommonConst.UserCompanyCode == "BJJDYJS")
        {
            digits = 0;
        }
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            if (dr["时间"].ToString() == "同比")
            {
                // After the insertions, Rows[3] is the contrast row. A zero total gives 0 here,
                // not 一一.
                if (double.Parse(ds.Tables[0].Rows[3]["总计"].ToString()) == 0)
                {
                    dr["总计"] = 0;
                }
                else
                {
                    dr["总计"] = (Math.Round((double.Parse(ds.Tables[0].Rows[1]["总计"].ToString())) / (double.Parse(ds.Tables[0].Rows[3]["总计"].ToString())), digits + 2) * 100) + "%";
                }
            }
            else if (dr["时间"].ToString() == "完成度")
            {
                // Rows[0] is the fixed-year row, and Rows[1] is this year.
                if (double.Parse(ds.Tables[0].Rows[0]["总计"].ToString()) == 0)
                {
                    dr["总计"] = 0;
                }
                else
                {
                    dr["总计"] = (Math.Round((double.Parse(ds.Tables[0].Rows[1]["总计"].ToString())) / (double.Parse(ds.Tables[0].Rows[0]["总计"].ToString())), digits + 2) * 100) + "%";
                }
            }
        }
    }
}

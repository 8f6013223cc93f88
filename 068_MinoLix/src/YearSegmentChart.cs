/*
 * Builds chart data for a range of whole years. The constructor loads configuration rows for a
 * schema and function id, and GetChartEntity turns each row into date-bucketed statistics. For
 * each row, the source data holds the date and value fields within the range. For one company code
 * it also includes rows from extra repair configuration. An appended condition can narrow it
 * further. Each result row becomes a point named by the text before 年 in its bucket label, with
 * the text after 年 as its argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DA;
using System.Data;
using DevExpress.XtraPivotGrid;
using MinoLix.Common.EmException;
using MinoLix.Util;
using MinoLix.CommonService;
using MinoLix.DataBaseClient;

/// <summary>
/// 本年时间段图
/// </summary>
public class YearSegmentChart
{
    #region 内部变量声明信息

    private int SchemaID;	///项目时间段图配置ID

    private int StartYear;  ///起始年
    private int EndYear;    ///结束年
    private DateStasticType StasticType; ///统计到什么级
    private YearSegmentChartDAO dao;
    private DataTable ConfigDT;    ///配置信息
    private int FunCode;
    #endregion

    #region 公有方法声明信息

    public YearSegmentChart(
                    int schemaID,
                    int startYear,
                    int endYear,
                    DateStasticType stasticType,
                    int GNID)
    {
        dao = new YearSegmentChartDAO();
        SchemaID = schemaID;
        StartYear = startYear;
        EndYear = endYear;
        StasticType = stasticType;
        FunCode = GNID;
        InitConfigData(GNID);
    }

    /// <summary>
    /// 获取图表实体
    /// </summary>
    /// <returns></returns>
    public EMChartEntity GetChartEntity()
    {
        EMChartEntity chart = new EMChartEntity();
        // At least one configuration row is required, because an empty table throws here, outside
        // the try below.
        chart.ChartTitle = ConfigDT.Rows[0].EMGet<string>("SchemaCaption");
        // For one company code, with schema -100 and function 2936, a fixed text replaces the
        // title.
        if (EMCommonConst.UserCompanyCode == "RALNEMEX" && SchemaID == -100 && FunCode == 2936)
        {
            chart.ChartTitle = "本年合同新增、到款、收入汇总";
        }
        chart.XAxisField = ConfigDT.Rows[0].EMGet<string>("XAxisName");
        chart.YAxisField = ConfigDT.Rows[0].EMGet<string>("YAxisName");
        chart.PointsData = new List<EMChartPoint>();
        try
        {
            foreach (DataRow ConfigDr in ConfigDT.Rows)
            {
                // The range runs from the first day of StartYear through 23:59:59 on the last day
                // of EndYear, so equal start and end years cover one full year.
                DateTime startDate = DateTime.Parse(StartYear.ToString() + "-01-01");
                DateTime endDate = DateTime.Parse(EndYear.ToString() + "-12-31 23:59:59");

                DataSetDateStatistic stasticObj = new DataSetDateStatistic(GetSourceData(ConfigDr), StasticType,
                    ConfigDr.EMGet<string>("SearchFieldName"), startDate, endDate, true);
                stasticObj.StatisticItems.Add(new StatisticItem()
                {
                    ColumnName = ConfigDr.EMGet<string>("StatFieldName"),
                    Operator = (StatisticOperation)Enum.Parse(typeof(StatisticOperation), ConfigDr.EMGet<string>("StatOperation")),
                    OutputColName = ConfigDr.EMGet<string>("StatOutputFieldName")
                });
                stasticObj.Execute();
                // The axis titles are overwritten for each configuration row, so the last row's
                // output columns win. The first column holds the bucket label and the second holds
                // the value.
                chart.XAxisTitle = stasticObj.OutputDataSet.Tables[0].Columns[0].ColumnName;
                chart.YAxisTitle = stasticObj.OutputDataSet.Tables[0].Columns[1].ColumnName;
                
                foreach (DataRow dr in stasticObj.OutputDataSet.Tables[0].Rows)
                {
                    string X刻度 = dr.EMGet<string>(chart.XAxisTitle);

                    if (EMCommonConst.UserCompanyCode == "RALNEMEX" && FunCode == 2936 && SchemaID == -100)
                    {
                        // In the special case, the month is read from the text after 年 with 月
                        // stripped, so a label ending in 年3月 gives 3. Only months up to the
                        // current month are kept, and a label of any other form throws, which the
                        // catch below handles.
                        int currentMonth = int.Parse(X刻度.Split(new char[] { '年' }).LastOrDefault().Replace("月", ""));
                        if (currentMonth <= DateTime.Now.Month)
                        {
                            chart.PointsData.Add(new EMChartPoint()
                            {
                                Name = X刻度.Split(new char[] { '年' }).FirstOrDefault() + ConfigDr.EMGet<string>("SchemaCaption").Replace("近3-5年", ""),
                                Argument = X刻度.Split(new char[] { '年' }).LastOrDefault(),
                                Value = dr.EMGet<string>(chart.YAxisTitle)
                            });
                        }
                    }
                    else
                    {
                        chart.PointsData.Add(new EMChartPoint()
                        {
                            Name = X刻度.Split(new char[] { '年' }).FirstOrDefault(),
                            Argument = X刻度.Split(new char[] { '年' }).LastOrDefault(),
                            Value = dr.EMGet<string>(chart.YAxisTitle)
                        });
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
        }
        return chart;
    }


    /// <summary>
    /// 获取源数据集
    /// </summary>
    /// <param name="ConfigDr"></param>
    /// <returns></returns>
    private DataSet GetSourceData(DataRow ConfigDr)
    {
        string srvName, tableName, fieldN, AppendXml;
        srvName = ConfigDr.EMGet<string>("SearchViewName");
        fieldN = ConfigDr.EMGet<string>("SearchFieldName");
        tableName = ConfigDr.EMGet<string>("StatFieldName");
        AppendXml = ConfigDr.EMGet<string>("AppendSearchXml");

        DataSet ds = GetDataBydate(srvName, fieldN, tableName);
        if (EMCommonConst.UserCompanyCode == "RALNEMEX")
        {
            EMYearSegmentChartDal yearSegmentChartDal = new EMYearSegmentChartDal();
            DataSet dsYearchart = yearSegmentChartDal.GetYearSegmentRepairConfig(ConfigDr.EMGet<int>("SchemaID"));


            foreach (DataRow dr in dsYearchart.Tables[0].Rows)
            {
                foreach (DataRow drTemp in GetDataBydate(dr["SearchViewName"].ToString(), dr["SearchFieldName"].ToString(), dr["StatFieldName"].ToString()).Tables[0].Rows)
                {
                    // Each extra row is added as two values, the date field and then the statistic
                    // field, to match the two columns the base query selects.
                    ds.Tables[0].Rows.Add(new object[] { drTemp[dr["SearchFieldName"].ToString()], drTemp[dr["StatFieldName"].ToString()] });
                }
            }
            ds.AcceptChanges();
        }

        // The extra condition applies only when one is configured and the set has rows. Rows that
        // fail it are removed.
        if (!string.IsNullOrEmpty(AppendXml) && !ds.IsEmptyRows())
        {
            string wherestr = EMCustomQueryCondition.GetConditionByEMConditionXml(AppendXml).WhereConditionWithValues;
            ds.Tables[0].RemoveRecordsNotInFilter(wherestr);
        }
        return ds;
    }

    private DataSet GetDataBydate(string tableName, string searchFieldName, string statFieldName)
    {
        // Both bounds are quoted literals built from the years. The upper bound ends at 23:59:59
        // so that the whole last day is included.
        string strfilter = string.Format("{0}>='{1}' and {0}<='{2}'", searchFieldName, StartYear.ToString() + "-01-01",
      EndYear.ToString() + "-12-31 23:59:59");

        return dao.GetTableData(searchFieldName + "," + statFieldName, tableName, strfilter);
    }

    private void InitConfigData(int GNID)
    {
        ConfigDT = dao.GetConfigData(SchemaID, GNID);
        // Only a null result fails here. An empty table passes and then fails in GetChartEntity.
        if (ConfigDT == null)
        {
            throw new Exception("获取配置数据出错！方案ID：" + SchemaID.ToString());
        }
    }
    #endregion
}

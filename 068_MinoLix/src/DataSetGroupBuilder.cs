/*
 * Builds a summary DataSet from the first table of a source DataSet. It has one row per month,
 * quarter or year between StartTime and EndTime, and for each configured DataField it adds double
 * columns with the field's sum, maximum, minimum or row count for that period. GroupBuilderDataSet
 * picks a builder from mode. Each builder checks its settings, lets ResolveTimeRange fill unset
 * bounds, adds a label column and lets Fieldform add the statistic columns. It then fills each
 * period row through FormdataRow, which calls getData once per statistic. getData filters by mode
 * too, so the builder called and mode should agree.
 */
using System;
using System.Data;
using MinoLix.Common.Util.DTime;
using MinoLix.Util.DS;

public class DataSetGroupBuilder
{
    #region 数据集分组
    /// <summary>
    /// Compared against mode with Equals, so a boxed value of another enum type never matches, even
    /// when its number is the same.
    /// </summary>
    public enum getTimeType
    {
        Month = 0,
        Year = 1,
        Querter = 2
    }
    #region 成员
    /// <summary>
    /// Each marker is used twice: as the suffix of a default column name, and as the type argument
    /// to getData, which tests it against the literals "Sum", "Max", "Min" and "Amount". Changing a
    /// marker here without changing getData makes that statistic come back as 0.
    /// </summary>
    private string strSum = "Sum"; //求和的标记
    private string strMax = "Max";//最大值的标记
    private string strMin = "Min"; //最小值的标记
    private string stramount = "Amount";    //总数的标记

    /// <summary>
    /// Both defaults lie about a thousand years in the past, below the 1800 and 1801 thresholds in
    /// ResolveTimeRange, so they count as unset and are replaced from the source rows.
    /// </summary>
    private DateTime StartTime = DateTime.Now.AddYears(-1000);   //开始时间
    private DateTime EndTime = DateTime.Now.AddYears(-999);     //结束时间

    /// <summary>
    /// Only Tables[0] of this DataSet is read.
    /// </summary>
    private System.Data.DataSet ds;  //数据源

    /// <summary>
    /// Expected to hold a getTimeType value. It must be set before GroupBuilderDataSet is read,
    /// because that getter calls Equals on it without a null check.
    /// </summary>
    private Enum mode; //年月或者季度的模式

    private string MonthFieldHeaderName = "";   //月唯一标识

    private string YearFieldHeaderName = "";    //年唯一标识

    private string QuerterFiledHeaderName = "";//季度唯一标识

    public Enum _Mode
    {
        set
        {
            this.mode = value;
        }
    }
    /// <summary>
    /// Sets the name of the Int32 row-number column. Only the month builder adds that column, and
    /// it returns null when the name is empty.
    /// </summary>
    public string _KeyFiledDefine
    {
        set
        {
            this.KeyField = value;
        }
    }

    public string _MonthFieldHeaderName
    {
        set
        {
            this.MonthFieldHeaderName = value;
        }
    }

    public string _YearFieldHeaderName
    {
        set
        {
            this.YearFieldHeaderName = value;
        }
    }

    public string _QuerterFiledHeaderName
    {
        set
        {
            this.QuerterFiledHeaderName = value;
        }
    }

    private DataField[] DataFielList;   //数据字段列表

    public DataField[] _DataFielList
    {
        set
        {
            this.DataFielList = value;
        }
    }

    private string TimeFieldName = "";  //时间字段

    public string _TimeFieldName
    {
        set
        {
            this.TimeFieldName = value;
        }
    }

    private string KeyField = "";   //关键字段

    /// <summary>
    /// The only readable time property. After a build it returns whatever start time
    /// ResolveTimeRange took from the first source row.
    /// </summary>
    public DateTime _StartTime
    {
        get
        {
            return StartTime;
        }
        set
        {
            StartTime = value;
        }
    }

    public DateTime _EndTime
    {
        set
        {
            this.EndTime = value;
        }
    }

    public System.Data.DataSet DataSource
    {
        set
        {
            this.ds = value;
        }
    }

    /// <summary>
    /// Runs a full build on every read. Month and Querter pick their own builders; any other mode
    /// value, Year included, goes to the year builder.
    /// </summary>
    public System.Data.DataSet GroupBuilderDataSet
    {
        get
        {
            if (this.mode.Equals(getTimeType.Month))
            {
                return GetDataSetGroupBuildByMonth();
            }   //判断生成日期
            else if (this.mode.Equals(getTimeType.Querter))
            {
                return GetDataSetGroupBuildByQuarter();
            }   //判断生成日期
            else
                return GetDataSetGroupBuildByYear();   //判断生成日期
        }
    }
    #endregion

    #region  构造函数析狗函数

    /// <summary>
    /// 默认构造函数
    /// </summary>
    public DataSetGroupBuilder()
    { 
    }

    /// <summary>
    /// 自定义构造函数
    /// </summary>
    /// <param name="starttime">开始时间</param>
    /// <param name="endtime">结束时间</param>
    /// <param name="mode">分组模式，年，月或者季度的一个</param>
    /// <param name="TimeFieldHeaderName">分组标识头列</param>
    /// <param name="datafild">数据列表</param>
    /// <param name="DataSource">数据源</param>
    public DataSetGroupBuilder(DateTime starttime, DateTime endtime, string KeyFieldSelfDefine, Enum mode, string TimeFieldHeaderName, string TimeFieldName, DataField[] datafild, System.Data.DataSet DataSource)
    {
        this.StartTime = starttime;
        this.EndTime = endtime;
        this.mode = mode;
        this.DataFielList = datafild;
        this.TimeFieldName = TimeFieldName;
        this.ds = DataSource;
        this.KeyField = KeyFieldSelfDefine;
        // TimeFieldHeaderName is stored only in the header field that matches mode. The other two
        // stay empty, so their builders fall back to the default labels.
        if (this.mode.Equals(getTimeType.Month))
        {
            this.MonthFieldHeaderName = TimeFieldHeaderName;
        }
        if (this.mode.Equals(getTimeType.Year))
        {
            this.YearFieldHeaderName = TimeFieldHeaderName;
        }
        if (this.mode.Equals(getTimeType.Querter))
        {
            this.QuerterFiledHeaderName = TimeFieldHeaderName;
        }
    }

    #endregion

    #region 分组

    /// <summary>
    /// 增加列(及加上求和字段，取得的字段的值取决于_SumHeaderName这个属性为原字段加上strsum标识的大小写字段)
    /// </summary>
    /// <param name="dt1">原表</param>
    /// <returns>原表</returns>    
    public System.Data.DataTable Fieldform(System.Data.DataTable dt1)
    {
        // dt is the same table as dt1, so columns are added to the caller's table in place and
        // that table is returned. A column takes the field's header name when it is non-empty,
        // otherwise FieldName plus the marker: a field "Qty" with only the sum flag adds "QtySum".
        // FormdataRow must follow the same naming rule.
        System.Data.DataTable dt = dt1;
        for (int i = 0; i < DataFielList.Length; i++)
        {
            // The try covers all four flags of one field. If Columns.Add throws, for example on a
            // duplicate name, that field's remaining columns are skipped and the loop moves on to
            // the next field.
            try
            {
                if (DataFielList[i]._SumFlag == true)
                {
                    if (DataFielList[i]._SumHeaderName != "")
                    {
                        DataColumn dc = new DataColumn(DataFielList[i]._SumHeaderName, typeof(Double));   //加上求和列
                        dt.Columns.Add(dc);   //加上求和列
                    }
                    else
                    {
                        DataColumn dc2 = new DataColumn(DataFielList[i]._FieldName + strSum, typeof(Double));   //加上求和列
                        dt.Columns.Add(dc2);   //加上求和列
                    }
                }   //加上求和列
                if (DataFielList[i]._MaxFlag == true)
                {
                    if (DataFielList[i]._MaxHeaderName != "")
                    {
                        DataColumn dc = new DataColumn(DataFielList[i]._MaxHeaderName, typeof(Double));   //加上最大列
                        dt.Columns.Add(dc);   //加上最大列
                    }
                    else
                    {
                        DataColumn dc2 = new DataColumn(DataFielList[i]._FieldName + strMax, typeof(Double));   //加上最大列
                        dt.Columns.Add(dc2);   //加上最大列
                    }
                }   //加上最大列
                if (DataFielList[i]._MinFalg == true)
                {
                    if (DataFielList[i]._MinHeaderNmae != "")
                    {
                        DataColumn dc = new DataColumn(DataFielList[i]._MinHeaderNmae, typeof(Double));   //加上最小列
                        dt.Columns.Add(dc);   //加上最小列
                    }
                    else
                    {
                        DataColumn dc2 = new DataColumn(DataFielList[i]._FieldName + strMin, typeof(Double));   //加上最小列
                        dt.Columns.Add(dc2);   //加上最小列
                    }
                }   //加上最小列
                if (DataFielList[i]._AmountFalg == true)
                {
                    if (DataFielList[i]._AmountHeaderName != "")
                    {
                        DataColumn dc = new DataColumn(DataFielList[i]._AmountHeaderName, typeof(Double));   //加上个数列
                        dt.Columns.Add(dc);   //加上个数列
                    }
                    else
                    {
                        DataColumn dc2 = new DataColumn(DataFielList[i]._FieldName + stramount, typeof(Double));   //加上个数列
                        dt.Columns.Add(dc2);   //加上个数列
                    }
                }   //加上个数列
            }
            catch  {  }
        }
        return dt;
    }

    /// <summary>
    /// Takes an unset StartTime from the first source row and an unset EndTime from the last one.
    /// </summary>
    /// <returns>false when StartTime is unset and the source table has no rows</returns>
    private bool ResolveTimeRange()
    {
        // An empty source table with no start time set gives a table with columns and no rows.
        bool noRows = this.StartTime.Year < 1800 && this.ds.Tables[0].Rows.Count == 0;
        if (this.StartTime.Year < 1800 && !noRows)  //关键语句的判断  
        {
            // The first and last rows are taken as the earliest and latest, so the source rows
            // must be sorted by time ascending. The cast needs a DateTime in the time column and
            // throws on DBNull. These assignments overwrite the fields, so later builds on the
            // same instance reuse the resolved range.
            StartTime = (DateTime)this.ds.Tables[0].Rows[0][TimeFieldName];
        }

        if (this.EndTime.Year < 1801 && this.ds.Tables[0].Rows.Count > 0) //关键语句的判断 
        {
            EndTime = (DateTime)this.ds.Tables[0].Rows[this.ds.Tables[0].Rows.Count - 1][TimeFieldName];
        }
        return !noRows;
    }

    /// <summary>
    /// 按月分组返回分组数据集
    /// </summary>
    /// <returns>按月分组数据集</returns>
    public System.Data.DataSet GetDataSetGroupBuildByMonth()
    {
        // Key numbering starts at 1 and rises by one per month row.
        int dtKey = 1;
        #region 验证数据完整性
        // Returns null, not an empty DataSet, when a setting is missing. Unlike the quarter and
        // year builders, this one also needs KeyField.
        if (DataFielList == null || TimeFieldName == "" || this.ds == null || mode == null || KeyField == "")
        {
            return null;
        }
        #endregion
        #region 时间处理，取绝对时间，日期段

        // Must run before the loop because it may replace StartTime and EndTime. noRows then stops
        // the loop, so only the column layout is returned.
        bool noRows = !ResolveTimeRange();
        #endregion
        #region 生成行数和列数 必要增加的Key字段   判断生成日期类型
        DataTable dt = new DataTable();   //生成数据结果的表   
        // Columns come in this order: key, month label, then the statistic columns Fieldform
        // appends.
        DataColumn Key = new DataColumn(this.KeyField, typeof(Int32));  //加上key列
        dt.Columns.Add(Key);  //
        if (MonthFieldHeaderName != "")
        {
            DataColumn _Month = new DataColumn(MonthFieldHeaderName, typeof(String));   //加上月份列
            dt.Columns.Add(_Month);  //加上月份列
        }
        else
        {
            DataColumn _Month = new DataColumn("月度", typeof(String));   //加上月份列
            dt.Columns.Add(_Month);  //加上月份列
        }   //判断生成日期
        DataTable dt2 = new DataTable();
        // Fieldform adds to dt itself and returns it, so dt2 and dt end up as the same table and
        // the DataTable created just before is discarded.
        dt2 = this.Fieldform(dt);   //加上其他列

        #endregion
        #region 赋值取值   计算天数或者月份

        // Only year and month are compared, so StartTime's day doesn't matter and EndTime's month
        // is included. Example: starting in November of one year and ending in February of the
        // next gives November, December, January and February, keys 1 to 4. AddMonths clamps the
        // day to the month's end, which leaves year and month correct.
        for (DateTime dtStart = this.StartTime; !noRows && ((dtStart.Year == EndTime.Year && dtStart.Month <= EndTime.Month)
           || dtStart.Year < EndTime.Year); dtStart = dtStart.AddMonths(1))
        {
            DataRow dr = dt2.NewRow();
            dr[KeyField] = dtKey++;
            if (MonthFieldHeaderName != "")
            {
                // The label joins the year, 年, the unpadded month number and 月.
                dr[MonthFieldHeaderName] = dtStart.Year + "年" + dtStart.Month + "月";   //日期写入话日期
            }
            else
            {
                dr["月度"] = dtStart.Year + "年" + dtStart.Month + "月";   //日期写入话日期
            }   //判断所有模式列  
            dt2.Rows.Add(this.FormdataRow(dr, dtStart));
        }
        #endregion
        #region 数据集返回数据

        // This local ds hides the source field of the same name. The result is a new DataSet
        // holding only the built table.
        DataSet ds = new DataSet();
        ds.Tables.Add(dt2);
        return ds;
        #endregion
    }

    /// <summary>
    /// 添加数据集中每列每行的数据
    /// </summary>
    /// <param name="dr">待添加列的数据行</param>
    /// <param name="Data">该数据行对应的时间</param>
    /// <returns>已经添加好数据的数据行</returns>
    public System.Data.DataRow FormdataRow(System.Data.DataRow dr, DateTime Data)
    {
        // Fills the statistic cells using the same names Fieldform gave them. Data only selects
        // the period; each value comes from getData. Each getData call scans every source row, so
        // a build costs periods times enabled statistics times source rows.
        for (int i = 0; i < DataFielList.Length; i++)
        {
            try
            {
                if (DataFielList[i]._SumFlag == true)
                {
                    if (DataFielList[i]._SumHeaderName != "")
                    {
                        dr[DataFielList[i]._SumHeaderName] = getData(Data, DataFielList[i]._FieldName, strSum);
                    }
                    else
                    {
                        dr[DataFielList[i]._FieldName + strSum] = getData(Data, DataFielList[i]._FieldName, strSum);
                    }
                }   //加上求和列
                if (DataFielList[i]._MaxFlag == true)
                {
                    if (DataFielList[i]._MaxHeaderName != "")
                    {
                        dr[DataFielList[i]._MaxHeaderName] = getData(Data, DataFielList[i]._FieldName, strMax);
                    }
                    else
                    {
                        dr[DataFielList[i]._FieldName + strMax] = getData(Data, DataFielList[i]._FieldName, strMax);
                    }
                }   //加上最大列
                if (DataFielList[i]._MinFalg == true)
                {
                    if (DataFielList[i]._MinHeaderNmae != "")
                    {
                        dr[DataFielList[i]._MinHeaderNmae] = getData(Data, DataFielList[i]._FieldName, strMin);
                    }
                    else
                    {
                        dr[DataFielList[i]._FieldName + strMin] = getData(Data, DataFielList[i]._FieldName, strMin);
                    }
                }   //加上最小列
                if (DataFielList[i]._AmountFalg == true)
                {
                    if (DataFielList[i]._AmountHeaderName != "")
                    {
                        dr[DataFielList[i]._AmountHeaderName] = getData(Data, DataFielList[i]._FieldName, stramount);
                    }
                    else
                    {
                        dr[DataFielList[i]._FieldName + stramount] = getData(Data, DataFielList[i]._FieldName, stramount);
                    }
                }   //加上个数列
            }
            catch  {  }
        }
        return dr;
    }

    /// <summary>
    /// 按月份查询进行分组统计的数值
    /// </summary>
    /// <param name="Data">传入的时间</param>
    /// <param name="datafield">需要统计的字段</param>
    /// <param name="type">统计类型</param>
    /// <returns>统计的数值</returns>
    public double getData(DateTime Data, string datafield, string type)
    {
        #region 处理数量问题

        // An empty field name gives 0 for every statistic without scanning any row.
        if (datafield == "")
        {
            return 0;
        }
        // sum serves Sum and Amount, and result serves Max and Min. hasMin lets the first matching
        // value seed Min instead of being compared against 0.
        double sum = 0;  //根据传入的参数模式返回该数据集该列该时间的所有数值之和,至均值，至最大值至最小值中的一个
        double result = 0;
        bool hasMin = false;
        #endregion

        #region 取得各种分析值
        // When DataSetUtil.IsNullOrEmpty reports the source as empty, no row is scanned and 0 is
        // returned.
        if (!DataSetUtil.IsNullOrEmpty(ds))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Month mode keeps rows in Data's calendar month and year that lie strictly before
                // EndTime. A row stamped exactly at EndTime is left out, including the last source
                // row when ResolveTimeRange took EndTime from it.
                if (mode.Equals(getTimeType.Month))
                {
                    if (((DateTime)dr[TimeFieldName ?? ""]).Month == Data.Month)
                        if (((DateTime)dr[TimeFieldName ?? ""]).Year == Data.Year)
                            if (((DateTime)dr[TimeFieldName ?? ""]) < EndTime)
                            {
                                if (type == "Sum")
                                {
                                    sum = sum + Convert.ToDouble(dr[datafield]);
                                }
                                if (type == "Max")
                                {
                                    // Max starts from 0, so when every matching value is negative
                                    // the result is 0.
                                    if (result < Convert.ToDouble(dr[datafield]))
                                    {
                                        result = Convert.ToDouble(dr[datafield]);
                                    }
                                }
                                if (type == "Min")
                                {
                                    if (!hasMin || result > Convert.ToDouble(dr[datafield]))
                                    { result = Convert.ToDouble(dr[datafield]); hasMin = true; }
                                }
                                if (type == "Amount")
                                {
                                    sum = sum + 1;
                                }
                            }
                }
                else if (mode.Equals(getTimeType.Year))
                {
                    // StartTime is never checked here, so rows earlier than StartTime still count
                    // toward the first period when they fall in the same year.
                    if (((DateTime)dr[TimeFieldName ?? ""]).Year == Data.Year)
                        if (((DateTime)dr[TimeFieldName ?? ""]) < EndTime)
                        {
                            if (type == "Sum")
                            {
                                sum = sum + Convert.ToDouble(dr[datafield]);
                            }
                            if (type == "Max")
                            {
                                if (result < Convert.ToDouble(dr[datafield]))
                                {
                                    result = Convert.ToDouble(dr[datafield]);
                                }
                            }
                            if (type == "Min")
                            {
                                if (!hasMin || result > Convert.ToDouble(dr[datafield]))
                                { result = Convert.ToDouble(dr[datafield]); hasMin = true; }
                            }
                            if (type == "Amount")
                            {
                                sum = sum + 1;
                            }
                        }
                }
                else if (mode.Equals(getTimeType.Querter))
                {
                    int[] m = new int[3];
                    // getmonths yields the first and third month of Data's quarter, and a row
                    // counts when its year matches and its month lies between them. Example: Data
                    // in May gives months 4 to 6, so the April to June rows of that year count.
                    m = getmonths(Data);   //获取季度的三个月的月份
                    int Monthone = m[0];
                    int Monthtwo = m[1];
                    int Monththree = m[2];
                    if (((DateTime)dr[TimeFieldName ?? ""]).Year == Data.Year)
                        if (((DateTime)dr[TimeFieldName ?? ""]).Month >= Monthone)
                            if (((DateTime)dr[TimeFieldName ?? ""]).Month <= Monththree)
                                if (((DateTime)dr[TimeFieldName ?? ""]) < EndTime)
                                {
                                    if (type == "Sum")
                                    {
                                        sum = sum + Convert.ToDouble(dr[datafield]);
                                    }
                                    if (type == "Max")
                                    {
                                        if (result < Convert.ToDouble(dr[datafield]))
                                        {
                                            result = Convert.ToDouble(dr[datafield]);
                                        }
                                    }
                                    if (type == "Min")
                                    {
                                        if (!hasMin || result > Convert.ToDouble(dr[datafield]))
                                        { result = Convert.ToDouble(dr[datafield]); hasMin = true; }
                                    }
                                    if (type == "Amount")
                                    {
                                        sum = sum + 1;
                                    }
                                }
                }
            }
        }
        #endregion
        // A type other than the four markers matches no branch and returns 0.
        if (type == "Amount" || type == "Sum")
        {
            return sum;
        }
        else
        { return result; }
    }

    /// <summary>
    /// 按年份分组返回分组数据集
    /// </summary>
    /// <returns>按年份分组数据集</returns>
    public System.Data.DataSet GetDataSetGroupBuildByYear()
    {
        #region 验证数据完整性
        // Same checks as the month builder except KeyField, which this builder never uses; the
        // year table has no key column.
        if (DataFielList == null || TimeFieldName == "" || this.ds == null || mode == null)
        {
            return null;
        }
        #endregion
        #region 时间处理，取绝对时间，日期段

        bool noRows = !ResolveTimeRange();
        #endregion
        #region 生成行数和列数  必须加年份列    判断生成日期类型
        DataTable dt = new DataTable();   //生成数据结果的表      ,也就是暂存
        if (YearFieldHeaderName != "")
        {
            DataColumn _Year = new DataColumn(YearFieldHeaderName, typeof(String));   //加上年份列
            dt.Columns.Add(_Year);   //加上年份列
        }
        else
        {
            DataColumn _Year = new DataColumn("年度", typeof(String));   //加上年份列
            dt.Columns.Add(_Year);   //加上年份列
        }   //判断生成日期
        DataTable dt2 = new DataTable();
        dt2 = this.Fieldform(dt);   //加上其他列

        #endregion
        #region 赋值去职   计算年份

        // One row per calendar year, from StartTime's year to EndTime's year inclusive. A range
        // touching three years gives three rows whatever the months are.
        for (DateTime dtStart = this.StartTime; !noRows && dtStart.Year <= EndTime.Year; dtStart = dtStart.AddYears(1))
        {
            DataRow dr = dt2.NewRow();
            if (YearFieldHeaderName != "")
            {
                // The label is the year followed by 年.
                dr[YearFieldHeaderName] = dtStart.Year + "年";   //日期写入话日期
            }
            else
            {
                dr["年度"] = dtStart.Year + "年";   //日期写入话日期
            }   //判断所有模式列
            dt2.Rows.Add(this.FormdataRow(dr, dtStart));
        }
        #endregion
        #region 数据集返回数据

        DataSet ds = new DataSet();
        ds.Tables.Add(dt2);
        return ds;
        #endregion
    }

    /// <summary>
    /// 按季度分组返回分组数据集
    /// </summary>
    /// <returns>按季度分组数据集</returns>
    public System.Data.DataSet GetDataSetGroupBuildByQuarter()
    {
        #region 验证数据完整性
        if (DataFielList == null || TimeFieldName == "" || this.ds == null || mode == null)
        {
            return null;
        }
        #endregion
        #region 时间处理，取绝对时间，日期段

        bool noRows = !ResolveTimeRange();
        #endregion
        #region 生成行数和列数      判断生成日期类型
        DataTable dt = new DataTable();   //生成数据结果的表      ,也就是暂存
        if (QuerterFiledHeaderName != "")
        {
            DataColumn _Querter = new DataColumn(QuerterFiledHeaderName, typeof(String));   //加上季度列
            dt.Columns.Add(_Querter);   //加上季度列
        }
        else
        {
            DataColumn _Querter = new DataColumn("季度", typeof(String));   //加上季度列
            dt.Columns.Add(_Querter);   //加上季度列
        }   //判断生成日期
        DataTable dt2 = new DataTable();
        dt2 = this.Fieldform(dt);   //加上其他列

        #endregion
        #region 赋值取值   取季度

        // A row is added while dtStart is on or before EndTime, or while EndTime lies in the same
        // year at or after the first month of dtStart's quarter. The second test keeps the final
        // quarter when dtStart carries a later day than EndTime. Example: from mid-February to
        // early May of one year, February gives Q1. Mid-May is past EndTime, but month 5 is at
        // least 4, giving Q2. Mid-August fails both tests, so there are two rows.
        for (DateTime dtStart = StartTime; !noRows && (dtStart <= EndTime || (EndTime.Month >= getmonths(dtStart)[0] && EndTime.Year == dtStart.Year)); dtStart = dtStart.AddMonths(3))
        {
            DataRow dr = dt2.NewRow();                                        //取该季度   加上季度列
            if (QuerterFiledHeaderName != "")
            {
                // The label joins the year, 年第, the quarter number from DateUtil.GetSeason and 季度
                // with a trailing space.
                dr[QuerterFiledHeaderName] = dtStart.Year + "年第" + DateUtil.GetSeason(dtStart).ToString() + "季度 ";   //日期写入话日期
            }
            else
            {
                dr["季度"] = dtStart.Year + "年第" + DateUtil.GetSeason(dtStart).ToString() + "季度 ";   //日期写入话日期
            }   //判断所有模式列

            dt2.Rows.Add(this.FormdataRow(dr, dtStart));
        }
        #endregion
        #region 数据集返回数据

        DataSet ds = new DataSet();
        ds.Tables.Add(dt2);
        return ds;
        #endregion
    }

    #endregion

    #region 工具
    /// <summary>
    /// 根据时间返回该时间该季度三个月份的月数
    /// </summary>
    /// <param name="Data">传入的时间</param>
    /// <returns>月份数在INT数组中按季度顺序返回的结果</returns>
    public int[] getmonths(DateTime Data)   //根据时间返回该季度所有月份的月份
    {
        // The array has five slots, but only indexes 0 to 2 are filled; callers read index 0 as
        // the quarter's first month and index 2 as its last. Any GetSeason result other than 1, 2
        // or 3 is treated as the fourth quarter.
        int[] months = new int[5];
        if (DateUtil.GetSeason(Data) == 1)
        { months[0] = 1; months[1] = 2; months[2] = 3; }
        else if (DateUtil.GetSeason(Data) == 2)
        { months[0] = 4; months[1] = 5; months[2] = 6; }
        else if (DateUtil.GetSeason(Data) == 3)
        { months[0] = 7; months[1] = 8; months[2] = 9; }
        else
        { months[0] = 10; months[1] = 11; months[2] = 12; }
        return months;
    }

    #endregion
    #endregion
}

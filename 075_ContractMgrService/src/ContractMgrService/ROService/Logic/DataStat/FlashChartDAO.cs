/*
 * Loads chart scheme settings and builds chart data, returning each result as XML from methods
 * that report success as a bool and put any exception message in errMsg. One path reads a
 * data-scheme row and turns it into a grouped, permission-filtered SQL query built through
 * EMPopedomQueryBuilder. The other path reruns a search saved in EMSession by GUID and then
 * aggregates the rows in memory with LINQ. Either path can fold in a second series, described by a
 * scheme row with OrderID -100. Every query shares the inherited paraList, so each helper clears
 * it and refills it just before its own query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ContractMgrService.ROService.Common;
using ContractMgrService.UI.Logic;
using System.Xml;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.DataCache;
using MinoLix.EMData;
using MinoLix.AutoCodeRule;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Util.XmlCondition;
using MinoLix.Common;


namespace ContractMgrService.ROService.Logic.DataStat
{
    /// <summary>
    /// Query execution goes through dataAccessIntf and the paraList inherited from DataAccessBase.
    /// Since paraList is a single list, calling a helper wipes any parameters another method has
    /// already added.
    /// </summary>
    class FlashChartDAO : DataAccessBase
    {

        private DataAccessBase DAB = new DataAccessBase();

        /// <summary>
        /// Returns the EMDetailChartSchemeForGraph rows of one scheme, sorted by OrderID, as XML.
        /// The result is true only when both the query and the XML conversion finish; on an
        /// exception dataXml stays "" and errMsg holds the message.
        /// </summary>
        public bool GetChartSchemeDSForGraph(int SchemeID, out string dataXml, out string errMsg)
        {
            bool _result = false;
            dataXml = "";
            errMsg = "";
            try
            {

                // The arguments are the column list, the table, the WHERE clause with its
                // parameter placeholder, and the ORDER BY column.
                string strSql = SqlUtil.GetSelSql("*",
                                "EMDetailChartSchemeForGraph",
                                "SchemeID=@SchemeID",
                                "OrderID");

                // Clearing is required because paraList may still hold parameters from an earlier
                // query on this instance.
                paraList.Clear();
                paraList.Add("@SchemeID", SchemeID);

                DataSet _ds = new DataSet();
                //根据参数生成相应SQL语句
                _ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);

                dataXml = DSXmlConvertor.GetXmlFromDS(_ds);

                _result = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
            return _result;
        }

        /// <summary>
        /// Works like the graph-scheme reader but on EMFlashChartScheme and with no ordering. A
        /// SchemeID with no matching row still returns true, because the query and conversion both
        /// succeed.
        /// </summary>
        public bool GetFlashChartSchemeDS(int SchemeID, out string dataXml, out string errMsg)
        {
            bool _result = false;
            dataXml = "";
            errMsg = "";
            try
            {

                string strSql = SqlUtil.GetSelSql("*",
                                "EMFlashChartScheme",
                                "SchemeID=@SchemeID");

                paraList.Clear();
                paraList.Add("@SchemeID", SchemeID);

                DataSet _ds = new DataSet();
                //根据参数生成相应SQL语句
                _ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);

                dataXml = DSXmlConvertor.GetXmlFromDS(_ds);

                _result = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
            return _result;
        }

        /// <summary>
        /// Entry point for the SQL-built chart. It picks the data-scheme row by SchemeID and
        /// OrdrID, builds the chart table, and also returns the row's DisposeDataType and
        /// OutX_AxisFieldType so the caller knows how to display it.
        /// </summary>
        public bool GetModelTypChartData(int SchemeID, int OrdrID,int SearchYear,string UserId,
            out string dataXml, out string DisposeDataType,out string OutX_AxisFieldType, out string errMsg)
        {
            bool _result = false;
            dataXml = "";
            errMsg = "";
            DisposeDataType = "";
            OutX_AxisFieldType = "";
            try
            {
                DataSet _Source_ds = new DataSet();

                DataSet _dataScheme_ds = GetDetailChartShemeForData(SchemeID, OrdrID);

                // A missing scheme row is turned into an exception so that it ends in errMsg with
                // a false result, instead of failing later on Rows[0].
                if (DataSetUtil.IsEmptyRows(_dataScheme_ds))
                {
                    throw new Exception("没有当前方案的数据查询方案！");
                }

                _Source_ds = GetModelTypChartDataBySourceDS(SchemeID, _dataScheme_ds,SearchYear, UserId,out DisposeDataType, out OutX_AxisFieldType);
                dataXml = DSXmlConvertor.GetXmlFromDS(_Source_ds);


                _result = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
            return _result;
        }


        /// <summary>
        /// Reads every setting from the first row of the scheme table, builds the SELECT list and
        /// the condition XML, and has the permission builder produce the SQL. It then appends GROUP
        /// BY, runs the query and optionally merges a second series. It also calls itself for the
        /// merge series.
        /// </summary>
        private DataSet GetModelTypChartDataBySourceDS(int SchemeID, DataSet FlashChartDataSchemeDS, int SearchYear, string UserId,
            out string DisposeDataType, out string OutX_AxisFieldType)
        {
            DisposeDataType = "";
            DataSet _Source_ds = new DataSet();

            // GNID must hold an integer, or int.Parse throws. The flag columns go through
            // bool.Parse, so a non-null value must read as True or False; a DBNull flag counts as
            // false.
            int GNID = int.Parse(FlashChartDataSchemeDS.Tables[0].Rows[0]["GNID"].ToString());
            bool SumField = FlashChartDataSchemeDS.Tables[0].Rows[0]["SumField"] != DBNull.Value && bool.Parse(FlashChartDataSchemeDS.Tables[0].Rows[0]["SumField"].ToString());
            bool CountField = FlashChartDataSchemeDS.Tables[0].Rows[0]["CountField"] != DBNull.Value && bool.Parse(FlashChartDataSchemeDS.Tables[0].Rows[0]["CountField"].ToString());
            string X_AxisField = FlashChartDataSchemeDS.Tables[0].Rows[0]["X_AxisField"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["X_AxisField"].ToString();
            string Y_AxisField = FlashChartDataSchemeDS.Tables[0].Rows[0]["Y_AxisField"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["Y_AxisField"].ToString();
            string OutX_AxisField = FlashChartDataSchemeDS.Tables[0].Rows[0]["OutX_AxisField"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["OutX_AxisField"].ToString();
            string OutY_AxisField = FlashChartDataSchemeDS.Tables[0].Rows[0]["OutY_AxisField"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["OutY_AxisField"].ToString();
            string AppendSearchXml = FlashChartDataSchemeDS.Tables[0].Rows[0]["AppendSearchXml"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["AppendSearchXml"].ToString();
            string ViewName = FlashChartDataSchemeDS.Tables[0].Rows[0]["ViewName"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["ViewName"].ToString();
            DisposeDataType = FlashChartDataSchemeDS.Tables[0].Rows[0]["DisposeDataType"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["DisposeDataType"].ToString();
            OutX_AxisFieldType = FlashChartDataSchemeDS.Tables[0].Rows[0]["OutX_AxisFieldType"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["OutX_AxisFieldType"].ToString();
            bool MergerData = FlashChartDataSchemeDS.Tables[0].Rows[0]["MergerData"] != DBNull.Value && bool.Parse(FlashChartDataSchemeDS.Tables[0].Rows[0]["MergerData"].ToString());
            string MergerDataType = FlashChartDataSchemeDS.Tables[0].Rows[0]["MergerDataType"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["MergerDataType"].ToString();
            string MergerDataSign = FlashChartDataSchemeDS.Tables[0].Rows[0]["MergerDataSign"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["MergerDataSign"].ToString();
            string StatFieldName = FlashChartDataSchemeDS.Tables[0].Rows[0]["StatFieldName"] == DBNull.Value ? "" : FlashChartDataSchemeDS.Tables[0].Rows[0]["StatFieldName"].ToString();
            bool IsNotGetMonth = FlashChartDataSchemeDS.Tables[0].Rows[0]["IsNotGetMonth"] != DBNull.Value && bool.Parse(FlashChartDataSchemeDS.Tables[0].Rows[0]["IsNotGetMonth"].ToString());
            
            // When no separate statistics field is configured, the year filter falls back to the X
            // column.
            if (StatFieldName == "")
            {
                StatFieldName = X_AxisField;
            }
            // Sum and count cannot both be set, because the Y expression takes exactly one form.
            if (SumField)
            {
                if (CountField)
                {
                    throw new Exception("图表数据查询配置有错误，不能存在两种处理类型！");
                }

            }

            //构造查询语句
            System.Text.StringBuilder strslq = new System.Text.StringBuilder();

            //X轴分组
            if (IsNotGetMonth)
            {
                // With IsNotGetMonth the raw X column is both selected and grouped, so each
                // distinct X value becomes a point.
                strslq.Append(X_AxisField + " as " + OutX_AxisField + ",");
            }
            else
            {
                // For example, X_AxisField SignDate, OutX_AxisField Month, Y_AxisField Amount,
                // OutY_AxisField Total and SumField set give "month([SignDate]) as
                // [Month],sum(Amount) as Total ", which is twelve buckets at most.
                strslq.Append("month([" + X_AxisField + "]) as [" + OutX_AxisField + "],");
            }
            
            //Y轴处理

            if (SumField)
            {
                strslq.Append("sum(" + Y_AxisField + ") as " + OutY_AxisField + " ");
            }
            else if (CountField)
            {
                strslq.Append("count(" + Y_AxisField + ") as " + OutY_AxisField + " ");
            }
            else
            {
                strslq.Append(Y_AxisField + " as " + OutY_AxisField + " ");
            }

            string strShowItemList = strslq.ToString();



            //构造查询条件


            //--标准条件xml
            XmlConditionBuilder XmlBuilder = new XmlConditionBuilder();
            //单位部门年份
            if (SearchYear == -100)
            {
                // SearchYear -100 means no year restriction. The group still needs one condition,
                // so a constant "1" = "1" entry stands in. The GUID path's merge call passes -100
                // for this reason.
                XmlBuilder.AppendSelCondition(1, "1", EnumOperator.Equal,
                EnumFieldDataType.String, EnumConditionType.Value, "1", 1, EnumLinkLogic.AND);

                   
                   
            }
            else
            {
                // For any other year N, the condition becomes year([StatFieldName]) = 'N'. The
                // comparison is typed as a string value.
                XmlBuilder.AppendSelCondition(1, " year([" + StatFieldName + "])", EnumOperator.Equal,
                EnumFieldDataType.String, EnumConditionType.Value, SearchYear.ToString(), 1, EnumLinkLogic.AND);

                  
            }
            // Only the inner XML of XmlConditionGroup is kept. That lets the scheme's
            // AppendSearchXml, which is raw condition XML, be concatenated after the generated
            // entry as further conditions.
            string strXmlStandValue = XmlBuilder.GetXmlCondition();
            XmlDocument oXml = XmlOperator.Load(strXmlStandValue);
            string XmlConditionGroup = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");
            XmlConditionGroup += AppendSearchXml;
            //--以上为标准条件XML


            //得到当前用户的信息，部门编号，直属部门编号
            DataSet dsEmployee = GetEmployeeDS(UserId);
            string DeptCode = "";
            string UpDeptCode = "";
            string PopedomLevel = "";
            string UserManagerialdepartID = "";
            // An unknown user leaves every department value and the permission level empty.
            // GetUserPopedomLevel is then never called, so the missing-permission error cannot be
            // raised.
            if (!DataSetUtil.IsEmptyRows(dsEmployee))
            {
                DeptCode = dsEmployee.Tables[0].Rows[0]["部门编号"] == DBNull.Value ? "" : dsEmployee.Tables[0].Rows[0]["部门编号"].ToString();
                UpDeptCode = dsEmployee.Tables[0].Rows[0]["上级部门编号"] == DBNull.Value ? "" : dsEmployee.Tables[0].Rows[0]["上级部门编号"].ToString();
                // Throws when the user has no PopedomOperate row for this GNID, which aborts the
                // whole chart with that message.
                PopedomLevel = GetUserPopedomLevel(UserId, GNID);
                // The managerial department is optional in the employee view, so its absence
                // yields "" rather than a column error.
                UserManagerialdepartID = dsEmployee.Tables[0].Columns.Contains("所属中心编号") ? dsEmployee.Tables[0].Rows[0]["所属中心编号"].ToString() : "";
            }


            EMPopedomQueryBuilder oQueryBuilder = new EMPopedomQueryBuilder();
            DataServer _server = new DataServer();

            // The ORDER BY group is passed as "", since the grouping is appended as text
            // afterwards.
            string strsql = GetCreateSearchSql(XmlConditionGroup, GNID, "", ViewName, PopedomLevel, DeptCode, UpDeptCode, UserId, oQueryBuilder, strShowItemList, UserManagerialdepartID);


            // GetEmployeeDS and GetUserPopedomLevel have both reused paraList by now. The query's
            // parameters therefore have to be collected from the builder at this point, after the
            // SQL is built and before it runs.
            paraList.Clear();
            _server.GetParaList(paraList, oQueryBuilder);

            if (IsNotGetMonth)
            {
                // The GROUP BY expression must match the X expression chosen for the SELECT list.
                // Both use the same IsNotGetMonth test, so changing one without the other breaks
                // the aggregate query.
                strsql = strsql + "group by " + X_AxisField;
            }
            else
            {
                strsql = strsql + "group by month([" + X_AxisField + "])";
            }

            _Source_ds = dataAccessIntf.GetDBDataSet(strsql, paraList);


            if (MergerData)
            {
                // The merge series is described by a separate row of the same table, matched by
                // MergerDataSign with OrderID -100.
                DataSet dsMerger = GetMergerDataDescript(SchemeID, MergerDataSign);
                // Exactly one description row is accepted, so only the primary series plus one
                // merged series can be combined.
                if (dsMerger.Tables[0].Rows.Count != 1)
                {
                    throw new Exception("目前仅支持两条数据的合并");
                }
                string DisposeDataType_Temp = "";
                string OutX_AxisFieldType_Temp = "";
                // The recursion uses the same year and user. If the description row has MergerData
                // set as well, the recursion goes on with that row's own MergerDataSign, and the
                // display outputs of the inner call are discarded.
                DataSet dsMergerSource = GetModelTypChartDataBySourceDS(SchemeID, dsMerger, SearchYear, UserId, out DisposeDataType_Temp, out OutX_AxisFieldType_Temp);
                _Source_ds = MergerSource(_Source_ds, dsMergerSource, MergerDataType, OutX_AxisField, OutY_AxisField);

            }

            return _Source_ds;
        }






    /// <summary>
    /// Entry point for a saved search. It reruns the EMSession search identified by guid, selecting
    /// only the scheme's X and Y columns, then groups and aggregates the rows in memory. Output and
    /// error handling follow the same pattern as the other public methods.
    /// </summary>
    public bool GetChartSourceDSByGuid(int SchemeID, int OrdrID, string guid, string UserId,
            out string dataXml, out string DisposeDataType,out string OutX_AxisFieldType, out string errMsg)
    {
        bool _result = false;
        dataXml = "";
        errMsg = "";
        DisposeDataType = "";
        OutX_AxisFieldType = "";
        try
        {
            DataSet DSScheme = GetDetailChartShemeForData(SchemeID, OrdrID);

            // These four reads have no DBNull guard; DBNull.Value.ToString() gives "". An empty
            // scheme result makes Rows[0] throw, and the message ends in errMsg.
            string X_AxisField = DSScheme.Tables[0].Rows[0]["X_AxisField"].ToString();
            string Y_AxisField = DSScheme.Tables[0].Rows[0]["Y_AxisField"].ToString();
            string OutX_AxisField = DSScheme.Tables[0].Rows[0]["OutX_AxisField"].ToString();
            string OutY_AxisField = DSScheme.Tables[0].Rows[0]["OutY_AxisField"].ToString();
            // The select list has no aliases, so the returned table's columns keep the X and Y
            // field names.
            string sql = X_AxisField + "," + Y_AxisField;

           
            DataSet SourceDS = GetDSFromGuid(guid, sql);

            // GetDSFromGuid returns null when the GUID has no EMSession row.
            if (DataSetUtil.IsNull(SourceDS))
            {
                throw new Exception("查询数据出错了！");
            }


            bool CountField = DSScheme.Tables[0].Rows[0]["CountField"] != DBNull.Value && bool.Parse(DSScheme.Tables[0].Rows[0]["CountField"].ToString());
            bool SumField = DSScheme.Tables[0].Rows[0]["SumField"] != DBNull.Value && bool.Parse(DSScheme.Tables[0].Rows[0]["SumField"].ToString());
            DisposeDataType = DSScheme.Tables[0].Rows[0]["DisposeDataType"] == DBNull.Value ? "" : DSScheme.Tables[0].Rows[0]["DisposeDataType"].ToString();
            OutX_AxisFieldType = DSScheme.Tables[0].Rows[0]["OutX_AxisFieldType"] == DBNull.Value ? "" : DSScheme.Tables[0].Rows[0]["OutX_AxisFieldType"].ToString();
            bool MergerData = DSScheme.Tables[0].Rows[0]["MergerData"] != DBNull.Value && bool.Parse(DSScheme.Tables[0].Rows[0]["MergerData"].ToString());
            string MergerDataType = DSScheme.Tables[0].Rows[0]["MergerDataType"] == DBNull.Value ? "" : DSScheme.Tables[0].Rows[0]["MergerDataType"].ToString();
            string MergerDataSign = DSScheme.Tables[0].Rows[0]["MergerDataSign"] == DBNull.Value ? "" : DSScheme.Tables[0].Rows[0]["MergerDataSign"].ToString();
             

            //Y轴处理
            if (CountField)
            {

                if (SumField)
                {
                    throw new Exception("图表数据查询配置有错误，不能存在两种处理类型！");
                }
            }

            DataSet _Source_ds = new DataSet();
            // Sum example: source rows with X values D1, D1, D2 and Y values 10, 5, 7 give two
            // points, D1 with 15 and D2 with 7. The grouping uses the exact DateTime, so two
            // different times on one day stay separate points.
            if (SumField)
            {
                DataTable source = SourceDS.Tables[0];

                var Source = from order in source.AsEnumerable()
                             group order by order.EMGet<DateTime>(X_AxisField) into g
                             select new al<DateTime, decimal>(g.Key, g.Sum(order => order.EMGet<decimal>(Y_AxisField)));

                DataTable dt = new DataTable();
                // The output table is typed DateTime for X and double for Y. The decimal sums, and
                // the integer counts in the next branch, are converted when they are assigned to
                // the row.
                DataColumn column = new DataColumn(OutX_AxisField, typeof(System.DateTime));
                dt.Columns.Add(column);
                column = new DataColumn(OutY_AxisField, typeof(double));
                dt.Columns.Add(column);
                _Source_ds.Tables.Add(dt);


                foreach (al<DateTime, decimal> _val in Source)
                {
                    DataRow lp_Row = _Source_ds.Tables[0].NewRow();

                    lp_Row[OutX_AxisField] = _val.DataTime;
                    lp_Row[OutY_AxisField] = _val.Val;
                    _Source_ds.Tables[0].Rows.Add(lp_Row);
                }

            }
            else if (CountField)
            {
                DataTable source = SourceDS.Tables[0];

                // Count example: the same three rows give D1 with 2 and D2 with 1. The Y values
                // themselves are not read.
                var Source = from order in source.AsEnumerable()
                             group order by order.EMGet<DateTime>(X_AxisField) into g
                             select new al<DateTime, int>(g.Key, g.Count());

                DataTable dt = new DataTable();
                DataColumn column = new DataColumn(OutX_AxisField, typeof(System.DateTime));
                dt.Columns.Add(column);
                column = new DataColumn(OutY_AxisField, typeof(double));
                dt.Columns.Add(column);
                _Source_ds.Tables.Add(dt);


                foreach (al<DateTime, int> _val in Source)
                {
                    DataRow lp_Row = _Source_ds.Tables[0].NewRow();

                    lp_Row[OutX_AxisField] = _val.DataTime;
                    lp_Row[OutY_AxisField] = _val.Val;
                    _Source_ds.Tables[0].Rows.Add(lp_Row);
                }
            }
            else
            {
                // With neither aggregate flag set, the rows are passed on unchanged, with the
                // column names the saved search returned.
                _Source_ds = SourceDS.Copy();
            }


            if (MergerData)
            {
                DataSet dsMerger = GetMergerDataDescript(SchemeID, MergerDataSign);
                if (dsMerger.Tables[0].Rows.Count != 1)
                {
                    throw new Exception("目前仅支持两条数据的合并");
                }
                string DisposeDataType_Temp = "";
                string OutX_AxisFieldType_Temp = "";
                // The merge series is always built by the SQL path with SearchYear -100, so no
                // year filter is applied to it.
                DataSet dsMergerSource = GetModelTypChartDataBySourceDS(SchemeID, dsMerger, -100, UserId, out DisposeDataType_Temp, out OutX_AxisFieldType_Temp);
                _Source_ds = MergerSource(_Source_ds, dsMergerSource, MergerDataType, OutX_AxisField, OutY_AxisField);
            }


            dataXml = DSXmlConvertor.GetXmlFromDS(_Source_ds);




            _result = true;
        }
        catch (Exception e)
        {
            errMsg = e.Message;
        }
        return _result;
    }



    /// <summary>
    ///     合并  
    /// </summary>
    /// <param name="SoucrseDS">源DataSet</param>
    /// <param name="MergerSourceDS">合并的DataSet</param>
    /// <param name="MergerDataType">合并类型</param>
    /// <param name="OutX_AxisField">合并X名称</param>
    /// <param name="OutY_AxisField">合并Y名称</param>
    /// <returns></returns>
    private DataSet MergerSource(DataSet SoucrseDS, DataSet MergerSourceDS, string MergerDataType, string OutX_AxisField, string OutY_AxisField)
    {
        // Works on a copy, so the caller's SoucrseDS is not modified. The returned set holds the
        // primary rows plus whatever the merge type adds.
        DataSet Source_ds = new DataSet();
        //生成副本
        Source_ds = SoucrseDS.Copy();

        switch (MergerDataType)
        {
            // Appends every merge row after the primary rows, so both series end up in one table.
            case "RowMerger":
                foreach (DataRow Temp_Row in MergerSourceDS.Tables[0].Rows)
                {
                    DataRow AddRow = Source_ds.Tables[0].NewRow();
                    // ItemArray copies values by position, so the merge table's columns must line
                    // up with the primary table's column order.
                    AddRow.ItemArray = Temp_Row.ItemArray;
                    Source_ds.Tables[0].Rows.Add(AddRow);
                }
                break;
            // Adds the merge Y values into primary rows that share the same X, then appends the
            // merge rows whose X is new. For example, primary (A,10),(B,5) and merge (B,3),(C,8)
            // give (A,10),(B,8),(C,8).
            case "SameX_AxisFieldMerger":
                System.Text.StringBuilder str = new StringBuilder();
                str.Append("(");
                foreach (DataRow row in Source_ds.Tables[0].Rows)
                {
                    string Value = row[OutX_AxisField].ToString();
                    // A DBNull Y is treated as 0, so a point with no value can still receive
                    // merged amounts.
                    double Temp = row[OutY_AxisField] == DBNull.Value ? 0 : double.Parse(row[OutY_AxisField].ToString());
                    // The X values go into the NOT IN list quoted. The merge rows whose X never
                    // appeared in the primary series are appended as new points.
                    str.Append("'" + Value + "',");
                    // Every merge row matching this X is added in, so duplicate X values in the
                    // merge table all count.
                    DataRow[] findRows = MergerSourceDS.Tables[0].Select(OutX_AxisField + "='" + Value + "'");
                    foreach (DataRow findRow in findRows)
                    {
                        double Temp1 = findRow[OutY_AxisField] == DBNull.Value ? 0 : double.Parse(findRow[OutY_AxisField].ToString());
                        Temp += Temp1;
                    }
                    row.BeginEdit();
                    row[OutY_AxisField] = Temp;
                    row.EndEdit();
                }
                // The trailing comma is removed only when there were rows. With an empty source
                // no filter is applied, and every merge row is appended.
                if (SoucrseDS.Tables[0].Rows.Count > 0)
                {
                    str.Remove(str.Length - 1, 1);
                }
                str.Append(")");
                DataRow[] AddRows = SoucrseDS.Tables[0].Rows.Count > 0
                    ? MergerSourceDS.Tables[0].Select(OutX_AxisField + " not in " + str.ToString())
                    : MergerSourceDS.Tables[0].Select();
                foreach (DataRow row in AddRows)
                {
                    DataRow AddRow = Source_ds.Tables[0].NewRow();
                    AddRow.ItemArray = row.ItemArray;
                    Source_ds.Tables[0].Rows.Add(AddRow);
                }
                break;
            // Any other MergerDataType returns an unchanged copy of the primary series, and the
            // merge data is dropped.
            default:
                break;
        }

        return Source_ds;
    }

    /// <summary>
    ///     获取合并描述
    /// </summary>
    /// <param name="SchemeID">类型ID</param>
    /// <param name="MergerDataSign">合并标识</param>
    /// <returns></returns>
    private DataSet GetMergerDataDescript(int SchemeID, string MergerDataSign)
    {
        DataSet _ds = new DataSet();

        try
        {

            // Merge descriptions live in the same table as the data schemes and are told apart by
            // OrderID -100 plus the MergerDataSign that links them to their parent row.
            string strSql = SqlUtil.GetSelSql("*",
                            "EMDetailChartDataSchemeForData",
                            "SchemeID=@SchemeID and MergerDataSign=@MergerDataSign and OrderID=-100");

            paraList.Clear();
            paraList.Add("@SchemeID", SchemeID);
            paraList.Add("@MergerDataSign", MergerDataSign);

            //根据参数生成相应SQL语句
            _ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);

        }
        catch (Exception ex)
        {
            throw ex;
        }

        return _ds;
    }


    private DataSet GetDSFromGuid(string guid, string SearchItemList)
    {
        // Returns null when the GUID has no session row. Otherwise it rebuilds the saved query
        // from the session XML, restricting the output to SearchItemList.
        DataSet _Source_ds = new DataSet();

        DataSet dsEMSession = new DataSet();

        dsEMSession = GetEMSession(guid);

        if (DataSetUtil.IsEmptyRows(dsEMSession))
        {
            _Source_ds = null;
        }
        else
        {
            XmlDocument oXml = new XmlDocument();
            // EMSessionXML holds the whole saved search: condition and order groups, view name,
            // function code and the user's permission data. The XML overload of GetCreateSearchSql
            // reads all of these.
            oXml.LoadXml(dsEMSession.Tables[0].Rows[0]["EMSessionXML"].ToString());
            string strSessionKey = XmlOperator.GetInnerText(oXml, "KeyField");

            EMPopedomQueryBuilder oQueryBuilder = new EMPopedomQueryBuilder();
            DataServer _server = new DataServer();


            string strsql = GetCreateSearchSql(oXml, oQueryBuilder, SearchItemList);


            // paraList is refilled only after the builder has run, because the builder is what
            // creates the query's parameters.
            paraList.Clear();
            _server.GetParaList(paraList, oQueryBuilder);

            _Source_ds = dataAccessIntf.GetDBDataSet(strsql, paraList);
        }

        return _Source_ds;
    }





        /// <summary>
        /// Fetches the data-scheme row or rows for one SchemeID and OrderID. Both callers read only
        /// the first row.
        /// </summary>
        private DataSet GetDetailChartShemeForData(int SchemeID, int OrdrID)
        {
            DataSet _ds = new DataSet();

            try
            {

                string strSql = SqlUtil.GetSelSql("*",
                                "EMDetailChartDataSchemeForData",
                                "SchemeID=@SchemeID and OrderID=@OrderID");

                paraList.Clear();
                paraList.Add("@SchemeID", SchemeID);
                paraList.Add("@OrderID", OrdrID);

                //根据参数生成相应SQL语句
                _ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _ds;
        }
        /// <summary>
        /// 得到权限范围
        /// </summary>
        private string GetUserPopedomLevel(string UserID, int GNID)
        {
            // Returns the 管理 value of the user's PopedomOperate row for the function, or "" if
            // that column is null. It throws when no row exists, and the exception reaches the
            // public caller.
            string strlev = "";
            try
            {
                DataSet _ds = new DataSet();
                string strSql = SqlUtil.GetSelSql("*", "PopedomOperate", "UserID=@UserID and 功能编号=@GNID");

                paraList.Clear();
                paraList.Add("@UserID",UserID);
                paraList.Add("@GNID", GNID);

                //根据参数生成相应SQL语句
                _ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);

                if (DataSetUtil.IsEmptyRows(_ds))
                {
                    throw new Exception("当前功能没有权限！");
                }

                strlev = _ds.Tables[0].Rows[0]["管理"] == DBNull.Value ? "" : _ds.Tables[0].Rows[0]["管理"].ToString();


            }
            catch (Exception e)
            {
                throw e;
            }


            return strlev;
        }

        /// <summary>
        /// Looks up the user in 员工视图 by 员工编号. An empty result is a normal outcome here, and the
        /// caller checks for it.
        /// </summary>
        private DataSet GetEmployeeDS(string UserID)
        {
            DataSet _ds = new DataSet();

            try
            {

                string strSql = SqlUtil.GetSelSql("*",
                                "员工视图",
                                "员工编号=@UserID");

                paraList.Clear();
                paraList.Add("@UserID", UserID);

                _ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _ds;
        }



        /// <summary>
        /// Configures the permission query builder from explicit arguments and returns the SQL it
        /// produces. The builder instance is passed in so that the caller can afterwards copy its
        /// parameters into paraList.
        /// </summary>
        private string GetCreateSearchSql(string XmlConditionGroup, int funCode, string XMLOrderConditionGroup, string ViewName, string PopedomLevel, string DeptCode, string UpDeptCode,
            string UserID, EMPopedomQueryBuilder CreateQuerySql, string SearchFieldItem, string UserManagerialdepartID)
        {
            //标准查询XML 
            XmlDocument XmlTableDoc = new XmlDocument();
            XmlDeclaration decl = XmlTableDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
            XmlTableDoc.PrependChild(decl);

            XmlElement root = XmlTableDoc.CreateElement("root");
            // Because the condition group is added as a text node, its markup is escaped in
            // InnerXml. The resulting string goes through StrOperator.ReplaceSpeStr before the
            // builder receives it.
            XmlText text = XmlTableDoc.CreateTextNode(XmlConditionGroup);
            XmlTableDoc.AppendChild(root);
            XmlTableDoc.LastChild.AppendChild(text);
            CreateQuerySql.StrXMLQuery = StrOperator.ReplaceSpeStr(XmlTableDoc.InnerXml);

            //排序Xml

            XmlDocument XmlOrderDoc = new XmlDocument();
            XmlDeclaration OrderDecl = XmlOrderDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
            XmlOrderDoc.PrependChild(OrderDecl);

            XmlElement Orderroot = XmlOrderDoc.CreateElement("root");
            XmlText Ordertext = XmlOrderDoc.CreateTextNode(XMLOrderConditionGroup);
            XmlOrderDoc.AppendChild(Orderroot);
            XmlOrderDoc.LastChild.AppendChild(Ordertext);

            CreateQuerySql.StrXMLOrder = StrOperator.ReplaceSpeStr(XmlOrderDoc.InnerXml);




            // An empty field list becomes "*", so the builder selects every column of the view.
            if (SearchFieldItem == "")
            {
                SearchFieldItem = "*";
            }
            CreateQuerySql.StrOutFields = SearchFieldItem;


            CreateQuerySql.StrViewName = ViewName;


            DataCacheFactory EMCacheSystemFactory = new DataCacheFactory();

            // The permission field configuration comes from the data cache, keyed by GNID. When no
            // entry is found, every Exist flag below is false.
            EMModulePopedomFieldConfig emModulePopedomFieldConfig = EMCacheSystemFactory.EMDataCache.EMModulePopedomFieldConfig.FindFirst("GNID",
                funCode);


            bool bDepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistDepart;
            bool bSuperDepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistSuperDepart;
            bool bPrincipal = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistPrincipal;
            bool bPublic = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistPublic;
            bool bShare = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistShare;
            bool bDirector = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistDirector;
            bool bTypist = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistTypist;


            CreateQuerySql.ExistDepart = bDepart;
            CreateQuerySql.ExistSuperDepartList = bSuperDepart;
            CreateQuerySql.ExistPrincipal = bPrincipal;
            CreateQuerySql.ExistPublic = bPublic;
            CreateQuerySql.ExistShare = bShare;
            CreateQuerySql.ExistDirectorList = bDirector;
            CreateQuerySql.ExistTypist = bTypist;
            //添加部门权限  2016-07-25
            CreateQuerySql.Existmanagerialdepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.Existmanagerialdepart;
            CreateQuerySql.ExistSharedepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistSharedepart;
            CreateQuerySql.Existsecretgrade = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.Existsecretgrade;


            CreateQuerySql.QueryBuilderVersion = PopedomQueryBuilderVer.PopedomQueryVer;
            CreateQuerySql.StrUserManagerialdepartID = UserManagerialdepartID;
            // The user's permission level and department values decide what the builder lets this
            // user see.
            CreateQuerySql.strUserGrade = PopedomLevel;
            CreateQuerySql.StrUserDepartmentID = DeptCode;
            CreateQuerySql.StrUserSuperDepartmentID = UpDeptCode;
            CreateQuerySql.StrUserID = UserID;


            string strGNID = funCode.ToString();

            // FindMode 0 is used when the module has no principal field, or for function codes
            // 104, 105 and 127. Every other case uses FindMode 1.
            if (!bPrincipal || strGNID.Equals("104") || //合同工时录入单位负责人设置
                strGNID.Equals("105") ||       //合同工时录入人员负责人设置
                strGNID.Equals("127"))       //项目组成员
            {
                CreateQuerySql.FindMode = 0;
            }
            else
            {
                CreateQuerySql.FindMode = 1;//2016-12-07
            }

            try
            {
                CreateQuerySql.ExecuteBuild();

            }
            catch (Exception ex)
            {
                // In this overload a build failure is logged and then rethrown, so the chart
                // request fails with that message.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);

                throw ex;
            }



            return CreateQuerySql.StrOutSQL;
        }
        /// <summary>
        /// Fetches the EMSession row for a GUID. The caller treats an empty result as "no saved
        /// search".
        /// </summary>
        private DataSet GetEMSession(string formGuid)
        {
            paraList.Clear();
            paraList.Add("@strGUID", formGuid);
            return dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), paraList);
        }


        /// <summary>
        /// 根据传入的条件生成查询SQL返回
        /// </summary>
        /// <param name="oXml"></param>
        /// <param name="CreateQuerySql"></param>
        /// <returns></returns>
        private string GetCreateSearchSql(XmlDocument oXml, EMPopedomQueryBuilder CreateQuerySql, string SearchFieldItem)
        {
            //标准查询XML 
            string XmlConditionGroup = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");
            // Same builder setup as the other overload. Here every value comes from the saved
            // session XML, including the ORDER BY group and the user's permission data as it was
            // stored.
            XmlDocument XmlTableDoc = new XmlDocument();
            XmlDeclaration decl = XmlTableDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
            XmlTableDoc.PrependChild(decl);

            XmlElement root = XmlTableDoc.CreateElement("root");
            XmlText text = XmlTableDoc.CreateTextNode(XmlConditionGroup);
            XmlTableDoc.AppendChild(root);
            XmlTableDoc.LastChild.AppendChild(text);
            CreateQuerySql.StrXMLQuery = StrOperator.ReplaceSpeStr(XmlTableDoc.InnerXml);

            //排序Xml
            string XMLOrderConditionGroup = XmlOperator.GetInnerXml(oXml, "XMLOrderConditionGroup");
            XmlDocument XmlOrderDoc = new XmlDocument();
            XmlDeclaration OrderDecl = XmlOrderDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
            XmlOrderDoc.PrependChild(OrderDecl);

            XmlElement Orderroot = XmlOrderDoc.CreateElement("root");
            XmlText Ordertext = XmlOrderDoc.CreateTextNode(XMLOrderConditionGroup);
            XmlOrderDoc.AppendChild(Orderroot);
            XmlOrderDoc.LastChild.AppendChild(Ordertext);

            CreateQuerySql.StrXMLOrder = StrOperator.ReplaceSpeStr(XmlOrderDoc.InnerXml);




            if (SearchFieldItem == "")
            {
                SearchFieldItem = "*";
            }
            CreateQuerySql.StrOutFields = SearchFieldItem;


            CreateQuerySql.StrViewName = XmlOperator.GetInnerText(oXml, "ViewName");


            // FunCode must be numeric; int.Parse runs outside the try below, so a bad value
            // propagates to the caller.
            int GNID = int.Parse(XmlOperator.GetInnerText(oXml, "FunCode"));
            DataCacheFactory EMCacheSystemFactory = new DataCacheFactory();

            EMModulePopedomFieldConfig emModulePopedomFieldConfig = EMCacheSystemFactory.EMDataCache.EMModulePopedomFieldConfig.FindFirst("GNID",
                GNID);


            bool bDepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistDepart;
            bool bSuperDepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistSuperDepart;
            bool bPrincipal = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistPrincipal;
            bool bPublic = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistPublic;
            bool bShare = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistShare;
            bool bDirector = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistDirector;
            bool bTypist = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistTypist;


            CreateQuerySql.ExistDepart = bDepart;
            CreateQuerySql.ExistSuperDepartList = bSuperDepart;
            CreateQuerySql.ExistPrincipal = bPrincipal;
            CreateQuerySql.ExistPublic = bPublic;
            CreateQuerySql.ExistShare = bShare;
            CreateQuerySql.ExistDirectorList = bDirector;
            CreateQuerySql.ExistTypist = bTypist;
            //添加部门权限  2016-07-25
            CreateQuerySql.Existmanagerialdepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.Existmanagerialdepart;
            CreateQuerySql.ExistSharedepart = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.ExistSharedepart;
            CreateQuerySql.Existsecretgrade = emModulePopedomFieldConfig != null && emModulePopedomFieldConfig.Existsecretgrade;


            CreateQuerySql.QueryBuilderVersion = PopedomQueryBuilderVer.PopedomQueryVer;
            CreateQuerySql.StrUserManagerialdepartID = XmlOperator.GetInnerText(oXml, "UserManagerialdepartID");
            CreateQuerySql.strUserGrade = XmlOperator.GetInnerText(oXml, "PopedomLevel");
            CreateQuerySql.StrUserDepartmentID = XmlOperator.GetInnerText(oXml, "DeptCode");
            CreateQuerySql.StrUserSuperDepartmentID = XmlOperator.GetInnerText(oXml, "UpDeptCode");
            CreateQuerySql.StrUserID = XmlOperator.GetInnerText(oXml, "CurrentUser");



            // FunCode is read again as text so the function-code comparisons use the stored string
            // as-is.
            string strGNID = XmlOperator.GetInnerText(oXml, "FunCode");

            if (!bPrincipal || strGNID.Equals("104") || //合同工时录入单位负责人设置
                strGNID.Equals("105") ||       //合同工时录入人员负责人设置
                strGNID.Equals("127"))       //项目组成员
            {
                CreateQuerySql.FindMode = 0;
            }
            else
            {
                CreateQuerySql.FindMode = 1;//2016-12-07
            }

            try
            {
                CreateQuerySql.ExecuteBuild();
            }
            catch (Exception ex)
            {
                // Unlike the other overload, a build failure here is logged but not rethrown. The
                // method then returns whatever StrOutSQL holds.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }



            return CreateQuerySql.StrOutSQL;
        }

      
    }
}

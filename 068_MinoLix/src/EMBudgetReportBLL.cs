/*
 * Fills the computed columns of a budget report DataTable in place, from payment and plan tables
 * fetched through EMBudgetReportDAL. Report rows are matched to the fetched rows by contract
 * number, or by supplier number for names. For non-RMB currencies, the FC column keeps the fetched
 * figure and the RMB column multiplies it by the row's exchange rate. The Init methods build on
 * each other's columns. The three-month total needs InitNextThreeMonthPlanData first,
 * InitNotPaidData needs the contract-total and total-paid methods, and InitNotPlanData needs both
 * InitNotPaidData and the three-month total. GetSourceData loads the report's source rows
 * separately through DBCommon.
 */
using System;
using System.Data;
using System.Linq;

public class EMBudgetReportBLL
{
    /// <summary>
    /// Created once in the constructor and used by every fetch in the class.
    /// </summary>
    private EMBudgetReportDAL dal;

    public EMBudgetReportBLL()
	{
        dal = new EMBudgetReportDAL();
	}

    public DataSet GetTestData()
    {
        return dal.GetTestData();
    }

    private DataTable GetAgencyNames(string agencyIds)
    {
        return dal.GetAgencyNames(agencyIds);
    }

    /// <summary>
    /// 得到累计已付款数据
    /// </summary>
    private DataTable GetTotalAccoundPaid(string contractNoStr)
    {
        return dal.GetTotalAccoundPaid(contractNoStr);
    }

    /// <summary>
    /// 得到当月实际付款数据
    /// </summary>
    private DataTable GetCurrentMonthAccountPaid(string contractNoStr, int year, int month)
    {
        return dal.GetCurrentMonthAccountPaid(contractNoStr, year, month);
    }

    /// <summary>
    /// 得到当前月份的计划数据
    /// </summary>
    private DataTable GetCurrentMonthPaidPlan(string contractNoStr, int year, int month)
    {
        return dal.GetPaidPlanByYearAndMonth(contractNoStr, year, month);
    }

    /// <summary>
    /// 得到未来三个月的数据
    /// </summary>
    private DataSet GetNextThreeMonthPaidPlan(string contractNoStr, int year, int month)
    {
        DataSet ds = new DataSet();

        //得到下个月的初始时间
        DateTime curDate = DateTime.Parse(year + "-" + month);
        DateTime tempDate = curDate.AddMonths(1);
        int nextOneYear = tempDate.Year; 
        int nextOneMonth = tempDate.Month; 

        tempDate = curDate.AddMonths(2);
        int nextTwoYear = tempDate.Year; 
        int nextTwoMonth = tempDate.Month; 

        tempDate = curDate.AddMonths(3);
        int nextThreeYear = tempDate.Year; 
        int nextThreeMonth = tempDate.Month; 

        DataTable dt1 = dal.GetPaidPlanByYearAndMonth(contractNoStr,nextOneYear, nextOneMonth);
        // The order dt1, dt2, dt3 matters, because InitNextThreeMonthPlanData maps table index i-1
        // to the CNext{i} columns.
        dt1.TableName = "dt1";
        DataTable dt2 = dal.GetPaidPlanByYearAndMonth(contractNoStr, nextTwoYear, nextTwoMonth);
        dt2.TableName = "dt2";
        DataTable dt3 = dal.GetPaidPlanByYearAndMonth(contractNoStr,nextThreeYear, nextThreeMonth);
        dt3.TableName = "dt3";
        // Copy gives this DataSet tables it owns, since DataSet.Tables.Add throws if a table
        // already belongs to another DataSet.
        ds.Tables.Add(dt1.Copy());
        ds.Tables.Add(dt2.Copy());
        ds.Tables.Add(dt3.Copy());
        return ds;
    }

    /// <summary>
    /// 得到供应商数据
    /// </summary>
    public void InitAgencyNames(DataTable data, string agencyIds)
    {
        // Supplier names are fetched once for all ids and then searched linearly for each report
        // row.
        DataTable agencyDt = GetAgencyNames(agencyIds);

        foreach (DataRow item in data.Rows)
        {
            // Rows with no supplier number, or with no matching supplier, keep their existing
            // name. If several suppliers share a number, the first one found is used.
            if (item["供应商编号"] != null && item["供应商编号"] != DBNull.Value)
            {
                string agencyId = item["供应商编号"].ToString();
                DataRow temRow = agencyDt.AsEnumerable().FirstOrDefault(a => a.EMGet<string>("供应商编号") == agencyId);
                if (temRow != null)
                {
                    item["供应商名称"] = temRow["供应商名称"];
                }
            }

        }
    }
    /// <summary>
    /// 得到合同数据
    /// </summary>
    public void InitContractTotalAmount(DataTable data)
    {
        foreach (DataRow item in data.Rows)
        {
            // Rows with no currency keep whatever was already in the two total columns.
            if (item["货币类别"] != null && item["货币类别"] != DBNull.Value)
            {
                string moneyType = item.EMGet<string>("货币类别");
               decimal rate = item.EMGet<decimal>("货币汇率");
               if (moneyType.Equals("人民币"))
               {
                   // For RMB both columns get the same scaled amount: 30000 gives 3 in each.
                   item["CContractTotalAmountRMB"] = decimal.Parse(item["合同金额"].ToString()) / 10000;
                   item["CContractTotalAmountFC"] = decimal.Parse(item["合同金额"].ToString()) / 10000;
               }
               else
               {
                   // The RMB total is the amount scaled by the row's exchange rate:
                   // 250000 at rate 7 gives 175.
                   item["CContractTotalAmountRMB"] = decimal.Parse(item["合同金额"].ToString()) / 10000 * rate;
                   item["CContractTotalAmountFC"] = decimal.Parse(item["合同金额"].ToString()) / 10000;
               }
                
            }
        }
    }
    /// <summary>
    /// 得到累计已付数据
    /// </summary>
    public void InitTotalPaidData(DataTable data,string contractNos)
    {
        string contractNoStr = contractNos;
        // Totals for every contract in contractNos are fetched in one call and then looked up row
        // by row.
        DataTable totalDt = GetTotalAccoundPaid(contractNoStr);

        foreach (DataRow item in data.Rows)
        {
            string contractno = item.EMGet<string>("合同编号");
            string moneyType = item.EMGet<string>("货币类别");
            decimal rate = item.EMGet<decimal>("货币汇率");
            DataRow temRow = totalDt.AsEnumerable().FirstOrDefault(a => a.EMGet<string>("合同编号") == contractno);
            // Contracts with no paid record get zero, so the later subtraction in InitNotPaidData
            // has numbers to work with.
            if (temRow == null)
            {
                item["CTotalPaidFC"] = 0;
                item["CTotalPaidRMB"] = 0;
            }
            else
            {
                // Putting the literal first means a null currency compares false and takes the
                // conversion branch instead of throwing.
                if("人民币".Equals(moneyType))
                {
                    item["CTotalPaidFC"] = temRow["累计已付"];
                    item["CTotalPaidRMB"] = temRow["累计已付"];
                }
                else
                {
                    item["CTotalPaidFC"] = temRow["累计已付"];
                    // The paid value must be numeric text, because decimal.Parse runs on its
                    // string form: 1000 at rate 6.5 gives 6500.
                    item["CTotalPaidRMB"] = decimal.Parse(temRow["累计已付"].ToString()) * rate;
                }
                
            }
        }
    }
    /// <summary>
    /// 得到当月已付款数据
    /// </summary>
    public void InitCurrentMonthPaidData(DataTable data,string contractNos,int year,int month)
    {
        string contractNoStr = contractNos;
        // Same matching and conversion as InitTotalPaidData, applied to the paid amounts of the
        // given month.
        DataTable currentPaidDt = GetCurrentMonthAccountPaid(contractNoStr, year, month);

        foreach (DataRow item in data.Rows)
        {
            string contractno = item.EMGet<string>("合同编号");
            string moneyType = item.EMGet<string>("货币类别");
            decimal rate = item.EMGet<decimal>("货币汇率");
            DataRow temRow = currentPaidDt.AsEnumerable().FirstOrDefault(a => a.EMGet<string>("合同编号") == contractno);
            if (temRow == null)
            {
                item["CCurrentPaidRMB"] = 0;
                item["CCurrentPaidFC"] = 0;
            }
            else
            {
                if ("人民币".Equals(moneyType))
                {
                    item["CCurrentPaidFC"] = temRow["当月已付金额"];
                    item["CCurrentPaidRMB"] = temRow["当月已付金额"];
                }
                else
                {
                    item["CCurrentPaidFC"] = temRow["当月已付金额"];
                    item["CCurrentPaidRMB"] = decimal.Parse(temRow["当月已付金额"].ToString()) * rate;
                }
            }
        }
    }

    /// <summary>
    /// 得到当前月份的付款计划数据
    /// </summary>
    public void InitCurrentMonthPlanData(DataTable data, string contractNos, int year, int month)
    {
        string contractNoStr = contractNos;
        // Same pattern again, with the plan amount for the given month written to the CCurrentPlan
        // columns.
        DataTable currentPaidPlan = GetCurrentMonthPaidPlan(contractNoStr, year, month);

        foreach (DataRow item in data.Rows)
        {
            string contractno = item.EMGet<string>("合同编号");
            string moneyType = item.EMGet<string>("货币类别");
            decimal rate = item.EMGet<decimal>("货币汇率");

            DataRow temRow = currentPaidPlan.AsEnumerable().FirstOrDefault(a => a.EMGet<string>("合同编号") == contractno);
            if (temRow == null)
            {
                item["CCurrentPlanRMB"] = 0;
                item["CCurrentPlanFC"] = 0;
            }
            else
            {
                if ("人民币".Equals(moneyType))
                {
                    item["CCurrentPlanRMB"] = temRow["计划金额"];
                    item["CCurrentPlanFC"] = temRow["计划金额"];
                }
                else
                {
                    item["CCurrentPlanFC"] = temRow["计划金额"];
                    item["CCurrentPlanRMB"] = decimal.Parse(temRow["计划金额"].ToString()) * rate;
                }
            }
        }
    }

    /// <summary>
    /// 得到未来三个月的计划数据
    /// </summary>
    public void InitNextThreeMonthPlanData(DataTable data, string contractNos, int year, int month)
    {
        string contractNoStr = contractNos;
        DataSet ds = GetNextThreeMonthPaidPlan(contractNoStr, year, month);

        foreach (DataRow item in data.Rows)
        {
            string contractno = item.EMGet<string>("合同编号");
            string moneyType = item.EMGet<string>("货币类别");
            decimal rate = item.EMGet<decimal>("货币汇率");

            // With three tables, i runs 1 to 3, so the data table must have CNext1 to CNext3
            // columns in both RMB and FC. A month with no plan row for the contract writes zero.
            for (int i = 1; i <= ds.Tables.Count; i++)
            {
                DataRow temRow = ds.Tables[i-1].AsEnumerable().FirstOrDefault(a => a.Field<string>("合同编号") == contractno);
               if(temRow==null)
               {
                   item["CNext" + i + "MonthPlanRMB"] = 0;
                   item["CNext" + i + "MonthPlanFC"] = 0;
               }
               else
               {
                   if ("人民币".Equals(moneyType))
                   {
                       item["CNext" + i + "MonthPlanRMB"] = temRow["计划金额"];
                       item["CNext" + i + "MonthPlanFC"] = temRow["计划金额"];
                   }
                   else
                   {
                       item["CNext" + i + "MonthPlanFC"] = temRow["计划金额"];
                       item["CNext" + i + "MonthPlanRMB"] = decimal.Parse(temRow["计划金额"].ToString()) * rate;
                   }
               }
            }

        }
    }

    /// <summary>
    /// 初始化未来三个月的总数据
    /// </summary>
    public void InitNextThreeMontPlanTotalData(DataTable data)
    {
        foreach (DataRow item in data.Rows)
        {
            // Sums the three monthly plans, which InitNextThreeMonthPlanData must already have
            // filled. Plans of 10, 0 and 5 give 15.
            item["CTotalPlanRMB"] = item.EMGet<decimal>("CNext1MonthPlanRMB") + item.EMGet<decimal>("CNext2MonthPlanRMB")
                + item.EMGet<decimal>("CNext3MonthPlanRMB");

            item["CTotalPlanFC"] = item.EMGet<decimal>("CNext1MonthPlanFC") + item.EMGet<decimal>("CNext2MonthPlanFC")
                + item.EMGet<decimal>("CNext3MonthPlanFC");
        }
    }

    /// <summary>
    /// 初始化未付款数据
    /// </summary>
    public void InitNotPaidData(DataTable data)
    {
        foreach (DataRow item in data.Rows)
        {
            // Unpaid is the contract total minus the paid total, so InitContractTotalAmount and
            // InitTotalPaidData must run first.
            item["CNotPaidRMBAmount"] = item.EMGet<decimal>("CContractTotalAmountRMB") - item.EMGet<decimal>("CTotalPaidRMB");
            item["CNotPaidFCAmount"] = item.EMGet<decimal>("CContractTotalAmountFC") - item.EMGet<decimal>("CTotalPaidFC");
        }
    }

    /// <summary>
    /// 初始化未安排付款金额
    /// </summary>
    public void InitNotPlanData(DataTable data)
    {
        foreach (DataRow item in data.Rows)
        {
            // Unscheduled is the unpaid amount minus the three-month plan: unpaid 20 with 15
            // planned leaves 5. The result goes negative when the plans exceed what remains
            // unpaid.
            item["CNotPlanRMB"] = item.EMGet<decimal>("CNotPaidRMBAmount") - item.EMGet<decimal>("CTotalPlanRMB");
            item["CNotPlanFC"] = item.EMGet<decimal>("CNotPaidFCAmount") - item.EMGet<decimal>("CTotalPlanFC");
        }
    }

    /// <summary>
    /// 得到统计报表的数据
    /// </summary>
    public DataTable GetSourceData(string guid, out string keyFieldName, out int pageCount, string appendFieldName)
    {
        DataTable _result = new DataTable();
        DataSet ds = new DataSet();
        DBCommon dbCom = new DBCommon();
        ds = dbCom.GetBatchData(guid, out keyFieldName, out pageCount, appendFieldName);
        // An empty DataTable is returned when the batch has no tables or no rows, so callers never
        // receive null. keyFieldName and pageCount are still set by GetBatchData.
        if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
        {
            _result = ds.Tables[0];
        }
        return _result;
    }
}

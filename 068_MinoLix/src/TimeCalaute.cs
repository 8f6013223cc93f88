/*
 * Appends one row per calendar month to the first table of YearMounthCountDS, covering StartTime's
 * year and month through EndTime's year and month inclusive. Day and time parts are ignored. The
 * dataset, its first table and both column-name properties must be set before SetYearMounthTable
 * is called. The method reads all of them and fails with an exception if any is missing.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.DynamicEntity.EMDataSetBase;

/// <summary>
/// 处理年，月之间的计算
/// </summary>
public class TimeCalaute
{
    private DateTime startTime;
    private DateTime endTime;
    private DataSet yearMounthCountDS;
    private string mounthColumnName;
    private string yearColumnName;

   public TimeCalaute()
   {

   }
   public DateTime StartTime
   {
       set { startTime = value; }
       get { return startTime; }
   }
   public DateTime EndTime
   {
       set { endTime = value; }
       get { return endTime; }
   }
   public DataSet YearMounthCountDS
   {
       set { yearMounthCountDS = value; }
       get { return yearMounthCountDS; }
   }
   public string MounthColumnName
   {
       set { mounthColumnName = value; }
       get { return mounthColumnName; }
   }
   public string YearColumnName
   {
       set { yearColumnName = value; }
       get { return yearColumnName; }
   }

    /// <summary>
   /// 获取年月之间的表
   /// 主要用于计算厂长与各部门负责人的年月之间
   /// </summary>
   public  void SetYearMounthTable()
   {
       bool bFirstTime = true;
       // Example: November of year Y to February of year Y+1 adds months 11 and 12 for Y, then 1
       // and 2 for Y+1, giving four rows. If EndTime's year is earlier than StartTime's, no rows
       // are added.
       for (int intOfYearValue = startTime.Year; intOfYearValue <= endTime.Year; intOfYearValue++)
       {
           int intOfMonthCount = 12;
           int intOfbegainMonth = 1;
           // Only the first year starts at StartTime's month. In the same year with a later start
           // month than end month, the inner loop adds nothing.
           if (bFirstTime)
           {
               intOfbegainMonth = startTime.Month;
               bFirstTime = false;
               
               if (startTime.Year == endTime.Year)
               {
                   intOfMonthCount = endTime.Month;
               }
               else
               {
                   intOfMonthCount = 12;
               }
               
           }
           else
           {
               // Years after the first start at January and run to December, except EndTime's
               // year, which stops at EndTime's month.
               bFirstTime = false;
               if (intOfYearValue == endTime.Year)
               {
                   intOfMonthCount = endTime.Month;
               }
           }
           for (int intOfMounthIndex = intOfbegainMonth; intOfMounthIndex <= intOfMonthCount; intOfMounthIndex++)
           {
               // The optional columns "细节编号" and "编号" get the month number, and "DetailGUID" gets
               // a new GUID, each only when the table has that column.
               DataRow myMounthRow = yearMounthCountDS.Tables[0].NewRow();
               if (yearMounthCountDS.Tables[0].Columns.Contains("细节编号"))
               {
                   myMounthRow["细节编号"] = intOfMounthIndex;
               }
               if (yearMounthCountDS.Tables[0].Columns.Contains("DetailGUID"))
               {
                   myMounthRow["DetailGUID"] = Guid.NewGuid().ToString();
               }
               if (yearMounthCountDS.Tables[0].Columns.Contains("编号"))
               {
                   myMounthRow["编号"] = intOfMounthIndex;
               }   
               // The month and year columns named by the properties must exist in the table, or
               // the indexer throws.
               myMounthRow[mounthColumnName] = intOfMounthIndex;
               myMounthRow[yearColumnName] = intOfYearValue;
               yearMounthCountDS.Tables[0].Rows.Add(myMounthRow);
           }
       }
   }
}

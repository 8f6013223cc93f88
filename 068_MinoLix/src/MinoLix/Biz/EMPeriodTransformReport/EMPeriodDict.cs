/*
 * Builds lookup tables of period-start dates for the calendar year of the given date, keyed by
 * tokens such as @Q2 or @M7. The month and day of that date are ignored.
 */
using System;
using System.Collections.Generic;

namespace MinoLix.Biz.EMPeriodTransformReport
{
   public class EMPeriodDict
    {
       public Dictionary<string, DateTime> PeriodMonthDict;
       public Dictionary<string, DateTime> PeriodQuarterDict;
       public Dictionary<string, string> PeriodQuarterNameDict;
       string strbeginyear=string.Empty;
       DateTime dtBeginPeriod;
       public EMPeriodDict(DateTime dtBegin)
        {
            dtBeginPeriod = dtBegin;
            // strbeginyear must be set before the three builders run, because each of them reads
            // it.
            strbeginyear = dtBeginPeriod.Year.ToString();

            buildquartername();
            buildquarter();
            buildmonth();
        }
       private void buildquarter()
       {
           PeriodQuarterDict = new Dictionary<string, DateTime>();

           PeriodQuarterDict.Add("@Q1", DateTime.Parse(strbeginyear + "-1-1"));
           PeriodQuarterDict.Add("@Q2", DateTime.Parse(strbeginyear + "-4-1")); 
           PeriodQuarterDict.Add("@Q3", DateTime.Parse(strbeginyear + "-7-1"));
           PeriodQuarterDict.Add("@Q4", DateTime.Parse(strbeginyear + "-10-1"));
           // @Q5 is 1 January of the following year, which gives the exclusive end of Q4. For a
           // start year Y, @Q3 maps to Y-07-01 and @Q5 to (Y+1)-01-01. The name table stops at
           // @Q4.
           PeriodQuarterDict.Add("@Q5", DateTime.Parse((dtBeginPeriod.Year+1).ToString() + "-1-1"));
       }

       private void buildquartername()
       {
           PeriodQuarterNameDict = new Dictionary<string, string>();

           PeriodQuarterNameDict.Add("@Q1", strbeginyear + "Q1");
           PeriodQuarterNameDict.Add("@Q2", strbeginyear + "Q2");
           PeriodQuarterNameDict.Add("@Q3", strbeginyear + "Q3");
           PeriodQuarterNameDict.Add("@Q4", strbeginyear + "Q4");
       }

       private void buildmonth()
       {
           PeriodMonthDict = new Dictionary<string, DateTime>();

           // Produces twelve keys, @M1 to @M12, each mapped to the first day of that month in the
           // start year.
           for (int i = 1; i <= 12; i++)
           {
               string strKey = "@M" + i.ToString();
               string strValue = strbeginyear + "-" + i.ToString() + "-1";

               PeriodMonthDict.Add(strKey, DateTime.Parse(strValue));
           }
       }

    }
}

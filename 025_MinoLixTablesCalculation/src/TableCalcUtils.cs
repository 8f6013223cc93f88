/*
 * Reduces a query result by an ambiguity policy string split on '|'. With more than one row,
 * policy 'a' keeps only the first row after sorting, and 'b' throws; any other case returns the
 * table unchanged.
 */
using System;
using System.Linq;
using System.Data;

namespace MinoLix.TablesCalculation
{
    public static class TableCalcUtils
    {
        public static DataTable ProcessAP(DataTable dt, string ap)
        {
            //判断字符串是BusinessRule还是AmbiguityPolicy
            string[] apArry = ap.Split(new char[] { '|' });
            if (dt == null || dt.Rows.Count == 0)
            {
                return dt;
            }
            else if (dt.Rows.Count > 1 && apArry.First() == "a")
            {
                DataTable dtTemp = dt.Clone();
                var dataView = dt.DefaultView;
                // Example: policy "a|Score DESC" over three rows keeps the row with the highest
                // Score. Policy 'a' with no '|' segment makes ElementAt(1) throw.
                dataView.Sort = apArry.ElementAt(1);
                dtTemp.ImportRow(dataView[0].Row);
                return dtTemp;
            }
            else if (dt.Rows.Count > 1 && apArry.First() == "b")
            {
                throw new Exception("找到未确定的数据");
            }
            else
            {
                return dt;
            }
        }

    }
}

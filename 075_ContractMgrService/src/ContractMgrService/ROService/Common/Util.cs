/*
 * Static helpers that turn loosely typed values into plain results. They convert a database value
 * to a double, a DateTime to a display string, matching XML elements to an array, and a true/false
 * style string to 0 or 1.
 */
namespace ContractMgrService.ROService.Common
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;
    
    internal static class Util
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(object obj)
        {
            double num = 0.0;
            if ((obj == null) || (obj is DBNull))
            {
                return num;
            }
            return Convert.ToDouble(obj);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDateString(DateTime d)
        {
            string str = string.Empty;
            try
            {
                str = d.ToShortDateString();
                // The time is added only when the hour, minute or second is nonzero, so midnight
                // prints as the date alone. Any exception is swallowed and str is returned as it
                // stands.
                if(((d.Hour > 0) || (d.Minute > 0)) || (d.Second > 0))
                {
                    str = str + " " + d.ToLongTimeString();
                }
            }
            catch
            {
            }
            return str;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] XmlNodeInnerTextToArray<T>(XmlDocument doc, string nodeName)
        {
            XmlNodeList list = null;
            int num = 0;
            // The "//" prefix matches elements with this name at any depth, in document order.
            list = doc.SelectNodes("//" + nodeName);
            num = list.Count;
            T[] local1 = new T[num];
            for (int i = 0; i < num; i++)
            {
                // InnerText is a string, so this cast succeeds only when T is string or object;
                // any other T throws InvalidCastException.
                local1[i] = (T)(object)list[i].InnerText;
            }
            return local1;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int BoolToInt(string str)
        {
            // Only "false" (any case) or exactly "0" give 0; null, empty and any other text give
            // 1.
            if ((string.Compare(str, "false", true) == 0) || (str == "0"))
            {
                return 0;
            }
            return 1;
        }
    }
}

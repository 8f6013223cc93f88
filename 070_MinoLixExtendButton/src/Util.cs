/*
 * Static helpers for reading button configuration. They read a field by row position, a field from
 * the first row matching a filter, and a current-user property found by reflection.
 */
using System;
using System.Data;
using System.Reflection;

namespace MinoLix.ExtendButton
{
    public static class Util
    {
        public static string GetConfigTableField(DataSet configDS, int tableIndex, int rowIndex, string fieldName)
        {
            string strOut = string.Empty;
            // Throws if the table, row or column does not exist.
            strOut = configDS.Tables[tableIndex].Rows[rowIndex][fieldName].ToString().Trim();

            return strOut;
        }

        public static string GetConfigTableField(DataSet configDS, int tableIndex, string conditions, string fieldName)
        {
            string strOut = string.Empty;
            // The conditions string is a DataTable filter expression, such as ButtonID='B01'.
            DataRow[] drs = configDS.Tables[tableIndex].Select(conditions);
            if (drs != null && drs.Length > 0)
            {
                strOut = drs[0][fieldName].ToString();
            }

            return strOut;
        }

        public static string GetCurrentUserPropertyValue(ExtendButtonExecParam param)
        {


       
            // The dictionary lookup throws when PermitExecProperty has no mapping.
            string propertyName = UserConfigMap.UserConfigMapDic()[param.PermitExecProperty];

            Type t = typeof(CurrentLoginUser);

            // GetProperty yields null for an unknown property name, and GetValue then throws.
            PropertyInfo pe = t.GetProperty(propertyName);
            object ret = pe.GetValue(param.CurrentUser, null);
            if (ret == null)
                return string.Empty;
            else
                return ret.ToString();
                   
        }
    }
}

/*
 * Business layer for the menu managers that wraps every MenueDal call in Call, so callers get a
 * result plus an error text instead of an exception. On any exception Call stores the message and
 * returns the fallback the caller picked: null for data sets, an empty string for text, false for
 * flags and 0 for the maximum. Two helpers reduce data sets: HasRows turns a query into yes or no,
 * and Max finds the largest integer in the first column.
 */
using System;
using System.Data;
using MinoLix.DAL.MenueManageDAL;

namespace MinoLix.BL.MenueManageBL
{
    /// <summary>
    /// The menu managers' business layer: calls MenueDal and hands back an empty error text on
    /// success, the exception's message on failure.
    /// </summary>
    public class MenueBill
    {
        private MenueDal dal = new MenueDal();

        /// <summary>
        /// The select wrappers return null on failure, so callers must check errMsg or test for
        /// null before reading Tables.
        /// </summary>
        public DataSet firstmenueselect(out string errMsg)
        {
            return Call(() => dal.firstmennueselect(), null, out errMsg);
        }

        public DataSet seccondmenueselect(string groupid, out string errMsg)
        {
            return Call(() => dal.secondmenueselect(groupid), null, out errMsg);
        }

        public DataSet Thirdmennueselect(string menuName, out string errMsg)
        {
            return Call(() => dal.Thirdmennueselect(menuName), null, out errMsg);
        }

        public DataSet GetalinefromFirstMenue(string groupid, out string errMsg)
        {
            return Call(() => dal.GetalinefromFirstMenue(groupid), null, out errMsg);
        }

        public DataSet GetalinefromSecondMenue(string no, out string errMsg)
        {
            return Call(() => dal.GetalinefromSecondMenue(no), null, out errMsg);
        }

        public DataSet GetalinefromThirdMenue(string guid, out string errMsg)
        {
            return Call(() => dal.GetalinefromThirdMenue(guid), null, out errMsg);
        }

        public DataSet GetThirdMunueCollection(out string errMsg)
        {
            return Call(() => dal.GetThirdMunueCollection(), null, out errMsg);
        }

        public string GetEmsortByFunctionName(string functionName, string menuName, out string errMsg)
        {
            return Call(() => dal.GetEmsortByFunctionName(functionName, menuName), string.Empty, out errMsg);
        }

        public string GetGuidinThirdMenue(string menuName, string functionName, out string errMsg)
        {
            return Call(() => dal.GetGuidinThirdMenue(menuName, functionName), string.Empty, out errMsg);
        }

        public bool UpdatealineinThirdMenue(string menuName, string funid, string emsort, string guid, out string errMsg)
        {
            return Call(() => dal.UpdatealineinThirdMenue(menuName, funid, emsort, guid), false, out errMsg);
        }

        /// <summary>
        /// True when the first-level menu has second-level menus under it.
        /// </summary>
        public bool isExistSonMenueOfFirstMenue(string groupid, out string errMsg)
        {
            // Any row under the group counts. A null set or one without tables reads as false, the
            // same result as a failed query, so only errMsg tells the two apart.
            return Call(() => HasRows(dal.isExistSonMenueOfFirstMenue(groupid)), false, out errMsg);
        }

        /// <summary>
        /// True when the second-level menu has third-level entries under it.
        /// </summary>
        public bool isExistSonMenueOfSecondMenue(string menuName, out string errMsg)
        {
            return Call(() => HasRows(dal.isExistSonMenueOfSecondMenue(menuName)), false, out errMsg);
        }

        public bool deletealineinMenue(string tableName, string no, string keyField, out string errMsg)
        {
            return Call(() => dal.deletealineinMenue(tableName, no, keyField), false, out errMsg);
        }

        /// <summary>
        /// The greatest value of the field in the table, 0 when it has none.
        /// </summary>
        public int GetMaxtNoFromMenue(string field, string tableName, out string errMsg)
        {
            // Max runs inside the delegate, so an error while reducing the rows is caught as well
            // and gives 0.
            return Call(() => Max(dal.GetMaxtNoFromMenue(field, tableName)), 0, out errMsg);
        }

        private static int Max(DataSet ds)
        {
            int max = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int value;
                // Null cells and text that does not parse as an int are skipped. For example, rows
                // 3, null, 'x', 7 give 7, and no rows give 0, so a caller adding one gets 1.
                if (row[0] != DBNull.Value && int.TryParse(row[0].ToString(), out value) && value > max)
                {
                    max = value;
                }
            }
            return max;
        }

        /// <summary>
        /// The DAL call's result with an empty error text, or failed with the exception's message.
        /// </summary>
        private static T Call<T>(Func<T> call, T failed, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return failed;
            }
        }

        private static bool HasRows(DataSet ds)
        {
            // Checks each level in turn, so a null set or one with no tables gives false instead
            // of throwing.
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }
    }
}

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

        public DataSet firstmenueselect(out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.firstmennueselect();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
        }

        public DataSet seccondmenueselect(string groupid, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.secondmenueselect(groupid);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
        }

        public DataSet Thirdmennueselect(string menuName, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.Thirdmennueselect(menuName);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
        }

        public DataSet GetalinefromFirstMenue(string groupid, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.GetalinefromFirstMenue(groupid);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
        }

        public DataSet GetalinefromSecondMenue(string no, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.GetalinefromSecondMenue(no);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
        }

        public DataSet GetalinefromThirdMenue(string guid, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.GetalinefromThirdMenue(guid);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
        }

        public DataSet GetThirdMunueCollection(out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.GetThirdMunueCollection();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
        }

        public string GetEmsortByFunctionName(string functionName, string menuName, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.GetEmsortByFunctionName(functionName, menuName);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return string.Empty;
            }
        }

        public string GetGuidinThirdMenue(string menuName, string functionName, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.GetGuidinThirdMenue(menuName, functionName);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return string.Empty;
            }
        }

        public bool UpdatealineinThirdMenue(string menuName, string funid, string emsort, string guid, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.UpdatealineinThirdMenue(menuName, funid, emsort, guid);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// True when the first-level menu has second-level menus under it.
        /// </summary>
        public bool isExistSonMenueOfFirstMenue(string groupid, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return HasRows(dal.isExistSonMenueOfFirstMenue(groupid));
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// True when the second-level menu has third-level entries under it.
        /// </summary>
        public bool isExistSonMenueOfSecondMenue(string menuName, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return HasRows(dal.isExistSonMenueOfSecondMenue(menuName));
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        public bool deletealineinMenue(string tableName, string no, string keyField, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return dal.deletealineinMenue(tableName, no, keyField);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The greatest value of the field in the table, 0 when it has none.
        /// </summary>
        public int GetMaxtNoFromMenue(string field, string tableName, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                int max = 0;
                DataSet ds = dal.GetMaxtNoFromMenue(field, tableName);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    int value;
                    if (row[0] != DBNull.Value && int.TryParse(row[0].ToString(), out value) && value > max)
                    {
                        max = value;
                    }
                }
                return max;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return 0;
            }
        }

        private static bool HasRows(DataSet ds)
        {
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }
    }
}

/*
 * Checks that, in the first row of the supplied data, no configured start-date field holds a later
 * date than its paired end-date field. The constructor stores the module id and the data. Validate
 * loads the module's field pairs through the DAO and compares each pair, reporting a failure
 * through its return value and errMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MinoLix.DAL.DateVindator;
using MinoLix.Util.DS;

namespace ContractMgrService
{
    public class ModDateValidator
    {
        private DataSet source;
        private int funId;
        private ModDateValidatorDAO dao;


        /// <summary>
        /// 日期验证构造函数
        /// </summary>
        /// <param name="funId">功能号</param>
        /// <param name="ds">表数据</param>
        public ModDateValidator(int funId, DataSet ds)
        {
            dao = new ModDateValidatorDAO();
            this.funId = funId;
            source = ds;
        }


        /// <summary>
        /// 日期比较
        /// </summary>
        /// <param name="errMsg">输出异常</param>
        /// <returns></returns>
        public bool Validate(out string errMsg)
        {
            // Stays true when the module has no pairs configured or the data has no rows.
            bool result = true;
            errMsg = "";
            try
            {
                DataSet config = dao.GetConfig(funId);
                if (!DataSetUtil.IsEmptyRows(config) && !DataSetUtil.IsEmptyRows(source))
                {
                    // Only the first row of the first table is checked.
                    DataRow dr = source.Tables[0].Rows[0];
                    List<bool> addFlagList = new List<bool>();
                    foreach (DataRow drConfig in config.Tables[0].Rows)
                    {
                        string startDateField = drConfig["StartDateField"].ToString();
                        string endDateField = drConfig["EndDateField"].ToString();
                        // A pair is skipped when either value is DBNull. A value of another type
                        // makes the cast throw, which the catch below turns into a false result.
                        if (dr[startDateField] != System.DBNull.Value && dr[endDateField] != System.DBNull.Value)
                        {
                            DateTime startDate = (DateTime)dr[startDateField];
                            DateTime endDate = (DateTime)dr[endDateField];

                            // Equal dates pass; only a strictly later start fails.
                            if (startDate > endDate)
                            {
                                addFlagList.Add(false);
                                // Each failing pair overwrites errMsg, so with several failures
                                // only the last pair's message is returned.
                                errMsg = string.Format("【{0}】字段值不能大于【{1}】字段值!", startDateField, endDateField);
                            }
                            else
                            {
                                addFlagList.Add(true);

                            }
                        }
                    }
                    if (addFlagList.Contains(false))
                    {
                        result = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a configured field missing from the data, yields false
                // with the exception text.
                result = false;
                errMsg = ex.Message;
            }
            return result;
        }
    }
}

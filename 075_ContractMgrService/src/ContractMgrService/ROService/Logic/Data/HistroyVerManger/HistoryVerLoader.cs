/*
 * Loads history-version data through HistoryVerDAO and returns it as XML strings with a success
 * flag. The three Load overloads share one pattern: clear the out strings, query inside a try, and
 * on any exception return false with a message from ExceptionHandler, which also logs it. The
 * first overload serializes the whole DataSet. The other two return only the first cell of the
 * first table, passing that cell's text through unchanged.
 */
using System;
using System.Data;
using ContractMgrService.ROService.Common;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
    /// <summary>
    /// 历史版本加载类
    /// </summary>
    internal class HistoryVerLoader
    {
        /// <summary>
        /// 历史版本DAO类
        /// </summary>
        private HistoryVerDAO historyDao;

        //构造函数
        public HistoryVerLoader()
        {
            // One DAO is created per loader and used by every Load overload.
            this.historyDao = new HistoryVerDAO();
        }

        /// <summary>
        /// 加载一个对象相应的历史版本数据集
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyValue"></param>
        /// <param name="partType"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Load(int funId, string keyValue, string partType, out string dataXml,
            out string errMsg)
        {
            bool result = false;
            // The out strings are cleared before the try, so after a failure the caller still gets
            // empty strings rather than null.
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                //获取历史版本数据集
                DataSet ds = this.historyDao.Load(funId, keyValue, partType);
                // The whole DataSet is converted, including all tables and rows, unlike the other
                // overloads.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // The exception is not rethrown; the caller sees it only as a false result and
                // this message.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 加载某个数据对象的修改数据（用于修改操作）
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="id"></param>
        /// <param name="moodidyDataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Load(int funId, string id, out string moodidyDataXml,
            out string errMsg)
        {
            bool result = false;
            moodidyDataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                //获取修改数据数据集
                DataSet ds = this.historyDao.LoadModifyData(funId, id);

                // When there are no rows, moodidyDataXml stays empty but the result is still true,
                // so an empty string with true means no stored data.
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    // Only row 0, column 0 of the first table is used. A DBNull there turns into
                    // an empty string through ToString.
                    moodidyDataXml = ds.Tables[0].Rows[0][0].ToString();
                }

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }


        /// <summary>
        /// 加载某个主表数据的历史版本数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="id"></param>
        /// <param name="mainDataXml"></param>
        /// <param name="detailDataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Load(int funId, string id, out string mainDataXml, out string detailDataXml,
            out string errMsg)
        {
            bool result = false;
            mainDataXml = string.Empty;
            detailDataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // Both queries run before either result is read. If the detail query throws,
                // neither out string is filled, even if the main query succeeded.
                DataSet mainDs = this.historyDao.LoadMainData(funId, id);
                DataSet detailDs = this.historyDao.LoadDetailData(funId, id);

                // The main and detail results are checked separately, so either one can come back
                // empty while the other has text.
                if (!DataSetUtil.IsEmptyRows(mainDs))
                {
                    mainDataXml = mainDs.Tables[0].Rows[0][0].ToString();
                }

                if (!DataSetUtil.IsEmptyRows(detailDs))
                {
                    detailDataXml = detailDs.Tables[0].Rows[0][0].ToString();
                }

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
    }
}

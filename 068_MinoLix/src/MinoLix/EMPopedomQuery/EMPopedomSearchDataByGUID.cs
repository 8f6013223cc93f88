/*
 * Fetches grid data for a stored query identified by a GUID through DataRevelationDAO and caps how
 * much is returned using the RequestMaxDataCount app setting, which defaults to 5000. The two XML
 * methods serialize the whole first table when it fits. When it does not, they serialize only its
 * first requestMaxCount rows through ToXmlWithSchema, put a warning in errMsg and still report
 * success. RetrieveGridDataByGUID instead returns the DataSet as it is and only warns when the
 * DAO's reported total exceeds the limit. Exceptions are logged and turned into a false or null
 * result.
 */
namespace MinoLix.EMPopedomQuery
{
    using ContractMgrService.ROService.Logic.DataRevelationServer;
    using MinoLix.Common.EmException;
    using NLog;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Text;

    public class EMPopedomSearchDataByGUID
    {
        //定义变量时 由iCurrentPage 读整个表的数据  
        public bool GetGridDataByGUID(string strGUID, int iCurrentPage, out int iPageCount, out string strKeyFieldName, out string dataXml, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            dataXml = string.Empty;
            strKeyFieldName = string.Empty;
            iPageCount = 0;
            try
            {
                int iRecordCount;
                DataSet ds = new DataRevelationDAO().GetGridDataByGUID(strGUID, iCurrentPage, out iPageCount, out strKeyFieldName, out iRecordCount);
             
                int requestMaxCount = 5000;
                // TryParse writes 0 to requestMaxCount when the setting is missing or not a
                // number, so the default must be restored afterwards.
                if (!int.TryParse(ConfigurationManager.AppSettings["RequestMaxDataCount"], out requestMaxCount))
                {
                    requestMaxCount = 5000;
                }
                // With the limit at 5000 and 7000 rows, XML for rows 0 to 4999 is returned, errMsg
                // carries the warning, and the method still returns true.
                if (ds.Tables[0].Rows.Count > requestMaxCount)
                {
                    dataXml = ToXmlWithSchema(ds, 0, requestMaxCount);
                    errMsg = "查询的数据结果太大，请精确查找!";
                }
                else
                {
                    dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                }
                flag = true;
            }
            catch (Exception exception)
            {
                // On failure errMsg stays empty, so callers only see false while the exception
                // goes to the log.
                LogManager.GetCurrentClassLogger().Error(exception);
                flag = false;
            }
            return flag;
        }

        //定义变量时 由iCurrentPage 读某一页的数据  
        public DataSet RetrieveGridDataByGUID(string strGUID, int iCurrentPage, out int iPageCount, out string strKeyFieldName, out string errMsg)
        {
            DataSet ds = new DataSet();
            errMsg = "";
            iPageCount = 0;
            strKeyFieldName = string.Empty;
            try
            {
                int reqTotalRows = 0;
                int iRecordCount;
                ds = new DataRevelationDAO().RetrieveGridDataByGUID(strGUID, iCurrentPage, out iPageCount, out strKeyFieldName, out iRecordCount, out reqTotalRows);
                int requestMaxCount = 5000;
                if (!int.TryParse(ConfigurationManager.AppSettings["RequestMaxDataCount"], out requestMaxCount))
                {
                    requestMaxCount = 5000;
                }
                // The comparison uses the DAO's reqTotalRows, not the row count of ds, and ds is
                // returned untruncated; the message only reports the total and the limit.
                if (reqTotalRows > requestMaxCount)
                {
                    errMsg = "查询的数据数量" + reqTotalRows + "大于系统的预设值，系统当前显示前" + requestMaxCount + "条数据";
                  
                }
            }
            catch (Exception exception)
            {
                errMsg = exception.Message;
                ExceptionHandler.GetMessageAndLogByException(exception);
                // Callers must check for null, because on any exception the data set is dropped
                // and errMsg holds the exception message.
                ds = null;
            }
            return ds;
        }

        /// <summary>
        /// BS取数据是一页一页的读取。
        /// 根据GUID条件取回一页的数据。
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="iCurrentPage"></param>
        /// <param name="dataXml"></param>
        /// <param name="iPageCount"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetOnePageGridDataByGUID(string strGUID, int iCurrentPage, out string dataXml, out int iPageCount, out string errMsg)
        {

            bool flag = false;
            iPageCount = 0;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                int requestMaxCount = 5000;
                if (!int.TryParse(ConfigurationManager.AppSettings["RequestMaxDataCount"], out requestMaxCount))
                {
                    requestMaxCount = 5000;
                }
                // Unlike GetGridDataByGUID, this page comes back without the key field name or the
                // record count.
                DataSet ds = new DataRevelationDAO().GetOnePageGridDataByGUID(strGUID, iCurrentPage, out iPageCount);

                if (ds.Tables[0].Rows.Count > requestMaxCount)
                {
                    dataXml = ToXmlWithSchema(ds, 0, requestMaxCount);
                    errMsg = "查询的数据结果太大，请精确查找!";
                }
                else
                {
                    dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                }
                flag = true;
            }
            catch (Exception exception)
            {
                ExceptionHandler.GetMessageAndLogByException(exception);
                flag = false;
            }
            return flag;
        }




        /// <summary>
        /// 将DataSet第一个表中从startRowIndex起的至多rowCount行连同架构转为XML。
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        public string ToXmlWithSchema(DataSet ds, int startRowIndex, int rowCount)
        {
            string schema = ds.GetXmlSchema();
            StringBuilder sb = new StringBuilder();
            // The output is the first 41 characters of the schema text, an opening NewDataSet
            // element, the rest of the schema, the row data, and then the closing element.
            sb.Append(schema.Substring(0, 41));
            sb.Append("<NewDataSet>");
            sb.Append(schema.Substring(41, schema.Length - 41));

            // Clone copies tables and columns but no rows, so only the rows copied below end up in
            // the output.
            DataSet dsClone = ds.Clone();

            // The loop stops at whichever comes first, the requested count or the last row: start
            // 0 with count 5000 over 3000 rows covers indices 0 to 2999.
            for (int i = startRowIndex; i <= Math.Min(startRowIndex + rowCount - 1, ds.Tables[0].Rows.Count - 1); i++)
            {
                DataRow dr = dsClone.Tables[0].NewRow();
                for (int j = 0; j <= ds.Tables[0].Columns.Count - 1; j++)
                {
                    dr[ds.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][j];
                }
                dsClone.Tables[0].Rows.Add(dr);
            }
            // Only the first table is filled, so any other tables in the clone serialize with no
            // rows.
            sb.Append(dsClone.GetXml());
            sb.Append("</NewDataSet>");
            return sb.ToString();
        }
    }
}

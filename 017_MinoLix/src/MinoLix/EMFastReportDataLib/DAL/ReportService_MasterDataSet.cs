/*
 * Fetches a report's master data either by a search GUID through EMPopedomSearchDataByGUID, or
 * directly from a named table by one key value or a comma-separated list of key values. Table and
 * column names are placed into the SQL text, while key values are passed as parameters.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.EMPopedomQuery;
using MinoLix.Util.Str;
using MinoLix.DalraNix;
namespace MinoLix.EMFastReportDataLib.DAL
{
    public class ReportService_MasterDataSet : FRDataAccessBase
    {
        /// <summary>
        /// 根据GUID查询主表数据
        /// </summary>
        /// <param name="sGuid">GUID</param>
        /// <returns></returns>
        public DataSet GetMasterDataByGUID(string sGuid)
        {
            int iRowCount;
            string stabName;
            DataSet dsMainData;
            string sMsg = "";
            EMPopedomSearchDataByGUID popedomSearchTxt = new EMPopedomSearchDataByGUID();
            //根据全文检索的结果 得到对应的数据
            dsMainData = popedomSearchTxt.RetrieveGridDataByGUID(sGuid, -100, out iRowCount, out stabName, out sMsg);
            return dsMainData;
        }
        /// <summary>
        /// 根据表名、字段和字段值获取数据信息
        /// </summary>
        /// <param name="tabName">需要查询的表名称</param>
        /// <param name="keyFieldName">需要查询的字段</param>
        /// <param name="keyFieldVal">需要查询的字段值</param>
        /// <returns></returns>
        public DataSet GetTableDataByKeyField(string tabName, string keyFieldName, string keyFieldVal)
        {
            // Only keyFieldVal is parameterized; tabName and keyFieldName go into the query as
            // written, so they must be valid names for that table.
            string sql = SqlUtil.GetSelSql(null, tabName, keyFieldName + "=@keyFieldVal ");
            ParamList.Clear();
            ParamList.Add("@keyFieldVal", keyFieldVal);

            return dataAccess.GetDBDataSet(sql, ParamList);
        }
        /// <summary>
        /// 根据表名、字段和字段值获取数据信息（可能有多行，字段值之间用逗号隔开）
        /// </summary>
        /// <param name="tabName">需要查询的表名称</param>
        /// <param name="keyFieldName">需要查询的字段</param>
        /// <param name="keyFieldVal">需要查询的字段值</param>
        /// <returns></returns>
        public DataSet GetDetailTableDataByKeyField(string tabName, string keyFieldName, string keyFieldVal)
        {
            // Empty entries are dropped, so "3,,7" yields two values; keyFieldVal must not be null
            // or Split throws.
            string[] strListID = keyFieldVal.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            DataSet ds = new DataSet();
            ParamList.Clear();
            string strList = "";
            for (int i = 0; i < strListID.Length; i++)
            {
                // One parameter per value: for "3,7" the list becomes @keyFieldVal0,@keyFieldVal1
                // and the filter becomes keyFieldName in (@keyFieldVal0,@keyFieldVal1).
                strList = strList + "@keyFieldVal" + i + ",";
                ParamList.Add("@keyFieldVal" + i, strListID[i]);
            }
            // Input with no usable values skips the query and returns the empty DataSet created
            // above.
            if (!string.IsNullOrEmpty(strList))
            {
                strList = strList.TrimEnd(new char[] { ',' });
                string sql = SqlUtil.GetSelSql(null, tabName, keyFieldName + " in (" + strList + ")");

                ds = dataAccess.GetDBDataSet(sql, ParamList);
            }
            return ds;
        }
    }
}

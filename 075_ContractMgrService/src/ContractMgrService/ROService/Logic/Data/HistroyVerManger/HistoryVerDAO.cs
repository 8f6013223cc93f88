/*
 * Reads revision-log rows for one business record from a per-function table named LogRE followed
 * by the function number. Load lists the saved versions of a record. The three Load*Data methods
 * fetch one stored column of a single log row by its ID through the shared GetData helper. Every
 * query uses the inherited paraList and dataAccessIntf.
 */
using System;
using System.Data;
using System.Data.Common;

using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
    class HistoryVerDAO:DataAccessBase
    {
        private string tableName;
        public DataSet Load(Int32 funId,string keyValue,string partType)
        {
            tableName = "LogRE" + funId;
            string selSql = string.Empty;
            // partType picks the list. "All" keeps only rows that stored a full master snapshot,
            // and "Modify" keeps every row for the key. Any other value leaves selSql as an empty
            // string.
            if (partType == "All")
            {
                selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("id,RevisorID,Revisor as 用户名称,LogDateTime as 最后保存时间", tableName, "SourceKeyID=@keyValue and MasterContent is not null");
            }
            else if (partType == "Modify")
            {
                selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("id,RevisorID,Revisor as 用户名称,LogDateTime as 最后保存时间", tableName, "SourceKeyID=@keyValue");
            }
            // paraList is a shared field, so it is cleared first or parameters from an earlier
            // call would be sent too.
            paraList.Clear();
            paraList.Add("@keyValue", keyValue);
            return dataAccessIntf.GetDBDataSet(selSql, paraList);
        }
        public DataSet LoadModifyData(Int32 funId, string id)
        {
            return GetData(funId, id, "MasterDiff");
        }
        public DataSet LoadMainData(Int32 funId,string id)
        {
            return GetData(funId,id,"MasterContent");
        }
        public DataSet LoadDetailData(Int32 funId,string id)
        {
            return GetData(funId,id,"DetailContent");
        }
        private DataSet GetData(Int32 funId, string id, string colName)
        {
            tableName = "LogRE" + funId;
            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql(colName, tableName, "ID=@id");
            paraList.Clear();
            paraList.Add("@id", id);
            return dataAccessIntf.GetDBDataSet(CommandType.Text, selSql, paraList);
        }

    }
}

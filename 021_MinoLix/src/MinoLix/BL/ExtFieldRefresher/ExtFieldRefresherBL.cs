/*
 * Adds display-only columns to the first table of a DataSet and fills them from related tables,
 * following the module's form display configuration. The three-argument overload does one DAL
 * lookup for each config row whose sponsor field appears in fieldListDs. The two-argument overload
 * groups config rows by table, link key and sponsor field, then resolveDispDescriptionDict fetches
 * all of a group's fields in one query. New columns are named table + sponsor field + field, and
 * only row 0 receives values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DAL.ExtFieldRefresher;
using System.Data;
using MinoLix.Util.DS;

namespace MinoLix.BL.ExtFieldRefresher
{
    public class ExtFieldRefresherBL
    {
        private ExtFieldRefresherDAL _dal;
        /// <summary>
        /// Returns without change when there is no field list or it has no tables.
        /// </summary>
        public void UpdateExtData(int FunId, DataSet destDs, DataSet fieldListDs)
        {
            if (fieldListDs == null)
            {
                return;
            }
            if (fieldListDs.Tables.Count == 0)
            {
                return;
            }
            _dal = new ExtFieldRefresherDAL();
            DataSet displayDS = _dal.GetFormDispUIControl(FunId);
            foreach (DataRow dr in displayDS.Tables[0].Rows)
            {
                // The first column named like the config row's sponsor field supplies the key,
                // read from row 0 of fieldListDs.
                foreach (DataColumn dc in fieldListDs.Tables[0].Columns)
                {
                    if (dc.ColumnName == dr["EMSponsorFieldName"].ToString())
                    {
                        object extValue = _dal.GetFieldValue(dr["EMFieldName"].ToString(), dr["EMTableName"].ToString(), dr["EMciteGNID"].ToString(), fieldListDs.Tables[0].Rows[0][dc].ToString());
                        // Example: table "Cust", sponsor "CustId" and field "Name" give the column
                        // "CustCustIdName".
                        string columnName = dr["EMTableName"].ToString() + dr["EMSponsorFieldName"].ToString() + dr["EMFieldName"].ToString();
                        //如果存在该字段就不添加
                        if (destDs.Tables[0].Columns.Contains(columnName))
                        {
                            // An existing column is left as it is, with its value not replaced;
                            // break only ends the column loop for this config row.
                            break;
                        }
                        destDs.Tables[0].Columns.Add(columnName);
                        // destDs must already have a row 0, or this line throws.
                        destDs.Tables[0].Rows[0][columnName] = extValue;
                        break;
                    }
                }
            }
        }

        
        /// <summary>
        /// 取出功能中关联表的数据，添加到DS中
        /// </summary>
        /// <param name="FunId">服能号</param>
        /// <param name="destDs">已经满足添加字段需求的DataSet</param>
        public void UpdateExtData(int FunId, DataSet destDs)
        {
            _dal = new ExtFieldRefresherDAL();
            DataSet displayDS = _dal.GetFormDispUIControl(FunId);
            DataSet inputUIControlDs = _dal.GetFormInputUIControl(FunId);
            DataTable destTable = destDs.Tables[0];
            //保存那个表显示那些字段
            Dictionary<string, List<string>> dictDispDiscription = new Dictionary<string, List<string>>();
            //遍历displayDS
            foreach (DataRow dr in displayDS.Tables[0].Rows)
            {
                // Only config rows whose sponsor column exists in the target and whose sponsor,
                // link key and table are all non-empty are used.
                if (destTable.Columns.Contains(dr["EMSponsorFieldName"].ToString()) 
                    && !dr.EMGet<string>("EMSponsorFieldName").EMIsNullOrEmpty() 
                    && !dr.EMGet<string>("EMLinkKeyField").EMIsNullOrEmpty()
                    && !dr.EMGet<string>("EMTableName").EMIsNullOrEmpty())
                {
                    //显示描述关联的表的名称，和拿哪个值进行关联
                    string dispTableField = "{0},{1},{2}".EMFormat(dr["EMTableName"].ToString(), dr["EMLinkKeyField"].ToString(), dr["EMSponsorFieldName"].ToString());
                    //如果存在返回true
                    List<string> fieldValueList;
                    if (!dictDispDiscription.TryGetValue(dispTableField, out fieldValueList))
                    {
                        fieldValueList = new List<string>();
                    }
                    // The same field listed twice for one key is requested once.
                    if (!fieldValueList.Contains(dr["EMFieldName"].ToString()))
                    {
                        fieldValueList.Add(dr["EMFieldName"].ToString());
                    }
                    dictDispDiscription[dispTableField] = fieldValueList;
                }
            }
            resolveDispDescriptionDict(dictDispDiscription, destTable);
        }

        private void resolveDispDescriptionDict(Dictionary<string, List<string>> dictDispDiscription, DataTable destTable)
        {
            // Reuses the DAL that the caller created when there is one.
            ExtFieldRefresherDAL dal = this._dal == null ? new ExtFieldRefresherDAL() : _dal;
            foreach (KeyValuePair<string, List<string>> dispDict in dictDispDiscription)
            {
                string[] resolvedStr = dispDict.Key.Split(",".ToCharArray());
                string tableName = resolvedStr[0];
                string linkKeyField = resolvedStr[1];
                string sponserField = resolvedStr[2];
                if (dispDict.Value != null && dispDict.Value.Count > 0)
                {
                    // One query per group; the key value comes from the target's row 0, or is
                    // empty when the target has no rows.
                    DataSet extDispDs = dal.GetDispExtFieldValueDS(dispDict.Value.EMJoin(","), tableName, linkKeyField,
                                                              destTable.Rows.Count > 0 ? destTable.Rows[0][sponserField].ToString() : string.Empty);
                    // With no result rows, the columns are still added but no value is set.
                    if (DataSetUtil.IsEmptyRows(extDispDs))
                    {
                        foreach (DataColumn dc in extDispDs.Tables[0].Columns)
                        {
                            string columnName = tableName + sponserField + dc.ColumnName;
                            if (!destTable.Columns.Contains(columnName))
                            {
                                destTable.Columns.Add(columnName);
                            }
                        }
                    }
                    else
                    {
                        foreach (DataColumn dc in extDispDs.Tables[0].Columns)
                        {
                            string columnName = tableName + sponserField + dc.ColumnName;
                            if (!destTable.Columns.Contains(columnName))
                            {
                                destTable.Columns.Add(columnName);
                            }
                            if (destTable.Rows.Count > 0)
                            {
                                // Only the first result row is copied, into the target's row 0.
                                destTable.Rows[0][columnName] = extDispDs.Tables[0].Rows[0].EMGet(dc.ColumnName);
                            }
                        }
                    }
                }
            }
        }

    }
}

/*
 * Adds extension display columns to the first table of a report data set and fills them for its
 * first row. UpdateExtData reads the display-control settings of a function and groups field names
 * by referenced table, link field and sponsor field. It then hands the groups to
 * resolveDispDescriptionDict, which runs one query per group through ExtFieldRefresherDAL and
 * writes the results into columns named from table, sponsor field and column. The table passed in
 * is changed in place and also returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MinoLix.EMReport.ExtFieldRefresher;
using MinoLix.Report.SysMoudleList;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using Mirono.DEO;


namespace MinoLix.EMFastReportDataLib.BLL
{
    public class ExtFieldBLL
    {
        private ExtFieldRefresherDAL _dal;
        /// <summary>
        /// Holds the data set of the current UpdateExtData call. resolveDispDescriptionDict reads
        /// the link value from it, so it must be set first.
        /// </summary>
        public DataSet _DestDataSet;

        public DataTable UpdateExtData(int FunId, DataSet destDs)
        {
            this._DestDataSet = destDs;
            _dal = new ExtFieldRefresherDAL();


            //打开的模块的设置，模块编码对应的表头设置
            DataSet dispSelectInf = _dal.GetFormDispUIControl(FunId);
            DataSet imputSelectInf = _dal.GetFormInputUIControl(FunId);

            DataTable destTable = destDs.Tables[0];

            Dictionary<string, List<string>> dictDispDiscription = new Dictionary<string, List<string>>();
            string dictKeyStr;
            List<string> fieldList;
            // Rows missing any of the table name, link-key field or sponsor field are skipped.
            foreach (DataRow dispRow in dispSelectInf.Tables[0].Rows)
            {
                //保存显示数据备注信息的字典
                //key:记录关联表 关联字段 引用主表示ID 列表：为多次引用同一表的多个字段出现而准备。对应的数据是显示扩展字段
                //数据类型：dictDispDiscription[“表名，联表关键字，引用字段”] = 显示字段
                //构造字典:dictDispDiscription[“FormCustomer,CustomerID,EMciteGNID”] = CustomerID

                if (!dispRow.EMGet<string>("EMSponsorFieldName").EMIsNullOrEmpty()
                    && !dispRow.EMGet<string>("EMLinkKeyField").EMIsNullOrEmpty()
                    && !dispRow.EMGet<string>("EMTableName").EMIsNullOrEmpty())
                {
                    // Several rows with the same key add their field names to one list, with
                    // duplicate names dropped, so each group needs a single query.
                    dictKeyStr = "{0},{1},{2}".EMFormat(dispRow["EMTableName"].ToString(),
                        dispRow["EMLinkKeyField"].ToString(),
                        dispRow["EMSponsorFieldName"].ToString());//一个字段指向一个数据来源表
                    if (!dictDispDiscription.TryGetValue(dictKeyStr, out fieldList))
                    {
                        fieldList = new List<string>();
                    }
                    if (!fieldList.Contains(dispRow["EMFieldName"].ToString()))
                    {
                        fieldList.Add(dispRow["EMFieldName"].ToString());
                        //一个fieldName(滤掉重复的字段信息)
                    }
                    // Writing the list back on every row also stores a list that was just created.
                    dictDispDiscription[dictKeyStr] = fieldList;
                }

            }

            //解决显示数据的备注
            this.resolveDispDescriptionDict(dictDispDiscription, destTable);

            return destTable;
        }

        private void resolveDispDescriptionDict(Dictionary<string, List<string>> dictDispDiscription, DataTable destTable)
        {
            ExtFieldRefresherDAL constraintAPI = new ExtFieldRefresherDAL();
            foreach (KeyValuePair<string, List<string>> keyValue in dictDispDiscription)
            {
                // Splitting on commas gives back the three parts only when none of the names
                // contains a comma.
                string[] keyStr = keyValue.Key.Split(",".ToCharArray());
                string tableName = keyStr[0];
                string linkField = keyStr[1];
                string linkFiledReferField = keyStr[2];

                // The link value comes from the first row of the target table; an empty table
                // gives an empty link value.
                if (keyValue.Value != null && keyValue.Value.Count > 0)
                {
                    //取得引用外关键表的数据记录
                    DataSet sourceRow = constraintAPI.GetDispExtFieldValueDS(keyValue.Value.EMJoin(","),
                        tableName, linkField, _DestDataSet.Tables[0].Rows.Count > 0 ? _DestDataSet.Tables[0].Rows[0][linkFiledReferField].ToString() : string.Empty);

                    // When the lookup has no matching rows, the columns are still added but left
                    // empty, so the table gets the same columns either way.
                    if (DataSetUtil.IsEmptyRows(sourceRow))
                    {
                        foreach (DataColumn col in sourceRow.Tables[0].Columns)
                        {
                            //扩展字段名称
                            string dstExtName = tableName + linkFiledReferField + col.ColumnName;
                            if (!destTable.Columns.Contains(dstExtName))
                            {
                                destTable.Columns.Add(dstExtName);
                            }
                        }
                        continue;
                    }


                    //将数据添加到目标数据库
                    foreach (DataColumn col in sourceRow.Tables[0].Columns)
                    {
                        //扩展字段名称
                        string dstExtName = tableName + linkFiledReferField + col.ColumnName;
                        if (!destTable.Columns.Contains(dstExtName))
                        {
                            destTable.Columns.Add(dstExtName);
                        }
                        // Only the first source row is used and only row 0 of the destination is
                        // written. On an empty destination, a row is added for the first column
                        // and later columns take the first branch.
                        if (destTable.Rows.Count > 0)
                        {
                            destTable.Rows[0][dstExtName] = sourceRow.Tables[0].Rows[0].EMGet(col.ColumnName);
                        }
                        else
                        {
                            DataRow dstRow = destTable.NewRow();
                            destTable.Rows.Add(dstRow);
                            destTable.Rows[0][dstExtName] = sourceRow.Tables[0].Rows[0].EMGet(col.ColumnName);
                        }

                    }
                }
            }


        }

    }
}

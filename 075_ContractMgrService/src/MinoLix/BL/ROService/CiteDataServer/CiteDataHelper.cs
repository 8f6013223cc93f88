/*
 * Builds the data a form receives when one of its fields cites records from another function
 * module. A caller sets the five properties, passing XML for KeyFieldValue and ExtFieldList, and
 * then calls GetDestData. GetDestData reads the key rows and an optional destination table name
 * and looks up a field-map configuration. Without a map it returns the key rows as they are; with
 * one it fetches the cited rows from the source module's view and copies the mapped columns into a
 * fresh table. In Single mode the extended-field list is then filled from the result and merged
 * into it; destTableName is written by GetDestData and read by GetMapConfig.
 */
using System;
using System.Linq;
using MinoLix.DA.ROService.CiteDataServer;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.BL.ROService.Common;
using MinoLix.DataCache;
using MinoLix.EMData;
using MinoLix.BL.ExtFieldRefresher;

namespace MinoLix.BL.ROService.CiteDataServer
{
    public class CiteDataHelper
    {
        /// <summary>
        /// Single adds the extended-field steps after mapping; More returns the mapped or key rows
        /// alone.
        /// </summary>
        public enum CiteMode { Single, More }
        private ExtFieldRefresherDAL extFieldRefresherDal;
        /// <summary>
        /// Module metadata cache, used to find each module's view and key field by FunctionID.
        /// </summary>
        private DataCacheFactory dataCache;
        private int citeSourceFunId;
        private int initiateFunId;
        private String initiateField;
        private String keyFieldValue;
        private string extFieldList;
        /// <summary>
        /// Set only when the key XML carries a second table. A reused instance therefore keeps the
        /// previous call's value if the next call has none.
        /// </summary>
        private string destTableName;


        public CiteDataHelper()
        {
            this.destTableName = string.Empty;
            extFieldRefresherDal = new ExtFieldRefresherDAL();
            dataCache = new DataCacheFactory();
        }

        public int CiteSourceFunId
        {
            get { return citeSourceFunId; }
            set { citeSourceFunId = value; }
        }

        public int InitiateFunId
        {
            get { return initiateFunId; }
            set { initiateFunId = value; }
        }

        public string InitiateField
        {
            get { return initiateField; }
            set { initiateField = value; }
        }

        public string KeyFieldValue
        {
            get { return keyFieldValue; }
            set { keyFieldValue = value; }
        }

        public string ExtFieldList
        {
            get { return extFieldList; }
            set { extFieldList = value; }
        }

        

        
        public DataSet GetDestData(CiteMode mode)
        {
            DataSet destDs = new DataSet();
            destDs.Tables.Add("Table");
            // Table 0 holds the selected key rows; an optional table 1 carries DestTableName,
            // which picks among map configurations.
            DataSet keyValDs = DSXmlConvertor.GetDSFromXml(this.keyFieldValue);
            if (keyValDs.Tables.Count > 1 && keyValDs.Tables[1].Rows.Count > 0)
            {
                this.destTableName = keyValDs.Tables[1].Rows[0].EMGet<string>("DestTableName");
            }
            string mapConfigXml = this.GetMapConfig();
            ExtFieldRefresherBL extFieldRefresherBl = new ExtFieldRefresherBL();
            // With no map configuration, the key rows themselves become the result, replacing the
            // empty Table created above.
            if (string.IsNullOrEmpty(mapConfigXml))
            {
                destDs = keyValDs;
                if (mode == CiteMode.Single)
                {
                    DataSet citeField = DSXmlConvertor.GetDSFromXml(this.extFieldList);
                    this.UpdateFieldListData(destDs, citeField);
                    this.MergerCiteData(destDs, citeField);
                    extFieldRefresherBl.UpdateExtData(this.initiateFunId, destDs, citeField);
                }
            }
            else
            {
                DataSet mapDs = DSXmlConvertor.GetDSFromXml(mapConfigXml);
                DataSet sourceDs = this.GetCiteViewData(keyValDs);

                string errMsg;
                // sourceDs is passed by ref so the check can change or replace it before mapping.
                new BeforeCiteChecked().CiteDataChecked(ref sourceDs, this.initiateFunId, this.initiateField, this.citeSourceFunId, out errMsg);

                // destDs starts as one empty table named Table, which MergeMapSourceDS fills with
                // columns and rows.
                this.UpdateDestData(sourceDs, mapDs, destDs);
                if (mode == CiteMode.Single)
                {
                    DataSet citeField = DSXmlConvertor.GetDSFromXml(this.extFieldList);
                    this.UpdateFieldListData(destDs, citeField);
                    this.MergerCiteData(destDs, citeField);
                    extFieldRefresherBl.UpdateExtData(this.initiateFunId, destDs, citeField);
                }
            }
            return destDs;
        }

        /// <summary>
        /// Queries the source module's view once per key row. The first non-empty result becomes
        /// the base set, and each later non-empty result adds only its first row. With keys A (no
        /// match), B and C (both match), B's set becomes the base and C's first row is appended. No
        /// key rows leaves the result null.
        /// </summary>
        private DataSet GetCiteViewData(DataSet keyValDs)
        {
            DataSet resultDs = null;
            SysModuleList sysModuleRow = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", this.citeSourceFunId);
            string viewName = sysModuleRow.DataViewName;
            // A configured cite view takes precedence over the module's data view.
            if (!string.IsNullOrEmpty(sysModuleRow.CiteViewName))
            {
                viewName = sysModuleRow.CiteViewName;
            }
            string keyField = sysModuleRow.KeyFieldName;
            foreach (DataRow keyDr in keyValDs.Tables[0].Rows)
            {
                DataSet ds = this.extFieldRefresherDal.GetViewDS(viewName, keyField, keyDr[keyField].ToString());
                if (DataSetUtil.IsEmptyRows(resultDs))
                {
                    resultDs = ds;                                        
                }
                else
                {
                    if (!DataSetUtil.IsEmptyRows(ds))
                    {
                        DataSetUtil.AddRow(resultDs, ds.Tables[0].Rows[0]);
                    }
                }
            }
            return resultDs;
        }

        private string GetMapConfig()
        {
            string mapCongfig = string.Empty;
            DataSet mapConfigDs = this.extFieldRefresherDal.GetMapConfigField(this.citeSourceFunId, this.initiateField, this.initiateFunId, this.destTableName);
            if (!DataSetUtil.IsEmptyRows(mapConfigDs))
            {
                // Only the first matching configuration row is used.
                mapCongfig = mapConfigDs.Tables[0].Rows[0]["FillFieldMapXML"].ToString();
            }
            return mapCongfig;
        }

        /// <summary>
        /// With no source rows, a blank row is still mapped, so the result gets the mapped columns
        /// and one row of DBNull values. Otherwise source row i becomes destination row i.
        /// </summary>
        private void UpdateDestData(DataSet sourceDs, DataSet mapDs, DataSet destDs)
        {
            if (DataSetUtil.IsEmptyRows(sourceDs))
            {
                MergeMapSourceDS(mapDs, destDs, 0, sourceDs.Tables[0].NewRow());
            }
            else
            {
                int i = 0;
                foreach (DataRow dr in sourceDs.Tables[0].Rows)
                {
                    MergeMapSourceDS(mapDs, destDs, i, dr);
                    i++;
                }
            }
        }

        /// <summary>
        /// Expects destDs to hold exactly iRow rows on entry. Columns are created only when iRow is
        /// 0, one row is appended before the first copy, and values are written at index iRow. For
        /// two source rows and a map of A to X and B to Y, the first call adds X, Y and row 0, and
        /// the second adds row 1. A map entry whose source column is missing throws
        /// CustomException, and an empty map adds no row.
        /// </summary>
        private void MergeMapSourceDS(DataSet mapDs, DataSet destDs, int iRow, DataRow dr)
        {
            int rowCopyFlag = 0;
            foreach (DataRow drMap in mapDs.Tables[0].Rows)
            {
                if (dr.Table.Columns.Contains(drMap["SourceFieldName"].ToString()))
                {
                    if (iRow == 0)
                    {
                        destDs.Tables[0].Columns.Add(drMap["DestFieldName"].ToString());
                    }
                    if (rowCopyFlag == 0)
                    {
                        DataRow drDest = destDs.Tables[0].NewRow();
                        destDs.Tables[0].Rows.Add(drDest);
                        rowCopyFlag++;
                    }
                    destDs.Tables[0].Rows[iRow][drMap["DestFieldName"].ToString()] = dr[drMap["SourceFieldName"].ToString()];
                }
                else
                {
                    throw new CustomException("Map映射配置错误");
                }
            }
        }
        #region 合同扩展属性改造

        /// <summary>
        /// Copies values from the first destination row into the first field-list row for every
        /// shared column name, skipping columns whose name contains DestTableName. DBNull values
        /// are not null, so they are copied as well.
        /// </summary>
        private void UpdateFieldListData(DataSet destDs, DataSet fieldListDs)
        {
            if (!DataSetUtil.IsEmptyRows(fieldListDs))
            {
                foreach (DataColumn dc in fieldListDs.Tables[0].Columns)
                {
                    if (!dc.ColumnName.Contains("DestTableName"))
                    {
                        if (destDs.Tables[0].Columns.Contains(dc.ColumnName) 
                            && destDs.Tables[0].Rows[0][dc.ColumnName] != null)
                        {
                            fieldListDs.Tables[0].Rows[0][dc] = destDs.Tables[0].Rows[0][dc.ColumnName];
                        }
                    }
                }

            }
        }
        /// <summary>
        /// For each extended-field configuration of the initiating module, finds the field-list
        /// column named by EMSponsorFieldName and looks up the cited value. The value is stored in
        /// a column named table plus sponsor field plus field: T, S and F give TSF. An existing
        /// column with that name is left as it is.
        /// </summary>
        private void UpdateExtData(DataSet destDs, DataSet fieldListDs)
        {
            DataSet extFieldDs = this.GetFormDispUIControl(this.initiateFunId);
            if (!DataSetUtil.IsEmptyRows(extFieldDs))
            {
                foreach (DataRow dr in extFieldDs.Tables[0].Rows)
                {
                    foreach (DataColumn dc in fieldListDs.Tables[0].Columns)
                    {
                        if (dc.ColumnName == dr["EMSponsorFieldName"].ToString())
                        {
                            object extColValue = this.GetFieldValue(dr["EMFieldName"].ToString(), dr["EMTableName"].ToString(), dr["EMciteGNID"].ToString(), fieldListDs.Tables[0].Rows[0][dc].ToString());
                            string colName = dr["EMTableName"].ToString() + dr["EMSponsorFieldName"].ToString() + dr["EMFieldName"].ToString();
                            if (destDs.Tables[0].Columns.Contains(colName))
                            {
                                break;
                            }
                            else
                            {
                                destDs.Tables[0].Columns.Add(colName);
                            }
                            destDs.Tables[0].Rows[0][colName] = extColValue;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds field-list columns that are missing from the destination and copies their first-row
        /// values. Columns already present keep their destination values.
        /// </summary>
        private void MergerCiteData(DataSet destDs, DataSet fieldListDs)
        {
            if (fieldListDs == null)
            {
                return;
            }
            if (fieldListDs.Tables.Count == 0)
            {
                return;
            }
            foreach (DataColumn dc in fieldListDs.Tables[0].Columns)
            {
                if (!destDs.Tables[0].Columns.Contains(dc.ColumnName))
                {
                    destDs.Tables[0].Columns.Add(dc.ColumnName);
                    // Without field-list rows, the new column is added but its value stays empty.
                    if (!DataSetUtil.IsEmptyRows(fieldListDs))
                    {
                        destDs.Tables[0].Rows[0][dc.ColumnName] = fieldListDs.Tables[0].Rows[0][dc];
                    }
                }
            }
        }
        #endregion

        private DataSet GetFormDispUIControl(int initiateFunId)
        {
            DataSet extendFiledDs = this.extFieldRefresherDal.GetFormDispUIControl(initiateFunId);
            return extendFiledDs;
        }

        private object GetFieldValue(string fieldName, string tableName, string eMciteGNID, string linkKeyVal)
        {
            // eMciteGNID must parse as an integer. It identifies the cited module whose key field
            // links the lookup.
            string linkKeyField = this.dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", int.Parse(eMciteGNID)).KeyFieldName;
            DataSet fieldDs = this.extFieldRefresherDal.GetEMFieldValue(fieldName, tableName, linkKeyField,  linkKeyVal);
            if (!DataSetUtil.IsEmptyRows(fieldDs))
            {
                // Only the first matching row's value is returned; no match returns null.
                return fieldDs.Tables[0].Rows[0][fieldName];
            }
            else
            {
                return null;
            }
        }
    }
}

/*
 * Copies field values from a related record into a destination DataSet, following mapping XML
 * stored in a relation-copy configuration row. GetRelationCopyDataAndExendField handles the main
 * record. It looks up the configured main module in the client cache and reads that module's view
 * and base table by key. It maps the values into every destination row and stores any binary
 * values through UpLoadFileBiz, collecting their ids as JSON. It then sends the DataSet through
 * XML so EMDataVindicatorSer can update the extended fields. GetRelationCopyData instead builds a
 * destination set from the module's own view and adds one row per matching detail record, using
 * DetailMapXml.
 */
namespace MinoLix.DataVindicationServer
{
    using System;
    using System.Data;
    using System.IO;
    using System.Xml;
    using EMDataCache;
    using MinoLix.EMData;
    using MinoLix.UpLoadFile.BL;
    using MinoLix.Util.DS;
    using MinoLix.Util.Str;
    using MinoLix.Util.Xml;

    public class EMDetailDataVindicationDataSetOpeartor
    {
        /// <summary>
        /// Returns null when there is no configuration row or the main module is not in the cache.
        /// Otherwise it returns a new DataSet parsed from the updated XML, while DestData itself is
        /// also filled in place through the ref call. The errorString from UpdateExendFieldValue is
        /// not checked.
        /// </summary>
        public DataSet GetRelationCopyDataAndExendField(int funId, DataSet DestData, string keyValue, EMClientDataCache clientCache, string relationCopyDataValue, out string strImageJosnData)
        {
            strImageJosnData = string.Empty;
            EMRelationCopyDataBLL bll = new EMRelationCopyDataBLL();
            DataSet relationCopyData = bll.getRelationCopyData(relationCopyDataValue);
            if (DataSetUtil.IsEmptyRows(relationCopyData))
            {
                return null;
            }
            // Only the first configuration row is used; its MainFunID picks the module whose
            // record is the copy source.
            DataRow row = relationCopyData.Tables[0].Rows[0];
            SysModuleList list = clientCache.SysModuleList.FindFirst("FunctionID", int.Parse(row["MainFunID"].ToString()));
            if (list == null)
            {
                return null;
            }
            string dataViewName = list.DataViewName;
            string keyFieldName = list.KeyFieldName;
            string dataTableName = list.DataTableName;
            // The view and the base table are both read by the same key, because the mapper takes
            // a column from the view when present and falls back to the table otherwise.
            DataSet tableDataByKeyValue = bll.GetTableDataByKeyValue(dataViewName, keyFieldName, keyValue);
            DataSet destDataTableByKeyValue = bll.GetTableDataByKeyValue(dataTableName, keyFieldName, keyValue);
            this.SourceDataSetEditToDestDataSet(tableDataByKeyValue, destDataTableByKeyValue, ref DestData, relationCopyData, out strImageJosnData);
            // The DataSet is serialised because UpdateExendFieldValue edits an XML string by ref,
            // and the result is parsed back into a new DataSet.
            string xmlFromDS = DSXmlConvertor.GetXmlFromDS(DestData);
            EMDataVindicatorSer ser = new EMDataVindicatorSer();
            string errorString = "";
            ser.UpdateExendFieldValue(funId, ref xmlFromDS, out errorString);
            return DSXmlConvertor.GetDSFromXml(xmlFromDS);
        }

        /// <summary>
        /// Every row of destData.Tables[0] receives the same values, taken from row 0 of the source
        /// view or, for columns the view lacks, row 0 of the source table. The nth SourceFieldName
        /// is paired with the nth DestFieldName by position. A non-null byte[] value is also saved
        /// once per destination row and field. For example, one binary field and two destination
        /// rows produce two upLoadFileKey entries. With no binary values the result is
        /// {"upLoadFileKey":[]}, and it stays empty when configData has no rows.
        /// </summary>
        private void SourceDataSetEditToDestDataSet(DataSet sourceData, DataSet sourceTableDT, ref DataSet destData, DataSet configData, out string strImageJosnData)
        {
            strImageJosnData = "";
            // The format yields a key/value pair without braces; the braces are added when each
            // entry is appended.
            string format = "\"Guid\":\"{0}\",\"FieldName\":\"{1}\"";
            if (!DataSetUtil.IsEmptyRows(configData))
            {
                XmlDocument document = XmlOperator.Load(configData.Tables[0].Rows[0]["MainMapXml"].ToString());
                XmlNodeList nodeList = XmlOperator.GetNodeList(document, "SourceFieldName");
                XmlNodeList destFieldList = XmlOperator.GetNodeList(document, "DestFieldName");
                string imageJson = "{\"upLoadFileKey\":[";
                int rowIndex = 0;
                foreach (DataRow row in destData.Tables[0].Rows)
                {
                    int index = 0;
                    foreach (XmlNode node in nodeList)
                    {
                        bool isBinary = false;
                        // A fresh empty stream is created per field and is only replaced when the
                        // value is binary.
                        MemoryStream txtStream = new MemoryStream();
                        if (sourceData.Tables[0].Columns.Contains(node.InnerText))
                        {
                            row[destFieldList[index].InnerText] = sourceData.Tables[0].Rows[0][node.InnerText];
                            // The type-name and DBNull checks mean only real byte arrays are
                            // uploaded; other values are just copied.
                            if (sourceData.Tables[0].Columns[node.InnerText].DataType.Name == "Byte[]" && !(sourceData.Tables[0].Rows[0][node.InnerText] is DBNull))
                            {
                                isBinary = true;
                                txtStream = new MemoryStream((byte[]) sourceData.Tables[0].Rows[0][node.InnerText]);
                            }
                        }
                        else
                        {
                            // The column must exist in the base table here, since Rows[0][name]
                            // throws for an unknown column.
                            row[destFieldList[index].InnerText] = sourceTableDT.Tables[0].Rows[0][node.InnerText];
                            if (sourceTableDT.Tables[0].Columns[node.InnerText].DataType.Name == "Byte[]" && !(sourceTableDT.Tables[0].Rows[0][node.InnerText] is DBNull))
                            {
                                isBinary = true;
                                txtStream = new MemoryStream((byte[]) sourceTableDT.Tables[0].Rows[0][node.InnerText]);
                            }
                        }
                        if (isBinary)
                        {
                            string strMId;
                            // strMId receives the id under which the stream was stored, and it
                            // becomes the Guid in the JSON entry.
                            new UpLoadFileBiz().SaveBinaryStreamToDB(txtStream, (int) txtStream.Length, out strMId);
                            txtStream.Close();
                            txtStream.Dispose();
                            imageJson = imageJson + "{" + string.Format(format, strMId, Spell.GetAllChar(destFieldList[index].InnerText)) + "},";
                        }
                        index++;
                    }
                    rowIndex++;
                }
                // Drops the trailing comma from the last entry before the array is closed.
                imageJson = imageJson.TrimEnd(new char[] { ',' });
                imageJson = imageJson + "]}";
                strImageJosnData = imageJson;
            }
        }

        /// <summary>
        /// With no configuration row, it returns the module's view data fetched with "1" and "2"
        /// and copies nothing. Otherwise the same kind of set is fetched and then refilled from
        /// detail records. Null is returned only when funId's module is missing from the cache in
        /// that second branch.
        /// </summary>
        public DataSet GetRelationCopyData(int funId, string keyValue, EMClientDataCache clientCache, string relationCopyDataConfigValue)
        {
            EMRelationCopyDataBLL bll = new EMRelationCopyDataBLL();
            DataSet relationCopyData = bll.getRelationCopyData(relationCopyDataConfigValue);
            if (DataSetUtil.IsEmptyRows(relationCopyData))
            {
                SysModuleList module = clientCache.SysModuleList.FindFirst("FunctionID", funId);
                string moduleViewName = module.DataViewName;
                return bll.GetTableDataByKeyValue(moduleViewName, "1", "2");
            }
            DataRow row = relationCopyData.Tables[0].Rows[0];
            SysModuleList list = clientCache.SysModuleList.FindFirst("FunctionID", funId);
            if (list == null)
            {
                return null;
            }
            string dataViewName = list.DataViewName;
            // The set fetched from funId's own view supplies the table whose columns the new rows
            // are built on.
            DataSet destData = bll.GetTableDataByKeyValue(dataViewName, "1", "2");
            this.SourceDataSetAddToDestDataSet(funId, ref destData, relationCopyData, clientCache, int.Parse(row["MainFunID"].ToString()), keyValue);
            return destData;
        }

        /// <summary>
        /// In DetailMapXml, the FunID_{funID} element's DetailFunId attribute selects the detail
        /// module. Each record in that module's view whose relation key field equals keyValue
        /// becomes a new destination row. An empty DetailMapXml leaves destData untouched.
        /// </summary>
        private void SourceDataSetAddToDestDataSet(int funID, ref DataSet destData, DataSet configData, EMClientDataCache clientCache, int RelationFunID, string keyValue)
        {
            if (!DataSetUtil.IsEmptyRows(configData))
            {
                string detailMapXml = configData.Tables[0].Rows[0]["DetailMapXml"].ToString();
                if (string.IsNullOrEmpty(detailMapXml))
                {
                    return;
                }
                XmlDocument document = XmlOperator.Load(detailMapXml);
                // Rows are cleared before the remaining checks, so any later early return leaves
                // an empty table rather than the loaded rows.
                destData.Tables[0].Rows.Clear();
                string funNodeXml = XmlOperator.GetOuterXml(document, "FunID_" + funID.ToString());
                if (string.IsNullOrEmpty(funNodeXml))
                {
                    return;
                }
                XmlDocument funDocument = XmlOperator.Load(funNodeXml);
                SysModuleList relationModule = clientCache.SysModuleList.FindFirst("FunctionID", RelationFunID);
                if (relationModule == null)
                {
                    return;
                }
                // int.Parse throws if the DetailFunId attribute is missing or not numeric.
                int detailFunId = int.Parse(XmlOperator.GetAttribute(funDocument, "FunID_" + funID.ToString(), "DetailFunId"));
                SysModuleList detailModule = clientCache.SysModuleList.FindFirst("FunctionID", detailFunId);
                string dataViewName = detailModule.DataViewName;
                string dataTableName = detailModule.DataTableName;
                // The key field name comes from the relation module while the view comes from the
                // detail module, so the detail view must have a column with that name.
                string keyFieldName = relationModule.KeyFieldName;
                EMRelationCopyDataBLL bll = new EMRelationCopyDataBLL();
                DataSet sourceData = bll.GetTableDataByKeyValue(dataViewName, keyFieldName, keyValue);
                bll.GetTableDataByKeyValue(dataTableName, keyFieldName, keyValue);
                if (DataSetUtil.IsEmptyRows(sourceData))
                {
                    return;
                }
                XmlNodeList sourceFieldList = XmlOperator.GetNodeList(funDocument, "SourceFieldName");
                XmlNodeList destFieldList = XmlOperator.GetNodeList(funDocument, "DestFieldName");
                foreach (DataRow sourceRow in sourceData.Tables[0].Rows)
                {
                    int index = 0;
                    DataRow newRow = destData.Tables[0].NewRow();
                    foreach (XmlNode node in sourceFieldList)
                    {
                        // Fields are paired by position, so the DestFieldName list needs at least
                        // as many nodes as the SourceFieldName list.
                        newRow[destFieldList[index].InnerText] = sourceRow[node.InnerText];
                        index++;
                    }
                    DataSetUtil.AddRow(destData, newRow);
                }
            }
        }
    }
}

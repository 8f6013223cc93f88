/*
 * Applies detail changes from a source document to the detail table of a matching target document
 * inside one database transaction. A configuration row chosen by SchemaID drives the work.
 * DoAlteration first calls InitData, which loads that configuration, the change rows for KeyValue,
 * the target master row found through MasterLocateMap and that master's existing detail rows. Each
 * change row is then dispatched on its "变更操作" column to an insert, an update or a delete. Field
 * lists for the insert and the update come from the DetailFieldsMap XML in the configuration. A
 * row may also name a stored procedure, whose parameters are read from the source document's view
 * data.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Util;
using MinoLix.DataBaseClient;
using MinoLix.CommonService;
using MinoLix.Common.EmException;
using System.Data.Common;

namespace ContractMgrService
{
    public class DetailAlteration
    {
        #region Field
        /// <summary>
        /// Created by both constructors; every query and write in this class goes through it.
        /// </summary>
        DetailAlterationDAO dao;  
        int SchemaID;        
        string KeyValue;                             
        /// <summary>
        /// First row of the configuration data set for SchemaID, set by GetConfig and read by every
        /// later step.
        /// </summary>
        DataRow ConfigDR;
        DataSet AlterDetailData;
        DataSet TargetDetailDS;
        /// <summary>
        /// Key column and key value that tie target detail rows to the located target master row;
        /// new detail rows are written with these.
        /// </summary>
        string tgtDetailMapKeyField;
        string tgtDetailMapKeyValue;
        /// <summary>
        /// Last detail number handed out in the current run; null means the next number is taken
        /// from the loaded detail rows.
        /// </summary>
        int? lastAddedDetailID;
        #endregion

        #region Constructor
        public DetailAlteration()
        {
            dao = new DetailAlterationDAO();
        }

        public DataSet GetDetailAlterationConfigDataByFunId(int funId)
        {
            return dao.GetDetailAlterationConfigDataByFunId( funId);
        }

        /// <summary>
        /// 获取关联修改合同状态的按钮变更明细数据的配置
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetEMModuleRelationAddDataBtnConfigByFunId(int funId)
        {
            return dao.GetEMModuleRelationAddDataBtnConfigByFunId(funId);
        }

        public DetailAlteration(int schemaID, string alterKeyValue)
        {
            //初始化为0为自定法，如果值大于0表示方案ID，这个ID能找配置数据
            SchemaID = schemaID;
            //点击变更那条主数据
            KeyValue = alterKeyValue;
            dao = new DetailAlterationDAO();
        }
        #endregion

        #region Business

        public void DoAlteration()
        {
            // InitData runs before the connection opens, so a missing configuration, source row or
            // target row fails before any write.
            InitData();            
            DbConnection conn = dao.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // All three operations write to the same table, TgtDetailTable, from the
                // configuration.
                string targetTable = ConfigDR.EMGet<string>("TgtDetailTable");

                // Rows run in source order; an "add" row takes the next number after the detail set
                // loaded in InitData and any rows already added in this loop.
                foreach (DataRow alterRow in AlterDetailData.Tables[0].Rows)
                {
                    string locateWhere = null;
                    string alterType = alterRow.EMGet<string>("变更操作");
                    switch (alterType)
                    {
                        case "增加":
                            {
                                // GetAddFieldList and GetAddValueList build matching
                                // comma-separated lists, each ending in the detail number, the
                                // master key and DetailGUID.
                                dao.Add( conn, trans, targetTable, GetAddFieldList(), GetAddValueList(alterRow));
                                break;
                            }
                        case "修改":
                            {
                                // Updates and deletes find the target detail row with a WHERE
                                // clause built from the change row through DetailLocateMap.
                                locateWhere = GetDetailMapWhereStr(alterRow);
                                dao.Update(conn, trans, targetTable, GetUpdateFieldValues(alterRow), locateWhere);
                                break;
                            }
                        case "删除":
                            {
                                locateWhere = GetDetailMapWhereStr(alterRow);
                                dao.Delete(conn, trans, targetTable, locateWhere);
                                break;
                            }                            
                    }//switch end

                    //执行存储过程
                    if (alterRow["ProcedureName"] != DBNull.Value)
                    {
                        EMParameterList ParameterList = new EMParameterList();
                        if (alterRow["ParameterFieldList"] != DBNull.Value)
                        {
                            string ParameterFieldList = alterRow["ParameterFieldList"].ToString();
                            if (!String.IsNullOrEmpty(ParameterFieldList))
                            {
                                string xml;
                                string strImagePath;
                                // ParaName and ParaFieldName nodes are paired by position: the
                                // i-th parameter name takes the value of the i-th field name.
                                XmlDocument Parasxmldoc = XmlOperator.Load(ParameterFieldList);
                                XmlNodeList ParaNameList = XmlOperator.GetNodeList(Parasxmldoc, "ParaName");
                                XmlNodeList ParaFieldNameList = XmlOperator.GetNodeList(Parasxmldoc, "ParaFieldName");
                                // The values come from the first row of the view data set that
                                // CalnoTro returns as XML for SourceGNID and KeyValue.
                                new CalnoTro().GetViewDataXml(Convert.ToInt32(alterRow["SourceGNID"]), this.KeyValue, out xml, out strImagePath);
                                DataSet tempds = DSXmlConvertor.GetDSFromXml(xml);
                                for (int i = 0; i < ParaNameList.Count; i++)
                                {
                                    if (tempds.Tables[0].Columns.Contains(ParaFieldNameList[i].InnerText))
                                    {
                                        ParameterList.Add(ParaNameList[i].InnerText, tempds.Tables[0].Rows[0][ParaFieldNameList[i].InnerText]);
                                    }
                                    else
                                    {
                                        // A configured field missing from that view data aborts
                                        // the whole run, so writes from earlier rows are not
                                        // committed.
                                        throw new Exception("存储过程" + alterRow["ProcedureName"].ToString() + "配置出错!");
                                    }

                                }
                            }

                        }
                        // When no parameter list is configured, the procedure is called with an
                        // empty ParameterList.
                        dao.ExecProcedure(alterRow["ProcedureName"].ToString(), ParameterList, conn, trans);
                    }
                }

                trans.Commit();
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                // The original error is logged first; callers only see the generic message.
                throw new Exception("变更失败,请联系系统管理员!");
            }
            finally
            {
                // If Commit was never reached, the transaction is disposed uncommitted before the
                // connection closes.
                trans.Dispose();
                conn.Close();
            }
           
        }

        private void InitData()
        {
            try
            {
                GetConfig();
                GetAlterDetailData();
                GetTargetDetailData();
                // Resetting here makes numbering in each DoAlteration call restart from the detail
                // rows just loaded.
                lastAddedDetailID = null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw;
            }
        }

        void GetConfig()
        {
            DataSet ConfigDS = dao.GetConfig(SchemaID);
            if (!ConfigDS.IsEmptyRows())
            {
                // Only the first configuration row is used if several match.
                ConfigDR = ConfigDS.Tables[0].Rows[0];
            }
            else
            {
                throw new Exception("没有找到配置数据！");
            }           
        } 

        void GetAlterDetailData()
        {            
            string DetailKeyFieldName = dao.GetDetailKeyFieldName(ConfigDR.EMGet<int>("SourceGNID"),
                                                                ConfigDR.EMGet<int>("SourceDetailGNID"));
            // KeyValue is embedded as a quoted literal, with single quotes doubled by
            // EscapeSqlValue.
            string detailWhere = DetailKeyFieldName + "='" + EscapeSqlValue(KeyValue) + "'";
            //变更明细数据
            AlterDetailData = dao.GetTableData("*",ConfigDR.EMGet<string>("SrcDetailView"),detailWhere);                
            if (AlterDetailData.IsEmptyRows())
            {
                throw new Exception("没有找到来源明细数据");
            }            
        }

        void GetTargetDetailData()
        {
          
            DataSet SrcMasterDS = dao.GetTableData("*",ConfigDR.EMGet<string>("SrcView"),ConfigDR.EMGet<string>("SrcKeyField") + "='" + EscapeSqlValue(KeyValue) + "'");
            if (SrcMasterDS.IsEmptyRows())
            {
                throw new Exception("未找到来源主数据");
            }
            
            // The source master row is mapped to target fields through MasterLocateMap, giving the
            // WHERE clause that finds the target master.
            string locateWhere = EMCustomQueryCondition.GetQueryConditionByFieldMap(SrcMasterDS.Tables[0].Rows[0],
                ConfigDR.EMGet<string>("MasterLocateMap"), "SourceField", "TargetField", 0).WhereConditionWithValues;
            //执行定位到合同的主数据语句
            DataSet tgtMasterDS = dao.GetTableData("*",ConfigDR.EMGet<string>("TgtView"),locateWhere);
            if (tgtMasterDS.IsEmptyRows())
            {
                throw new Exception("找不到目标主数据");
            }

            this.tgtDetailMapKeyField = dao.GetDetailKeyFieldName(ConfigDR.EMGet<int>("TargetGNID"),
                                                                ConfigDR.EMGet<int>("TargetDetailGNID"));
            // TgtKeyField of the first target master row becomes the value every new detail row is
            // linked to.
            this.tgtDetailMapKeyValue = tgtMasterDS.Tables[0].Rows[0].EMGet<string>(ConfigDR.EMGet<string>("TgtKeyField"));

            // The existing detail rows of that master are kept for GetMaxDetailID.
            this.TargetDetailDS = dao.GetTableData("*",ConfigDR.EMGet<string>("TgtDetailView"),tgtDetailMapKeyField + "='" + EscapeSqlValue(tgtDetailMapKeyValue) + "'");            
        }

        public string GetAddFieldList()
        {
            XmlDocument xmldoc = new XmlDocument();

            xmldoc.LoadXml(this.ConfigDR.EMGet<string>("DetailFieldsMap"));

            // TargetField nodes are read in document order; GetAddValueList reads SourceField
            // nodes in the same order, so the two lists line up.
            XmlNodeList nodes = xmldoc.GetElementsByTagName("TargetField");

            StringBuilder result = new StringBuilder();
            foreach (XmlNode node in nodes)
            {
                result.Append(node.InnerText + ",");
            }

            result.Append("细节编号,");
            result.Append(this.tgtDetailMapKeyField + ",");
            result.Append("DetailGUID");
            return result.ToString();
        }
        
        private string GetAddValueList(DataRow alterRow)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(this.ConfigDR.EMGet<string>("DetailFieldsMap"));

            XmlNodeList nodes = xmldoc.GetElementsByTagName("SourceField");

            StringBuilder result = new StringBuilder();
            foreach (XmlNode node in nodes)
            {
                // DBNull source values are written as empty strings, not as NULL.
                string value = alterRow[node.InnerText] == System.DBNull.Value ? string.Empty : alterRow[node.InnerText].ToString();
                result.Append("'" + EscapeSqlValue(value) + "',");
            }

            // Continues from the last number given out, or from the loaded maximum; with existing
            // numbers up to 7 the adds get 8 and then 9, and with no detail rows the first add
            // gets 0.
            int newID = (lastAddedDetailID ?? GetMaxDetailID()) + 1;
            lastAddedDetailID = newID;
            result.Append("'" + newID.ToString() + "',");
            result.Append("'" + EscapeSqlValue(tgtDetailMapKeyValue) + "',");
            // The GUID is the master key plus the number padded to five digits; for example key
            // "C01" and number 8 give "C01-00008".
            result.Append("'" + EscapeSqlValue(tgtDetailMapKeyValue) + "-" + newID.ToString().PadLeft(5, '0') + "'");
            return result.ToString();
        }

        /// <summary>
        /// 获取修改数据的字段及值
        /// </summary>
        /// <param name="alterRow"></param>
        /// <returns></returns>
        private string GetUpdateFieldValues(DataRow alterRow)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(this.ConfigDR.EMGet<string>("DetailFieldsMap"));
            XmlNodeList nodes = xmldoc.GetElementsByTagName("FieldMap");
            StringBuilder result = new StringBuilder();
            foreach (XmlNode node in nodes)
            {
                //结构是 <FieldMap><SourceField>库存单位</SourceField><TargetField>库存单位</TargetField></FieldMap>
                XmlNode sourceNode = node.SelectSingleNode("SourceField");
                XmlNode targetNode = node.SelectSingleNode("TargetField");
                string value = alterRow[sourceNode.InnerText] == System.DBNull.Value ? string.Empty : alterRow[sourceNode.InnerText].ToString();
                // Each mapped pair becomes target='value', so two pairs give A='x',B='y' after the
                // trailing comma is removed.
                result.Append(string.Format("{0}='{1}',", targetNode.InnerText, EscapeSqlValue(value)));
            }
            return result.ToString().TrimEnd(',');
        }

        private string GetDetailMapWhereStr(DataRow alterRow)
        {
            string mapXml = ConfigDR.EMGet<string>("DetailLocateMap");

            // The field-map roles are passed in the reverse order of the master lookup in
            // GetTargetDetailData.
            return EMCustomQueryCondition.GetQueryConditionByFieldMap(alterRow, mapXml, "TargetField", "SourceField", 0).WhereConditionWithValues;
        }
        /// <summary>
        /// 取得合同细节的最大编号
        /// </summary>        
        /// <returns></returns>
        private int GetMaxDetailID()
        {
            if (this.TargetDetailDS.IsEmptyRows())
            {
                // Returning -1 makes the first added detail number 0.
                return -1;
            }

            int maxID = TargetDetailDS.Tables[0].AsEnumerable().Max(r => r.EMGet<int>("细节编号"));
            return maxID;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null passes through unchanged; "A'B" becomes "A''B" for use inside a quoted SQL
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion       
    }//class end
}//NameSpace end

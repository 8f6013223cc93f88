/*
 * Resolves a function ID against the cached SysModuleList, picks the module's table or view name
 * and key field, and asks DataServer for the schema or rows as XML. The lookup methods return a
 * bool with dataXml and errMsg outs, and most of them turn any exception into a logged message and
 * false. Other members store and check URL signatures in EMUrlSecurityValidate, copy matching
 * cache rows into a new DataSet for menus, and generate codes through AutoCodeBuilder over the
 * inherited dataAccessIntf.
 */
using System;
using System.Data;
using System.Windows.Forms;


using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using MinoLix.AutoCodeRule;
using MinoLix.EMData;
using MinoLix.DataCache;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;
namespace ContractMgrService.ROService.Common
{
    /// <summary>
    /// dataAccessIntf and paraList are not declared here, so they come from DataAccessBase. They
    /// are used below for the raw template query and for code generation.
    /// </summary>
    internal class FunIDQuery : DataAccessBase
    {
        private DataServer dataServer;
        private DataCacheFactory dataCache;

        public FunIDQuery()
            : base()
        {
            // Each instance gets its own DataServer and DataCacheFactory, and every module lookup
            // goes through dataCache.EMDataCache.
            dataServer = new DataServer();
            dataCache = new DataCacheFactory();
        }
        public bool GetTableSchemaXml(int funId,out string dataXml,out string errMsg)
        {
            return GetSchemaXml(funId, TableType.Table, out dataXml, out errMsg);
        }
        public bool GetViewSchemaXml(int funId, out string dataXml, out string errMsg)
        {
            return GetSchemaXml(funId, TableType.View, out dataXml, out errMsg);
        }
        /// <summary>
        /// Works like GetViewSchemaXml but also hands back the view name it resolved, which is
        /// empty if no module has that ID.
        /// </summary>
        public bool GetViewSchemaAndViewName(int funId, out string dataXml, out string viewName,out string errMsg)
        {
            return GetSchemaXmlAndViewName(funId, TableType.View, out dataXml,out viewName, out errMsg);
        }

        //表的结构
        public enum TableType
        {
            Table=0,
            View=1
        }

        //获取表的结构的XML
        private bool GetSchemaXml(int funId, TableType type, out string dataXml, out string errMsg)
        {
            bool value = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                string tableName = string.Empty;
                SysModuleList entity = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                if (entity != null)
                {
                    if (type == TableType.Table)
                        tableName = entity.DataTableName;
                    else
                        tableName = entity.DataViewName;
                }
                // When no module has FunctionID equal to funId, tableName stays empty and is still
                // passed on, so the outcome then rests on DataServer.
                value=dataServer.GetTableDataSchemaXml(tableName, "1","2", out dataXml, out errMsg);
            }
            catch (Exception e)
            {
                // value stays false here, and errMsg carries the message that ExceptionHandler
                // built while logging.
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return value;
        }
        private bool GetSchemaXmlAndViewName(int funId, TableType type, out string dataXml, out string viewName, out string errMsg)
        {
            bool value = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            viewName = "";

            try
            {
                string tableName = string.Empty;
                SysModuleList entity = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                if (entity != null)
                {
                    if (type == TableType.Table)
                        tableName = entity.DataTableName;
                    else
                        tableName = entity.DataViewName;
                }
                // viewName is assigned before the schema call, so it is filled in even when
                // GetTableDataSchemaXml fails or throws.
                viewName = tableName;
                value = dataServer.GetTableDataSchemaXml(tableName, "1", "2", out dataXml, out errMsg);
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return value;
        }

        /// <summary>
        /// 获取单个表的XML
        /// </summary>
        public bool GetTableDataXml(int funId, string keyValue, out string dataXml, out string errMsg)
        {
            return GetDataXml(funId, TableType.Table, keyValue, out dataXml, out errMsg);
        }

        
        /// <summary>
        /// 获取方案显示列
        /// </summary>
        public bool GetTableDataXml(int funId,string fieldName, string keyValue, out string dataXml, out string errMsg)
        {
            // This overload always reads from the module's view rather than its table. It filters
            // by the caller's fieldName instead of the module's KeyFieldName.
            return GetDataXml(funId,fieldName, keyValue, out dataXml, out errMsg);
        }


        /// <summary>
        /// 获取excel导出模板XML
        /// </summary>
        /// <param name="funcode">功能编号</param>
        public bool GetExcelTempleXml(int funcode, out string dataXml, out string errMsg)
        {
            // ret starts true and turns false only if something throws. A missing module leaves
            // tablename empty and lets SqlUtil build the query from that.
            bool ret = true;
            string tablename = string.Empty;
            try
            {
                SysModuleList entity = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funcode);
                if (entity != null)
                {
                    tablename = entity.DataTableName;
                }
                // "top 1 *" brings back every column but at most one row, and GetXmlFromDS turns
                // that into the returned XML.
                string sql = SqlUtil.GetSelSql("top 1 *", tablename);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                errMsg = "";
            }
            catch (Exception)
            {
                // Unlike the other lookups, a failure here is neither logged nor reported: both
                // outs are emptied and errMsg stays blank.
                ret =false;
                dataXml = "";
                errMsg = "";                             
            }
            return ret;
        }

        public bool GetViewDataXml(int funId, string keyValue, out string dataXml, out string errMsg)
        {
            return GetDataXml(funId, TableType.View, keyValue, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取指定表的DataXML
        /// </summary>
        /// <param name="type">Table为表View为视图</param>
        private bool GetDataXml(int funId, TableType type, string keyValue, out string dataXml, out string errMsg)
        {
            // Passes the module's table or view name, its KeyFieldName and keyValue to
            // DataServer.GetTableDataXml. With no matching module, both names stay empty.
            bool value = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                string tableName = string.Empty;
                string keyFieldName = string.Empty;
                SysModuleList entity = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                if (entity != null)
                {
                    if (type == TableType.Table)
                        tableName = entity.DataTableName;
                    else
                        tableName = entity.DataViewName;
                    keyFieldName = entity.KeyFieldName;
                }
                value = dataServer.GetTableDataXml(tableName, keyFieldName, keyValue, out dataXml, out errMsg);
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return value;
        }
        /// <summary>
        /// 获取配置的视图字段
        /// </summary>
        private bool GetDataXml(int funId, string fieldname, string keyValue, out string dataXml, out string errMsg)
        {
            bool value = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                string tableName = string.Empty;
                string keyFieldName = string.Empty;
                SysModuleList entity = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                if (entity != null)
                {                   
                        tableName = entity.DataViewName;                  
                        keyFieldName = fieldname;
                }
                value = dataServer.GetTableDataXml(tableName, keyFieldName, keyValue, out dataXml, out errMsg);
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return value;
        }

        public bool GetKeyDataXml(int funId, out string dataXml, out string errMsg)
        {
            bool value = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The dictionary is searched by its ID, not by FunctionID. If no entry matches,
                // entity is null, the next line throws, and the catch returns false with the
                // logged message.
                MinoLix.EMData.SysBaseDataDict entity = dataCache.EMDataCache.SysBaseDataDict.FindFirst("ID", funId);
                // GetTableData receives the key field name and the dictionary table name, and its
                // DataSet is serialized straight to XML.
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataServer.GetTableData(entity.KeyFieldName, entity.DataDictTableName));
                value = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return value;
        }

        /// <summary>
        /// 保存页面URL
        /// </summary>
        /// <param name="sUrl">Url的数据签名</param>
        public bool SavePageUrl(string sUrl)
        {
            string errMsg = "";
            // Single quotes are doubled so the signature stays one SQL literal, and null is stored
            // as an empty string. Each row gets a fresh GUID and DateTime.Now in its default
            // string form. The errMsg from ExcuteSQL is discarded, so only the bool comes back.
            return dataServer.ExcuteSQL("insert into EMUrlSecurityValidate (UrlSecurityValidate,GUID,CreatedateTime) values ('"+(sUrl ?? "").Replace("'", "''") +"','"+ Guid.NewGuid().ToString() +"','"+DateTime.Now+"')", null, out errMsg);
        }
        /// <summary>
        /// 删除URL
        /// </summary>
        public bool DeletePageUrl(string sUrl)
        {
            string errMsg = "";
            // Removes every row holding this signature, so repeated saves of the same value all go
            // at once.
            return dataServer.ExcuteSQL("delete EMUrlSecurityValidate where UrlSecurityValidate='" + (sUrl ?? "").Replace("'", "''") + "'", null, out errMsg);            
        }
        /// <summary>
        /// 从数据库中取出该Url
        /// </summary>
        public bool GetPageUrl(string sUrl)
        {
            // Returns true unless DataSetUtil.IsEmptyRows reports the DataSet fetched for sUrl as
            // having no rows.
            DataSet ds = dataServer.GetDataSet("EMUrlSecurityValidate", "UrlSecurityValidate", sUrl);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //得到同级菜单列表
        public string GetFunctionList(int funId)
        {
            string dataXml = string.Empty;
            DataSet ds=dataCache.EMDataCache.SysModuleList.ToDataSet();
            // Filters the cached module list on the 功能编号 column; with funId 12, for example, the
            // filter text is "功能编号=12".
            DataRow[] rows = ds.Tables[0].Select("功能编号=" + funId);
            DataSet ds1= new DataSet();
            // Clone copies only the columns, so each matching row is copied by ItemArray into a
            // new row, since a DataRow cannot be added to a second table.
            DataTable dt = ds.Tables[0].Clone();
            foreach(DataRow dr in rows ) 
            {
                DataRow row=dt.NewRow();
                row.ItemArray=dr.ItemArray;
                dt.Rows.Add(row);
            }
            ds1.Tables.Add(dt);
            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds1);
            return dataXml;
        }

        public bool CreateAutoID(string tableName, string keyFieldName , out string autoID)
        {
            AutoCodeBuilder builder = new AutoCodeBuilder();
            // The builder works on the inherited dataAccessIntf. The new code comes back through
            // autoID, and the bool is CreateNewCode's own result.
            builder.DataBaseInf = dataAccessIntf;

            return builder.CreateNewCode(tableName, keyFieldName, out autoID);           
            
        }
    }
}

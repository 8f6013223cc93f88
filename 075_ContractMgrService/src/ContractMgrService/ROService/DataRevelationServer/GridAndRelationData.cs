/*
 * Serves grid rows, search-field settings, related-function lists, the current module row and
 * search-tree nodes to clients as XML strings. Every public method has the same shape. It presets
 * its out values, then reads from the database through the inherited dataAccessIntf and paraList,
 * through a new DataRevelationDAO, or through the dataCache. It turns the result into XML with
 * DSXmlConvertor, a paging serializer or a StringBuilder, and returns true. Any exception is
 * logged and returned as false plus errMsg. paraList is instance state shared by these methods, so
 * each method that uses it clears it before adding parameters.
 */
using System;
using System.Text;
using ContractMgrService.ROService.Common;
using System.Data.SqlClient;
using System.Data;
using MinoLix.DataCache;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using ContractMgrService.ROService.Logic.DataRevelationServer;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.DataRevelationServer
{
    /// <summary>
    /// 表格和关联页面相关的数据处理
    /// </summary>
    internal class GridAndRelationData : DataAccessBase
    {



        /// <summary>
        /// Built once per instance in the constructor; GetCurrentFuntionXml and GetSearchTreeData
        /// read module and search-tree configuration from it instead of issuing their own SQL.
        /// </summary>
        private MinoLix.DataCache.DataCacheFactory dataCache;
        string strsqlNoOrderBy;

        public GridAndRelationData()
        {
            dataCache = new MinoLix.DataCache.DataCacheFactory();
        }

        public String strSqlNoOrderBy
        {
            get { return strsqlNoOrderBy; }
            set { strsqlNoOrderBy = value; }
        }

        /// <summary>
        /// 获取[查询字段选择]的配置
        /// </summary>
        /// <param name="userCode"></param>
        /// <param name="funCode"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSearchFieldList(string userCode, int funCode, out string dataXml, out string errMsg)
        {
            // Out values are preset before the try, so a failing query leaves dataXml empty and
            // only errMsg carries information.
            bool bRet = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                //首先在EMGNModuleOutFieldList中寻找
                string sql = SqlUtil.GetSelSql("*", "EMGNModuleOutFieldList", "GNBH=@iFunCode and USERID=@UserCode");
                // paraList still holds parameters from whatever method last used it, so it must be
                // cleared before this query is built.
                paraList.Clear();
                paraList.Add("@iFunCode", funCode);
                paraList.Add("@UserCode", userCode);
                System.Data.DataSet res = dataAccessIntf.GetDBDataSet(sql, paraList);
                if (res.Tables[0].Rows.Count > 0)
                {
                    dataXml = res.Tables[0].Rows[0]["OUTFIELDLIST"].ToString();
                }
                else
                {
                    //如果在EMGNModuleOutFieldList中没找到则从EMLoadSearchFieldConfig中查找默认值
                    string sql2 = SqlUtil.GetSelSql("*", "EMLoadSearchFieldConfig", "FunCode=@iFunCode");
                    paraList.Clear();
                    paraList.Add("@iFunCode", funCode);
                    System.Data.DataSet searchField = dataAccessIntf.GetDBDataSet(sql2, paraList);
                    if (searchField.Tables[0].Rows.Count > 0)
                    {
                        dataXml = searchField.Tables[0].Rows[0]["SearchFieldList"].ToString();
                    }
                    else
                    {
                        //如果在EMLoadSearchFieldConfig中也没找到，则显示
                        //全部字段，比原来的出错处理要好得多
                        dataXml = "*";
                    }
                }
                bRet = true;
            }
            catch (System.Exception ex)
            {
                bRet = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;

        }

        /// <summary>
        /// 没有总计，没有求平均
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="iCurrentPage"></param>
        /// <param name="iPageCount"></param>
        /// <param name="strKeyFieldName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGridData(string strGUID, int iCurrentPage,
                                out int iPageCount, out string strKeyFieldName,
                                out string dataXml, out string errMsg)
        {
            bool bRet = false;
            errMsg = "";
            dataXml = string.Empty;
            strKeyFieldName = string.Empty;
            iPageCount = 0;
            try
            {

                int iPageSize;
                DataRevelationDAO dao = new DataRevelationDAO();
                // The DAO resolves the grid definition from strGUID and reports the page count,
                // key field and page size through out parameters; iPageSize is only known after
                // this call.
                System.Data.DataSet ds = dao.GetGridData(strGUID, iCurrentPage, out iPageCount,
                    out strKeyFieldName, out iPageSize);

                // If the DAO returned no more than one page of rows, the whole set is already the
                // page and is converted as is.
                if (ds.Tables[0].Rows.Count <= iPageSize)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                }
                else
                {
                    // Otherwise the slice starts at iPageSize * (iCurrentPage - 1), so
                    // iCurrentPage is 1-based; with a page size of 20 and page 3 the serializer is
                    // given offset 40 and count 20, i.e. rows 40 to 59.
                    dataXml = new DataSetCollectionSerializer().ToXmlWithSchema(ds, iPageSize * (iCurrentPage - 1), iPageSize);
                }
                bRet = true;
            }
            catch (System.Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                bRet = false;
            }


            return bRet;

        }

        /// <summary>
        /// 客户端界面布局配置中表格弹出窗口使用
        /// 跟上个函数的区别在于返回了记录数
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="iCurrentPage"></param>
        /// <param name="iPageCount"></param>
        /// <param name="strKeyFieldName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGridData(string strGUID, int iCurrentPage,
                                out int iPageCount, out int iDataCount, out string strKeyFieldName,
                                out string dataXml, out string errMsg)
        {
            bool bRet = false;
            errMsg = "";
            dataXml = string.Empty;
            strKeyFieldName = string.Empty;
            iPageCount = 0;
            iDataCount = 0;
            try
            {

                int iPageSize;

                DataRevelationDAO dao = new DataRevelationDAO();
                // Same call as the overload above, except the DAO also reports the total record
                // count through iDataCount.
                System.Data.DataSet ds = dao.GetGridData(strGUID, iCurrentPage, out iPageCount, out iDataCount, 
                    out strKeyFieldName, out iPageSize);


                // The same one-page rule and offset formula as the overload above decide between
                // full conversion and a sliced page.
                if (ds.Tables[0].Rows.Count <= iPageSize)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                }
                else
                {
                    dataXml = new DataSetCollectionSerializer().ToXmlWithSchema(ds, iPageSize * (iCurrentPage - 1), iPageSize);
                }

                bRet = true;
            }
            catch (System.Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                bRet = false;
            }


            return bRet;
        }

        /// <summary>
        /// MainForm登录活桌面使用
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="TopCount"></param>
        /// <param name="strKeyFieldName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTopGridData(string strGUID, int TopCount,
            out string strKeyFieldName, out string dataXml, out string errMsg)
        {
            bool bRet = false;
            errMsg = "";
            dataXml = string.Empty;
            strKeyFieldName = string.Empty;
            try
            {

                DataRevelationDAO dao = new DataRevelationDAO();
                // TopCount is handed to the DAO, so no paging is applied here and the whole
                // returned set is converted.
                System.Data.DataSet ds = dao.GetTopGridData(strGUID, TopCount, out strKeyFieldName);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                bRet = true;
            }
            catch (System.Exception ex)
            {
                bRet = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;

        }

        /// <summary>
        ///  客户端界面布局配置中表格弹出窗口使用
        /// </summary>
        /// <param name="XmlConfig"></param>
        /// <param name="TopCount"></param>
        /// <param name="strKeyFieldName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGridData(string XmlConfig, int TopCount,
             out string strKeyFieldName, out string dataXml, out string errMsg)
        {
            bool bRet = false;
            errMsg = "";
            dataXml = string.Empty;
            strKeyFieldName = string.Empty;
            try
            {

                DataRevelationDAO dao = new DataRevelationDAO();
                // Takes a grid configuration XML instead of a GUID; the whole result is converted
                // without paging, as in GetTopGridData.
                System.Data.DataSet ds = dao.GetGridData(XmlConfig, TopCount, out strKeyFieldName);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                bRet = true;
            }
            catch (System.Exception ex)
            {
                bRet = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;
        }

        /// <summary>
        /// 获取页面的配置XML，显示在客户端，供配置、编辑、修改程序使用
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGridData(string GUID, out string dataXml, out string errMsg)
        {
            bool bRet = false;
            errMsg = "";
            dataXml = string.Empty;
            try
            {

                DataRevelationDAO dao = new DataRevelationDAO();
                // Returns the stored configuration of the page identified by GUID rather than its
                // data rows.
                System.Data.DataSet ds = dao.GetGridData(GUID);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                bRet = true;
            }
            catch (System.Exception ex)
            {
                bRet = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;
        }

        /// <summary>
        /// 得到关联功能列表
        /// </summary>
        /// <param name="funId">功能代码</param>
        /// <param name="userCode">用户ID</param>
        /// <param name="iPage">页面类型 1 是，0否</param>
        /// <param name="language">语言</param>
        /// <param name="execMode">关联模式：list列表,edit编辑,new添加</param>
        /// <param name="oper">操作类型：增加，修改，删除，浏览，补充，执行</param>
        /// <param name="obj">操作目标</param>
        /// <param name="dataXml">返回功能</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns></returns>
        public bool GetRelatingFunctionList(int funId, int iPage, string userCode, string language,
           string execMode, string oper, string obj, out string dataXml, out string errMsg)
        {
            bool bRet = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                StringBuilder strXml = new StringBuilder();
                // Joins module list, association config and per-user permissions, keeps only
                // related functions on which the user holds at least one of the six permission
                // flags, and orders them by 序号.
                string sql = "select SysModuleAssociateConfig.*,SysModuleList.*,PopedomOperate.* from SysModuleList,SysModuleAssociateConfig,PopedomOperate where SysModuleList.功能编号=关联功能编号 and PopedomOperate.功能编号=SysModuleList.功能编号 and 主功能编号=@funId and 主页面模式=@PageMode and 关联模式=@LikeMode and (增加=1 or 修改=1 or 删除=1 or 浏览=1 or 补充=1 or 执行=1) and USERID=@UserCode and 关联操作=@strwork order by 序号";
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@PageMode", iPage);
                paraList.Add("@UserCode", userCode);
                paraList.Add("@LikeMode", execMode);
                paraList.Add("@strwork", oper);
                // language is used as a column name for the display text; an empty value falls
                // back to the 功能名称 column.
                if (language == "")
                {
                    language = "功能名称";
                }
                System.Data.DataSet funList = dataAccessIntf.GetDBDataSet(sql, paraList);
                // An empty result still yields a valid "<root></root>" document and returns true.
                strXml.Append("<root>");
                for (int i = 0; i < funList.Tables[0].Rows.Count; i++)
                {
                    strXml.Append("<tr>");
                    // The funId element carries the related function number and the requested
                    // operation joined by "|", e.g. function 105 with oper "浏览" gives "105|浏览".
                    strXml.Append("<Text>" + funList.Tables[0].Rows[i][language].ToString().Trim() + "</Text><funId>"
                                 + funList.Tables[0].Rows[i]["功能编号"].ToString().Trim() + "|" + oper + "</funId>");
                    strXml.Append("<MainRelationFieldName>" + funList.Tables[0].Rows[i]["主功能关联字段名称"].ToString().Trim() + "</MainRelationFieldName>");
                    strXml.Append("<RelationFieldName>" + funList.Tables[0].Rows[i]["关联字段名称"].ToString().Trim() + "</RelationFieldName>");
                    strXml.Append("</tr>");
                }
                strXml.Append("</root>");
                dataXml = strXml.ToString();
                bRet = true;
            }
            catch (System.Exception ex)
            {
                bRet = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return bRet;
        }

        /// <summary>
        /// 获取当前功能项信息
        /// </summary>
        /// <param name="funId">功能代码</param>
        /// <param name="dataXml">返回当前功能项信息</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns></returns>
        public bool GetCurrentFuntionXml(int funId, out string dataXml, out string errMsg)
        {
            bool bRet = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // Works on the cached module list instead of the database, filtering it in memory.
                DataSet ds = dataCache.EMDataCache.SysModuleList.ToDataSet();
                // The filter is built by concatenating the integer funId, e.g. funId 12 gives the
                // expression 功能编号=12.
                DataRow[] drs = ds.Tables[0].Select(@"功能编号=" + funId);
                System.Data.DataSet ds2 = new DataSet();
                // Clone copies only the schema, giving an empty table with the same columns to
                // receive the matches.
                DataTable dt= ds.Tables[0].Clone();
                foreach(DataRow dr in drs)
                {
                    // A DataRow belongs to one table and cannot be added to another, so each match
                    // is copied value by value through ItemArray into a new row of the clone.
                    DataRow dr1 = dt.NewRow();
                    dr1.ItemArray = dr.ItemArray;
                    dt.Rows.Add(dr1);
                }
                ds2.Tables.Add(dt);
                // When nothing matches, the cloned table has no rows and that empty table is what
                // gets serialized.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds2);
                
                bRet = true;
            }
            catch (System.Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// 多页面配置和明细页面
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="userCode"></param>
        /// <param name="language"></param>
        /// <param name="detailRelationDataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDetailRelationFunData(int funCode, string userCode, string language, out string detailRelationDataXml, out string errMsg)
        {
            bool bRet = false;
            detailRelationDataXml = string.Empty;
            errMsg = string.Empty;
            try
            {

                // LEFT JOINs from the association config; only 明细关联 associations for this main
                // function and user survive, and at least one of 增加, 修改, 删除, 浏览 or 输出 must be 1.
                string sql = @"SELECT 增加,修改,删除,浏览,输出,管理,SysModuleList.*,SysModuleAssociateConfig.* FROM SysModuleAssociateConfig LEFT JOIN SysModuleList ON SysModuleAssociateConfig.关联功能编号 = SysModuleList.功能编号 LEFT  JOIN PopedomOperate ON SysModuleAssociateConfig.关联功能编号 = PopedomOperate.功能编号 where UserID=@UserCode and SysModuleAssociateConfig.主功能编号=@funId and 关联模式='明细关联'and (增加=1 or 修改=1 or 删除=1 or 浏览=1 or 输出=1) order by 序号";
                paraList.Clear();

                paraList.Add("@funId", funCode);
                paraList.Add("@UserCode", userCode);
                // As in GetRelatingFunctionList, language names the column holding the display
                // text, defaulting to 功能名称.
                if (language == "")
                {
                    language = "功能名称";
                }

                System.Data.DataSet ds = dataAccessIntf.GetDBDataSet(sql, paraList);
                System.Text.StringBuilder pm = new System.Text.StringBuilder();
                pm.Append("<FunList>");
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    pm.Append("<Table>");
                    pm.Append("<FunName>");
                    pm.Append(ds.Tables[0].Rows[i][language].ToString());
                    pm.Append("</FunName>");
                    pm.Append("<funId>");
                    pm.Append(ds.Tables[0].Rows[i]["关联功能编号"].ToString());
                    pm.Append("</funId>");
                    pm.Append("<关键字段名称>");
                    pm.Append(ds.Tables[0].Rows[i]["关键字段名称"].ToString());
                    pm.Append("</关键字段名称>");
                    // The 管理 flag is passed through unchanged as Admin, even though it is not part
                    // of the permission filter above.
                    pm.Append("<Admin>");
                    pm.Append(ds.Tables[0].Rows[i]["管理"].ToString());
                    pm.Append("</Admin>");
                    pm.Append("</Table>");
                }
                pm.Append("</FunList>");
                detailRelationDataXml = pm.ToString();
                bRet = true;
            }
            catch (System.Exception ex)
            {
                bRet = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;
        }

        /// <summary>
        /// 客户端界面布局配置中表格弹出使用
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="dataSetName"></param>
        /// <param name="userCode"></param>
        /// <param name="outFieldItem"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGridOperationFieldNameList(string formName, string dataSetName, string userCode, out string outFieldItem, out string errMsg)
        {
            bool bRet = false;
            errMsg = string.Empty;
            outFieldItem = string.Empty;
            try
            {
                // Selects the user's configured operations for one dataset on one form, skipping
                // fields whose 运算类型 is "不用".
                string sql = SqlUtil.GetSelSql("*", "SysFreeGridConfig",
                    " 页面名称=@sFormName and 视图名称=@strDataSetName and 运算类型<>@OperationType and 责任人=@UserCode");
                paraList.Clear();
                paraList.Add("@sFormName", formName);
                paraList.Add("@strDataSetName", dataSetName);
                paraList.Add("@UserCode", userCode);
                paraList.Add("@OperationType", "不用");

                System.Data.DataSet dsTemp = dataAccessIntf.GetDBDataSet(sql, paraList);
                System.Text.StringBuilder strXml = new System.Text.StringBuilder();
                strXml.Append("<Root>");
                for (int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
                {
                    strXml.Append("<Operation>");
                    strXml.Append("<FieldName>");
                    strXml.Append(dsTemp.Tables[0].Rows[i]["字段名称"].ToString());
                    strXml.Append("</FieldName>");
                    strXml.Append("<OperationType>");
                    strXml.Append(dsTemp.Tables[0].Rows[i]["运算类型"].ToString());
                    strXml.Append("</OperationType>");
                    strXml.Append("</Operation>");
                }
                strXml.Append("</Root>");
                outFieldItem = strXml.ToString();
                bRet = true;
            }
            catch (System.Exception ex)
            {
                // bRet is only set true at the end of the try, so an exception returns false with
                // the logged message.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;
        }

        /// <summary>
        /// 转换表头中文字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="language"></param>
        /// <param name="captionXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGridFieldCaption(string tableName, string language, out string captionXml, out string errMsg)
        {
            ContractMgrService.ROService.Public.PublicServer publicServer = new ContractMgrService.ROService.Public.PublicServer();
            // Pure delegation; note the argument order, language first and then tableName, which
            // is the reverse of this method's own parameters.
            return publicServer.TranslateFieldName(language, tableName, out captionXml, out errMsg);
        }

        /// <summary>
        /// 数据筛选获取数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="tableName"></param>
        /// <param name="parentValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSearchTreeData(int funId, string tableName, string parentValue, out string dataXml, out string errMsg)
        {
            bool bRet = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {

                // The tree layout (key, display and parent columns) comes from the cached config
                // row matching both the function id and the table name.
                MinoLix.EMData.SysSearchTreeConfig stConfig = dataCache.EMDataCache.SysSearchTreeConfig.FindFirst(new string[] { "FunctionID", "SortTableName" }, new object[] { funId, tableName });
                string strIDField = stConfig.KeyField;
                string strShowField = stConfig.ShowField;
                string strFieldParent = stConfig.SuperiorField;
                string strWhere = null;
                paraList.Clear();
                // "@All" leaves strWhere null so every row is read; an empty parentValue selects
                // root nodes; any other value selects the children of that parent.
                if ("@All" != parentValue)
                {
                    if (string.IsNullOrEmpty(parentValue))
                    {
                        // Root rows are those whose parent column is null, empty or '-1'; with a
                        // parent column ParentID this gives "ParentID is null or ParentID='' or
                        // ParentID='-1'".
                        strWhere = string.Format("{0} is null or {0}='' or {0}='-1'", strFieldParent);
                    }
                    else
                    {
                        // The parameter is named after the parent column, e.g. ParentID gives
                        // "ParentID=@ParentID" with parentValue bound to @ParentID.
                        strWhere = strFieldParent + "=@" + strFieldParent;
                        paraList.Add("@" + strFieldParent, parentValue);
                    }

                }

                // Without both a key and a display field configured, the method returns false with
                // errMsg still empty.
                if (strIDField != null && strShowField != null)
                {
                    // When the key column is also the display column it is selected only once; in
                    // both branches rows are ordered by the key field.
                    if (strIDField == strShowField)
                        strSql = SqlUtil.GetSelSql(strIDField + "," + strFieldParent, tableName, strWhere, strIDField);
                    else
                        strSql = SqlUtil.GetSelSql(strIDField + "," + strShowField + "," + strFieldParent, tableName, strWhere, strIDField);

                    dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, paraList));
                    bRet = true;
                }
                else
                    bRet = false;

            }
            catch (System.Exception ex)
            {
                bRet = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;
        }

    }
}

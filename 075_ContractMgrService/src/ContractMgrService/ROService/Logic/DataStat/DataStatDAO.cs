/*
 * Stores and reads chart schemes in CompareChartScheme and saved query sessions in EMSession, and
 * builds permission-filtered result sets from a saved session. Every public method builds its SQL
 * through SqlUtil, fills the instance's shared paraList, runs the command through dataAccessIntf
 * and reports success as a bool. On failure the exception message goes to ErrMsg and nothing is
 * thrown. Rows come back as XML made by DSXmlConvertor. To chart data, a caller first stores the
 * query XML with SaveChartDataXml to get a GUID. It then passes that GUID to
 * GetChartDataDSFromGUID, which reloads the session, loads its conditions into the permission
 * query builder and runs the SQL it produces.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.Logic.DataStat
{
    /// <summary>
    /// 数据统计数据访问层
    /// </summary>
    class DataStatDAO : DataAccessBase
    {
        private DataAccessBase DAB = new DataAccessBase();

        public DataStatDAO()
        {
        }
        #region 数据统计方案

        #region 保存统计方案
        /// <summary>
        /// 保存统计方案
        /// </summary>
        /// <param name="DataXml">包含统计方案信息的xml</param>
        /// <param name="ErrMsg">异常信息</param>
        /// <returns></returns>
        public bool SaveChartScheme(string DataXml, out string ErrMsg)
        {
            // bl stays false unless the insert returns, so a failure in LoadXml, int.Parse or the
            // database reports false with the message in ErrMsg.
            bool bl = false;
            ErrMsg = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(DataXml);
                // int.Parse throws when the GNID text is not an integer. That exception is caught
                // below and no row is inserted.
                int GNID = int.Parse(XmlOperator.GetInnerText(doc, "GNID"));
                string SchemeName = XmlOperator.GetInnerText(doc, "SchemeName");
                string DataSetXAxisXml = XmlOperator.GetInnerText(doc, "DataSetXAxisXml");
                string DataSetYAxisXml = XmlOperator.GetInnerText(doc, "DataSetYAxisXml");
                string XAxisName = XmlOperator.GetInnerText(doc, "XAxisName");
                string YAxisName = XmlOperator.GetInnerText(doc, "YAxisName");
                string CharTitle = XmlOperator.GetInnerText(doc, "CharTitle");
                string ChartType = XmlOperator.GetInnerText(doc, "ChartType");
                // The key is generated here rather than read from the XML, so identical input
                // inserts a new row on every call. The new ID is not returned to the caller.
                string ID = Guid.NewGuid().ToString();
                string sql = SqlUtil.GetInsertsql("CompareChartScheme", "ID,GNID,SchemeName,DataSetXAxisXml,DataSetYAxisXml,XAxisName,YAxisName,CharTitle,ChartType", "@ID,@GNID,@SchemeName,@DataSetXAxisXml,@DataSetYAxisXml,@XAxisName,@YAxisName,@CharTitle,@ChartType");

                // paraList is reused by every method of this object, so it is emptied first;
                // otherwise parameters from the previous command would still be in it.
                paraList.Clear();
                paraList.Add("@ID", ID);
                paraList.Add("@GNID", GNID);
                paraList.Add("@SchemeName", SchemeName);
                paraList.Add("@DataSetXAxisXml", DataSetXAxisXml);//含数据库类型 nvarchar
                paraList.Add("@DataSetYAxisXml", DataSetYAxisXml);
                paraList.Add("@XAxisName", XAxisName);
                paraList.Add("@YAxisName", YAxisName);
                paraList.Add("@CharTitle", CharTitle);
                paraList.Add("@ChartType", ChartType);

                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                bl = true;

            }
            catch (Exception e)
            {

                // Only the message text is kept; the exception type and stack trace are dropped.
                ErrMsg = e.Message.ToString();
            }

            return bl;
        }
        #endregion

        #region 修改统计方案
        /// <summary>
        /// 修改统计方案
        /// </summary>
        /// <param name="DataXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool UpDataChartScheme(string DataXml, out string ErrMsg)
        {
            bool bl = false;
            ErrMsg = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(DataXml);
                int GNID = int.Parse(XmlOperator.GetInnerText(doc, "GNID"));
                string SchemeName = XmlOperator.GetInnerText(doc, "SchemeName");
                string DataSetXAxisXml = XmlOperator.GetInnerText(doc, "DataSetXAxisXml");
                string DataSetYAxisXml = XmlOperator.GetInnerText(doc, "DataSetYAxisXml");
                string XAxisName = XmlOperator.GetInnerText(doc, "XAxisName");
                string YAxisName = XmlOperator.GetInnerText(doc, "YAxisName");
                string CharTitle = XmlOperator.GetInnerText(doc, "CharTitle");
                string ChartType = XmlOperator.GetInnerText(doc, "ChartType");
                // Unlike SaveChartScheme, the row key comes from the ID element of the XML and is
                // the only column in the WHERE clause. Every other column is overwritten with the
                // values read above, including empty ones.
                string ID = XmlOperator.GetInnerText(doc, "ID");
                string sql = SqlUtil.GetUpdatesql("CompareChartScheme", "GNID=@GNID,SchemeName=@SchemeName,DataSetXAxisXml=@DataSetXAxisXml,DataSetYAxisXml=@DataSetYAxisXml,XAxisName=@XAxisName,YAxisName=@YAxisName,CharTitle=@CharTitle,ChartType=@ChartType", "ID=@ID");


                paraList.Clear();
                //类型String,parameValue
                paraList.Add("@ID", ID);
                paraList.Add("@GNID", GNID);
                paraList.Add("@SchemeName", SchemeName);
                paraList.Add("@DataSetXAxisXml", DataSetXAxisXml);
                paraList.Add("@DataSetYAxisXml", DataSetYAxisXml);
                paraList.Add("@XAxisName", XAxisName);
                paraList.Add("@YAxisName", YAxisName);
                paraList.Add("@CharTitle", CharTitle);
                paraList.Add("@ChartType", ChartType);

                // The row count from ExecuteNonQuery is ignored, so an ID that matches no row
                // still returns true.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                bl = true;

            }
            catch (Exception e)
            {

                ErrMsg = e.Message.ToString();
            }

            return bl;
        }
        #endregion

        #region 删除统计方案
        public bool DelChartScheme(string ID, out string ErrMsg)
        {
            bool bl = false;
            ErrMsg = "";

            try
            {
                string sql = SqlUtil.GetDelsql("CompareChartScheme", "ID=@ID");


                paraList.Clear();
                paraList.Add("@ID", ID);

                // As with the update, deleting an ID that matches no row still reports success.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                bl = true;

            }
            catch (Exception e)
            {

                ErrMsg = e.Message.ToString();
            }

            return bl;

        }
        #endregion

        #region 获得统计方案
        public bool GetChartScheme(string ID, out string dataXml, out string ErrMsg)
        {
            bool bl = false;
            ErrMsg = "";
            dataXml = "";
            try
            {
                string sql = SqlUtil.GetSelSql("*", "CompareChartScheme", "ID=@ID");
                DataSet ds = new DataSet();
                paraList.Clear();
                paraList.Add("@ID", ID);
                // An unknown ID raises no exception here, so the method returns true with whatever
                // XML DSXmlConvertor makes of the empty result.
                ds = dataAccessIntf.GetDBDataSet(CommandType.Text, sql, paraList);

                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                bl = true;
            }
            catch (Exception e)
            {

                ErrMsg = e.Message.ToString();
            }

            return bl;
        }
        #endregion

        /// <summary>
        /// 保存图表数据
        /// </summary>
        /// <param name="DataXml">
        /// 图表数据Xml 形如
        /// 	<root>
        ///		     <ListTableName>SupplyRelation</ListTableName>
        ///		     <SearchFieldItem>Provider,CurrClass</SearchFieldItem>
        ///		     <SearchConditionGroup>XXX</SearchConditionGroup>
        ///		     <KeyField>ID</KeyField>
        ///     </root> 
        /// </param>
        /// <param name="GUID">返回生成的GUID</param>
        /// <param name="ErrMsg">异常信息</param>
        /// <returns></returns>
        public bool SaveChartDataXml(string DataXml, out string GUID, out string ErrMsg)
        {
            bool bl = false;
            ErrMsg = "";
            GUID = "";
            try
            {
                // CreateTime is stored as the server's local time formatted as text by the current
                // culture, not as a DateTime value.
                string strDate = System.DateTime.Now.ToString();
                // This GUID is the session key the caller later passes to GetChartDataXml or
                // GetChartDataDSFromGUID. DataXml itself is stored as given, without being parsed.
                GUID = Guid.NewGuid().ToString();//生成GUID
                string sql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime", "@GUID,@EMSessionXML,@CreateTime");

                paraList.Clear();
                paraList.Add("@GUID", GUID);
                paraList.Add("@EMSessionXML", DataXml);//含数据库类型 nvarchar
                paraList.Add("@CreateTime", strDate);

                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                bl = true;

            }
            catch (Exception e)
            {

                ErrMsg = e.Message.ToString();
            }

            return bl;
        }

        /// <summary>
        /// 获得图形数据
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="dataXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetChartDataXml(string GUID, out string dataXml, out string ErrMsg)
        {
            bool bl = false;
            ErrMsg = "";
            dataXml = "";
            try
            {
                // This is the same lookup GetEMSession does, but through the CommandType overload,
                // and it returns XML instead of the DataSet.
                string sql = SqlUtil.GetSelSql("*", "EMSession", "GUID=@GUID");
                DataSet ds = new DataSet();
                paraList.Clear();
                paraList.Add("@GUID", GUID);
                ds = dataAccessIntf.GetDBDataSet(CommandType.Text, sql, paraList);

                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                bl = true;
            }
            catch (Exception e)
            {

                ErrMsg = e.Message.ToString();
            }
            return bl;
        }

        #region 获取数据统计结果数据
        /// <summary>
        /// 获取数据统计结果数据
        /// </summary>
        /// <param name="GUID">查询保存的GUID</param>
        /// <param name="SearchFieldItem">查询字段名称，多个用，分隔</param>
        /// <param name="dataXml">输出结果表XML</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns></returns>
        public bool GetChartDataDSFromGUID(string GUID, string SearchFieldItem, out string dataXml, out string ErrMsg)
        {
            bool bl = false;
            ErrMsg = "";
            dataXml = "";
            try
            {
                DataSet ds = new DataSet();
                ds = GetEMSession(GUID);//获得EMSession的XML

                // When no session row matches the GUID, dataXml stays empty and the method still
                // returns true. Callers must therefore test for an empty string as well as the
                // return value.
                if (DataSetUtil.IsEmptyRows(ds))
                {

                    dataXml = "";
                }
                else
                {
                    XmlDocument XmlDoc = new XmlDocument();
                    // Only the first matching row is read. Its EMSessionXML text must be
                    // well-formed, or LoadXml throws and the method returns false.
                    XmlDoc.LoadXml(ds.Tables[0].Rows[0]["EMSessionXML"].ToString());//从载入XMLDOC
                    string KeyField = XmlOperator.GetInnerText(XmlDoc, "KeyField");//获得关键字段
                    MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder CreateQuerySql = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                    //---权限查询---
                    DataServer temp = new DataServer();
                    // This call sets every filter property on CreateQuerySql and builds the SQL.
                    // It must come before GetParaList below, which takes its parameters from the
                    // same builder.
                    string sql = GetCreateSearchSql(XmlDoc, CreateQuerySql, SearchFieldItem);//获得权限查询生成的SQL语句

                    // Clearing is required here because GetEMSession left its @strGUID entry in
                    // the shared list.
                    paraList.Clear();
                    temp.GetParaList(paraList, CreateQuerySql);
                    DataSet dsResult = new DataSet();

                    dsResult = dataAccessIntf.GetDBDataSet(sql, paraList);

                    dataXml = DSXmlConvertor.GetXmlFromDS(dsResult);
                }
                bl = true;
            }
            catch (Exception e)
            {

                ErrMsg = e.Message.ToString();
            }

            return bl;
        }
        #endregion

        #region 获取数据统计结果数据相关方法


        /// <summary>
        /// 获得EMSession数据
        /// </summary>
        /// <param name="formGuid"></param>
        /// <returns></returns>
        private DataSet GetEMSession(string formGuid)
        {
            // Works on the shared paraList; the @strGUID entry stays in the list after return, so
            // the caller clears it before adding its own parameters.
            paraList.Clear();
            paraList.Add("@strGUID", formGuid);
            DataSet ds = new DataSet();
            string sql = SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID");
            ds = dataAccessIntf.GetDBDataSet(sql, paraList);
            return ds;
        }

        #region 权限查询
        /// <summary>
        /// 获得生成数据统计结果数据Sql语句
        /// </summary>
        /// <param name="oXml">查询条件XML</param>
        /// <param name="CreateQuerySql">权限查询实体</param>
        /// <param name="SearchFieldItem">需要查询的字段</param>
        /// <returns></returns>
        private string GetCreateSearchSql(XmlDocument oXml, MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder CreateQuerySql, string SearchFieldItem)
        {
            //权限查询条件
            // 检索的条件
            string strXmlQuery = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");
            // The condition is added as a text node, not parsed, so any markup in it is escaped
            // inside a new root element. conn.InnerXml then gives the XML declaration followed by
            // that root.
            XmlDocument conn = new XmlDocument();
            XmlDeclaration xmldecl1 = conn.CreateXmlDeclaration("1.0", "UTF-8", "");
            // The declaration goes in first and root is appended after it, so LastChild below is
            // the root element.
            conn.PrependChild(xmldecl1);
            XmlElement root1 = conn.CreateElement("root");
            XmlText text1 = conn.CreateTextNode(strXmlQuery);
            conn.AppendChild(root1);//数据库中已有root元素包裹了
            conn.LastChild.AppendChild(text1);

            CreateQuerySql.StrXMLQuery = StrOperator.ReplaceSpeStr(conn.InnerXml);//将条件包裹起来进赋值给查询条件查询框架固定传入格式

            //排序的条件
            string strXmlOrderQuery = XmlOperator.GetInnerXml(oXml, "XMLOrderConditionGroup");
            // Sort conditions are wrapped the same way as the filter conditions above.
            XmlDocument conn2 = new XmlDocument();
            XmlDeclaration xmldecl2 = conn2.CreateXmlDeclaration("1.0", "UTF-8", "");
            conn2.PrependChild(xmldecl2);
            XmlElement root2 = conn2.CreateElement("root");
            XmlText text2 = conn2.CreateTextNode(strXmlOrderQuery);
            conn2.AppendChild(root2);//数据库中已有root元素包裹了
            conn2.LastChild.AppendChild(text2); //排序
            CreateQuerySql.StrXMLOrder = StrOperator.ReplaceSpeStr(conn2.InnerXml);//将条件包裹起来进赋值给查询条件查询框架固定传入格式

            //将choicelist的传过来的字段进行查询
            if (SearchFieldItem == "")
            {
                // Only an empty string becomes *, meaning all columns; a null value is passed to
                // the builder unchanged.
                SearchFieldItem = "*";
            }
            CreateQuerySql.StrOutFields = SearchFieldItem; //输出的字段名称用应用程序关键字名称

            //查询的表名
            CreateQuerySql.StrViewName = XmlOperator.GetInnerText(oXml, "ViewName");

            //FindMode 是否根据字段权限查询 

            int FunCode = int.Parse(XmlOperator.GetInnerText(oXml, "FunCode"));
            // FunCode must parse as an integer, or int.Parse throws out of this method and
            // GetChartDataDSFromGUID returns false. The cached field-permission config for that
            // GNID decides which permission checks the builder applies. If none is found, mod is
            // null and every flag below is false.
            MinoLix.DataCache.DataCacheFactory dc = new MinoLix.DataCache.DataCacheFactory();
            MinoLix.EMData.EMModulePopedomFieldConfig mod = dc.EMDataCache.EMModulePopedomFieldConfig.FindFirst("GNID", FunCode);
            //将部门权限与主办人权限的开关拆开
            bool blDepart = mod != null ? mod.ExistDepart : false; //部门，管理部门多选一
            bool blSuperDepart = mod != null ? mod.ExistSuperDepart : false;//配置模块是否存在上级部门权限

            bool blPrincipal = mod != null ? mod.ExistPrincipal : false;//是否主办人权限
            bool blPublic = mod != null ? mod.ExistPublic : false;//是否公共权限
            bool blShare = mod != null ? mod.ExistShare : false;//是否共享权限
            bool blDirector = mod != null ? mod.ExistDirector : false;
            bool blTypist = mod != null ? mod.ExistTypist : false;
            CreateQuerySql.ExistDepart = blDepart;//部门权限
            CreateQuerySql.ExistSuperDepartList = blSuperDepart;//上级部门权限
            CreateQuerySql.ExistPrincipal = blPrincipal;//主办人权限
            CreateQuerySql.ExistPublic = blPublic;//公共权限
            CreateQuerySql.ExistShare = blShare;  //共享权限
            CreateQuerySql.ExistDirectorList = blDirector;//主管权限
            CreateQuerySql.ExistTypist = blTypist;//录入人权限
            CreateQuerySql.Existmanagerialdepart = mod != null ? mod.Existmanagerialdepart : false;
            CreateQuerySql.ExistSharedepart = mod != null ? mod.ExistSharedepart : false;
            CreateQuerySql.Existsecretgrade = mod != null ? mod.Existsecretgrade : false;
            CreateQuerySql.QueryBuilderVersion = ContractMgrService.UI.Logic.PopedomQueryBuilderVer.PopedomQueryVer;

            // The user and department values come from the session XML, so the filter reflects
            // whatever user data the session was saved with.
            CreateQuerySql.StrUserManagerialdepartID = XmlOperator.GetInnerText(oXml, "UserManagerialdepartID");
            CreateQuerySql.strUserGrade = XmlOperator.GetInnerText(oXml, "PopedomLevel");

            CreateQuerySql.StrUserDepartmentID = XmlOperator.GetInnerText(oXml, "DeptCode");
            CreateQuerySql.StrUserSuperDepartmentID = XmlOperator.GetInnerText(oXml, "UpDeptCode");
            CreateQuerySql.StrUserID = XmlOperator.GetInnerText(oXml, "CurrentUser");
            string strFunCode = XmlOperator.GetInnerText(oXml, "FunCode");

            //客户主表和员工主表要排除权限
            if (blPrincipal == false || strFunCode.Equals("104") || strFunCode.Equals("105") || strFunCode.Equals("127"))
            {
                // FindMode 0 applies when the module has no principal permission, or when the
                // FunCode text is 104, 105 or 127. For example, FunCode 104 with principal
                // permission on still gets 0, while FunCode 200 with it on gets 1 in the branch
                // below.
                CreateQuerySql.FindMode = 0;
            }
            else
            {
                CreateQuerySql.FindMode = 1;
            }

            // A failure in ExecuteBuild is logged and not rethrown. The method then returns
            // whatever StrOutSQL holds at that point, and the caller runs it.
            try
            {
                //调用生成权限的方法
                CreateQuerySql.ExecuteBuild();

            }
            catch (Exception err)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(err);
            }
            return CreateQuerySql.StrOutSQL;
        }

        #endregion

        #endregion
        #endregion
    }
}

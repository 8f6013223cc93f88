/*
 * Grid data access built on DAOBase. It loads a saved query XML from EMSession by GUID and adjusts
 * its select list or ordering. It then feeds the XML to EMPopedomQueryBuilder, which produces SQL
 * plus parameter names and values, and runs that SQL. Every method shares the inherited ParamList.
 * Each lookup clears and refills it, so the order matters: GetCreateSearchSql may run its own
 * permission lookup. Callers therefore clear ParamList after building the SQL and only then copy
 * in the builder's parameters. The file also holds small single-table lookups for posts, views and
 * UI control types.
 */
using System;
using System.Data;
using System.Xml;
using MinoLix.DataBaseClient;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using System.Data.Common;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.DA;
using NLog;

namespace MinoLix.Web.DAL.EMDataCommon
{
    public class WebDALCommonServiceDAO:DAOBase
    {
        /// <summary>
        /// 取总记录
        /// </summary>
        /// <param name="strGUId"></param>
        /// <returns>0为异常</returns>
        public int GetGridDataRowsCount(string strGUId)
        {
            int iRecordCount = 0;

            try
            {
                //2 取XML配置信息
                DataSet dsEMSession = GetEMSession(strGUId);

                //判断是否有EMSession
                if (!DataSetUtil.IsEmptyRows(dsEMSession))
                {
                    XmlDocument oXmlDoc = new XmlDocument();
                    oXmlDoc.LoadXml(dsEMSession.Tables[0].Rows[0]["EMSessionXML"].ToString());

                    // The select list becomes count(*). Ordering has no use for a count and is
                    // emptied.
                    XmlOperator.ModifyNodeText(oXmlDoc, "SearchFieldItem", "count(*)");
                    XmlOperator.ModifyNodeText(oXmlDoc, "XMLOrderConditionGroup", "");

                    EMPopedomQueryBuilder createSql = new EMPopedomQueryBuilder();
                    string strsql = GetCreateSearchSql(oXmlDoc, createSql);
                    // This must come after GetCreateSearchSql. That call can leave
                    // permission-lookup parameters in ParamList, which have to be cleared before
                    // the builder's parameters are bound.
                    ParamList.Clear();
                    //处理createSql.StrParamsNameList参数绑定
                    GetParaList(ParamList, createSql);

                    iRecordCount = (int)DataAccess.ExecuteScalar(CommandType.Text, strsql, this.ParamList);
                }
            }
            catch (Exception ex)
            {
               LogManager.GetCurrentClassLogger().Error(ex);
            }

            return iRecordCount;
        }

       
        /// <summary>
        /// 取表格数据结构
        /// </summary>
        /// <param name="strGUId"></param>
        /// <returns></returns>
        public DataSet GetGridDataSchame(string strGUId)
        {
            DataSet dsGridData = null;
            //2 取XML配置信息
            DataSet dsEMSession = GetEMSession(strGUId);

            //判断是否有EMSession
            if (!DataSetUtil.IsEmptyRows(dsEMSession))
            {
                XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.LoadXml(dsEMSession.Tables[0].Rows[0]["EMSessionXML"].ToString());

                //显示的内容
                string SelectFieldItems = string.Empty;
                SelectFieldItems = XmlOperator.GetInnerText(oXmlDoc, "SearchFieldItem");
                if (string.IsNullOrEmpty(SelectFieldItems))
                {
                    // An empty select list falls back to every column.
                    SelectFieldItems = "*";
                }

                string viewName = XmlOperator.GetInnerText(oXmlDoc, "ViewName");

                // The condition 1<>1 matches no row, so only the column structure comes back.
                string strsqlSchame = SqlUtil.GetSelSql(SelectFieldItems, viewName, " 1<>1");
                dsGridData = DataAccess.GetDBDataSet(strsqlSchame, null);
            }
            return dsGridData;
        }

        /// <summary>
        /// 获取grid的数据
        /// </summary>
        /// <param name="strGUId">从写入Grid传进来的GUID标示符，再到EMSession查找XML条件</param>
        /// <returns></returns>
        public DataSet GetGridData(string strGUId)
        {
            DataSet dsGridData = null;
            //2 取XML配置信息
            DataSet dsEMSession = GetEMSession(strGUId);

            //判断是否有EMSession
            if (!DataSetUtil.IsEmptyRows(dsEMSession))
            {
                XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.LoadXml(dsEMSession.Tables[0].Rows[0]["EMSessionXML"].ToString());
                if (string.IsNullOrEmpty(XmlOperator.GetInnerText(oXmlDoc, "SearchFieldItem")))
                {
                    XmlOperator.ModifyNodeText(oXmlDoc, "SearchFieldItem", "*");
                }

                EMPopedomQueryBuilder createSql = new EMPopedomQueryBuilder();


                string strsql = GetCreateSearchSql(oXmlDoc, createSql);

                ParamList.Clear();
                //处理createSql.StrParamsNameList参数绑定
                GetParaList(ParamList, createSql);

                dsGridData = DataAccess.GetDBDataSet(strsql, this.ParamList);

            }
            return dsGridData;
        }

        /// <summary>
        /// xml取SQL
        /// </summary>
        /// <param name="XmlConfig"></param>
        /// <param name="topCount"></param>
        /// <returns></returns>
        public DataSet GetGridData(string XmlConfig, int topCount)
        {
            DataSet ds = null;
            XmlDocument oXmlDoc = new XmlDocument();
            oXmlDoc.LoadXml(XmlConfig);
            string searchFieldItem = XmlOperator.GetInnerText(oXmlDoc, "SearchFieldItem");
            XmlOperator.ModifyNodeText(oXmlDoc, "SearchFieldItem", "top " + topCount + " " + searchFieldItem);
            EMPopedomQueryBuilder createSql = new EMPopedomQueryBuilder();
            string strsql = GetCreateSearchSql(oXmlDoc, createSql);
            ParamList.Clear();
            //处理createSql.StrParamsNameList参数绑定
            GetParaList(ParamList, createSql);

            ds = DataAccess.GetDBDataSet(strsql, this.ParamList);

            return ds;
        }

        /// <summary>
        /// Pairs names and values by position. The value list needs at least as many entries as the
        /// name list.
        /// </summary>
        private void GetParaList(EMParameterList ParamList,EMPopedomQueryBuilder createQuerySql)
        {
            //处理createSql.StrParamsNameList参数绑定
            int _intval = 0;
            foreach (string strParamsName in createQuerySql.StrParamsNameList)
            {
                ParamList.Add(strParamsName, createQuerySql.ParamsValueList[_intval]);
                _intval++;
            }
        }

        /// <summary>
        /// The condition and order markup are each placed as a text node under a new root element.
        /// InnerXml therefore carries them escaped, together with the declaration, and the result
        /// is passed through StrOperator.ReplaceSpeStr before going to the builder.
        /// </summary>
        private string GetCreateSearchSql(XmlDocument oXml, EMPopedomQueryBuilder createQuerySql)
        {
            //取XmlConditionGroup
            string strXmlConditionGroup = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");
            XmlDocument oXmlConditionGroup = new XmlDocument();
            XmlDeclaration dec = oXmlConditionGroup.CreateXmlDeclaration("1.0", "UTF-8", "");
            oXmlConditionGroup.PrependChild(dec);

            XmlElement root = oXmlConditionGroup.CreateElement("root");
            XmlText text = oXmlConditionGroup.CreateTextNode(strXmlConditionGroup);

            oXmlConditionGroup.AppendChild(root);
            oXmlConditionGroup.LastChild.AppendChild(text);

            createQuerySql.StrXMLQuery = StrOperator.ReplaceSpeStr(oXmlConditionGroup.InnerXml);

            //取XMLOrderConditionGroup
            string strXMLOrderConditionGroup = XmlOperator.GetInnerXml(oXml, "XMLOrderConditionGroup");
            XmlDocument oXmlOrderXmlConditionGroup = new XmlDocument();
            XmlDeclaration OrderXmlConditionGroupdec = oXmlOrderXmlConditionGroup.CreateXmlDeclaration("1.0", "UTF-8", "");
            oXmlOrderXmlConditionGroup.PrependChild(OrderXmlConditionGroupdec);

            XmlElement OrderXmlConditionGroupRoot = oXmlOrderXmlConditionGroup.CreateElement("root");
            XmlText Orderxmltext = oXmlOrderXmlConditionGroup.CreateTextNode(strXMLOrderConditionGroup);

            oXmlOrderXmlConditionGroup.AppendChild(OrderXmlConditionGroupRoot);
            oXmlOrderXmlConditionGroup.LastChild.AppendChild(Orderxmltext);

            createQuerySql.StrXMLOrder = StrOperator.ReplaceSpeStr(oXmlOrderXmlConditionGroup.InnerXml);

            //输出字段
            createQuerySql.StrOutFields = XmlOperator.GetInnerText(oXml, "SearchFieldItem");

            //过滤对象表
            createQuerySql.StrViewName = XmlOperator.GetInnerText(oXml, "ViewName");

            //设置功能代码参数
            int funCodeValCode = int.Parse(XmlOperator.GetInnerText(oXml, "FunCode"));
            //将角色类型传入；
            if (funCodeValCode != 0)
            {
                //查询功能的需求配置
                DataSet dsResult = GetTableDataByKeyField("EMModulePopedomFieldConfig", "GNID", funCodeValCode.ToString());
                // If the function has no row in EMModulePopedomFieldConfig, every visibility flag
                // set below is false. This lookup clears ParamList.
                DataRow fieldDsResult = (!DataSetUtil.IsEmptyRows(dsResult)) ? dsResult.Tables[0].Rows[0] : null;

                //功能数据不同角色可见性的配置组
                bool ExistDepart = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistDepart");
                bool ExistSuperDepart = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistSuperDepart");
                bool ExistPrincipal = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistPrincipal");
                bool ExistPublic = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistPublic");
                bool ExistShare = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistShare");
                bool ExistDirector = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistDirector");
                bool ExistTypist = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistTypist");
                createQuerySql.Existmanagerialdepart = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("Existmanagerialdepart");
                createQuerySql.ExistSharedepart = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("ExistSharedepart");
                createQuerySql.Existsecretgrade = fieldDsResult == null ? false : fieldDsResult.EMGet<bool>("Existsecretgrade");
                //取程序设定的版本
                string _tmpQueryBuilderVersion = System.Configuration.ConfigurationManager.AppSettings["PopedomQueryVer"];
                // If the PopedomQueryVer setting is missing, version 0 is used.
                createQuerySql.QueryBuilderVersion = _tmpQueryBuilderVersion == null ? 0 : int.Parse(_tmpQueryBuilderVersion.ToString());
                createQuerySql.StrUserManagerialdepartID = XmlOperator.GetInnerText(oXml, "UserManagerialdepartID");

                createQuerySql.ExistDepart = ExistDepart;
                createQuerySql.ExistSuperDepartList = ExistSuperDepart;
                createQuerySql.ExistPrincipal = ExistPrincipal;
                createQuerySql.ExistPublic = ExistPublic;
                createQuerySql.ExistShare = ExistShare;
                createQuerySql.ExistDirectorList = ExistDirector;
                createQuerySql.ExistTypist = ExistTypist;
            }
            //查询模块角色信息
#region 取表格数据
            //所属审批模式的级别
            createQuerySql.strUserGrade = XmlOperator.GetInnerText(oXml, "PopedomLevel");

            //用户登陆部门
            createQuerySql.StrUserDepartmentID = XmlOperator.GetInnerText(oXml, "DeptCode");

            //用户登陆上级部门
            createQuerySql.StrUserSuperDepartmentID = XmlOperator.GetInnerText(oXml, "UpDeptCode");

            //当前用户账号
            createQuerySql.StrUserID = XmlOperator.GetInnerText(oXml, "CurrentUser");

#endregion
            string funCodeStr = XmlOperator.GetInnerText(oXml, "FunCode");
            //如果本人不存在 则直接高权级(0)
            if ((!createQuerySql.ExistPrincipal) || funCodeStr.Equals("0")
                   || funCodeStr.Equals("104") || funCodeStr.Equals("105") || funCodeStr.Equals("127"))
            {
                createQuerySql.FindMode = 0;
            }
            else
            {
                createQuerySql.FindMode = 1;
            }


            //处理Sql语句
            try
            {
                // Build errors are logged and not rethrown. Whatever StrOutSQL then holds is
                // returned to the caller.
                createQuerySql.ExecuteBuild();
            }
            catch (Exception exp)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(exp);
            }
            return createQuerySql.StrOutSQL;
        }

        private DataSet GetEMSession(string formGuid)
        {
            // The lookup clears ParamList and binds only the GUID, so earlier parameters never
            // reach this query.
            this.ParamList.Clear();
            this.ParamList.Add("@strGUID", formGuid);
            //向EMsession取电文保存xml数据
            DataSet dsEMsession = this.DataAccess.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), this.ParamList);
            return dsEMsession;

        }

        /// <summary>
        /// 通过给入条件取设置表的数据
        /// </summary>
        /// <param name="keyField">过滤字段名</param>
        /// <param name="keyValue">过滤值</param>
        /// <returns>返回满足条件的数据</returns>
        private DataSet GetTableDataByKeyField(string tableName, string keyField, string keyValue)
        {
            DataSet dsResult = new DataSet();
            // The table and column names are joined into the SQL text, while the value is bound as
            // a parameter. For example, keyField GNID gives "GNID=@GNID".
            string strSql = SqlUtil.GetSelSql("*", tableName, keyField + "=@" + keyField);
            ParamList.Clear();
            ParamList.Add("@" + keyField, keyValue);
            dsResult = DataAccess.GetDBDataSet(strSql, ParamList);
            return dsResult;
        }



        #region ""

        /// <summary>
        /// 取入职、调岗时录入的数据类型名称
        /// </summary>
        /// <param name="typeId">数据类型编号</param>
        /// <returns>对应数据类型编号的类型名称</returns>
        public string GetUIControlTypeName(int typeId)
        {
            // Reads the 编辑框 column of the EMUIControlType row whose 编号 equals typeId. The scalar
            // is converted to string through EMTo.
            string strSql = SqlUtil.GetSelSql("编辑框", "EMUIControlType", "编号=@ID");
            ParamList.Clear();
            ParamList.Add("@ID", typeId);
            string uiEditType =  DataAccess.ExecuteScalar(CommandType.Text, strSql, this.ParamList).EMTo<string>() ;
            return uiEditType;
        }



        /// <summary>
        /// 取岗位信息
        /// </summary>
        /// <returns>岗位的DataSet</returns>
        internal DataSet GetPostInfo()
        {
            DataSet dsEmployeeInfo = new DataSet();
            // Returns the id and name of each post whose 启用标志 matches true.
            string selSql = SqlUtil.GetSelSql("岗位编号,岗位名称", "岗位表", "启用标志=@Sign");
            this.ParamList.Clear();
            this.ParamList.Add("Sign", true);
            dsEmployeeInfo = this.DataAccess.GetDBDataSet(selSql, this.ParamList);
            return dsEmployeeInfo;
        }

        internal string GetUserPostIDInfo(string userID)
        {
            // Returns the 岗位编号 of the 员工表 row for the given employee id.
            string strSql = SqlUtil.GetSelSql("岗位编号", "员工表", "员工编号=@userID");
            ParamList.Clear();
            ParamList.Add("@userID", userID);
            return DataAccess.ExecuteScalar(CommandType.Text, strSql, ParamList).EMTo<string>();
        }

        internal string GetApplyPayPrintPost()
        {
            // The query has no filter, so ExecuteScalar returns the value from the first row of
            // SysEMGlobalConfig.
            string strSql = SqlUtil.GetSelSql("允许付款申请打印岗位编号", "SysEMGlobalConfig");
            return DataAccess.ExecuteScalar(CommandType.Text, strSql, ParamList).EMTo < string>();
        }

        public string GetViewName(int gnid)
        {
            // This name is returned when no SysModuleList row matches the function number.
            string defaultViewName = "提醒信息视图";
            string strSql = SqlUtil.GetSelSql("数据视图名称", "SysModuleList", "功能编号=@功能编号");
            ParamList.Clear();
            ParamList.Add("@功能编号", gnid);
            DataSet ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
            if (!DataSetUtil.IsNullOrEmpty(ds) && !DataSetUtil.IsEmptyRows(ds))
            {
                // A matching row with a DBNull view name yields "", not the default name.
                defaultViewName = ds.Tables[0].Rows[0]["数据视图名称"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["数据视图名称"].ToString();
            }
            return defaultViewName;
        }

#endregion
    }
}

/*
 * Data access for per-function search-field settings and for lookups on the system module list.
 * Add, Modify and Load insert, update and read rows of EMLoadSearchFieldConfig keyed by FunCode,
 * and they let any database exception reach the caller. The other methods query SysModuleList and
 * turn the DataSet into XML or a single value. They report failure through a false return and an
 * error message instead of throwing. Every method clears the inherited ParamList before filling
 * it, because the same list is reused from call to call.
 */
using System;

using System.Data;
using System.Data.OleDb;

using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Common;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;


namespace ContractMgrService.ROService.Logic.FunModuleDefaultFieldConfig
{
    /// <summary>
    /// 类：根据相关功能模块的权限和数据源配置关键字段,
    /// </summary>

    class FunModuleDefaultFieldConfigDAO : DAOBase
    {

        /// <summary>
        /// 增加某功能的字段配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="searchFieldList"></param>
        /// <returns></returns>
        public int Add(int funId, string searchFieldList)
        {
            // Inserts one row in which FunCode gets funId and SearchFieldList gets the raw string.
            // It returns the count reported by ExecuteNonQuery, and errors propagate.
            string SqlCommand = SqlUtil.GetInsertsql(
                                                    "EMLoadSearchFieldConfig",
                                                    "FunCode,SearchFieldList",
                                                    "@funId,@searchFieldList"
                                                    );

            // Clearing first keeps parameters from an earlier call on this DAO out of this
            // statement.
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@searchFieldList", searchFieldList);

            return DaoService.ExecuteNonQuery(CommandType.Text, SqlCommand, ParamList);
        }



        /// <summary>
        /// 修改某功能的字段配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="searchFieldList"></param>
        /// <returns></returns>
        public int Modify(int funId, string searchFieldList)
        {
            // Updates SearchFieldList on rows whose FunCode equals funId. If no row matches,
            // nothing is changed and no insert happens.
            string SqlCommand = SqlUtil.GetUpdatesql(
                                                    "EMLoadSearchFieldConfig",
                                                    "SearchFieldList=@searchFieldList",
                                                    "FunCode=@funId");

            ParamList.Clear();
            ParamList.Add("@searchFieldList", searchFieldList);
            ParamList.Add("@funId", funId);

            return DaoService.ExecuteNonQuery(CommandType.Text, SqlCommand, ParamList);
        }


        /// <summary>
        /// 加载某功能模块的字段配置
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet Load(int funId)
        {
            // Reads every column of the configuration rows for funId. There is no try/catch, so
            // database errors reach the caller.
            string SqlCommand = SqlUtil.GetSelSql(
                                                "*",
                                                "EMLoadSearchFieldConfig",
                                                 "FunCode=@funId"
                                                );

            ParamList.Clear();
            ParamList.Add("@funId", funId);

            return DaoService.GetDBDataSet(SqlCommand, ParamList);
        }



         



        /// <summary>
        /// 获取系统功能
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            bool retValue = false;
            dataXml = "";
            errMsg = "";
            // 条件：“执行模式IS NOT NULL”
            // 条件：“执行模式<>'其它功能'”
            string sqlCommand = SqlUtil.GetSelSql("功能编号,功能名称,English,Chinese,FanTi,菜单名称,执行模式,数据视图名称,关键字段名称",
                                                    "SysModuleList",
                                                    "启用='1' and 数据视图名称 IS NOT NULL and 执行模式<>'其它功能' and 执行模式 IS NOT NULL");


            // The filter is literal and needs no parameters, but the list is still cleared so that
            // leftovers from a previous call are not sent.
            ParamList.Clear();

            DataSet ds = new DataSet();

            try
            {
                // Any failure in the query or in the XML conversion leaves dataXml empty and
                // returns false with the exception text.
                ds = DataAccess.GetDBDataSet(sqlCommand, ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                retValue = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return retValue;

        }


         

        /// <summary>
        /// 获取系统菜单
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            bool retValue = false;
            dataXml = "";
            errMsg = "";

            // Selects distinct menu names over all of SysModuleList, without the 启用 filter used by
            // GetSysModuleList, so menus of disabled modules appear too.
            string sqlCommand = SqlUtil.GetSelSql("distinct 菜单名称",
                                                    "SysModuleList");


            ParamList.Clear();

            DataSet ds = new DataSet();

            try
            {
                ds = DataAccess.GetDBDataSet(sqlCommand, ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                retValue = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return retValue;

        }



        /// <summary>
        /// 根据功能ID获取该功能的配置字段
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            errMsg = "";


            // Step one of two: find the data view name configured for this function.
            string selSql = SqlUtil.GetSelSql("数据视图名称", "SysModuleList", "功能编号=@funId");

            ParamList.Clear();
            ParamList.Add("@funId", funId);

            DataSet sysModuleList = new DataSet();
            DataSet sysFields = new DataSet();

            string viewName = "";


            try
            {
                sysModuleList = DataAccess.GetDBDataSet(selSql, ParamList);
                // If no module has this id, Rows[0] throws and the catch turns the exception into
                // errMsg. The view name found here is then used as the table name in the next
                // query.
                viewName = sysModuleList.Tables[0].Rows[0]["数据视图名称"].ToString();

                // The condition 1<>1 is never true, so the query returns no rows but still carries
                // the view's column list.
                string viewFieldsSql = SqlUtil.GetSelSql("*", viewName, "1<>1");

                // Asking for the schema makes the DataSet carry the view's column definitions, so
                // the XML lists the fields even though it holds no rows.
                sysFields = DataAccess.GetDBDataSetWithSchema(viewFieldsSql, null, SchemaType.Mapped);

                dataXml = DSXmlConvertor.GetXmlFromDS(sysFields);


                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }


            return result;
        }


        /// <summary>
        /// 根据功能ID，获取该功能的关键字段名称
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyField"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetKeyFieldByFunId(int funId, out string keyField, out string errMsg)
        {
            bool result = false;
            keyField = "";
            errMsg = "";


            // This is a single-column select, so below the key field name is read by position as
            // column 0.
            string selSql = SqlUtil.GetSelSql("关键字段名称", "SysModuleList", "功能编号=@funId");

            ParamList.Clear();
            ParamList.Add("@funId", funId);

            DataSet sysModuleList = new DataSet();

            
            try
            {
                sysModuleList = DataAccess.GetDBDataSet(selSql, ParamList);

                // Unlike GetViewFieldsByFunID, this method checks for a missing module explicitly
                // and reports it with its own message.
                if (sysModuleList.Tables[0].Rows.Count > 0)
                {
                    // If the stored value is NULL, DBNull.ToString() yields an empty string and
                    // the method still returns true.
                    keyField = sysModuleList.Tables[0].Rows[0][0].ToString();

                    result = true;
                }
                else
                {
                    errMsg = "未找到该功能编号的关键字段！";
                }

                
                
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }


            return result;
        }



    }
}

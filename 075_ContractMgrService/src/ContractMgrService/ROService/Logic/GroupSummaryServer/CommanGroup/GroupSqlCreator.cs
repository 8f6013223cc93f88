/*
 * Builds the SQL text for a grouped summary query. CreateSQL lets ManagerGroupSql derive the
 * select list, GROUP BY and ORDER BY parts from the view configuration and the grouping XML.
 * MainMethodCreatCommonGroupSql then wraps a row source as SELECT list FROM ( source ) AS alias,
 * followed by the optional GROUP BY and ORDER BY.
 */
using System;
using System.Data;
using System.Text;

namespace ContractMgrService.ROService.Logic.GroupSummaryServer.CommanGroup
{
    /// <summary>
    /// 创建含分组的sql语句类 （添加是否有权限判断）
    /// </summary>
    public class GroupSqlCreator
    {
        #region CreateSQL
        /// <summary>
        /// 创建含分类的sql语句（已经添加了user）
        /// </summary>
        /// <param name="SysBaseViewConfig">试图的定义</param>
        /// <param name="language">语言类型</param>
        /// <param name="tableOrViewName">表或视图名</param>
        /// <param name="KeyFieldName">为空时，如果没有权限控制，则取table，有权限控制，则取viw</param>
        /// <param name="ConditionString">query条件</param>
        /// <param name="CommanGroupXML">前台传递过来的分类统计存储XML</param>
        /// <returns>创建用户定义数据Sql语句</returns>
        public string CreateSQL(System.Data.DataSet SysBaseViewConfig, string language, string tableOrViewName, string KeyFieldName, string ConditionString, string CommanGroupXML)
        {
            string commandString = "";
            try
            { //创建管理Sql的对象
                ManagerGroupSql managerSql = new ManagerGroupSql(SysBaseViewConfig, tableOrViewName, CommanGroupXML, language);
                //创建分类统计
                commandString = MainMethodCreatCommonGroupSql(tableOrViewName, KeyFieldName, ConditionString, managerSql);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers get an empty string rather than an
                // exception.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return commandString;
        }
        #endregion

        /// <summary>
        ///创建分类统计SQL主方法
        /// </summary>
        /// <param name="tableOrViewName">表或视图名</param>
        /// <param name="keyFieldName">主表主键名称</param>
        /// <param name="conditionString">查询条件</param>
        /// <param name="managerSql">管理Sql的对象</param>
        /// <returns></returns>
        public string MainMethodCreatCommonGroupSql(string tableOrViewName, string keyFieldName, string conditionString, ManagerGroupSql managerSql)
        {
            //返回数值
            string sql = "";
            //创建SQL语句
            StringBuilder sqlBuilder = new StringBuilder();
            //创建SelectSQL语句
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append(" " + managerSql.CommandFieldList + " ");
            sqlBuilder.Append(" FROM (  ");
            // A supplied condition must be a complete SELECT statement because it becomes the body
            // of the derived table; without one, every row of the table or view with a non-null
            // key is used.
            if (String.IsNullOrEmpty(conditionString))
            {
                sqlBuilder.Append(StrDefaultCondition(tableOrViewName, keyFieldName));
            }
            else
            {
                sqlBuilder.Append(conditionString);
            }
            sqlBuilder.Append("  )");
            sqlBuilder.Append(" AS ");
            // A derived table needs an alias, and a fresh one is generated on each call.
            sqlBuilder.Append(AsFeildGUIDName());
            if (!String.IsNullOrEmpty(managerSql.GruopByString))
            {
                sqlBuilder.Append(" GROUP BY  ");
                sqlBuilder.Append(managerSql.GruopByString);
            }
            if (!String.IsNullOrEmpty(managerSql.OrderByString))
            {
                sqlBuilder.Append("  ORDER BY  ");
                sqlBuilder.Append(managerSql.OrderByString);
            }
            sql = sqlBuilder.ToString();
            return sql;

        }
        /// <summary>
        /// 系统创建默认条件。但是排除 myRdRecord中的数据（没有被审核，也就是自己起草的数据）
        /// </summary>
        /// <param name="tableOrViewName">表或视图名</param>
        /// <param name="keyFieldName">主表主键名称</param>
        /// <returns>系统创建默认条件</returns>
        public string StrDefaultCondition(string tableOrViewName, string keyFieldName)
        {

            // Example: table V and key ID give " select * from V where  (( ID IS NOT NULL )) ";
            // both names are concatenated exactly as given.
            return " select * from " + tableOrViewName + " where " +
                   //第一个条件
                 " (( " + keyFieldName + " IS NOT NULL )) ";

        }

        /// <summary>
        /// 产生随机数
        /// </summary>
        /// <returns>随机字符串</returns>
        private string AsFeildGUIDName()
        {
            string nameReturn;
            // A GUID such as 1b4e28ba-2fa1-11d2-883f-0016d3cca427 becomes
            // A1B4E28BA2FA111D2883F0016D3CCA427; the leading letter keeps the alias from starting
            // with a digit, and the random part makes a clash with column names unlikely.
            string tmpString = System.Guid.NewGuid().ToString();
            string tmp = tmpString.Replace("-", "");
            nameReturn = "A" + tmp.ToUpper();
            return nameReturn;
        }
      
    }

}

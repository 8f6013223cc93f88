/*
 * Reads function-module metadata from SysModuleList and column metadata for a module's data object
 * from the SQL Server catalog. Several methods first load the module row by 功能编号 and take its view
 * or table name. They then query syscolumns, systypes and sysobjects, or
 * INFORMATION_SCHEMA.COLUMNS, for that object. Every value is bound through the inherited
 * ParamList, which is cleared before each query. ExecuteMode turns a FuncModuleExecuteMode into
 * the Chinese text stored in the 执行模式 column. BusinessDataDAL relies on these module lookups to
 * find which view and key column serve a function.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Transactions;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using DA = MinoLix.DA;
namespace MinoLix.BaseBusiness
{
    /// <summary>功能菜单处理事务
    ///
    /// </summary>
    public class FuncModuleDAO : DA.DAOBase
    {
        /// <summary>获取描定执行模式下的功能菜单下的信息
        ///
        /// </summary>
        public DataSet GetFuncModuleListByExecuteMode(FuncModuleExecuteMode sysmodulemode)
        {
            // The enum is translated to the text kept in 执行模式 before it is bound.
            string executeMode = ExecuteMode(sysmodulemode);
            // Returns only enabled modules (启用 bound to 1), ordered by 功能编号, each with an added
            // constant 选择 column of 'false'.
            string sql = SqlUtil.GetSelSql("'false' as 选择, 功能编号,功能名称", "SysModuleList"
               , "启用=@启用 and 执行模式=@执行模式", "功能编号");
            ParamList.Clear();
            ParamList.Add("@启用", 1);
            ParamList.Add("@执行模式", executeMode);
            return DataAccess.GetDBDataSet(sql, ParamList);
        }
        /// <summary>通过功能菜单ID查询功能菜单
        ///
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetFuncModuleById(Int32 funcId)
        {
            // Returns the same row as GetFuncModuleByFuncId, here with an order by and the
            // parameter named @功能编号.
            string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@功能编号", "功能编号");
            ParamList.Clear();
            ParamList.Add("@功能编号", funcId);
            return DataAccess.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 查询数据视图时间类型的列
        /// </summary>
        /// <param name="viewname"></param>
        /// <returns></returns>
        public DataSet GetViewColumn(string viewname)
        {
            DataSet ds = new DataSet();
            // Joins each column to its type and owning object and keeps objects of xtype 'V ' with
            // this name; sysobjects.xtype is char(2), hence the trailing space. Only the names of
            // smalldatetime or datetime columns are returned.
            string sql = @"SELECT   a.name FROM   syscolumns   a,   systypes   b,sysobjects   d   WHERE   a.xtype=b.xusertype   and   a.id=d.id  and   d.xtype= 'V '   and   d.name   =@viewname and ( b.name='smalldatetime' or b.name='datetime')";
            ParamList.Clear();
            ParamList.Add("@viewname", viewname);
            ds = DataAccess.GetDBDataSet(sql, ParamList);
            return ds;
        }

        /// <summary>取得功能菜单数据视图的视图名
        /// 取得功能菜单数据视图的视图名
        /// </summary>
        /// <param name="primaryKeyFieldName">数据视图的关键字段名称</param>
        /// <returns></returns>
        public string GetFuncModuleViewName(int funcId, out string primaryKeyFieldName)
        {
            // The out value is assigned first so that it is empty when no module row matches.
            primaryKeyFieldName = string.Empty;
            string viewName = string.Empty;
            DataSet ds = new DataSet();
            DataSet dsFuncModule = new DataSet();
            // The module row comes from GetFuncModuleByFuncId, and only its first row is read.
            dsFuncModule = GetFuncModuleByFuncId(funcId);
            if (!DataSetUtil.IsEmptyRows(dsFuncModule))
            {
                viewName = dsFuncModule.Tables[0].Rows[0]["数据视图名称"].ToString();
                primaryKeyFieldName = dsFuncModule.Tables[0].Rows[0]["关键字段名称"].ToString();

            }
            return viewName;
        }

        /// <summary>取得功能菜单数据视图的字段名
        /// 取得功能菜单数据视图的字段名
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetColumnListByFuncId(int funcId)
        {
            string viewName = string.Empty;
            DataSet ds = new DataSet();
            DataSet dsFuncModule = new DataSet();
            dsFuncModule = GetFuncModuleByFuncId(funcId);
            if (!DataSetUtil.IsEmptyRows(dsFuncModule))
            {
                viewName = dsFuncModule.Tables[0].Rows[0]["数据视图名称"].ToString();
            }
            // Without a view name the query is skipped and an empty DataSet is returned.
            if (viewName != string.Empty)
            {
                // Returns every column of the view together with its type name.
                string strSql = @"SELECT   a.name as name, b.name as type FROM   syscolumns   a,   systypes   b,sysobjects   d   WHERE   a.xtype=b.xusertype   and   a.id=d.id  and   d.xtype= 'V '   and   d.name   =@viewname";
                ParamList.Clear();
                ParamList.Add("@viewname", viewName);
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }

        /// <summary>取得功能菜单数据视图的字段名，并按类型进行筛选
        /// 取得功能菜单数据视图的字段名，并按类型进行筛选
        /// </summary>
        /// <param name="funcId">功能菜单编号</param>
        /// <param name="dataType">数据类型</param>
        /// <returns></returns>

        public DataSet GetColumnListByFuncId(int funcId, DataType dataType)
        {
            DataSet ds = new DataSet();
            string type = string.Empty;
            string viewName = string.Empty;
            // This overload reads 数据表名称, not 数据视图名称, from the module row.
            DataSet dsFuncModule = GetFuncModuleById(funcId);
            if (!DataSetUtil.IsEmptyRows(dsFuncModule))
            {
                viewName = dsFuncModule.Tables[0].Rows[0]["数据表名称"].ToString();
            }

            StringBuilder sbSql = new StringBuilder();
            string strSql = string.Empty;
            string domainName = string.Empty;
            // The five id kinds map to a user-defined domain name and the INFORMATION_SCHEMA
            // query; DateTime, Bit and Float map to a system type name and the catalog query.
            switch (dataType)
            {
                case DataType.EmployeeBH:
                    domainName = "EmployeeBH";
                    type = "usertypesql";
                    break;
                case DataType.EmployeeListBH:
                    domainName = "EmployeeListBH";
                    type = "usertypesql";
                    break;
                case DataType.GeneralBH:
                    domainName = "GeneralBH";
                    type = "usertypesql";
                    break;
                case DataType.PostBH:
                    domainName = "PostBH";
                    type = "usertypesql";
                    break;
                case DataType.PostListBH:
                    domainName = "PostListBH";
                    type = "usertypesql";
                    break;
                case DataType.DateTime:
                    domainName = "datetime";
                    type = "primitivetypesql";
                    break;
                case DataType.Bit:
                    domainName = "bit";
                    type = "primitivetypesql";
                    break;
                case DataType.Float:
                    domainName = "float";
                    type = "primitivetypesql";
                    break;
                // Any other value leaves both strings empty, so neither query text is built.
                default:
                    domainName = string.Empty;
                    type = string.Empty;
                    break;

            }
            if (viewName != string.Empty && domainName != string.Empty && type == "usertypesql")
            {
                sbSql.Append(@" select a.DATA_TYPE as type,a.COLUMN_NAME as name from INFORMATION_SCHEMA.COLUMNS as a ");
                // Returns columns of the table that are nvarchar or varchar, or that use the
                // requested domain. For PostBH that is every text column plus those declared with
                // the PostBH domain, ordered by DOMAIN_NAME.
                sbSql.Append(@" where a.TABLE_NAME=@viewname and (a.DATA_TYPE in (@domain_name1,@domain_name2) or a.DOMAIN_NAME=@domain_name) ");
                sbSql.Append(@" order  by DOMAIN_NAME");
                strSql = sbSql.ToString();
                ParamList.Clear();
                ParamList.Add("@viewname", viewName);
                ParamList.Add("@domain_name", domainName);
                ParamList.Add("@domain_name1", "nvarchar");
                ParamList.Add("@domain_name2", "varchar");

            }
            else if (viewName != string.Empty && domainName != string.Empty && type == "primitivetypesql")
            {
                // Matches only views and an exact type name, e.g. Float returns the view's float
                // columns; the INFORMATION_SCHEMA branch above matches any object by TABLE_NAME.
                sbSql.Append(@" SELECT  a.name as name, b.name as type  FROM   syscolumns   a,   systypes   b,sysobjects   d ");
                sbSql.Append(@" WHERE   a.xtype=b.xusertype   and   a.id=d.id  and   d.xtype= 'V '   and   ");
                sbSql.Append(@" d.name   =@viewname  and  b.name=@domain_name ");
                strSql = sbSql.ToString();
                ParamList.Clear();
                ParamList.Add("@viewname", viewName);
                ParamList.Add("@domain_name", domainName);
            }
            // Runs the query text built by whichever branch matched.
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }



        /// <summary>通过功能菜单编号获取功能菜单的信息
        /// 通过功能菜单编号获取功能菜单的信息
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetFuncModuleByFuncId(int funcId)
        {
            // Loads the whole module row for a 功能编号, without ordering; several lookups above read
            // their view or table name from it.
            string strSql = @"select * from SysModuleList where 功能编号=@id";
            ParamList.Clear();
            ParamList.Add("@id", funcId);
            return DataAccess.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// Maps each mode to the text stored in 执行模式; FGFunction has no case and, like any other
        /// unlisted value, yields "未知".
        /// </summary>
        private string ExecuteMode(FuncModuleExecuteMode mode)
        {
            switch (mode)
            {
                case FuncModuleExecuteMode.ContractChart:        //对比图表
                    return "对比图表";
                case FuncModuleExecuteMode.CoordinateFunc:       //协同功能
                    return "协同功能";
                case FuncModuleExecuteMode.InputData:            //录入数据 
                    return "录入数据";
                case FuncModuleExecuteMode.ManagerCenter:        //管理中心
                    return "管理中心";
                case FuncModuleExecuteMode.OtherFunction:        //其它功能
                    return "其它功能";
                case FuncModuleExecuteMode.StaticsChart:         //统计图表
                    return "统计图表";
                case FuncModuleExecuteMode.StaticsData:          //统计数据
                    return "统计数据";
                case FuncModuleExecuteMode.TimeSpanChart:        //时间段图表
                    return "时间段图表";
                case FuncModuleExecuteMode.YearChart:            //年度图表
                    return "年度图表";
                case FuncModuleExecuteMode.YearSpanQuery:        //年段查询图表
                    return "年段查询图表";
                default:
                    return "未知";
            }
        }
    }
}

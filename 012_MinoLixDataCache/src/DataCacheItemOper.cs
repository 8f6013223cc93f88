/*
 * Runs helper steps that LoadItem needs around two table loads. SetFormInputUIControlPinyin fills
 * the pinyin fields of the cached FormInputUIControl set in place.
 * PopulateEMModulePopedomFieldConfigTable rebuilds two database tables from the cached
 * SysModuleList. It checks which columns each module's view and table contain, writes one INSERT
 * per module into a single batch, and runs that batch. Both methods read AppDomain slots, so the
 * matching sets must already be loaded.
 */
using System;
using System.Text;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util;
using MinoLix.DA;

namespace MinoLix.DataCache
{
    /// <summary>
    /// Description:数据项Refresh和Load用的操作
    /// </summary>
    internal class DataCacheItemOper
    {
        /// <summary>
        /// A separate data access object from the loader's, created for each DataCacheItemOper
        /// instance.
        /// </summary>
        private IEMDataAccess dataAccessFactory;

        public DataCacheItemOper()
        {
            dataAccessFactory = new DataAccessCreator().Create();
        }

        public void SetFormInputUIControlPinyin()
        {
            // The slot must hold an EntitySet<FormInputUIControl>; any other type throws
            // InvalidCastException, and an empty slot throws when Items is read.
            EntitySet<FormInputUIControl> entitySet = (EntitySet<FormInputUIControl>)AppDomain.CurrentDomain.GetData("FormInputUIControl");

            for (int i = 0; i <= entitySet.Items.Count - 1; i++)
            {
                FormInputUIControl item = entitySet[i];

                // A null or empty source field gives string.Empty; otherwise the trimmed value is
                // passed to Spell.GetAllChar.
                item.EMFieldNamePinyin = string.IsNullOrEmpty(item.EMFieldName) ? string.Empty : Spell.GetAllChar(item.EMFieldName.Trim());
                item.EMFieldDatePinyin = string.IsNullOrEmpty(item.EMFieldDate) ? string.Empty : Spell.GetAllChar(item.EMFieldDate.Trim());
            }

            // The items were changed in place, so this stores the same set back under the same
            // key.
            AppDomain.CurrentDomain.SetData("FormInputUIControl", entitySet);
        }

        /// <summary>
        /// Description:生成功能模块权限控制到应用程序域, 这个方法只适合在应用程序启动的时候使用
        /// </summary>
        public void PopulateEMModulePopedomFieldConfigTable()
        {
            EntitySet<SysModuleList> sysModuleListEntitySet = (EntitySet<SysModuleList>)AppDomain.CurrentDomain.GetData("SysModuleList");

            // Both tables are emptied before any INSERT is built, so each run rebuilds them from
            // scratch instead of adding duplicate rows.
            dataAccessFactory.ExecuteNonQuery(CommandType.Text, "DELETE FROM EMModulePopedomFieldConfig", null);
            dataAccessFactory.ExecuteNonQuery(CommandType.Text, "DELETE FROM EMModuleAssistantFieldManageCenter", null);

            StringBuilder sbSql = new StringBuilder();

            // A module with an empty DataViewName or DataTableName adds no row to the matching
            // table; the helpers return early.
            for (int i = 0; i <= sysModuleListEntitySet.Items.Count - 1; i++)
            {
                GetPopulateEMModulePopedomFieldConfigRowSql(sbSql, sysModuleListEntitySet[i].FunctionID, sysModuleListEntitySet[i].DataViewName);
                GetPopulateEMModuleAssistantFieldManageCenterRowSql(sbSql, sysModuleListEntitySet[i].FunctionID, sysModuleListEntitySet[i].DataTableName);
            }

            // All INSERTs run as one command, each ending in ";" and a CRLF.
            dataAccessFactory.ExecuteNonQuery(CommandType.Text, sbSql.ToString(), null);
        }

        private void GetPopulateEMModuleAssistantFieldManageCenterRowSql(StringBuilder sb, int gnid, string tabName)
        {
            if (string.IsNullOrEmpty(tabName))
                return;

            // WHERE 1<>1 returns no rows but does return the schema, so Columns lists the table's
            // column names without reading any data.
            string sql = "SELECT * FROM " + tabName + " WHERE 1<>1";
            DataColumnCollection columns = dataAccessFactory.GetDBDataSet(sql, null).Tables[0].Columns;

            // Each flag is written as a quoted '1' or '0', depending on whether the column exists;
            // the GUID is new for each row.
            sb.Append("INSERT INTO EMModuleAssistantFieldManageCenter(GUID,EMGNID,ExistShareMan,ExistShareDept) VALUES(");
            sb.Append("'" + Guid.NewGuid() + "',");
            sb.Append("'" + gnid + "',");
            sb.Append("'" + (columns.Contains("共享人编号") ? 1 : 0) + "',");//ExistShareMan
            sb.Append("'" + (columns.Contains("共享部门编号") ? 1 : 0) + "');" + "\r\n");
        }

        /// <summary>
        /// Description:生成"功能模块"表中一行的字段存在性配置表
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="gnid">功能编码</param>
        /// <param name="viewName">视图名称</param>
        private void GetPopulateEMModulePopedomFieldConfigRowSql(StringBuilder sb, int gnid, string viewName)
        {
            if (string.IsNullOrEmpty(viewName))
                return;

            string sql = "SELECT * FROM " + viewName + " WHERE 1<>1";
            DataColumnCollection columns = dataAccessFactory.GetDBDataSet(sql, null).Tables[0].Columns;

            // Example: a view whose only matching columns are 共享人编号 and 部门编号 yields ExistShare '1'
            // and ExistDepart '1', and '0' for every other flag. Existsecretgrade is always '0'.
            sb.Append("INSERT INTO EMModulePopedomFieldConfig(GNID,ExistShare,ExistTypist,ExistPrincipal,ExistPublic,ExistSuperDepart,ExistDirector,Existsecretgrade,Existmanagerialdepart,ExistSharedepart,ExistDepart) VALUES(");
            sb.Append("'" + gnid + "',");
            sb.Append("'" + (columns.Contains("共享人编号") ? 1 : 0) + "',");//ExistShare
            sb.Append("'" + (columns.Contains("录入人编号") ? 1 : 0) + "',");//ExistTypist
            sb.Append("'" + (columns.Contains("责任人") ? 1 : 0) + "',");//ExistPrincipal
            sb.Append("'" + (columns.Contains("公开标志") ? 1 : 0) + "',");//ExistPublic
            sb.Append("'" + (columns.Contains("上级部门列表") ? 1 : 0) + "',");//ExistSuperDepart
            sb.Append("'" + (columns.Contains("上级员工列表") ? 1 : 0) + "',");//ExistDirector
            sb.Append("'" + 0 + "',");//Existsecretgrade
            sb.Append("'" + (columns.Contains("所属中心编号") ? 1 : 0) + "',");//Existmanagerialdepart
            sb.Append("'" + (columns.Contains("共享部门编号") ? 1 : 0) + "',");//ExistShareDepart
            sb.Append("'" + (columns.Contains("部门编号") ? 1 : 0) + "');" + "\r\n");//ExistDepart
        }
    }
}

/*
 * Loads configuration tables from the database into named data slots of the current AppDomain,
 * keyed by each entity type's TableAttribute name, so other code can fetch them with
 * AppDomain.GetData. LoadAll fills every slot in a fixed order at startup. Load fills one slot
 * only when it is still empty, and ReLoad reloads one slot under a lock; both go through LoadItem,
 * which handles three tables specially and sends the rest to LoadTable. Each load helper runs a
 * select through dataAccessFactory and wraps the returned DataSet in an EntitySet<T>. Order
 * matters, because the permission-config step reads the module list that LoadAll stores first.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util;
using MinoLix.DataBaseClient;
using MinoLix.DA;

namespace MinoLix.DataCache
{
    internal class AppDomainDataCacheLoader
    {
        /// <summary>
        /// Created once in the constructor and used by every load helper for its database query.
        /// </summary>
        private IEMDataAccess dataAccessFactory;
        /// <summary>
        /// Lock object taken only by ReLoad; LoadAll and Load do not lock it.
        /// </summary>
        private object syncRoot;

        public AppDomainDataCacheLoader()
        {
            dataAccessFactory = new DataAccessCreator().Create();
            syncRoot = new object();
        }

        #region 程序启动时加载数据(仅限一个人用一个应用程序)
        /// <summary>
        /// Description:加载当前程序运行时需要的全局数据到应用程序域
        /// </summary>
        public void LoadAll()
        {
            #region 功能模块集合
            // Must stay first: the Load<EMModulePopedomFieldConfig> step below reaches
            // PopulateEMModulePopedomFieldConfigTable, which reads the "SysModuleList" slot. Only
            // rows with 启用 = true are loaded, ordered by 功能编号.
            LoadTablesysmodelistOrderBy<SysModuleList>();
            #endregion
            #region 功能模块子表集合
            LoadTable<EMSysModuleDetailConfig>();

            #endregion
            #region 录入窗体UI控件
            // Goes through LoadItem so pinyin fields are filled after the table is stored.
            LoadItem<FormInputUIControl>();
            #endregion
            #region 明细窗体UI控件
            // Uses the same helper that LoadItem picks for this table, so a later reload stores
            // the set the same way.
            LoadTableOrderBy<FormDetailGridUIControl>();
            #endregion
            #region 专用浏览窗体UI控件
            LoadTable<FormDispUIControl>();
            #endregion
            #region 引用数据表字段映射表
            LoadTable<EMModuleCiteFieldMapConfig>();
            #endregion
            #region 数据导入映射表
            LoadTable<EMImportDataConfig>();
            #endregion
            #region 进销存管理设置表
            LoadTable<StockAndSellManageConfig>();
            #endregion
            #region 功能模块配置表
            // Goes through Load rather than LoadTable, so it runs only if the slot is empty. When
            // it runs, LoadItem first rewrites the EMModulePopedomFieldConfig and
            // EMModuleAssistantFieldManageCenter database tables and then reads the result.
            Load<EMModulePopedomFieldConfig>();
            #endregion
            #region 界面语言表
            LoadTable<EMUILanguage>();
            #endregion
            #region 基础数据表
            LoadTable<SysBaseDataDict>();
            #endregion
            #region 控件位置调整表
            LoadTable<EMDesignControlPos>();
            #endregion
            #region 系统参数表
            LoadTable<SysEMGlobalConfig>();
            #endregion
            #region 控件名称定义表
            LoadTable<EMUIOtherControl>();
            #endregion
            #region 主表字段访问限制
            LoadTable<EMSysMasterFieldAccessLimitConfig>();
            #endregion
            #region 详细表字段访问限制
            LoadTable<EMSysDetailFieldAccessLimitConfig>();
            #endregion
            #region 基础浏览窗体UI控件
            LoadTable<SysBaseViewFindConfig>();
            #endregion
            #region 业务模块关联设置
            LoadTable<SysModuleAssociateConfig>();
            #endregion
            #region 单据个性化配置
            LoadTable<EMModuleDVConfigManageCenter>();
            #endregion
            LoadTable<FormTabSheetUIControl>();
            #region 自动关键字查询树
            LoadTable<SysSearchTreeConfig>();
            #endregion
            #region 引用列表查询条件配置
            LoadTable<EMCiteDataSearchConditionConfig>();
            #endregion
            #region 自定义风格-字段集合
            LoadTable<EMCustomStyleFields>();
            #endregion
            #region 自定义风格-窗体Grid单元格的锁定风格
            LoadTable<EMCustomStyleForGridCell>();
            #endregion
            #region 自定义风格-窗体Grid行的锁定风格
            LoadTable<EMCustomStyleForGridRow>();
            #endregion
            #region 加载查询字段配置信息
            LoadTable<EMLoadSearchFieldConfig>();
            #endregion

            LoadTable<EMSysModuleExtendConfig>();
        }
        #endregion

        #region 程序运行时加载数据到应用程序域
        /// <summary>
        /// Stores the table only when its slot returns null, so a second call leaves the cached set
        /// as it is. Indexing [0] throws IndexOutOfRangeException if T has no TableAttribute.
        /// </summary>
        public void Load<T>() where T : Entity<T>, new()
        {
            string name = ((TableAttribute)(typeof(T)).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;

            if (AppDomain.CurrentDomain.GetData(name) == null)
            {
                LoadItem<T>();
            }
        }

        /// <summary>
        /// Always reloads and replaces the slot, even if it is already filled; the lock serializes
        /// concurrent ReLoad calls on this instance.
        /// </summary>
        public void ReLoad<T>() where T : Entity<T>, new()
        {
            string name = ((TableAttribute)(typeof(T)).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;

            lock (syncRoot)
            {
                LoadItem<T>();
            }
        }

        /// <summary>
        /// Chooses the branch by table name, not by T. For example, T = FormDetailGridUIControl
        /// goes to LoadTableOrderBy, and an unlisted table such as EMUILanguage goes to the default
        /// LoadTable&lt;T&gt;.
        /// </summary>
        private void LoadItem<T>() where T : Entity<T>, new()
        {
            string name = ((TableAttribute)(typeof(T)).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;

            switch (name)
            {
                case "FormInputUIControl":
                    // The table must be stored before the pinyin step, because
                    // SetFormInputUIControlPinyin reads and rewrites this slot.
                    LoadTable<FormInputUIControl>();

                    // The scope of oper covers the whole switch block, so the
                    // EMModulePopedomFieldConfig case below assigns it without declaring it again.
                    DataCacheItemOper oper = new DataCacheItemOper();
                    oper.SetFormInputUIControlPinyin();
                    break;
                case "FormDetailGridUIControl":
                    LoadTableOrderBy<FormDetailGridUIControl>();
                    break;
                case "EMModulePopedomFieldConfig":
                    oper = new DataCacheItemOper();
                    // Runs before the load, so the set read next holds the rows this step has just
                    // written to the database.
                    oper.PopulateEMModulePopedomFieldConfigTable();
                    LoadTable<EMModulePopedomFieldConfig>();
                    break;
                default:
                    LoadTable<T>();
                    break;
            }
        }

        /// <summary>
        /// Selects every column and row of the table through SqlUtil.GetSelSql; SetData replaces
        /// any previous value under the same name.
        /// </summary>
        private void LoadTable<T>() where T : Entity<T>, new()
        {
            string tName = ((TableAttribute)(typeof(T)).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;
            string sql = SqlUtil.GetSelSql("*", tName);
            AppDomain.CurrentDomain.SetData(tName, new EntitySet<T>(dataAccessFactory.GetDBDataSet(sql, null)));
        }

        private void LoadTablesysmodelistOrderBy<T>() where T : Entity<T>, new()
        {
            string tName = ((TableAttribute)(typeof(T)).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;
            // The open-state filter is bound as the parameter @openstate with the value true
            // instead of being written into the SQL text.
            string sql = SqlUtil.GetSelSql("*", tName,"启用=@openstate","功能编号");
            EMParameterList paramlist = new EMParameterList();
            paramlist.Add("@openstate", true); 
            AppDomain.CurrentDomain.SetData(tName, new EntitySet<T>(dataAccessFactory.GetDBDataSet(sql, paramlist)));
        }

        /// <summary>
        /// Like LoadTable, it passes only the column list and table name to GetSelSql and stores
        /// the EntitySet under the table name.
        /// </summary>
        private void LoadTableOrderBy<T>() where T : Entity<T>, new()
        {
            string tName = ((TableAttribute)(typeof(T)).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;
            string sql = SqlUtil.GetSelSql("*", tName);
            AppDomain.CurrentDomain.SetData(tName, new EntitySet<T>(dataAccessFactory.GetDBDataSet(sql, null)));
        }
        #endregion
    }
}

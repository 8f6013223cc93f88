/*
 * Fills ASP.NET application state with configuration tables fetched from a remote data-cache
 * service. Each table is stored as an EntitySet<T> under the name from the first TableAttribute on
 * T. Load requests a fixed list of tables through LoadTable. When IsRefDataCache is false, a table
 * already in application state is skipped; when it is true, every table is fetched again and
 * overwritten. Refresh and ReLoad use the service's Refresh call instead and leave existing data
 * alone when that call fails. GetData reads back any entry by key.
 */
using System;
using System.Web;
using System.Data;
using Mirono.DEO.Typed;
using Mirono.DEO;
using MinoLix.OperateDataSet;
using MinoLix.Util.DS;
using MinoLix.EMData;

namespace MinoLix.DataCache
{
    class ApplicationDataCacheLoader : ContainerDataCacheLoader
    {
        /// <summary>
        /// One proxy serves every Load and Refresh request this loader makes.
        /// </summary>
        private AccessROServer linkRemObjServer;
        private HttpApplicationState application;
        /// <summary>
        /// True makes LoadTable fetch and overwrite tables already held in application state.
        /// </summary>
        private bool _IsRefDataCache;

        public ApplicationDataCacheLoader(HttpApplicationState app,Boolean RefDataCache)
        {
            linkRemObjServer = new AccessROServer();

            _IsRefDataCache = RefDataCache;

            application = app;
        }

        public HttpApplicationState AppContainer
        {
            get { return application; }
            set { application = value; }
        }

        public bool IsRefDataCache
        {
            get
            {
                return _IsRefDataCache;
            }
            set
            {
                _IsRefDataCache = value;
            }
        }



        /// <summary>
        /// Each LoadTable call stands alone, so a failing table does not stop later ones. A table
        /// returning no rows is not stored, so with IsRefDataCache false the next Load asks for it
        /// again.
        /// </summary>
        public override void Load()
        {
            
            //1.系统配置类
            this.LoadTable<SysModuleList>();                //模块有关信息
            this.LoadTable<EMUILanguage>();                 //字段多语言表
            this.LoadTable<EMSysModuleDetailConfig>();      //11.系统明细表配置
            this.LoadTable<SysBaseViewFindConfig>();        // 5.基础数据检索配置   

            //2.用户配置类
            this.LoadTable<FormDetailGridUIControl>();      //用户明细列表布局设置
            this.LoadTable<EMModulePopedomFieldConfig>();   //权限内数据设置

            //3.系统配置类
            this.LoadTable<SysEMGlobalConfig>();            //通用配置表
            this.LoadTable<SysModuleAssociateConfig>();     //模块关联配置表
            this.LoadTable<SysSearchTreeConfig>();          //检索资源树配置表
            this.LoadTable<FormTabSheetUIControl>();        //页签式表单控件配置
            this.LoadTable<EMCiteDataSearchConditionConfig>();//引用数据检索条件配置
            this.LoadTable<EMSysDetailFieldAccessLimitConfig>();
            this.LoadTable<EMSysMasterFieldAccessLimitConfig>();//明细字段访问控制配置
            this.LoadTable<PopedomOperate>();                   //功能权限列表
            this.LoadTable<FormInputUIControl>();         // 1.EM新建表单_输入控件配置表

            this.LoadTable<FormDispUIControl>();       //  27. PAD布局与菜单支持_基础表单显示
            this.LoadTable<EMModuleDVConfigManageCenter>();   //数据校验配置中心
            this.LoadTable<EMSysModuleRelationBizDetailConfig>();//主档和子档关系的列映射表

            this.LoadTable<EMCustomStyleForGridCell>();  //  表格单元格样式
            this.LoadTable<EMCustomStyleForGridRow>();  //    表格行单元格样式
            this.LoadTable<EMLoadSearchFieldConfig>();   //   已保存的表格搜索
            this.LoadTable<EMCustomStyleFields>();    //     自定义样式配置表


            this.LoadTable<EMSysModuleExtendConfig>();
            this.LoadTable<EMModuleAssistantFieldManageCenter>();//主从表辅助字段参照关系配置中心表
        }

        /// <summary>
        /// T must carry a TableAttribute; without one, indexing the attribute array throws. Unlike
        /// Refresh, the new set goes into the PersonalDataOperApplication store under the caller's
        /// key, after the old entry is removed.
        /// </summary>
        public override void ReLoad<T>(string key)
        {
            //converter the type to a string
            string typeName = ((TableAttribute)typeof(T).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;

            DataSet ds = GetRefreshData(typeName);
            // A null set means the service refresh failed, and the stored entry is left as it was.
            if (ds == null)
                return;
            PersonalDataCacheFactory factory = new PersonalDataCacheFactory();
            PersonalDataOperApplication personalData = factory.Create(application, DataCacheContainerType.Application);
            string errInfo;
            personalData.RemovePersonalData(key, out errInfo);
            personalData.SavePersonalData<T>(key, new EntitySet<T>(ds), out errInfo);
        }

        /// <summary>
        /// Replaces the entry keyed by the table name. If the server refresh fails, the data set is
        /// null and the existing entry is kept.
        /// </summary>
        public override void Refresh<T>()
        {
            //converter the type to a string
            string typeName = ((TableAttribute)typeof(T).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;

            DataSet ds = GetRefreshData(typeName);
          
            if (ds != null)
                application[typeName] = new EntitySet<T>(ds);
        }

        /// <summary>
        /// Returns null when the service reports failure; otherwise the message string is converted
        /// to a DataSet.
        /// </summary>
        private DataSet GetRefreshData(string type)
        {
            DataSet ds = null;
            string message = string.Empty;
            if (linkRemObjServer.GetDataCache().Refresh(type, out message) == true)
            {
                //convert the string to a dataset
                ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(message);
            }

            return ds;
        }

        /// <summary>
        /// The entry key is the TableAttribute name, so two types sharing a name overwrite each
        /// other.
        /// </summary>
        public override void LoadTable<T>()
        {
            string message = string.Empty;

            //convert the type to a string
            string typeName = ((TableAttribute)typeof(T).GetCustomAttributes(typeof(TableAttribute), false)[0]).Name;

            if (IsRefDataCache == false)
            {
                // An existing entry is kept as is; only a missing key triggers a fetch.
                if (application[typeName] == null)
                {
                    linkRemObjServer.GetDataCache().Load(typeName, out message);

                    //convert the string to a dataset
                    DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(message);

                    //check whether the ds is empty
                    if (!DataSetUtil.IsEmptyRows(ds))
                    {
                        //save to the application container
                        application[typeName] = new EntitySet<T>(ds);
                    }
                }
            }
            else
            {
                // The table is fetched whether or not it is already cached, and an empty result
                // leaves any old entry in place.
                linkRemObjServer.GetDataCache().Load(typeName, out message);

                //convert the string to a dataset
                DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(message);

                //check whether the ds is empty
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    //save to the application container
                    application[typeName] = new EntitySet<T>(ds);
                }
            }
        }

        /// <summary>
        /// A missing key yields null.
        /// </summary>
        public override object GetData(string key)
        {
            object data = null;
            data = application[key];
            return data;
        }
    }
}

/*
 * Publishes column-visibility and search-field configuration calls as a RemObjects SDK service.
 * Every public method passes its arguments unchanged to one ColumnVisibilityConfig instance made
 * in the constructor. It returns that call's bool, and the results and any error text come back
 * through the out parameters. No method adds checks or state of its own, so behaviour on empty or
 * invalid ids is whatever ColumnVisibilityConfig does.
 */
using System.ComponentModel;
 using Service = RemObjects.SDK.Server.Service;
 using ServiceAttribute = RemObjects.SDK.Server.ServiceAttribute;
 using ClassFactories = RemObjects.SDK.Server.ClassFactories;

using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data;
namespace ContractMgrService.ROService.Configuration.ColumnVisibilityConfigServer
{
    [Service(Name = "ColumnVisibilityConfigService", InvokerClass = typeof(ColumnVisibilityConfigService_Invoker), ActivatorClass = typeof(ColumnVisibilityConfigService_Activator))]
    [ClassFactories.StandardClassFactory]
    public class ColumnVisibilityConfigService : Service, IColumnVisibilityConfigService
    {
        private Container components;
        /// <summary>
        /// Single worker for all calls on this service instance; it is created in the constructor,
        /// so it exists before any method runs.
        /// </summary>
        private ColumnVisibilityConfig CVCOp;       
        public ColumnVisibilityConfigService()
        {
            InitializeComponent();
            CVCOp = new ColumnVisibilityConfig();
        }
        private void InitializeComponent()
        {
        }
        protected override void Dispose(bool aDisposing)
        {
            // components is disposed only when it has been set; neither the constructor nor
            // InitializeComponent assigns it.
            if (aDisposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        public virtual bool GetCurrentMainVisibleField(int funId,string userId,out string currentMainVisibleField, out string errMsg)
        {
            return this.CVCOp.GetCurrentMainVisibleField(funId,userId,out currentMainVisibleField,out errMsg);
        }
        public virtual bool GetEMLoadSearchFieldConfigByUser(int funId, string userId,out string dataXml, out string errMsg)
        {
            return this.CVCOp.GetEMLoadSearchFieldConfigByUser(funId,userId,out dataXml,out errMsg);
        }
        public virtual bool GetEMLoadSearchFieldConfigByFuncCode(int funId,out string dataXml,out string errMsg)
         {
             return this.CVCOp.GetEMLoadSearchFieldConfigByFuncCode(funId, out dataXml, out errMsg);
         }

        /* 获取明细查询字段（根据页面索引，取得的明细显示的查询字段）
         */
        public virtual bool GetEMDetailOutFieldListByUserAndPage(int funId, string userId, int iPage, out string dataXml, out string errMsg)
        {
            return this.CVCOp.GetEMDetailOutFieldListByUserAndPage(funId, userId, iPage, out dataXml, out errMsg);
        }

         public virtual bool GetTableSchema(string tableOrViewName,out string dataXml,out string errMsg)
         {
             return this.CVCOp.GetTableSchema(tableOrViewName, out dataXml, out errMsg);
         }
         /// <summary>
         /// Save and Update take the user id and field list in different orders: Save is (funcode,
         /// visiblefield, userid) and Update is (funId, userId, visiblefields), so callers must
         /// match each signature.
         /// </summary>
         public virtual bool SaveMainVisibleField(int funcode,string visiblefield,string userid,out string errMsg)
         {
             return this.CVCOp.SaveMainVisibleField(funcode,visiblefield,userid,out errMsg);
         }

         public virtual bool UpdateMainVisibleField(int funId,string userId,string visiblefields,out string errMsg)
         {
             return this.CVCOp.UpdateMainVisibleField(funId,userId,visiblefields,out errMsg);
         }
         /// <summary>
         /// The detail variants carry a page index (ipage or iPage), passed through unchanged
         /// alongside funId and userId.
         /// </summary>
         public virtual bool UpdateDetailVisibleField(int funId, string userId, string visiblefields,int ipage, out string errMsg)
        {
            return this.CVCOp.UpdateDetailVisibleField(funId, userId, visiblefields, ipage, out errMsg);
        }

         /// <summary>
         /// Returns the field list through currentVisibleField, while
         /// GetEMDetailOutFieldListByUserAndPage takes the same inputs and returns dataXml.
         /// </summary>
         public virtual bool GetEMDetailOutFieldList(int funId, string userId, int iPage, out string currentVisibleField, out string errMsg)
         {
             return this.CVCOp.GetEMDetailOutFieldList(funId,userId,iPage, out currentVisibleField, out errMsg);
         }
         public virtual bool SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage, out string errMsg)
        {
            return this.CVCOp.SaveDetailVisibleField(funcode, visiblefield, userid, ipage, out errMsg);
        }
     }
}

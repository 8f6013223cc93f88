/*
 * Exposes the function-module default-field configuration operations as a remote service. Each
 * method passes its arguments, and its out parameters, straight to one business-logic object
 * created in the constructor, then returns that object's success flag. Results and error text come
 * back through out strings such as dataXml, keyField and errMsg; this class throws nothing itself.
 * The only state kept is that business-logic object, so the calls need no particular order.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.Logic.FunModuleDefaultFieldConfig;
using RemObjects.InternetPack;


namespace ContractMgrService.ROService.FunModuleDefaultFieldConfigService
{
    [StandardClassFactory]
    [Service(Name = "FunModuleDefaultFieldConfigService", InvokerClass = typeof(FunModuleDefaultFieldConfigService_Invoker), ActivatorClass = typeof(FunModuleDefaultFieldConfigService_Activator))]
    public class FunModuleDefaultFieldConfigService : Service, IFunModuleDefaultFieldConfigService
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Business-logic object that does all the work for every method below; one is created per
        /// service instance, so any state it keeps carries over between calls on that instance.
        /// </summary>
        FunModuleDefaultFieldConfigBL bl = null;

        public FunModuleDefaultFieldConfigService()
            : base()
        {

            bl = new FunModuleDefaultFieldConfigBL();
            
            

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            
        }

      /// <summary>
      /// 释放资源
      /// </summary>
        protected override void Dispose(bool aDisposing)
        {
          // The container is disposed only on an explicit Dispose (aDisposing true), and only when
          // one has been assigned.
          if (aDisposing && (components != null))
          {
            components.Dispose();
          }
          // Runs whatever aDisposing is, so the Service base class always gets to release its own
          // resources.
          base.Dispose(aDisposing);
        }


        #region IFunModuleDefaultFieldConfigService 成员

        /// <summary>
        /// This region's methods are virtual, so a subclass can override them; GetKeyFieldByFunId
        /// further down is not.
        /// </summary>
        public virtual bool Add(int funId, string searchFieldList, out string errMsg)
        {
            return bl.Add(funId, searchFieldList, out  errMsg);
        }

        public virtual bool Modify(int funId, string searchFieldList, out string errMsg)
        {
            return bl.Modify(funId, searchFieldList, out  errMsg);
        }

        public virtual bool Load(int funId, out string dataXml, out string errMsg)
        {
            return bl.Load(funId, out dataXml, out  errMsg);
        }

        public virtual bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            return bl.GetSysModuleList(out dataXml, out errMsg);
        }

        public virtual bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            return bl.GetSysMenuList(out dataXml, out errMsg);
        }

        public virtual bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg)
        {
            return bl.GetViewFieldsByFunID(funId, out dataXml, out errMsg);
        }

        #endregion

        #region IFunModuleDefaultFieldConfigService

        /// <summary>
        /// Not virtual, unlike the methods above; funId is passed through unchanged, and keyField
        /// comes back exactly as the business-logic object sets it.
        /// </summary>
        public bool GetKeyFieldByFunId(int funId, out string keyField, out string errMsg)
        {
            return bl.GetKeyFieldByFunId(funId, out keyField, out errMsg);
        }


        #endregion



        
    }
}

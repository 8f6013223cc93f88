/*
 * Exposes search-configuration operations as a RemObjects SDK service named
 * PersonalitySearchConfigRem, passing each call straight to one PersonalitySearchConfig helper
 * created when the service object is constructed. Each method returns the helper's bool result and
 * its out values unchanged, so the success flag, error text and XML all come from the helper.
 */
using System.ComponentModel;

using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;


namespace ContractMgrService.ROService.SystemTools
{
    #region 服务器端
    /// <summary>
    /// The Service attribute ties the published name to the invoker and activator types that the
    /// SDK uses to create this object and route incoming calls to its methods.
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "PersonalitySearchConfigRem", InvokerClass = typeof(PersonalitySearchConfigRem_Invoker), ActivatorClass = typeof(PersonalitySearchConfigRem_Activator))]
    public class PersonalitySearchConfigRem : Service, IPersonalitySearchConfigRem
    {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Created in InitializeComponent during construction, so every method can use it without a
        /// null check; all calls on one service instance share this one helper.
        /// </summary>
        private PersonalitySearchConfig perSearchConfig;
        public PersonalitySearchConfigRem()
        {
            InitializeComponent();
        }


        private void InitializeComponent()
        {
            this.perSearchConfig = new PersonalitySearchConfig();
        }

        /// <summary>
        /// Disposes the container only on an explicit dispose and only when it exists, then always
        /// lets the base service release its own resources.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }


        public  virtual bool GetModulesHaveSearchMode(out string outXml, out string errMsg)
        {
            return this.perSearchConfig.GetModulesHaveSearchMode(out outXml, out errMsg);
        }

        /// <summary>
        /// Applies one search mode for the user as a whole, while SaveSearchConfigByUserIDAndGNID
        /// narrows the same save to one GNID.
        /// </summary>
        public virtual bool SaveSearchConfigByUserID(string userId, string searchMode, out string errMsg)
        {
           return this.perSearchConfig.SaveSearchConfigByUserID(userId, searchMode, out errMsg);
        }

        public virtual bool SaveSearchConfigByUserIDAndGNID(string userId, string GNID, string searchMode, out string errMsg)
        {
            return this.perSearchConfig.SaveSearchConfigByUserIdAndGnid(userId, GNID, searchMode, out errMsg);
        }

        public virtual bool GetTableFieldByLanguage(string language,out string outXml,out string errMsg)
        {
            return this.perSearchConfig.GetTableFieldByLanguage(language,out outXml, out errMsg);
        }
        public virtual bool GetInfoFromTableByUserID(string userId, out string outXml, out string errMsg)
        {
             return this.perSearchConfig.GetInfoFromTableByUserID(userId, out outXml, out errMsg);
        }

        public virtual bool GetSeachModeByUserIDAndGNID(string userId, string GNID, out string outStr, out string errMsg)
        {
             return this.perSearchConfig.GetSeachModeByUserIDAndGNID(userId, GNID, out outStr, out errMsg);
        }

        public virtual bool AddInfoToTable(string userId, out string errMsg)
        {
              return this.perSearchConfig.AddInfoToTable(userId, out errMsg);
        }

        /// <summary>
        /// Returns the same data as GetInfoFromTableByUserID, since both call the helper's
        /// GetInfoFromTableByUserID with the same user ID; only the out parameter's name differs.
        /// </summary>
        public virtual bool GetSearchConfigByUserIDData(string userId, out string dataXml, out string errMsg)
        {
            return this.perSearchConfig.GetInfoFromTableByUserID(userId, out dataXml, out errMsg);
        }

        public virtual bool SaveSearchModeConfig(string dataXml, out string errMsg)
        {
             return this.perSearchConfig.SaveSearchModeConfig(dataXml, out errMsg);
        }
    }
    #endregion
}

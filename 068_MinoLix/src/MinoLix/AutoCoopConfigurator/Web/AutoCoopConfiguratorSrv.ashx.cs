/*
 * WCF service for reading and writing auto-coop configuration. Each operation delegates to one
 * AutoCoopConfiguratorBLL created in the constructor. The attribute lets the service run with
 * ASP.NET compatibility mode enabled.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using MinoLix.ZalvoTra.AutoCoop;


namespace MinoLix.AutoCoopConfigurator.Web
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class AutoCoopConfiguratorSrv : IAutoCoopConfiguratorSrv
    {
        /// <summary>
        /// Set once in the constructor; every operation depends on it.
        /// </summary>
        AutoCoopConfiguratorBLL gServer;

        public List<string> GetTableFieldList(int funId)
        {
            return gServer.GetTableFieldList(funId);
        }

        public bool InsertConfig(AutoCoopCfgTable piCfgTblEnum, AutoCoopConfig picfg)
        {
            // Insert is the only operation here that checks input. A config whose ID is null or
            // empty, as judged by EMIsNullOrEmpty, is rejected before the business layer is
            // reached.
            if (picfg.ID.EMIsNullOrEmpty()) {
                throw new ArgumentException("保存AutoCoopConfig实例时必须为ID赋值");
            }
            return gServer.InsertConfigTable(piCfgTblEnum, picfg);
        }

        public int DelConfigData(AutoCoopCfgTable cfgTbl, String keyID)
        {
            return gServer.DelConfigData(cfgTbl, keyID);
        }

        public int UpdateConfig(AutoCoopCfgTable piCfgTblEnum, AutoCoopConfig picfg)
        {
            return gServer.UpdateConfig(piCfgTblEnum, picfg);
        }

        public List<AutoCoopConfig> GetAutoCoopConfigList(AutoCoopCfgTable piCfgTblEnum, string userID)
        {
            return gServer.GetAutoCoopConfigList(piCfgTblEnum, userID);
        }


        public AutoCoopConfiguratorSrv()
        {
            gServer = new AutoCoopConfiguratorBLL();
        }
    }
}

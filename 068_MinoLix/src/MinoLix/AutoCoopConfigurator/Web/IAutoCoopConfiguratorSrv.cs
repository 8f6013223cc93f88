/*
 * Declares a WCF service contract for automatic cooperation configuration, with the target table
 * chosen by an AutoCoopCfgTable value. It lists a function's table fields, and inserts, updates,
 * deletes and lists AutoCoopConfig entries.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MinoLix.ZalvoTra.AutoCoop;

namespace MinoLix.AutoCoopConfigurator.Web
{
    [ServiceContract]
    public interface IAutoCoopConfiguratorSrv
    {
        [OperationContract]
        List<string> GetTableFieldList(int funId);

        [OperationContract]
        bool InsertConfig(AutoCoopCfgTable piCfgTblEnum, AutoCoopConfig picfg);

        /// <summary>
        /// Delete and update return an int instead of a bool, while insert returns a bool.
        /// </summary>
        [OperationContract]
        int DelConfigData(AutoCoopCfgTable cfgTbl, string keyID);

        [OperationContract]
        int UpdateConfig(AutoCoopCfgTable piCfgTblEnum, AutoCoopConfig picfg);
        [OperationContract]
        List<AutoCoopConfig> GetAutoCoopConfigList(AutoCoopCfgTable piCfgTblEnum, string userID);
    }
}

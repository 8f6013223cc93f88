/*
 * Lets the RemObjects SDK server create the history-version service: CreateInstance returns a new
 * HistroyVerMangerService for each activation.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
    [Activator()]
    public class HistroyVerMangerService_Activator : ServiceActivator
    {
        public HistroyVerMangerService_Activator()
        {
        }

        public override IROService CreateInstance()
        {
            return new HistroyVerMangerService();
        }
    }
}

/*
 * Tells the RemObjects SDK server how to build the column-visibility service: each call to
 * CreateInstance returns a new ColumnVisibilityConfigService object.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.Configuration.ColumnVisibilityConfigServer
{
    [Activator()]
    public class ColumnVisibilityConfigService_Activator : ServiceActivator
    {
        public ColumnVisibilityConfigService_Activator()
        {
        }

        public override IROService CreateInstance()
        {
            return new ColumnVisibilityConfigService();
        }
    }
}

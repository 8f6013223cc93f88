/*
 * Builds a new ContractVarService for each service instance the RemObjects SDK server requests
 * from this activator.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
    [ActivatorAttribute()]
    public class ContractVarService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public ContractVarService_Activator()
        {
        }
        
        // Create empty ContractVarService instance
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new ContractVarService();
        }
    }
}

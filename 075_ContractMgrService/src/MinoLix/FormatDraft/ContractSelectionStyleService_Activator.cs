/*
 * Builds a new ContractSelectionStyleService each time the RemObjects SDK server asks this
 * activator for a service instance to handle a call.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
    [ActivatorAttribute()]
    public class ContractSelectionStyleService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public ContractSelectionStyleService_Activator()
        {
        }
        
        // Create empty ContractSelectionStyleService instance
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new ContractSelectionStyleService();
        }
    }
}

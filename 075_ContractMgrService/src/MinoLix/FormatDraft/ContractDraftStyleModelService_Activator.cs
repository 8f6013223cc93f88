/*
 * Builds a new ContractDraftStyleModelService each time the RemObjects SDK server asks this
 * activator for a service instance to handle a call.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
    [ActivatorAttribute()]
    public class ContractDraftStyleModelService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public ContractDraftStyleModelService_Activator()
        {
        }
        
        // Create empty ContractDraftStyleModelService instance
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new ContractDraftStyleModelService();
        }
    }
}

/*
 * Server-side activator that gives the RemObjects server a new MulConditionQueryCtrl instance
 * whenever one is requested.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.CreateControls
{
    [RemObjects.SDK.ActivatorAttribute()]
    public class MulConditionQueryCtrl_Activator :RemObjects.SDK.Server.ServiceActivator
    {
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new MinoLix.CreateControls.MulConditionQueryCtrl();
        }
    }
}

/*
 * Client-side proxy calls for the RecEdition remote service. Each method writes its input
 * arguments into the proxy's request message, sends it through the client channel, and reads back
 * the Result flag and the outStr and ErrMsg values by name. CoRecEdtionRem builds a proxy either
 * from a message and channel or from a remote service.
 */
using RemObjects.SDK;

namespace MinoLix.Rem.RecEdition
{
    public partial class RecEdtionRem_Proxy : RemObjects.SDK.Proxy, MinoLix.Rem.RecEdition.IRecEdtionRem, RemObjects.SDK.IROService
    {
        #region ImplementsMethod
        public virtual bool GetEditionInfo(int GNID, string SourceID, out string outStr, out string ErrMsg)
        { 
            // The service name is fixed as RecEdition, while the interface name comes from the
            // active interface, which may be an override given at construction.
            __Message.InitializeRequestMessage(this.__ClientChannel, "RecEdition", this.__GetActiveInterfaceName(), "GetEditionInfo"); 
           __Message.WriteInt32("GNID", GNID); 
           __Message.WriteAnsiString("SourceID", SourceID); 

            __Message.FinalizeMessage(); 
            // The reads below take their values from the same message object after Dispatch has
            // run, so they must follow it.
            __ClientChannel.Dispatch(__Message); 
            bool returnValue = __Message.ReadBoolean("Result"); 
            outStr = __Message.ReadAnsiString("outStr"); 
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            // Clearing the message lets the same object be reused by the next call.
            __Message.Clear(); 
            return returnValue; 
        } 

        public virtual bool GetDetailEditionInfoByID(int GNID, string ID, out string outStr, out string ErrMsg)
        { 
            __Message.InitializeRequestMessage(this.__ClientChannel, "RecEdition", this.__GetActiveInterfaceName(), "GetDetailEditionInfoByID"); 
           __Message.WriteInt32("GNID", GNID); 
           __Message.WriteAnsiString("ID", ID); 

            __Message.FinalizeMessage(); 
            __ClientChannel.Dispatch(__Message); 
            bool returnValue = __Message.ReadBoolean("Result"); 
            outStr = __Message.ReadAnsiString("outStr"); 
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear(); 
            return returnValue; 
        } 

        #endregion
    }

    public class CoRecEdtionRem
    {
        /// <summary>
        /// Returns the proxy through its interface, so callers depend only on IRecEdtionRem.
        /// </summary>
        public static IRecEdtionRem Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return (new MinoLix.Rem.RecEdition.RecEdtionRem_Proxy(aMessage, aClientChannel));
        } 

        public static IRecEdtionRem Create(IRemoteService aRemoteService)
        {
            return (new MinoLix.Rem.RecEdition.RecEdtionRem_Proxy(aRemoteService));
        } 
     }
}

/*
 * Describes a RemObjects SDK remoted service for the activator and creates its service object. The
 * constructor sets the identifiers, server name and flags, and adds one remoting channel.
 * CreateInstance, an override of the base activator, returns a new WorkFlowRemEngine on each call.
 */
namespace MinoLix.Rem.WorkFlow {
    [RemObjects.SDK.ActivatorAttribute()]
    public class WorkFlowRemEngine_Activator : RemObjects.SDK.Server.ServiceActivator {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowRemEngine_Activator() {
            this.InstanceID = new System.Guid("9C49B10A-C3F2-46a5-C6ED-10076F124EE0");
            this.ClassID = new System.Guid("B02625CC-EA16-46d9-191C-05FA29CD1883");
            this.Description = "";
            this.Server = "Default";
            // Only the Shared instance flag is set, stored as a uint.
            this.Flags = ((uint)(RemObjects.SDK.InstanceFlags.Shared));
            RemObjects.SDK.Server.Channel channel_0;
            channel_0 = new RemObjects.SDK.Server.Channel();
            channel_0.standardChannelInfo.fID = new System.Guid("447B7B3D-B325-450f-10EB-68E843E514EA");
            channel_0.standardChannelInfo.fName = "RemObjects.SDK.RemotingChannel";
            channel_0.standardChannelInfo.fDescription = "Sends RPC calls over SDK.";
            channel_0.standardChannelInfo.fShortName = "WorkFlowRemEngine";
            channel_0.standardChannelInfo.fMessage = new RemObjects.SDK.Server.Message();
            // The channel's message uses the binary format.
            channel_0.standardChannelInfo.fMessage.Format = RemObjects.SDK.MessageFormat.Binary;
            this.Channels.Add(channel_0);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance() {
            // Builds a fresh object on every call, and the activator keeps no reference to it.
            return new WorkFlowRemEngine();
        }
    }
}

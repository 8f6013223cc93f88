// Stand-in for the RemObjects SDK: the client side - channels that carry a message to the server, and the proxy base.
using System;
using System.IO;
using System.Net.Sockets;

namespace RemObjects.SDK
{
    /// <summary>Sends a request message and loads the answer into the same message.</summary>
    public interface IClientChannel : IChannel
    {
        void Dispatch(IMessage aMessage);
    }

    public interface IRemoteService
    {
        IMessage Message { get; }
        IClientChannel ClientChannel { get; }
        string ServiceName { get; }
    }

    /// <summary>Length-prefixed frames over one TCP connection per call.</summary>
    internal static class Frames
    {
        public static void Send(Stream aStream, byte[] aData)
        {
            aStream.Write(BitConverter.GetBytes(aData.Length), 0, 4);
            aStream.Write(aData, 0, aData.Length);
            aStream.Flush();
        }

        /// <summary>Null when the other side closed before a new frame.</summary>
        public static byte[] Receive(Stream aStream)
        {
            byte[] head = ReadExactly(aStream, 4, true);
            if (head == null) return null;
            int length = BitConverter.ToInt32(head, 0);
            if (length < 0) throw new InvalidDataException("Bad frame length " + length);
            return ReadExactly(aStream, length, false);
        }

        private static byte[] ReadExactly(Stream aStream, int aCount, bool anEndAllowed)
        {
            byte[] buffer = new byte[aCount];
            int done = 0;
            while (done < aCount)
            {
                int read = aStream.Read(buffer, done, aCount - done);
                if (read == 0)
                {
                    if (done == 0 && anEndAllowed) return null;
                    throw new EndOfStreamException("Connection closed in the middle of a message");
                }
                done += read;
            }
            return buffer;
        }
    }

    /// <summary>Carries messages to an IpTcpServerChannel at Hostname:Port.</summary>
    public class IpTcpClientChannel : IClientChannel
    {
        public IpTcpClientChannel()
        {
            Timeout = 60;
        }

        public string Hostname { get; set; }
        public int Port { get; set; }
        /// <summary>Seconds to wait for connection, sending and the answer.</summary>
        public int Timeout { get; set; }

        public void Dispatch(IMessage aMessage)
        {
            byte[] request = aMessage.WriteToArray();
            byte[] response;
            using (TcpClient client = new TcpClient())
            {
                int millis = Timeout > 0 ? Timeout * 1000 : System.Threading.Timeout.Infinite;
                IAsyncResult connecting = client.BeginConnect(Hostname, Port, null, null);
                if (!connecting.AsyncWaitHandle.WaitOne(millis))
                    throw new TimeoutException("No connection to " + Hostname + ":" + Port + " within " + Timeout + " s");
                client.EndConnect(connecting);
                client.SendTimeout = client.ReceiveTimeout = Timeout > 0 ? millis : 0;
                NetworkStream stream = client.GetStream();
                Frames.Send(stream, request);
                response = Frames.Receive(stream);
            }
            if (response == null) throw new IOException("The server closed the connection without an answer");
            aMessage.ReadFromArray(response);
        }
    }

    /// <summary>Base of the generated client proxies: holds the message and channel each call uses.</summary>
    public abstract class Proxy : IRemoteService
    {
        private readonly IMessage fMessage;
        private readonly IClientChannel fClientChannel;
        private readonly string fOverrideInterfaceName;

        protected Proxy(IMessage aMessage, IClientChannel aClientChannel) : this(aMessage, aClientChannel, null) { }

        protected Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
        {
            fMessage = aMessage;
            fClientChannel = aClientChannel;
            fOverrideInterfaceName = aOverrideInterfaceName;
        }

        protected Proxy(IRemoteService aRemoteService) : this(aRemoteService, null) { }

        protected Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : this(aRemoteService.Message, aRemoteService.ClientChannel, aOverrideInterfaceName ?? aRemoteService.ServiceName) { }

        protected IMessage __Message { get { return fMessage; } }
        protected IClientChannel __ClientChannel { get { return fClientChannel; } }

        protected abstract string __GetInterfaceName();

        protected string __GetActiveInterfaceName()
        {
            return string.IsNullOrEmpty(fOverrideInterfaceName) ? __GetInterfaceName() : fOverrideInterfaceName;
        }

        public IMessage Message { get { return fMessage; } }
        public IClientChannel ClientChannel { get { return fClientChannel; } }
        public string ServiceName { get { return __GetActiveInterfaceName(); } }
    }
}

namespace RemObjects.SDK.Client
{
    /// <summary>A message and channel pair that proxies can be made from.</summary>
    public class RemoteService : IRemoteService
    {
        public RemoteService() { }
        public RemoteService(IMessage aMessage, IClientChannel aClientChannel, string aServiceName)
        {
            Message = aMessage;
            ClientChannel = aClientChannel;
            ServiceName = aServiceName;
        }
        public IMessage Message { get; set; }
        public IClientChannel ClientChannel { get; set; }
        public string ServiceName { get; set; }
    }
}

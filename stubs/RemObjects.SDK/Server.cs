// Stand-in for the RemObjects SDK: the server side - services, invokers, activators and the TCP server channel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using RemObjects.SDK.Server.Internal;

namespace RemObjects.SDK
{
    public enum InstanceFlags : uint { Shared = 1 }

    public enum MessageFormat { Binary }

    /// <summary>Any service a server runs.</summary>
    public interface IROService { }

    /// <summary>Disposes the objects a call read, once the call is done.</summary>
    public class ObjectDisposer : IDisposable
    {
        private readonly List<object> fItems;

        public ObjectDisposer() : this(0) { }
        public ObjectDisposer(int aCapacity) { fItems = new List<object>(aCapacity); }

        public void Add(object anItem) { fItems.Add(anItem); }

        public void Dispose()
        {
            foreach (object item in fItems)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            fItems.Clear();
        }
    }
}

namespace RemObjects.SDK.Server
{
    public enum ResponseOptions { None = 0, roDefault = 0, Default = 0, NoChanges = 0, NoReply = 1 }

    /// <summary>What the server knows of the channel a call came through.</summary>
    public interface IServerChannelInfo : IChannel
    {
        IMessage Message { get; }
    }

    /// <summary>Base of the services.</summary>
    public class Service : Component, IROService
    {
        public Service() { }
    }

    /// <summary>Base of the generated invokers: static Invoke_Method(IROService, IMessage, IServerChannelInfo, out ResponseOptions).</summary>
    public class Invoker
    {
        /// <summary>The registry reads a service's invoker and activator from its [Service] attribute, so there is nothing more to set up.</summary>
        protected void __setupServiceInfo() { }
    }

    /// <summary>Makes the service instance a call runs on.</summary>
    public abstract class ServiceActivator
    {
        protected ServiceActivator() { Channels = new List<Channel>(); }

        public abstract IROService CreateInstance();

        /// <summary>The activator's description as the generated ones set it; the registry reads the service's attributes.</summary>
        public Guid InstanceID { get; set; }
        public Guid ClassID { get; set; }
        public string Description { get; set; }
        public string Server { get; set; }
        public uint Flags { get; set; }
        public List<Channel> Channels { get; private set; }

        /// <summary>The registry reads a service's invoker and activator from its [Service] attribute, so there is nothing more to set up.</summary>
        protected void __setupServiceInfo() { }
    }

    /// <summary>
    /// The server's TCP end: takes framed messages, hands each to the service its message names, and sends back the
    /// answer (or the error the service raised).
    /// </summary>
    public class IpTcpServerChannel : IDisposable
    {
        private TcpListener fListener;
        private Thread fAcceptThread;

        public IpTcpServerChannel()
        {
            Port = 8090;
            Dispatchers = new MessageDispatchers();
            TcpServer = new TcpServerSettings();
        }

        public int Port { get; set; }
        public MessageDispatchers Dispatchers { get; private set; }
        public TcpServerSettings TcpServer { get; private set; }

        public bool Active
        {
            get { return fListener != null; }
            set
            {
                if (value == Active) return;
                if (value) Open(); else Close();
            }
        }

        public void Open()
        {
            if (fListener != null) return;
            ServiceRegistry.LoadServices();
            TcpListener listener = new TcpListener(IPAddress.Any, Port);
            listener.Start();
            fListener = listener;
            fAcceptThread = new Thread(() => AcceptLoop(listener));
            fAcceptThread.IsBackground = true;
            fAcceptThread.Name = "IpTcpServerChannel:" + Port;
            fAcceptThread.Start();
        }

        public void Close()
        {
            TcpListener listener = fListener;
            fListener = null;
            if (listener != null) listener.Stop();
        }

        public void Dispose() { Close(); }

        private void AcceptLoop(TcpListener aListener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = aListener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Thread worker = new Thread(() => Serve(client));
                worker.IsBackground = true;
                worker.Start();
            }
        }

        private void Serve(TcpClient aClient)
        {
            using (aClient)
            {
                try
                {
                    if (TcpServer.Timeout > 0) aClient.ReceiveTimeout = aClient.SendTimeout = TcpServer.Timeout;
                    System.IO.Stream stream = aClient.GetStream();
                    byte[] request;
                    while ((request = Frames.Receive(stream)) != null)
                    {
                        byte[] response = Dispatch(request);
                        if (response != null) Frames.Send(stream, response);
                    }
                }
                catch (System.IO.IOException)
                {
                    // the client went away
                }
            }
        }

        /// <summary>Runs one request and returns the answer's bytes (null if the call wants no reply).</summary>
        internal byte[] Dispatch(byte[] aRequest)
        {
            IMessage message = Dispatchers.Message.Clone();
            try
            {
                message.ReadFromArray(aRequest);
                ResponseOptions options = ServiceRegistry.Invoke(message, new ServerChannelInfo(message));
                if (options == ResponseOptions.NoReply) return null;
            }
            catch (Exception ex)
            {
                Exception cause = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                message.InitializeExceptionMessage(cause);
            }
            return message.WriteToArray();
        }

        private class ServerChannelInfo : IServerChannelInfo
        {
            public ServerChannelInfo(IMessage aMessage) { Message = aMessage; }
            public IMessage Message { get; private set; }
        }
    }

    /// <summary>A channel a generated activator names for its service.</summary>
    public class Channel
    {
        public StandardChannelInfo standardChannelInfo = new StandardChannelInfo();
    }

    public class StandardChannelInfo
    {
        public Guid fID;
        public string fName;
        public string fDescription;
        public string fShortName;
        public Message fMessage;
    }

    /// <summary>The message format a channel names.</summary>
    public class Message
    {
        public MessageFormat Format { get; set; }
    }

    /// <summary>The message kinds a server channel accepts, by name.</summary>
    public class MessageDispatchers
    {
        private readonly Dictionary<string, IMessage> fItems = new Dictionary<string, IMessage>();

        public void Add(string aName, IMessage aMessage) { fItems[aName] = aMessage; }

        internal IMessage Message
        {
            get
            {
                foreach (IMessage message in fItems.Values) return message;
                throw new InvalidOperationException("The server channel has no message dispatcher");
            }
        }
    }

    public class TcpServerSettings
    {
        /// <summary>Milliseconds a connection may stay silent.</summary>
        public int Timeout { get; set; }
    }
}

namespace RemObjects.SDK.Server.Internal
{
    using RemObjects.SDK.Server.ClassFactories;

    /// <summary>The services the server knows, found by their [Service] attribute in the loaded assemblies.</summary>
    public static class ServiceRegistry
    {
        private class Entry
        {
            public Type ServiceType;
            public Type InvokerType;
            public ServiceActivator Activator;
            public IROService Singleton;
        }

        private static readonly Dictionary<string, Entry> fServices = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);
        private static readonly object fLock = new object();

        /// <summary>Registers every [Service] class of the loaded assemblies; returns how many the server knows.</summary>
        public static int LoadServices()
        {
            lock (fLock)
            {
                // the services may sit in an assembly the program references but has not loaded yet
                Assembly program = Assembly.GetEntryAssembly();
                if (program != null)
                    foreach (AssemblyName reference in program.GetReferencedAssemblies())
                    {
                        try { Assembly.Load(reference); }
                        catch (System.IO.IOException) { }
                    }
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        types = Array.FindAll(ex.Types, t => t != null);
                    }
                    foreach (Type type in types)
                    {
                        ServiceAttribute mark;
                        try
                        {
                            mark = (ServiceAttribute)Attribute.GetCustomAttribute(type, typeof(ServiceAttribute), false);
                        }
                        catch (TypeLoadException)
                        {
                            continue;
                        }
                        if (mark == null || mark.InvokerClass == null) continue;
                        Entry entry = new Entry();
                        entry.ServiceType = type;
                        entry.InvokerType = mark.InvokerClass;
                        if (mark.ActivatorClass != null)
                            entry.Activator = (ServiceActivator)System.Activator.CreateInstance(mark.ActivatorClass);
                        if (Attribute.IsDefined(type, typeof(StandardSingletonClassFactoryAttribute), false))
                            entry.Singleton = CreateInstance(entry);
                        fServices[string.IsNullOrEmpty(mark.Name) ? type.Name : mark.Name] = entry;
                    }
                }
                return fServices.Count;
            }
        }

        private static IROService CreateInstance(Entry anEntry)
        {
            return anEntry.Activator != null
                ? anEntry.Activator.CreateInstance()
                : (IROService)System.Activator.CreateInstance(anEntry.ServiceType);
        }

        public static bool IsRegistered(string aServiceName)
        {
            lock (fLock) return fServices.ContainsKey(aServiceName);
        }

        /// <summary>Makes the service the message names and runs the invoker's method for it.</summary>
        internal static ResponseOptions Invoke(IMessage aMessage, IServerChannelInfo aChannelInfo)
        {
            Entry entry;
            lock (fLock)
            {
                if (!fServices.TryGetValue(aMessage.InterfaceName ?? "", out entry))
                    throw new InvalidOperationException("Unknown service " + aMessage.InterfaceName);
            }
            MethodInfo method = entry.InvokerType.GetMethod("Invoke_" + aMessage.MessageName,
                BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (method == null)
                throw new InvalidOperationException("Unknown method " + aMessage.InterfaceName + "." + aMessage.MessageName);
            IROService instance = entry.Singleton ?? CreateInstance(entry);
            try
            {
                object[] arguments = { instance, aMessage, aChannelInfo, null };
                method.Invoke(null, arguments);
                return arguments[3] is ResponseOptions ? (ResponseOptions)arguments[3] : ResponseOptions.None;
            }
            finally
            {
                IDisposable disposable = instance as IDisposable;
                if (disposable != null && entry.Singleton == null) disposable.Dispose();
            }
        }
    }
}

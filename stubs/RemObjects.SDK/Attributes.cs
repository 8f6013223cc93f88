// Stand-in for the RemObjects SDK: the attributes that mark services, invokers, activators and streamed members.
using System;

namespace RemObjects.SDK
{
    public enum StreamingFormat { Default = 0, None = 0, Undefined = 0, Native = 1, RemObjects = 1, AnsiString = 2, WideString = 3, Utf8String = 4 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivatorAttribute : Attribute
    {
        /// <summary>The type the activator makes.</summary>
        public Type TypeName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class RemotableAttribute : Attribute
    {
        public Type ActivatorClass { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = true)]
    public class StreamAsAttribute : Attribute
    {
        public StreamAsAttribute(StreamingFormat aFormat) { Format = aFormat; }
        public StreamingFormat Format { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ROMethodAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class OperationContractAttribute : Attribute { }

    public enum MethodType { Request, Message }

    public enum EncodingType { Ndr, Xml }

    /// <summary>Names a remote service interface (its published name, version and encoding).</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class ServiceContractAttribute : Attribute
    {
        public ServiceContractAttribute() { }
        public ServiceContractAttribute(string aName) { Name = aName; }
        public ServiceContractAttribute(string aName, EncodingType anEncoding) { Name = aName; Encoding = anEncoding; }
        public string Name { get; set; }
        public string Version { get; set; }
        public EncodingType Encoding { get; set; }
    }

    /// <summary>Marks an interface as a remote service interface.</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class InterfaceClassAttribute : Attribute { }

    /// <summary>Marks a method of a service as a remote method of the given kind.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class InterfaceMethodAttribute : Attribute
    {
        public MethodType MessageType { get; set; }
    }

    /// <summary>Marks a method of a service interface as callable remotely.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RemoteMethodAttribute : Attribute { }
}

namespace RemObjects.SDK.Server
{
    using System;

    /// <summary>Names a service and the invoker and activator that serve it; the server finds services by it.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public ServiceAttribute() { }
        public ServiceAttribute(string aName) { Name = aName; }
        public string Name { get; set; }
        public Type InvokerClass { get; set; }
        public Type ActivatorClass { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class InvokerAttribute : Attribute
    {
        public InvokerAttribute() { }

        /// <summary>A proxy's named invoker; the calls do not depend on it.</summary>
        public InvokerAttribute(string invokerName) { }

        /// <summary>The service the invoker calls.</summary>
        public Type TypeName { get; set; }
    }

    /// <summary>Marks a proxy as calling through its interface.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class DispInterfaceAttribute : Attribute { }

    /// <summary>Marks a type as published to clients.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class PublishedAttribute : Attribute { }

    /// <summary>Describes a published method (name, description, time of publication).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PublicationDescriptionAttribute : Attribute
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string PublicationTime { get; set; }
    }
}

namespace RemObjects.SDK.Server.ClassFactories
{
    using System;

    /// <summary>A new service instance for every call.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class StandardClassFactoryAttribute : Attribute { }

    /// <summary>One service instance serves every call.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class StandardSingletonClassFactoryAttribute : Attribute { }
}

namespace RemObjects.SDK
{
    /// <summary>Holds the class factory attributes under the short prefix the services write (ClassFactories.StandardClassFactory).</summary>
    public static class ClassFactories
    {
        /// <summary>A new service instance for every call.</summary>
        public class StandardClassFactoryAttribute : RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute { }
    }
}

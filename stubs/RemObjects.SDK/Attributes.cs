// Stand-in for the RemObjects SDK: the attributes that mark services, invokers, activators and streamed members.
using System;

namespace RemObjects.SDK
{
    public enum StreamingFormat { Default = 0, None = 0, Undefined = 0, Native = 1, RemObjects = 1, AnsiString = 2, WideString = 3, Utf8String = 4 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivatorAttribute : Attribute { }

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
    public class InvokerAttribute : Attribute { }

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

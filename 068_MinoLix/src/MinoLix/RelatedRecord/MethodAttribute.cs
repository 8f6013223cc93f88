using System;

namespace MinoLix.RelatedRecord
{
    /// <summary>
    /// Marks the methods of RelatedRecordServer that its pages and handlers call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MethodAttribute : Attribute
    {
    }
}

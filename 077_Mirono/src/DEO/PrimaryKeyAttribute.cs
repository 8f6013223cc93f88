using System;

namespace Mirono.DEO
{
    /// <summary>
    /// Marks an entity property as part of the table's primary key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }
}

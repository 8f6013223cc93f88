using System;

namespace Mirono.DEO
{
    /// <summary>
    /// Maps an entity property to the table column named by Name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldAttribute : Attribute
    {
        string name;

        /// <summary>
        /// Gets or sets the column name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}

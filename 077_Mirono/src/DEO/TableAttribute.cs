using System;

namespace Mirono.DEO
{
    /// <summary>
    /// Marks an entity class with the table name it maps to.
    /// </summary>
    public class TableAttribute:Attribute
    {
        String name;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}

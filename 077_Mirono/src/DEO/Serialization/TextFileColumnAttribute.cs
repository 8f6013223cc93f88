using System;

namespace Mirono.DEO.Serialization
{
    /// <summary>
    /// Names the column in a text file that a property maps to during text serialization.
    /// </summary>
    public class TextFileColumnAttribute : Attribute
    {
        string  name;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:TextFileColumnAttribute"/> class.
        /// </summary>
        public TextFileColumnAttribute()
        { }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // Null when not set in the attribute usage.
            get { return name; }
            set { name = value; }
        }
    }
}

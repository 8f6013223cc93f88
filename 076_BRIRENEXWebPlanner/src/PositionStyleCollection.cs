using System;
using System.Runtime.Serialization;

namespace BRIRENEX.WebPlanner 
{
    /// <summary>
    /// Strong typed collection of PositionStyle.
    /// </summary>
    [Serializable]
    public class PositionStyleCollection : BaseCollection
    {
        public PositionStyleCollection()
        {
        }

        public PositionStyleCollection(object owner) : base(owner)
        {
        }

        protected PositionStyleCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region Methods
        /// <summary>
        /// Adds the item to the collection.
        /// </summary>
        /// <param name="value">Item to add.</param>
        /// <returns>Index of new item.</returns>
        public int Add( PositionStyle value ) 
        {
            return base.Add( value );
        }

        public void AddRange( PositionStyle[] values ) 
        {
            // This sets the same flag the base AddRange sets, so listeners see one batch for the
            // whole typed array. The finally block resets the flag on failure.
            BatchUpdate = true;
            try
            {
                foreach (PositionStyle v in values)
                    Add(v);
            }
            finally
            {
                BatchUpdate = false;
            }
        }

        /// <summary>
        /// Check if the collection contains the specified value.
        /// </summary>
        /// <param name="value">Specified value.</param>
        /// <returns>True if the collection contains the specified value.</returns>
        public bool Contains( PositionStyle value ) 
        {
            return base.Contains( value ); 
        }

        /// <summary>
        /// Get the index of the specified value.
        /// </summary>
        /// <param name="value">Specified value.</param>
        /// <returns>Index of the specified value.</returns>
        public int IndexOf( PositionStyle value ) 
        {
            return base.IndexOf( value );
        }

        /// <summary>
        /// Insert the specified value at the specified index.
        /// </summary>
        /// <param name="index">Specified index.</param>
        /// <param name="value">Specified value.</param>
        public void Insert( int index, PositionStyle value ) 
        {
            base.Insert( index, value );
        }
        
        /// <summary>
        /// Remove the specified value from the collection.
        /// </summary>
        /// <param name="value">Specified value.</param>
        public void Remove( PositionStyle value ) 
        {
            base.Remove( value );
        }

        /// <summary>
        /// Returns the first style whose Name equals the given name using a case-sensitive, ordinal
        /// comparison, or null when none matches.
        /// </summary>
        public PositionStyle Find(string name)
        {
            PositionStyle _model = null;

            for (int i = 0; i < Count; i++)
            {
                PositionStyle m = (PositionStyle)this[i];

                // A style whose Name is null throws here. A null argument never matches a non-null
                // Name.
                if (m.Name.Equals(name))
                {
                    _model = m;
                    break;
                }
            }

            return _model;
        }
        #endregion

        protected override string BaseName
        {
            get
            {
                // GetUniqueName builds names from this value, such as "PositionStyle1".
                return "PositionStyle";
            }
        }
    }
}

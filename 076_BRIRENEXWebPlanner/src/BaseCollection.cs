using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

namespace BRIRENEX.WebPlanner 
{
    /// <summary>
    /// Base class for referenced collections that are persisted as part of documents.  BaseCollection
    /// supports full serialization.
    /// </summary>
    [Serializable()]
    public class BaseCollection : IList, ISerializable
    {
        #region Private Data Members
        private ArrayList   _list;
        private object      _owner;
        private bool        _batchUpdate = false;

        public event EventHandler OnClearing;
        public event EventHandler OnCleared;
        public event CollectionChangeEventHandler OnRemoving;
        public event CollectionChangeEventHandler OnRemoved;
        public event CollectionChangeEventHandler OnInserting;
        public event CollectionChangeEventHandler OnInserted;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BaseCollection() 
        { 
            _list = new ArrayList();
        }

        /// <summary>
        /// Initializing constructor.
        /// </summary>
        /// <param name="collectionOwner">Owner of the collection.</param>
        public BaseCollection( object collectionOwner ) 
        { 
            _owner = collectionOwner;
            _list = new ArrayList();
        }

        /// <summary>
        /// Constructor for deserialization.
        /// </summary>
        /// <param name="info">SerializationInfo to deserialize from.</param>
        /// <param name="context">StreamingContext to use during deserialization.</param>
        protected BaseCollection( SerializationInfo info, StreamingContext context )
        {
            // The serialized "Items" entry may hold null, so an empty list is substituted to keep
            // every later member free of null checks. The owner is not stored and stays null until
            // Owner is set.
            object _actobj = info.GetValue( "Items", typeof( ArrayList ) );

            if ( _actobj == null )
                _list = new ArrayList();
            else
                _list = (ArrayList)_actobj;
        }
        #endregion

        #region IList Implementation
        /// <summary>
        /// Returns the item at the specified index.
        /// </summary>
        public object this[ int index ]
        {
            get
            {
                // An index that is out of range returns null instead of throwing, so null can mean
                // either a missing index or a stored null item.
                if ( index >= 0  && _list.Count > index )
                    return _list[ index ];
                else
                    return null;
            }

            set
            {
                // Writing to an out-of-range index is ignored without notice, and no insert or
                // remove events are raised for a replaced item.
                if ( index >= 0 && _list.Count > index )
                    _list[ index ] = value;
            }
        }

        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>Index of added value.</returns>
        public virtual int Add( object value )
        {
            int _retVal;
            // The inserting event reports the index the item is expected to take, which is the
            // current count. The completed event is built again from the index that ArrayList
            // actually returns.
            CollectionChangeEventArgs e = new CollectionChangeEventArgs( _list.Count, value );

            // Listeners run before the item is stored, so an exception thrown by a handler stops
            // the add and leaves the list unchanged.
            OnInsert( e );
            _retVal = _list.Add( value );

            e = new CollectionChangeEventArgs( _retVal, value );
            OnInsertComplete( e );

            return _retVal;
        }

        public virtual void AddRange(object[] value)
        {
            // BatchUpdate stays true while every Add runs, so listeners can read it to hold back
            // work until the batch ends. The finally block clears the flag even when an add or a
            // handler throws partway through.
            _batchUpdate = true;
            try
            {
                // A null array throws here, and items already added are not removed when a later
                // add fails.
                for (int i = value.GetLowerBound(0); i <= value.GetUpperBound(0); i++)
                    Add(value[i]);
            }
            finally
            {
                _batchUpdate = false;
            }
        }

        /// <summary>
        /// Clear all items in the collection.
        /// </summary>
        public virtual void Clear()
        {
            EventArgs e = new EventArgs();

            OnClear( e );
            
            // The same EventArgs instance is passed to both clearing events. No per-item remove
            // events are raised for a clear.
            _list.Clear();

            OnClearComplete( e );
        }

        /// <summary>
        /// True if the specified value is in the collection.
        /// </summary>
        /// <param name="value">Specified value.</param>
        /// <returns>True if the specified value is in the collection.</returns>
        public bool Contains( object value )
        {
            // Comparison uses reference identity rather than Equals, so an equal but separate
            // object is not found. IndexOf delegates to ArrayList, which uses Equals, so the two
            // can disagree.
            for (int i = 0; i < _list.Count; i++)
                if (_list[i] == value)
                    return true;
            return false;
        }

        /// <summary>
        /// Copy the collection to an array starting at the specified index.
        /// </summary>
        /// <param name="array">Destination Array.</param>
        /// <param name="arrayIndex">Destination array starting index.</param>
        public void CopyTo( Array array, int arrayIndex )
        {
            _list.CopyTo( array, arrayIndex );
        }

        /// <summary>
        /// Copy the collection to an array starting at the specified index.
        /// </summary>
        /// <param name="array">Destination array.</param>
        /// <param name="arrayIndex">Destination array starting index.</param>
        public void CopyTo( object[] array, int arrayIndex )
        {
            _list.CopyTo( array, arrayIndex );
        }

        /// <summary>
        /// Retrieve the collection enumerator.
        /// </summary>
        /// <returns>Collection enumerator.</returns>
        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Get the index of the specified value.
        /// </summary>
        /// <param name="value">Specified value.</param>
        /// <returns>Index of the specified value or -1 if it is not in the collection.</returns>
        public int IndexOf( object value )
        {
            return _list.IndexOf( value );
        }

        /// <summary>
        /// Insert a value at the specified index.
        /// </summary>
        /// <param name="index">Insert index.</param>
        /// <param name="value">Value to insert.</param>
        public void Insert( int index, object value )
        {
            CollectionChangeEventArgs e = new CollectionChangeEventArgs( index, value );

            OnInsert( e );

            // An out-of-range index throws from ArrayList after the inserting event has already
            // been raised, so listeners may see an inserting event with no matching inserted
            // event.
            _list.Insert( index, value );

            OnInsertComplete( e );
        }

        /// <summary>
        /// Remove the specified value from the collection.
        /// </summary>
        /// <param name="value">Value to remove.</param>
        public virtual void Remove( object value )
        {
            // Only the first occurrence of the reference is removed. A value that is not present
            // raises no events.
            for ( int i = 0; i <= _list.Count - 1; i++ )
            {
                if ( _list[ i ] == value )
                {
                    CollectionChangeEventArgs e = new CollectionChangeEventArgs( i, value );

                    OnRemove( e );

                    _list.RemoveAt( i );

                    OnRemoveComplete( e );
                    break;
                }
            }
        }

        /// <summary>
        /// Remove the item at the specified index.
        /// </summary>
        /// <param name="index">Index of the item to remove.</param>
        public virtual void RemoveAt( int index )
        {
            // An invalid index throws here, before any listener is notified.
            object item = _list[index];
            CollectionChangeEventArgs e = new CollectionChangeEventArgs( index, item );

            OnRemove( e );

            _list.RemoveAt( index );

            OnRemoveComplete( e );
        }
        #endregion

        #region ICollection Implementation
        /// <summary>
        /// The number of items in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public virtual object Owner
        {
            get { return _owner; }
            // Assignment only changes the stored owner and raises no event.
            set { if (_owner != value) _owner = value; }
        }

        public bool IsEmpty
        {
            get
            {
                return _list.Count == 0;
            }
        }

        /// <summary>
        ///  Indicates if the List has a fixed size.
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                return _list.IsFixedSize;
            }
        }

        /// <summary>
        /// Is the List read only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _list.IsReadOnly;
            }
        }

        /// <summary>
        /// Is the List synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return _list.IsSynchronized;
            }
        }

        /// <summary>
        /// List Synchronization Root.
        /// </summary>
        public virtual object SyncRoot
        {
            get
            {
                return _list.SyncRoot;
            }
        }
        #endregion

        #region ISerializable Implementation
        /// <summary>
        /// Fills a SerializationInfo with the data for this class.
        /// </summary>
        /// <param name="info">SerializationInfo to fill.</param>
        /// <param name="context">StreamingContext to use.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {			
            /*
             * The values added here must be kept in sync with the 
             * BaseCollection serialization constructor.
             */

            info.AddValue( "Items", _list );
        }
        #endregion

        #region Virtual Methods
        #region OnClear(EventArgs e)
        private void OnClear(EventArgs e)
        {
            if (OnClearing != null)
                OnClearing(this, e);
        }
        #endregion

        #region OnClearComplete(EventArgs e)
        private void OnClearComplete(EventArgs e)
        {
            if (OnCleared != null)
                OnCleared(this, e);
        }
        #endregion

        #region OnInsert(CollectionChangeEventArgs e)
        private void OnInsert(CollectionChangeEventArgs e)
        {
            if (OnInserting != null)
                OnInserting(this, e);
        }
        #endregion

        #region OnInsertComplete(CollectionChangeEventArgs e)
        private void OnInsertComplete(CollectionChangeEventArgs e)
        {
            if (OnInserted != null)
                OnInserted(this, e);
        }
        #endregion

        #region OnRemove(CollectionChangeEventArgs e)
        protected void OnRemove(CollectionChangeEventArgs e)
        {
            if (OnRemoving != null)
                OnRemoving(this, e);
        }
        #endregion

        #region OnRemoveComplete(CollectionChangeEventArgs e)
        private void OnRemoveComplete(CollectionChangeEventArgs e)
        {
            if (OnRemoved != null)
                OnRemoved(this, e);
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Get a unique name for a newly added item.  The name is built from BaseName and a
        /// serial number, and the Name property of the items is checked for uniqueness.
        /// </summary>
        /// <returns>Returns a Name not yet used by any item in the collection.</returns>
        public string GetUniqueName()
        {
            bool _unique = false;
            int _serialNumber = 0;
            string _uniqueName = null;

            // An empty collection has no item to inspect, so it returns BaseName followed by 1
            // without any reflection.
            if (Count > 0)
            {
                object[] _paramArray = new object[] { };

                // Determine the name member
                Type _type = this[0].GetType();

                PropertyInfo _prop = _type.GetProperty( "Name" );

                if (_prop == null)
                    throw new ArgumentException( string.Format( CultureInfo.CurrentCulture, "Type '{0}' managed by collection '{1}' does not have a 'Name' property.", _type, this.GetType() ) );

                while (!_unique)
                {
                    _serialNumber++;
                    // Serial numbers start at 1 and the lowest free one wins. For example, with
                    // "PositionStyle1" and "PositionStyle3" already present, the result is
                    // "PositionStyle2".
                    _uniqueName = BaseName + _serialNumber.ToString(CultureInfo.CurrentCulture);
                    _unique = true;

                    foreach (object item in this)
                    {
                        // The comparison is an ordinal-culture, case-sensitive string compare. A
                        // null Name never matches, and a Name property that is not a string throws
                        // on the cast.
                        _unique = ( string.Compare( (string)_prop.GetValue( item, _paramArray ), _uniqueName ) != 0 );

                        if (!_unique)
                            break;
                    }
                }
            }
            else
                _uniqueName = BaseName + "1";

            return _uniqueName;
        }

        protected virtual string BaseName
        {
            get
            {
                // Subclasses must override this property, because calling GetUniqueName on the
                // base type throws.
                throw new NotImplementedException( "Must implement BaseName property for class " + this.GetType().FullName );
            }
        }

        internal bool BatchUpdate
        {
            get { return _batchUpdate; }
            set { _batchUpdate = value; }
        }
        #endregion
    }
}

/*
 * Holds an entity and an array of earlier primary key values side by side; the parameterless
 * constructor leaves both null, to be filled through the read-write properties.
 */
namespace Mirono.DEO
{
    /// <summary>
    /// An entity together with its backed-up primary key values, as written to xml.
    /// </summary>
    public class SerializedDataEntity<T> where T : Mirono.DEO.DataEntity
    {
        object[] oldPrimaryKeyValues;
        T dataEntity;

        public SerializedDataEntity()
        {
        }

        /// <summary>
        /// The array is kept by reference, not copied.
        /// </summary>
        public SerializedDataEntity(object[] oldPrimaryKeyValues, T dataEntity)
        {
            this.oldPrimaryKeyValues = oldPrimaryKeyValues;
            this.dataEntity = dataEntity;
        }

        public object[] OldPrimaryKeyValues
        {
            get { return oldPrimaryKeyValues; }
            set { oldPrimaryKeyValues = value; }
        }

        public T DataEntity
        {
            get { return dataEntity; }
            set { dataEntity = value; }
        }
    }
}

namespace Mirono.DEO.Serialization
{
    /// <summary>
    /// Serializes data entity
    /// </summary>
    public abstract class DataEntitySetSerializer
    {
        /// <summary>
        /// Serializes data entity set object
        /// </summary>
        /// <param name="es">Entity set</param>
        /// <param name="fileName">File name</param>
        public abstract void Serialize(DataEntitySet es, string fileName);
    }
}

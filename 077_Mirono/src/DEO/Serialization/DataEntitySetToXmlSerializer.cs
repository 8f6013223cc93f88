namespace Mirono.DEO.Serialization
{
    /// <summary>
    /// Serializes data entities to xml
    /// </summary>
    public class DataEntitySetToXmlSerializer : DataEntitySetSerializer
    {
        /// <summary>
        /// This method currently writes nothing.
        /// </summary>
        public override void Serialize(DataEntitySet es, string fileName)
        {
        }
    }
}

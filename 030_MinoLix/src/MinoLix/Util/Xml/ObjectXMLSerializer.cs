using System.IO;
using System.Xml.Serialization;

namespace MinoLix.Util.Xml
{
    /// <summary>
    /// Reads an object of type T from an XML file or from XML text.
    /// </summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        /// <summary>
        /// Loads the object from the XML file at path.
        /// </summary>
        public static T Load(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Loads the object from XML text.
        /// </summary>
        public static T LoadObject(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}

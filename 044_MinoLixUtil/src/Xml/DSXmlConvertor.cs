/*
 * Converts a DataSet to and from an XML string. GetXmlFromDS writes the data with an inline
 * schema, and GetDSFromXml reads such a string back with DTD processing prohibited and no resolver
 * for external resources.
 */
using System.Text;
using System.Data;
using System.IO;
using System.Xml;
using System.Runtime.CompilerServices;

namespace MinoLix.Util.Xml
{
    /// <summary>
    /// 数据集Xml转换工具类接口实现
    /// </summary>
    public static class DSXmlConvertor
    {
        /// <summary>
        /// Xml转换为Dataset
        /// </summary>
        /// <param name="dataXml">String类型xml</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet GetDSFromXml(string dataXml)
        {
            DataSet tmpDS = new DataSet();
            XmlReaderSettings readerSetting = new XmlReaderSettings();
            // Prohibit makes a DOCTYPE in the input throw XmlException instead of being processed.
            readerSetting.DtdProcessing = DtdProcessing.Prohibit;
            readerSetting.XmlResolver = null;
            using (StringReader sr = new StringReader(dataXml))
            using (XmlReader reader = XmlReader.Create(sr, readerSetting))
            {
                tmpDS.ReadXml(reader);
                // AcceptChanges marks each loaded row Unchanged, so the loaded rows are not
                // reported as pending inserts.
                tmpDS.AcceptChanges();
                return tmpDS;
            }
        }

        /// <summary>
        /// DataSet转化为XmlString
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXmlFromDS(DataSet ds)
        {
            string dataXml = string.Empty;
            StringBuilder xmlString = new StringBuilder();
            XmlWriterSettings writerSetting = new XmlWriterSettings();
            writerSetting.Encoding = Encoding.UTF8;
            using (XmlWriter writer = XmlWriter.Create(xmlString, writerSetting))
            {
                // WriteSchema puts the schema inline, so GetDSFromXml restores tables and column
                // types, not only values.
                ds.WriteXml(writer, XmlWriteMode.WriteSchema);
                // Flush moves buffered output into the StringBuilder before it is read.
                writer.Flush();
                dataXml = xmlString.ToString();
                writer.Close();
            }
            return dataXml;
        }
    }
}

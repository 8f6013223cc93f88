using System;
using System.Xml;
using Mirono.DEO.Serialization;
using System.IO;
using Mirono.DEO.Typed;
using Mirono.DEO;

namespace Mirono.Log
{
    /// <summary>
    /// One file per calendar day, named by GetFileName; entries are appended as an XML fragment, so
    /// the file has no single root element.
    /// </summary>
    internal class LogFile
    {
        DataEntitySerializer logItemSerializer;
        XmlWriter xmlWriter;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Yenisei.Log.LogFile" /> class.
        /// </summary>
        public LogFile()
        {
            logItemSerializer = new DataEntitySerializer(new TypedDataEntityType<LogItem>());
        }

        /// <summary>
        /// Gets the file name of today.
        /// </summary>
        public static string GetFileNameOfToday()
        {
            return GetFileName(DateTime.Now);
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="date">The date.</param>
        public static string GetFileName(DateTime date)
        {
            // Parts are not zero-padded, so 5 March 2024 gives "2024-3-5.xml"; readers must build
            // names with this same method.
            return date.Year + "-" + date.Month + "-" + date.Day + ".xml";
        }

        /// <summary>
        /// Writes the log item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void WriteLogItem(LogItem item)
        {
            // Flushing after every item keeps entries on disk even if Close is never reached; Open
            // must have run first or xmlWriter is null.
            logItemSerializer.Serialize(xmlWriter, item);
            xmlWriter.Flush();
        }

        /// <summary>
        /// Opens the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        public void Open(string path)
        {
            string file = Path.Combine(path, GetFileNameOfToday());
            FileStream writer = new FileStream(file, File.Exists(file) ? FileMode.Append : FileMode.Create, FileAccess.Write);
            XmlWriterSettings settings = new XmlWriterSettings();
            // Fragment conformance lets each day's file hold many top-level entries and lets a
            // reopened file be appended to without a second root.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            // With CloseOutput set, closing the writer also closes the FileStream.
            settings.CloseOutput = true;
            xmlWriter = XmlWriter.Create(writer, settings);
        }


        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            if (xmlWriter != null)
            {
                xmlWriter.Close();
                xmlWriter = null;
            }
        }
    }
}

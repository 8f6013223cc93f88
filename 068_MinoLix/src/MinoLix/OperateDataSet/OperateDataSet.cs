/*
 * Turns an XML string into a DataSet, returning null for null or empty input instead of an empty
 * DataSet.
 */
using System.Data;
using System.IO;
using System.Security.Cryptography;

namespace MinoLix.OperateDataSet
{
    public class OperateDataSet
    {

        public static DataSet ToDataSet(string strDataXml)
        {
            if (string.IsNullOrEmpty(strDataXml))
            {
                return null;
            }
            StringReader sr = new StringReader(strDataXml);
            DataSet ds = new DataSet();
            // ReadXml infers the schema when the text carries none.
            ds.ReadXml(sr);
            return ds;
        }

    }
}

/*
 * Writes the first row of the first DataTable as a hand-built XML string. The output has a
 * NewDataSet root, one Table element and one child element per column, named by the column's
 * Caption. Byte-array columns are reduced to a presence flag. All other values go through
 * DataSetCollectionSerializer.SerializeValue. Rows after the first are never written.
 */
using System;
using System.Data;
using System.Text;
using MinoLix.Util.DS;

namespace ContractMgrService.ROService
{
	/// <summary>
	/// 由DataSet序列化自动初始化的类生成XML并输出所需的一些接口（主表漂亮）
	/// </summary>
	internal class MainTableDataSetSerializer
	{
		/// <summary>
		/// 根据DataSet生成与AutoCodeInitialize类相应的XML
		/// </summary>
		/// <param name="ds">DataSet数据集</param>
		/// <returns>KernelXmlData类的XML</returns>
		public string Serialize(DataSet ds)
		{
			//将实体类转化为XML。
            StringBuilder strb = new StringBuilder();

            strb.Append("<NewDataSet>\r\n");
            // The DataSet must contain at least one table. With zero rows the output is just
            // "<NewDataSet>\r\n</NewDataSet>\r\n".
            if (ds.Tables[0].Rows.Count  > 0)
            {
                strb.Append("  <Table>\r\n");
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    // In ADO.NET, Caption falls back to ColumnName when no caption was set, so the
                    // element names normally follow the column names.
                    string aliasName = ds.Tables[0].Columns[i].Caption;
                    if (ds.Tables[0].Columns[i].DataType == typeof(byte[]))
                    {
                        // DBNull is checked before the cast. A non-empty byte array is written as
                        // "1", and a null or zero-length one as an empty element, so only presence
                        // is reported, never the bytes.
                        if (ds.Tables[0].Rows[0][i] != System.DBNull.Value && ((byte[])ds.Tables[0].Rows[0][i]).Length > 0)
                        {
                            strb.Append("    <" + aliasName + ">");
                            strb.Append("1");
                            strb.Append("</" + aliasName + ">\r\n");
                        }
                        else
                        {
                            strb.Append("    <" + aliasName + ">");
                            strb.Append("");
                            strb.Append("</" + aliasName + ">\r\n");
                        }
                    }
                    else
                    {
                        strb.Append("    <" + aliasName + ">");
                        // Non-binary values are formatted by SerializeValue and placed between the
                        // tags exactly as it returns them.
                        strb.Append(DataSetCollectionSerializer.SerializeValue(ds.Tables[0].Rows[0][i]));
                        strb.Append("</" + aliasName + ">\r\n");
                    }
                }
                strb.Append("  </Table>\r\n");
            }

            // The root is closed even when no Table element was written, so the result is always a
            // complete document.
            strb.Append("</NewDataSet>\r\n");
			return strb.ToString();
		}


	}
}

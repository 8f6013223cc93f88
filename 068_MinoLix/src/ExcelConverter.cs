/*
 * Reads the first table listed by OLE DB for an Excel file into a DataSet, then offers it as an
 * HTML table or as XML. Both output methods call GetDataSetFromExcel, so each call opens the
 * workbook again. A null DataSet, or one with no tables, becomes an empty string in both outputs.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO; 
using System.Runtime.CompilerServices;
using MinoLix.Util.Xml;


public class ExcelConverter
{
    private string _excelPath;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ExcelConverter(string fullPath)
    {
        _excelPath = "";
        _excelPath = fullPath;
    }


    /// <summary>
    /// 从Excel导入
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetDataSetFromExcel()
    {
        // The extension is compared in lower case, so ".XLSX" also uses the ACE provider. Every
        // other extension, including ".xls" or none, uses the Jet provider.
        string strExt = Path.GetExtension(_excelPath);
        string strConn = "";


        //2007Excel格式
        if (strExt.ToLower() == ".xlsx")
        {

            strConn = "Provider=Microsoft.ACE.OLEDB.12.0;";
            strConn = strConn + "Data Source=" + _excelPath + ";";
            // HDR=Yes makes the first sheet row supply the column names.
            strConn += "Extended Properties=\"Excel 12.0 Xml;HDR=Yes\";";
        }
        //2000Excel格式
        else
        {
            strConn = "Provider=Microsoft.Jet.OLEDB.4.0;";
            strConn = strConn + "Data Source=" + _excelPath + ";";
            strConn += "Extended Properties=Excel 8.0;";
        }

        OleDbConnection conn = new OleDbConnection(strConn);
        conn.Open();
        DataSet ds = new DataSet();

        //获取工作简
        DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

        string strTableName = "";
        if (dt != null || dt.Rows.Count > 0)
        {
            // Column 2 of the OLE DB tables schema is TABLE_NAME; only the first listed table is
            // read.
            strTableName = dt.Rows[0][2].ToString().Trim();
            if (string.IsNullOrEmpty(strTableName))
            {
                // A blank name returns null rather than an empty DataSet; both callers treat the
                // two results alike.
                return null;
            }
            //此处如果用 “select * from [strTableName$]” 虽然也行，但是 strTableName要规存在，不能是-5-5这样样的都没办法引用---很重要。
            string strSql = "select * from [" + strTableName + "]";

            OleDbDataAdapter odda = new OleDbDataAdapter(strSql, conn);
            // The filled DataTable is named after the sheet it came from.
            odda.Fill(ds, strTableName);
            conn.Close();
        }
        return ds;
    }



    /// <summary>
    /// 得到HTML的表格
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetHtmlTable()
    {
        DataSet ds = GetDataSetFromExcel();
        if (ds == null || ds.Tables.Count <= 0) return string.Empty;

        DataTable dt = ds.Tables[0];
        StringBuilder builder = new StringBuilder();
        builder.Append("<table border='1' bordercolor='black'>");
        // Index -1 emits a header row from the column captions before the data rows. Example: 3
        // data rows and 2 columns give 4 tr elements of 2 td each.
        for (int i = -1; i < dt.Rows.Count; i++)
        {
            builder.Append("<tr>");
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                builder.Append("<td>");
                if (i < 0)
                {
                    // Captions and cell text are HTML-encoded before they are appended.
                    builder.AppendFormat("<bold>{0}</bold>", System.Net.WebUtility.HtmlEncode(dt.Columns[j].Caption));
                }
                else
                {
                    builder.Append(dt.Rows[i][j] == null ? "" : System.Net.WebUtility.HtmlEncode(dt.Rows[i][j].ToString()));
                }
                builder.Append("</td>");
            }
            builder.Append("</tr>");
        }
        builder.Append("</table>");
        if (builder.ToString() == "<table></table>")
            return String.Empty;

        return builder.ToString();
    }




    /// <summary>
    /// 得到Xml的结果
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetXmlStrFromDS()
    {
        DataSet ds = GetDataSetFromExcel();
        if (ds == null || ds.Tables.Count <= 0) return string.Empty;
        return DSXmlConvertor.GetXmlFromDS(ds);
    }

}

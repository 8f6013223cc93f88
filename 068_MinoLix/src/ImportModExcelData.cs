/*
 * Imports rows from one sheet of an uploaded Excel file through ImportModExcelDataDAO, collects
 * the rows that fail, and can write those rows back out as a workbook. DoImport checks that the
 * file exists, reads the whole sheet through OLE DB, inserts row by row, counts successes in
 * InsertedCount and keeps failures in FailedData, then deletes the file. GetFailedExcelStream
 * needs DoImport to have filled FailedData first; FailedExcelStream works on any table passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

using FlexCel.Core;
using System.Drawing;
using FlexCel.XlsAdapter;

/// <summary>
///ImportModExcelData 的摘要说明
/// </summary>
public class ImportModExcelData
{
    private string FileName;
    private string SheetName;
    private int GNID;
    private ImportModExcelDataDAO dao;

    private DataTable _FailedData;
    public DataTable FailedData
    {
        get { return _FailedData; }
        set { _FailedData = value; }
    }

    private int _InsertedCount;
    public int InsertedCount
    {
        get { return _InsertedCount; }
        set { _InsertedCount = value; }
    }

    /// <summary>
    /// Leaves the file name, sheet and dao unset, so DoImport fails validation; this form only
    /// serves FailedExcelStream with a caller-supplied table.
    /// </summary>
    public ImportModExcelData()
    {

    }

    public ImportModExcelData(int gnid, string excelFilePath, string sheetName)
    {
        GNID = gnid;
        FileName = excelFilePath;
        SheetName = sheetName;

        dao = new ImportModExcelDataDAO();
    }

    public void DoImport()
    {
        Validate();

        DataTable data = GetExcelData();
        // Clone copies the column layout without rows; the extra 错误信息 column holds the exception
        // message for rows that threw, and stays empty for rows the dao rejected by returning
        // false.
        FailedData = data.Clone();
        FailedData.Columns.Add("错误信息");

        if (data.Rows.Count > 0)
        {
            foreach (DataRow r in data.Rows)
            {
                Dictionary<string, object> rowdata = new Dictionary<string, object>();
                foreach (DataColumn c in data.Columns)
                {
                    // Blank cells are left out of the dictionary, so the dao sees only the columns
                    // that have values in that row.
                    if (r[c] != DBNull.Value)
                    {
                        rowdata.Add(c.ColumnName, r[c]);
                    }
                }

                try
                {
                    if (!dao.InsertOneRow(GNID, rowdata))
                    {
                        FailedData.ImportRow(r);
                    }
                    else
                    {
                        // InsertedCount is never reset, so two DoImport calls on one instance add
                        // together. For 10 rows with 7 inserts, 2 false returns and 1 exception,
                        // InsertedCount is 7 and FailedData has 3 rows, one with a message.
                        InsertedCount += 1;
                    }
                }
                catch (Exception ex)
                {
                    FailedData.ImportRow(r);
                    FailedData.Rows[FailedData.Rows.Count - 1]["错误信息"] = ex.Message;

                    continue;
                }
            }
        }


        // Reached only after reading succeeds; if Validate or GetExcelData throws, the uploaded
        // file stays on disk.
        DeleteFile();
    }

    public Stream GetFailedExcelStream(bool is2007Excel)
    {
        return FailedExcelStream(is2007Excel, FailedData);
    }

    public Stream FailedExcelStream(bool is2007Excel,DataTable FailedDataTab)
    {
        XlsFile xls = new XlsFile(true);
        xls.NewFile(1);//1张sheet
        TFlxFormat fmt = xls.GetDefaultFormat;
        fmt.FillPattern.Pattern = TFlxPatternStyle.Solid;
        fmt.FillPattern.BgColor = Color.White;
        fmt.FillPattern.FgColor = Color.FromArgb(111, 111, 111);
        fmt.HAlignment = THFlxAlignment.center;
        fmt.Borders.Left.Style = TFlxBorderStyle.Thin;
        fmt.Borders.Left.Color = Color.LightGray;
        fmt.Font.Name = "Times New Roman";
        fmt.Font.Color = Color.White;
        int intEx12 = xls.AddFormat(fmt);

        for (int i = 0; i < FailedDataTab.Columns.Count; i++)
        {
            xls.SetCellValue(1, i + 1, FailedDataTab.Columns[i].ColumnName, intEx12);     
        }
        
        for (int i = 0; i < FailedDataTab.Rows.Count; i++)
        {
            for (int j = 0; j < FailedDataTab.Columns.Count; j++)
            {
                xls.SetCellValue(i + 2, j + 1, FailedDataTab.Rows[i][j].ToString());
                // Autofit runs once per column, while the last data row is filled; with no failed
                // rows only the header is written and no column is autofitted.
                if (i == FailedDataTab.Rows.Count - 1)
                {
                    xls.AutofitCol(j + 1, false, 1);
                }
            }
        }

        MemoryStream stream = new MemoryStream();
        xls.Save(stream, is2007Excel ? TFileFormats.Xlsx : TFileFormats.Xls);
        return stream;
    }

    

    private void Validate()
    {
        if (!File.Exists(FileName))
        {
            throw new System.ArgumentException("文件不存在！", "excelFilePath");
        }
    }

    private DataTable GetExcelData()
    {
        DataTable dtExcel = new DataTable("Table");
        OleDbConnection conn = GetOleConnection();
        conn.Open();
        string safeSheetName = (SheetName ?? "").Replace("]", "");
        OleDbCommand cmd = new OleDbCommand("Select * From [" + safeSheetName + "]", conn);
        OleDbDataAdapter oleda = new OleDbDataAdapter(cmd);

        oleda.Fill(dtExcel);
        conn.Close();

        return dtExcel;
    }

    private OleDbConnection GetOleConnection()
    {
        OleDbConnection conn = new OleDbConnection();
        if (FileName.ToLower().EndsWith(".xlsx"))
        {
            conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;";
            conn.ConnectionString += "Data Source=" + FileName + ";";
            conn.ConnectionString += "Extended Properties=\"Excel 12.0 Xml;HDR=Yes\";";
        }
        else if (FileName.ToLower().EndsWith(".xls"))
        {
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;";
            conn.ConnectionString += "Data Source=" + FileName + ";";
            conn.ConnectionString += "Extended Properties=Excel 8.0;";
        }
        else
        {
            throw new System.ArgumentException("文件不是Excel文件！");
        }
        return conn;
    }

    private void DeleteFile()
    {
        File.Delete(FileName);
    }
}

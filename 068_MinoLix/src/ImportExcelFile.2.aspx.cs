/*
 * Drives a three-step Excel import dialog. Localized captions are loaded on the first request. The
 * user then uploads a workbook, which the server saves under TempFiles, opens through OLE DB and
 * lists by sheet name in a drop-down so one sheet can be chosen. UploadExcelBtn_ServerClick checks
 * the extension, saves the file and calls GetSheetName, and it reveals the selection block only
 * when every returned name is non-empty. The full saved path is kept in a hidden field for the
 * later step, and each failure shows a localized message in ErrLable.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.OleDb;


/// <summary>
/// 方法功能：Excel导入文件
/// </summary>
public partial class ContractSoftWare_DataVindicator_ImportExcelFile : EMSessionPage
{
    /// <summary>
    /// 方法名：Page_Load
    /// 方法功能：页面显示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Captions are set only on the first request, not on the upload postback.
        if (!this.Page.IsPostBack)
        {
            LoadLanguageInfo();
        }
    }

    private void LoadLanguageInfo()
    {

        string mustchosenexcel = "必须选择一张表！";
        // The same variable is passed for both refs, so the default text stays in place unless the
        // lookup overwrites it with the localized string.
        this.GetEMLanguageRef(103015, ref mustchosenexcel, ref mustchosenexcel);
        txtremind.Value = mustchosenexcel;
        string howtoread = "第一步：请选择要导入的文件";
        this.GetEMLanguageRef(103016, ref howtoread, ref howtoread);
        labfirsttitle.Text = howtoread;
        string readfilltitle = "第二步：读取Excel文件";
        this.GetEMLanguageRef(103017, ref readfilltitle, ref readfilltitle);
        labTwoTitle.Text = readfilltitle;
        string readfille = "第三步：请选择导入Excel表的名称";
        this.GetEMLanguageRef(103018, ref readfille, ref readfille);
        lablasttitle.Text = readfille;
        string saveCaption = "确定";
        this.GetEMLanguageRef(100, ref saveCaption, ref saveCaption);
        tdSave.InnerText = saveCaption; 
        string closeCaption = "关闭"; 
        this.GetEMLanguageRef(124, ref closeCaption, ref closeCaption);
        tdClose.InnerText = closeCaption; 
        string readexcelCaption = "读取Excel文件";
        this.GetEMLanguageRef(103019, ref readexcelCaption, ref readexcelCaption);
        UploadExcelBtn.Value = readexcelCaption;
    }

    /// <summary>
    /// 方法名：GetSheetName
    /// 方法功能：获取Excel文件中的工作簿名称
    /// </summary>
    /// <param name="excelfilepath">文件路径</param>
    /// <returns>工作簿名称</returns>
    public string GetSheetName(string excelfilepath)
    {
        string tablename = "";
        OleDbConnection oledbcon = new OleDbConnection();
        try
        {
            // The extension picks the provider: a name ending in .xlsx in any case uses the 12.0
            // provider in Xml format with HDR=Yes, so the first row is read as headers; any other
            // name uses Jet 4.0 with Excel 8.0.
            if (excelfilepath.ToLower().EndsWith(".xlsx"))
            {
                oledbcon.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;";
                // The builder produces the Data Source part with the path escaped, so spaces or
                // semicolons in the path do not split the connection string.
                oledbcon.ConnectionString = oledbcon.ConnectionString + new OleDbConnectionStringBuilder { DataSource = excelfilepath }.ConnectionString + ";";
                oledbcon.ConnectionString += "Extended Properties=\"Excel 12.0 Xml;HDR=Yes\";";
            }
            else
            {
                oledbcon.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;";
                oledbcon.ConnectionString = oledbcon.ConnectionString + new OleDbConnectionStringBuilder { DataSource = excelfilepath }.ConnectionString + ";";
                oledbcon.ConnectionString += "Extended Properties=Excel 8.0;";
            }
            oledbcon.Open();
            // The restriction array keeps only schema rows of type TABLE, which is where the sheet
            // names come from.
            DataTable dbtemp = oledbcon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < dbtemp.Rows.Count; i++)
            {
                // Names are joined with a trailing separator; for example, sheets A and B give
                // "A;B;", which the next step trims to "A;B".
                tablename = tablename + dbtemp.Rows[i]["TABLE_NAME"].ToString() + ";";

            }
            // With zero rows, the string is empty and Substring(0, -1) throws, so the catch turns
            // that case into an empty result as well.
            tablename = tablename.Substring(0, tablename.Length - 1);
        }
        catch (Exception ex)
        {
            Logger.Debug(ex.Message);
            // Any failure to open or read is logged and reported as an empty string, which the
            // caller treats as a read failure.
            tablename = "";
        }
        finally
        {
            // Closing in finally releases the file even on failure; Close is allowed on a
            // connection that never opened.
            oledbcon.Close();
        }
        return tablename;
    }

    /// <summary>
    /// 读取excel文件数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void UploadExcelBtn_ServerClick(object sender, EventArgs e)
    {
        bool excelFile = false;
        string path = Server.MapPath("../../TempFiles/");
        if (this.ExcelUpload.HasFile)
        {
            // The hidden field receives the full server path before the type check, so it is set
            // even when the extension is rejected.
            this.ExcelFileName.Value = path + ExcelUpload.FileName;
            // The extension is lowercased before it is compared with the list, so .xls and .xlsx
            // in any case match.
            string ext = Path.GetExtension(this.ExcelUpload.FileName).ToLower();
            string[] fileType = {".xls", ".XLS", ".xlsx", "XLSX"};
            for (int i = 0; i < fileType.Length; i++)
            {
                if (ext == fileType[i])
                {
                    excelFile = true;
                    ErrLable.Visible = false;
                }
            }
        }
        else
        {
            ErrLable.Visible = true;
            string nofile = "文件读取失败，请查看文件的权限或该文件设置了只读!";
            this.GetEMLanguageRef(103011, ref nofile, ref nofile);
            ErrLable.Text = nofile;
            return;
        }
        if (excelFile)
        {
            try
            {
                string FileName = path + ExcelUpload.FileName;
                ExcelUpload.PostedFile.SaveAs(FileName);
                string SheetList = GetSheetName(FileName);
                // Splitting an empty result yields one empty element, so a failed GetSheetName
                // hits the empty-name check on the first pass.
                string[] Sheets = SheetList.Split(";".ToCharArray());
                // The list is cleared first so repeated uploads do not pile up sheet names.
                ExcelNameSelect.Items.Clear();
                for (int i = 0; i < Sheets.Length; i++)
                {
                    if (string.IsNullOrEmpty(Sheets[i]))
                    {
                        ErrLable.Visible = true;
                        string errchoose = "文件读取失败，请重新选择!";
                        this.GetEMLanguageRef(103012, ref errchoose, ref errchoose);
                        ErrLable.Text =errchoose;
                        // Returning here leaves sndiv hidden, although names added before the
                        // empty one stay in the list.
                        return;
                    }
                    ExcelNameSelect.Items.Add(Sheets[i]);
                }
                // The sheet selection block is shown only after every name has been added.
                sndiv.Visible = true;
            }
            catch
            {
                ErrLable.Visible = true;
                string errread = "读取失败";
                this.GetEMLanguageRef(103013, ref errread, ref errread);
                ErrLable.Text = errread;
            }
        }
        else
        {
            ErrLable.Visible = true;
            string errtype = "文件类型不对，请重新选择";
            this.GetEMLanguageRef(103014, ref errtype, ref errtype);
            ErrLable.Text = errtype;
        }
    }
}

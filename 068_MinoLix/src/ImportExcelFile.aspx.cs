/*
 * Imports rows from an uploaded Excel workbook into the current module in two postbacks.
 * UploadExcelBtn_ServerClick checks the extension, deletes this session's previous upload and
 * saves the file under a new GUID name in TempFiles. It records that path in
 * Session["ImportExcelFilePath"] and lists the workbook's sheets through GetSheetName.
 * btnSave_Click then reads the chosen sheet with ImportGoodsExcelData when the ImportType
 * parameter is ImportExcelForGoods, otherwise with ImportModExcelData, and either returns the
 * failed rows as a workbook or reports the success count. The upload must come first, since the
 * save step needs both the session path and the hidden file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Javascript;
using System.Data;
using MinoLix.EMData;
using System.Collections;
using System.Data.OleDb;
using System.IO;


public partial class ImportModExcelData_ImportExcelFile : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            LoadLanguageInfo();
        }
        
    }
    //加载多语言
    private void LoadLanguageInfo()
    {
                string temptext = "必须选择一张表！";
                GetEMLanguageRef(103015, ref temptext, ref temptext);
                this.txtremind.Value = temptext;

                temptext = "第一步：请选择要导入的文件";
                GetEMLanguageRef(103016, ref temptext, ref temptext);
                this.labfirsttitle.Text = temptext;

                temptext = "第二步：读取Excel文件";
                GetEMLanguageRef(103017, ref temptext, ref temptext);
                this.labTwoTitle.Text = temptext;

                temptext = "第三步：请选择导入Excel表的名称";
                GetEMLanguageRef(103018, ref temptext, ref temptext);
                this.lablasttitle.Text = temptext;

                temptext = "读取Excel文件";
                GetEMLanguageRef(103019, ref temptext, ref temptext);
                this.UploadExcelBtn.Value = temptext;


    }
    //读取Excel文件
    public string GetSheetName(string excelfilepath)
    {
        string tablename = "";
        OleDbConnection excelconn = new OleDbConnection();
        try
        {
            // The ending alone, compared in lower case, picks the ACE 12.0 provider for .xlsx and
            // Jet 4.0 for anything else.
            if (excelfilepath.ToLower().EndsWith(".xlsx"))
            {
                excelconn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;";
                excelconn.ConnectionString += "Data Source=" + excelfilepath + ";";
                excelconn.ConnectionString += "Extended Properties=\"Excel 12.0 Xml;HDR=Yes\";";
            }
            else
            {
                excelconn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;";
                excelconn.ConnectionString += "Data Source=" + excelfilepath + ";";
                excelconn.ConnectionString += "Extended Properties=Excel 8.0;";
            }

            excelconn.Open();
            // The fourth restriction limits the schema rows to those whose TABLE_TYPE is TABLE.
            DataTable TablesList = excelconn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < TablesList.Rows.Count; i++)
            {
                tablename = tablename + TablesList.Rows[i]["TABLE_NAME"].ToString() + ";";
            }

            // Drops the trailing semicolon; with no rows Substring(0, -1) throws and the catch
            // returns an empty string.
            tablename = tablename.Substring(0, tablename.Length - 1);
        }
        catch (Exception ex)
        {
            Logger.Debug(ex.Message);
            tablename = "";
        }
        finally
        {
            excelconn.Close();
        }

        return tablename;
    }
    //上传
    protected void UploadExcelBtn_ServerClick(object sender, EventArgs e)
    {
        

        // Set only when the lowercased extension equals an entry of AllowExtension.
        Boolean UploadFlag = false;

        string filepath = System.Web.HttpContext.Current.Server.MapPath("../../TempFiles/");
        // With no file, message 103011 is shown and nothing else runs.
        if (ExcelUpload.HasFile)
        {
            string ext = System.IO.Path.GetExtension(ExcelUpload.FileName).ToLower();
            string[] AllowExtension = { ".xls", ".XLS", ".xlsx","XLSX" };
            foreach (string extension in AllowExtension)
            {
                if (ext == extension)
                {
                    UploadFlag = true;
                    this.ErrLable.Visible = false;
                }
            }

        }
        else
        {
            this.ErrLable.Visible = true;
            string temptext = "文件读取失败，请查看文件的权限或该文件设置了只读!";
            GetEMLanguageRef(103011, ref temptext, ref temptext);
            ErrLable.Text = temptext;
            return;
        }


        if (UploadFlag)
        {
            try
            {
                // Removes this session's earlier upload before its path is overwritten, so it is
                // not left behind in TempFiles.
                ClearTempFiles();

                //保存文件
                Guid uid = Guid.NewGuid();
                string sign = uid.ToString();
                // The stored name keeps only .xls or .xlsx, e.g. Report.XLS becomes <guid>.xls and
                // Book.xlsx becomes <guid>.xlsx.
                string newfilename = ExcelUpload.FileName.ToLower().EndsWith("xls") ? (sign + ".xls") : (sign + ".xlsx"); ;
                string impexcelfilepath = filepath + newfilename;
                // Recorded before saving; btnSave_Click and the next ClearTempFiles read the path
                // from here.
                Session["ImportExcelFilePath"] = impexcelfilepath;
                this.ExcelFileName.Value = newfilename;
               
                ExcelUpload.PostedFile.SaveAs(impexcelfilepath);
                string names = GetSheetName(impexcelfilepath);
                // An empty entry, including the single empty string GetSheetName returns on
                // failure, stops the listing and shows message 103012; names already added stay in
                // the list.
                string[] namearr = names.Split(";".ToCharArray());
                this.ExcelNameSelect.Items.Clear();
                for (int i = 0; i < namearr.Length; i++)
                {
                    if (string.IsNullOrEmpty(namearr[i]))
                    {
                        this.ErrLable.Visible = true;
                        string temptext = "文件读取失败，请重新选择!";
                        GetEMLanguageRef(103012, ref temptext, ref temptext);
                        ErrLable.Text = temptext;
                        return;
                    }
                    else
                    {
                        this.ExcelNameSelect.Items.Add(namearr[i]);
                    }
                }

                // The sheet selection section is shown only after every name has been added.
                sndiv.Visible = true;
            }
            catch 
            {
                this.ErrLable.Visible = true;
                string temptext = "读取失败";
                GetEMLanguageRef(103013, ref temptext, ref temptext);
                ErrLable.Text = temptext;
            }
        }
        else
        {
            this.ErrLable.Visible = true;
            string temptext = "文件类型不对，请重新选择";
            GetEMLanguageRef(103014, ref temptext, ref temptext);
            ErrLable.Text = temptext;
        }
    }

    // 清除本会话上次上传的临时文件
    private void ClearTempFiles()
    {
        string previousfile = Session["ImportExcelFilePath"] as string;
        if (!string.IsNullOrEmpty(previousfile))
        {
            // File.Delete raises no error when the file at that path no longer exists.
            System.IO.File.Delete(previousfile);
        }
    }

    //确定
    protected void btnSave_Click(object sender, EventArgs e)
    {
        string excelfilepath = Session["ImportExcelFilePath"] as string;
        // Both the hidden file name and the session path must be set, which requires a completed
        // upload in this session.
        if (string.IsNullOrEmpty(this.ExcelFileName.Value) || string.IsNullOrEmpty(excelfilepath))
        {
            Response.Write("<script>alert('请选择要导入的Excel文件！');</script>");
            return;
        }

        if (this.ExcelNameSelect.SelectedIndex==-1)
        {
            Response.Write("<script>alert('请选择要导入的表！');</script>");
            return;
        }
        string tablename = this.ExcelNameSelect.Items[ExcelNameSelect.SelectedIndex].Text;
     
       
        bool IsImportGoodsExcel= false;
        int failedNum = 0;
        int successNum = 0;
        MemoryStream ms1=new MemoryStream();
        // XmlParam picks the importer; both run DoImport before FailedData, InsertedCount and
        // GetFailedExcelStream are read.
        if (XmlParam.Contains( "ImportType") && XmlParam.GetParamValue("ImportType") == "ImportExcelForGoods")
        {
           IsImportGoodsExcel=true;

           string applicationKey = XmlParam.GetParamValue("ApplicationKey");
           ImportGoodsExcelData impoorter = new ImportGoodsExcelData(EMModuleInfo.FunCode, excelfilepath, tablename, applicationKey, Application);
             impoorter.DoImport();
             failedNum = impoorter.FailedData.Rows.Count;
             successNum = impoorter.InsertedCount;

             // Only when rows failed is ms1 replaced by the failure workbook; otherwise it stays
             // an empty stream.
             if (failedNum != 0)
             {
                 ms1 = (MemoryStream)impoorter.GetFailedExcelStream(false);
             }            
        }
        else
        {
             ImportModExcelData newimporter = new ImportModExcelData(EMModuleInfo.FunCode, excelfilepath, tablename);
             newimporter.DoImport();
             failedNum = newimporter.FailedData.Rows.Count;
             successNum = newimporter.InsertedCount;

             if (failedNum != 0)
             {
                 ms1 = (MemoryStream)newimporter.GetFailedExcelStream(false);
             }
        }

       

       // Any imported row leads to the success alert even if other rows failed, e.g. 8 inserted
       // and 2 failed shows 8 and sends no failure file.
       if(successNum == 0)
        {

            ms1.Position = 0;
            Response.Clear();
            Response.AddHeader("Content-Disposition", "attachment;filename=ImportFailedData.xls");
            Response.AddHeader("Content-Length", ms1.Length.ToString());
            Response.ContentType = "application/excel";
            Response.BinaryWrite(ms1.ToArray());
            Response.End();
            ms1.Close();
        }
        else
        {
            Response.Write(string.Format("<script>alert('成功导入{0}条数据！');</script>",successNum));
            if(IsImportGoodsExcel)
            {
                // Only the goods import calls the opener's AfterImportExcel and closes the window.
                ScriptManager.RegisterStartupScript(this, typeof(string),
                   "refershGrid", "window.opener.AfterImportExcel();window.close();", true);
            }
            
        }


        ms1.Dispose();
    }
}

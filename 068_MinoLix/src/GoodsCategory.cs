/*
 * Imports goods detail rows from an Excel sheet into a detail grid's data set, renaming columns
 * through a field map kept for each module. The constructor that takes parameters loads the map
 * for the given GNID and prepares the detail-grid operator. DoImport then checks the file, loads
 * the existing detail data, reads the sheet over OLE DB, copies each row into a new detail row and
 * deletes the source file. Rows that throw while being copied are collected in FailedData with an
 * error message, and FailedExcelStream can render that table as an xls or xlsx workbook.
 * WorkFlowHandleParameter is a separate holder of workflow handling values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Web;
using System.IO;

    /// <summary>
    ///WorkFlowHandleParameter <br />
    /// 工作流处理参数
    /// </summary>
    public class WorkFlowHandleParameter
    {
        private string _UserID;
        /// <summary>
        ///UserID <br />
        /// 当前处理人ID
        /// </summary>
        public string UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                _UserID = value;
            }
        }

        private string _PostId;
        /// <summary>
        ///PostId <br />
        /// 当前处理人工作
        /// </summary>
        public string PostId
        {
            get
            {
                return _PostId;
            }
            set
            {
                _PostId = value;
            }
        }

        private int _GNID;
        /// <summary>
        ///GNID <br />
        /// 模块GNID
        /// </summary>
        public int GNID
        {
            get
            {
                return _GNID;
            }
            set
            {
                _GNID = value;
            }
        }

        private string _PKInfo;
        /// <summary>
        ///PKInfo <br />
        /// 单据主键,多个单据以分号分隔
        /// </summary>
        public string PKInfo
        {
            get
            {
                return _PKInfo;
            }
            set
            {
                _PKInfo = value;
            }
        }

        private string _PrincipalID;
        /// <summary>
        ///PrincipalID <br />
        /// 单据制单人ID
        /// </summary>
        public string PrincipalID
        {
            get
            {
                return _PrincipalID;
            }
            set
            {
                _PrincipalID = value;
            }
        }

        private bool _AheadFinishWF;
        /// <summary>
        ///AheadFinishWF <br />
        /// 是否提前结束
        /// </summary>
        public bool AheadFinishWF
        {
            get
            {
                return _AheadFinishWF;
            }
            set
            {
                _AheadFinishWF = value;
            }
        }

        /// <summary>
        ///WorkFlowHandleParameter <br />
        /// 构造方法
        /// </summary>
        public WorkFlowHandleParameter() { }
    }


    /// <summary>
    /// 从Excel导入商品明细数据
    /// </summary>
    public class ImportGoodsExcelData
    {
        /// <summary>
        /// 数据源文件的名称
        /// </summary>
        private string FileName;
        /// <summary>
        /// excel表名
        /// </summary>
        private string SheetName;
        /// <summary>
        /// 目标模块的GNID
        /// </summary>
        private int GNID;

        

        /// <summary>
        /// Keyed by SourceFieldName with DestFieldName as the value. GetDBFiledName looks up Excel
        /// column names among these keys.
        /// </summary>
        private Dictionary<string, string> columnsMapDic;//保存映射关系

        /// <summary>
        /// Supplies the existing detail data that imported rows are appended to, and is configured
        /// only by the constructor that takes parameters.
        /// </summary>
        private MinoLix.DetailDataVindication.EMDetailGridOperator DetailVindicator;
        
        /// <summary>
        /// Created only by the constructor that takes parameters, like FileName and
        /// DetailVindicator.
        /// </summary>
        private ImportModExcelDataDAO dao;

        /// <summary>
        /// 插入错误的数据
        /// </summary>
        private DataTable failedData;
        /// <summary>
        /// Holds the sheet's columns plus a trailing 错误信息 column with the exception message, and is
        /// rebuilt by each DoImport call.
        /// </summary>
        public DataTable FailedData
        {
            get
            {
                return failedData;
            }
            set
            {
                failedData = value;
            }
        }


        /// <summary>
        /// 成功插入的数量
        /// </summary>
        private int insertedCount;
        /// <summary>
        /// DoImport adds one for each row it appends and never resets it, so repeated imports on
        /// one instance accumulate.
        /// </summary>
        public int InsertedCount
        {
            get
            {
                return insertedCount;
            }
            set
            {
                insertedCount = value;
            }
        }


        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ImportGoodsExcelData()
        {
            // Only the map is created here, so FileName, dao and DetailVindicator stay null and
            // DoImport cannot run on an instance built this way.
            columnsMapDic = new Dictionary<string, string>();
        }

       

        /// <summary>
        /// 根据excel文件、工作表名和字段映射填充
        /// </summary>
        /// <param name="gnid">目标模块的GNID</param>
        /// <param name="excelFilePath">excel文件路径</param>
        /// <param name="sheetName">excel表名</param>
        /// <param name="strApplictionKey">application在缓存中存储的key</param>
        /// <param name="Application">系统缓存对象</param>
        public ImportGoodsExcelData(int gnid, string excelFilePath, string sheetName, string strApplictionKey, System.Web.HttpApplicationState Application)
        {
            columnsMapDic = new Dictionary<string, string>();
            this.GNID = gnid;
            this.FileName = excelFilePath;
            this.SheetName = sheetName;
            this.dao = new ImportModExcelDataDAO();
            // Uses dao, so it must stay after the DAO is created.
            GetMapImportGoodsExcelDic(gnid);

            this.DetailVindicator = new MinoLix.DetailDataVindication.EMDetailGridOperator();
            this.DetailVindicator.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
            this.DetailVindicator.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
            this.DetailVindicator.ApplicationKey = strApplictionKey;

        }

        private void GetMapImportGoodsExcelDic(int gnid)
        {
            DataSet ds = dao.GetMapImportGoodsExcelDic(gnid);
            // With no data set or no rows the map stays empty, and every Excel column name is used
            // unchanged as the detail column name.
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                // Only the first row's config is read, and a DBNull value is treated like an empty
                // string, which leaves the map empty.
                string strFieldMapConfigXml = ds.Tables[0].Rows[0]["FieldMapConfigXml"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["FieldMapConfigXml"].ToString();
                if (!string.IsNullOrEmpty(strFieldMapConfigXml))
                {
                    XmlDocument oDoc = MinoLix.Util.Xml.XmlOperator.Load(strFieldMapConfigXml);

                    // Treats the document's second top-level node as the container of mapping
                    // entries, so a document with a single top-level node makes this line throw.
                    foreach (XmlNode child in oDoc.ChildNodes[1].ChildNodes)
                    {
                        String t_strGNColumns = child.InnerXml;
                        // An entry's inner XML can hold several sibling elements, so it is wrapped
                        // in one root to form a loadable document before SourceFieldName and
                        // DestFieldName are read.
                        t_strGNColumns = "<root>" + t_strGNColumns + "</root>";
                        XmlDocument child_doc = MinoLix.Util.Xml.XmlOperator.Load(t_strGNColumns);
                        string sourcefield = MinoLix.Util.Xml.XmlOperator.GetInnerText(child_doc, "SourceFieldName");
                        string destfield = MinoLix.Util.Xml.XmlOperator.GetInnerText(child_doc, "DestFieldName");

                        // A repeated SourceFieldName makes Add throw, which aborts the constructor.
                        columnsMapDic.Add(sourcefield, destfield);
                    }
                }
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        public void DoImport()
        {
            //参数验证
            this.Validate();
            // Rows from the sheet are appended in memory to the first table of this data set.
            DataSet oHistorDetailDataSet = DetailVindicator.LoadHistoryDetailGridData();

            DataTable dtData = GetExcelData();

            // Clone copies the sheet's columns but no rows, so failed rows can later be imported
            // with their original values next to the error message column.
            this.FailedData = dtData.Clone();
            FailedData.Columns.Add("错误信息");

            if (dtData.Rows.Count > 0)
            {
                foreach (DataRow dr in dtData.Rows)
                {
                    //向表体的DataSet中增加一行数据，该行根据ColumnsMapping的映射关系来填充
                    Dictionary<string, object> tempDic = new Dictionary<string, object>();
                    // Null cells are skipped, so a detail column whose cell is empty keeps the new
                    // row's default value.
                    foreach (DataColumn dc in dtData.Columns)
                    {
                        if (dr[dc] != DBNull.Value)
                        {
                            // Two Excel columns that map to the same detail name make Add throw
                            // here, outside the try below, which ends DoImport instead of
                            // recording a failed row and also skips the file deletion.
                            tempDic.Add(GetDBFiledName(dc.ColumnName), dr[dc]);
                        }
                    }

                    try
                    {
                        DataRow newDetailDataRow = oHistorDetailDataSet.Tables[0].NewRow();
                        bool HaveDetailGUID = false;
                        bool DetailGUIDEnable = false;
                        // Only columns present both in the detail table and in the mapped row are
                        // copied, and mapped names with no matching detail column are dropped
                        // silently.
                        foreach (DataColumn col1 in oHistorDetailDataSet.Tables[0].Columns)
                        {
                            if (col1.ColumnName == "DetailGUID")
                            {
                                DetailGUIDEnable = true;
                            }
                            if (tempDic.ContainsKey(col1.ColumnName))
                            {
                                if (col1.ColumnName == "DetailGUID")
                                {
                                    HaveDetailGUID = true;
                                }
                                newDetailDataRow[col1.ColumnName] = tempDic[col1.ColumnName];
                            }
                        }
                        // If the detail table has a DetailGUID column and the sheet gave none, a
                        // new GUID string fills it; a supplied value is kept, and a table without
                        // that column gets nothing.
                        if (HaveDetailGUID == false)
                        {
                            if (DetailGUIDEnable)
                            {
                                newDetailDataRow["DetailGUID"] = Guid.NewGuid().ToString();
                            }
                        }

                        oHistorDetailDataSet.Tables[0].Rows.Add(newDetailDataRow);
                        this.InsertedCount += 1;
                    }
                    catch (Exception ex)
                    {
                        // Any exception while building or adding the row, such as a value that
                        // does not fit the column type, puts the original sheet row into
                        // FailedData, and the message goes into the last column of that newly
                        // imported row.
                        this.FailedData.ImportRow(dr);
                        FailedData.Rows[FailedData.Rows.Count - 1]["错误信息"] = ex.Message;
                        continue;
                    }
                }
            }


            // The uploaded file is removed only when the loop completes, so an exception from
            // Validate, from loading the detail data or from reading the sheet leaves it on disk.
            DeleteFile();
        }
        
        //得到数据库列名（字段的映射关系的替换）
        private string GetDBFiledName(string strExcelFieldName)
        {
            // Falls back to the Excel name when no mapping exists: with a map entry
            // Code→GoodsCode, column Code becomes GoodsCode while an unmapped column Qty stays
            // Qty.
            string strDBFieldName = strExcelFieldName;

            if (this.columnsMapDic.ContainsKey(strExcelFieldName))
            {
                strDBFieldName = this.columnsMapDic[strExcelFieldName];
            }
            return strDBFieldName;
        }

        /// <summary>
        /// 得到导入失败数据的流
        /// </summary>
        /// <param name="is2007Excel">是否是07版的excel</param>
        /// <returns></returns>
        public Stream GetFailedExcelStream(bool is2007Excel)
        {
            return FailedExcelStream(is2007Excel, this.FailedData);
        }

        /// <summary>
        /// 得导入失败数据的流
        /// </summary>
        /// <param name="is2007Excel">是否是07版的excel</param>
        /// <param name="FailedDataTab">需要到处的数据集</param>
        /// <returns></returns>
        public Stream FailedExcelStream(bool is2007Excel, DataTable FailedDataTab)
        {
            // The workbook starts with one sheet, where row 1 carries the column names in the
            // header format and the data follows from row 2.
            FlexCel.Core.ExcelFile xls = new FlexCel.XlsAdapter.XlsFile(true); xls.NewFile(1);

            //格式化表头

            FlexCel.Core.TFlxFormat defaultFormat = xls.GetDefaultFormat;
            defaultFormat.FillPattern.Pattern = FlexCel.Core.TFlxPatternStyle.Solid;
            defaultFormat.FillPattern.BgColor = System.Drawing.Color.White;
            defaultFormat.FillPattern.FgColor = System.Drawing.Color.FromArgb(111, 111, 111);
            defaultFormat.HAlignment = FlexCel.Core.THFlxAlignment.center;
            defaultFormat.Borders.Left.Style = FlexCel.Core.TFlxBorderStyle.Thin;
            defaultFormat.Borders.Left.Color = System.Drawing.Color.LightGray;
            defaultFormat.Font.Name = "Times New Roman";
            defaultFormat.Font.Color = System.Drawing.Color.White;
            // The header format is the default format with a solid gray fill, white centered text
            // and a thin left border, registered once so every header cell reuses its index.
            int titleformat = xls.AddFormat(defaultFormat);

            for (int coli = 0; coli < FailedDataTab.Columns.Count; coli++)
            {
                xls.SetCellValue(1, coli + 1, FailedDataTab.Columns[coli].ColumnName, titleformat);
            }
            for (int rowi= 0; rowi < FailedDataTab.Rows.Count; rowi++)
            {
                for (int colj= 0; colj < FailedDataTab.Columns.Count; colj++)
                {
                    // Every cell is written as its ToString text, so numbers and dates are stored
                    // as strings, and a DBNull cell becomes an empty string.
                    xls.SetCellValue(rowi + 2, colj + 1, FailedDataTab.Rows[rowi][colj].ToString());
                    // Columns are autofitted once, while the last row is written, so widths
                    // account for all the data; with 3 rows this happens at rowi 2, which is sheet
                    // row 4, and with no rows no column is autofitted.
                    if (rowi == FailedDataTab.Rows.Count - 1)
                    {
                        xls.AutofitCol(colj + 1, false, 1f);
                    }
                }
            }

            System.IO.MemoryStream stream = new MemoryStream();
            // is2007Excel selects xlsx over the older xls format, and the stream is handed to the
            // caller.
            xls.Save(stream, is2007Excel ? FlexCel.Core.TFileFormats.Xlsx : FlexCel.Core.TFileFormats.Xls);
            return stream;
        }

        /// <summary>
        /// 验证
        /// </summary>
        private void Validate()
        {
            // Only existence is checked here, while the extension is checked later when the
            // connection is built.
            if (!System.IO.File.Exists(this.FileName))
            {
                throw new ArgumentException("文件不存在！", "excelFilePath");
            }
        }
        /// <summary>
        /// 读取excel工作表数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetExcelData()
        {

            DataTable dt = new DataTable("Table");
            var connECT = GetOleConnection();
            connECT.Open();


            // A null sheet name becomes empty and every ] is removed, so the name cannot end the
            // bracketed identifier early; sheet Sheet1$ gives Select * From [Sheet1$].
            System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand("Select * From [" + (this.SheetName ?? "").Replace("]", "") + "]", connECT);
            System.Data.OleDb.OleDbDataAdapter myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(myCommand);
            // Fill reads every row of the sheet into memory before any of them is imported.
            myDataAdapter.Fill(dt);
            connECT.Close();

            return dt;
        }

        private System.Data.OleDb.OleDbConnection GetOleConnection()
        {
            System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection();

            // The extension test ignores case; .xlsx uses the ACE 12.0 provider with HDR=Yes, so
            // the first sheet row supplies the column names matched against the field map.
            if (FileName.ToLower().EndsWith(".xlsx"))
            {
                connection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;";
                connection.ConnectionString = connection.ConnectionString + "Data Source=" + this.FileName + ";";
                connection.ConnectionString += "Extended Properties=\"Excel 12.0 Xml;HDR=Yes\";";
            }
            else if (FileName.ToLower().EndsWith(".xls"))
            {
                // .xls uses the Jet 4.0 provider with Excel 8.0 and leaves the header setting at
                // the provider default.
                connection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;";
                connection.ConnectionString = connection.ConnectionString + "Data Source=" + this.FileName + ";";
                connection.ConnectionString += "Extended Properties=Excel 8.0;";
            }
            else
            {
                // Any other extension is rejected before a connection is opened.
                throw new ArgumentException("文件不是Excel文件！");
            }
            return connection;
        }

        private void DeleteFile()
        {
            // Called only at the end of DoImport, after the sheet has been read and its connection
            // closed.
            File.Delete(this.FileName);
        }
    }

/*
 * Builds an A4 approval-form PDF for one record of a module and returns it as a byte array. The
 * caller sets GNID, SourceID and ApproveDS, then calls CreatExamineAndApprovePDF. That method
 * loads the global page settings, the company info and the module's layout configuration through
 * WFPDFCreatorDAL, and loads the master record and any detail records. It then writes a title with
 * top tables, the approval history and an optional print time. The class registers itself as the
 * writer's page-event handler, so a header and footer are drawn on each page from XML kept in
 * GlobalConfigDS. Text in the layout can carry @MasterRecord[...], @DetailRecord[...], @corp[...]
 * and @page[...] placeholders, which are replaced with values from the loaded datasets.
 */
using System;
using MinoLix.DA.WFFDFDAL;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.Util.DS;
using System.Text.RegularExpressions;

namespace MinoLix.Biz.WFPDFCreator
{
    /// <summary>
    /// Derives from PdfPageEventHelper so an instance can be assigned to PdfWriter.PageEvent. All
    /// state lives in instance fields that each generation run overwrites, so one instance holds
    /// the data of one document at a time.
    /// </summary>
    public class WFPDFCreator : PdfPageEventHelper
    {
        /// <summary>
        /// These three flags are overwritten from GlobalConfigDS inside CreatExamineAndApprovePDF,
        /// so a value set by a caller beforehand does not survive into the output.
        /// </summary>
        private bool _boolPageHeader;
        private bool _boolPageFooter;
        private bool _boolPrintTime;
        /// <summary>
        /// Supplies the rows of the approval-history section. This class never loads it, so it has
        /// to be assigned before generation.
        /// </summary>
        private DataSet _ApproveDS;

        /// <summary>
        /// Only row 0 is read. It holds the Show* flags and the header and footer XML columns that
        /// OnPageChange uses on every page.
        /// </summary>
        private DataSet _GlobalConfigDS;
        private DataSet _CompanyInfoDS;
        /// <summary>
        /// Module number that selects the layout configuration, the module list row and its detail
        /// modules.
        /// </summary>
        private int _GNID;
        /// <summary>
        /// Key value of the master record. It is passed unchanged to the DAL for the master lookup
        /// and for each detail lookup.
        /// </summary>
        private object _SourceID;


        /// <summary>
        /// Per-module report layout. Only row 0 is used, for the Title, TopPartTable and
        /// TopPartTableConfig XML columns.
        /// </summary>
        private DataSet DeatilConfigDS;
        /// <summary>
        /// 功能模块的主表记录
        /// </summary>
        private DataSet MasterRecordDS;
        /// <summary>
        /// 功能模块的从表记录
        /// </summary>
        private DataSet[] DetailRecordDS;

        /// <summary>
        /// Read by OnPageChange at each page start. CreatExamineAndApprovePDF resets it from the
        /// ShowHeader setting.
        /// </summary>
        public bool boolPageHeader
        {
            get
            {
                return _boolPageHeader;
            }
            set
            {
                _boolPageHeader = value;
            }
        }
        /// <summary>
        /// Read by OnPageChange at each page end. CreatExamineAndApprovePDF resets it from
        /// ShowFooter.
        /// </summary>
        public bool boolPageFooter
        {
            get
            {
                return _boolPageFooter;
            }
            set
            {
                _boolPageFooter = value;
            }
        }
        /// <summary>
        /// Decides in CreatPDFReportFoot whether the print-time line is written. It is reset from
        /// ShowPrintTime.
        /// </summary>
        public bool boolPrintTime
        {
            get
            {
                return _boolPrintTime;
            }
            set
            {
                _boolPrintTime = value;
            }
        }
        /// <summary>
        /// When DataSetUtil.IsNullOrEmpty reports this as empty, CreatPDFReport adds nothing, not
        /// even the history title.
        /// </summary>
        public DataSet ApproveDS
        {
            get
            {
                return _ApproveDS;
            }
            set
            {
                _ApproveDS = value;
            }

        }
        public DataSet GlobalConfigDS
        {
            get
            {
                return _GlobalConfigDS;
            }
            set
            {
                _GlobalConfigDS = value;
            }
        }
        public DataSet CompanyInfoDS
        {
            get
            {
                return _CompanyInfoDS;
            }
            set
            {
                _CompanyInfoDS = value;
            }
        }
        /// <summary>
        /// Must be set before CreatExamineAndApprovePDF. An unknown number surfaces as an
        /// exception, which the method turns into a false return.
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
        /// <summary>
        /// Typed as object so any key type the DAL accepts can pass through.
        /// </summary>
        public object SourceID
        {
            get
            {
                return _SourceID;
            }
            set
            {
                _SourceID = value;
            }
        }
        /// <summary>
        /// Returns true with the PDF bytes in byts and an empty ErrMsg. On any exception it logs
        /// the error, returns false, sets byts to null and puts the full exception text into
        /// ErrMsg. Loading happens first because placeholders in the title and tables are resolved
        /// while the body is written. The page events also read the settings as soon as the first
        /// page starts.
        /// </summary>
        public bool CreatExamineAndApprovePDF(out byte[] byts,out string ErrMsg)
        {
            bool blnSuccess = false;
            ErrMsg = "";
            try
            {

                WFPDFCreatorDAL objMasterAndDetailConfig = new WFPDFCreatorDAL();              
                GlobalConfigDS = objMasterAndDetailConfig.getAppointTableDS("EMWFApprovePDFReportorGlobalConfig", "1", 1);
                CompanyInfoDS = objMasterAndDetailConfig.getAppointTableDS("公司信息表", "1", 1);

                //取出审签PDF报表的配置
                DeatilConfigDS = objMasterAndDetailConfig.getAppointTableDS("EMWFApprovePDFReportorDetailConfig", "GNID", GNID);
                // Fills MasterRecordDS and DetailRecordDS. It must run before any content is
                // added, since getRealStringForPDF reads those fields.
                GetMasterAndDetailRecordDS(GNID, SourceID);

                // bool.Parse accepts only true or false, in any letter case. Any other value,
                // including an empty cell, throws, and the catch turns that into a false return.
                boolPageFooter = bool.Parse(this.GlobalConfigDS.Tables[0].Rows[0]["ShowFooter"].ToString().ToLower());
                boolPageHeader = bool.Parse(this.GlobalConfigDS.Tables[0].Rows[0]["ShowHeader"].ToString().ToLower());
                boolPrintTime = bool.Parse(this.GlobalConfigDS.Tables[0].Rows[0]["ShowPrintTime"].ToString().ToLower());

                // Margins in points are left 20, right 33, top 70 and bottom 50. OnPageChange
                // writes the footer table at the 50-point bottom margin.
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 20, 33, 70, 50);
                MemoryStream ms = new MemoryStream();
                PdfWriter writer = PdfWriter.GetInstance(doc,ms);
                // From here on, iTextSharp calls OnStartPage and OnEndPage for every page. Those
                // handlers read GlobalConfigDS and the flags, so both must be set before doc.Open.
                writer.PageEvent = this;
                // Keeps doc.Close from closing ms. The method then copies the bytes and closes the
                // stream itself.
                writer.CloseStream = false;
                doc.Open();
                //添加表头
                CreatPDFReportHead(doc);
                //添加表体
                CreatPDFReport(doc);
                //添加表尾
                CreatPDFReportFoot(doc);

                doc.Close();

                // Copied only after doc.Close, which finishes writing the PDF into ms.
                byts=ms.ToArray();
                ms.Close();
                ms.Dispose();              

                blnSuccess = true;
            }
            catch (Exception e)
            {
                // Every failure ends here, including configuration errors thrown by the helper
                // methods, so callers see them only through the return value and ErrMsg.
                NLog.LogManager.GetCurrentClassLogger().Error(e);
                ErrMsg = e.ToString();
                byts = null; 
            }

            return blnSuccess;


        }

        /// <summary>
        /// Finds the module's data view and key column, loads the master record, then loads one
        /// dataset per detail module. With no detail modules, DetailRecordDS becomes an empty
        /// array.
        /// </summary>
        private void GetMasterAndDetailRecordDS(int GNID, object SourceID)
        {
            WFPDFCreatorDAL dalObj = new WFPDFCreatorDAL();

            DataSet masterTableName = new DataSet();
            DataSet DetailTableGNIDDS = new DataSet();

            // Rows of EMSysModuleDetailConfig list the detail modules belonging to this master
            // module. Their presence chooses between the two branches below.
            DetailTableGNIDDS = dalObj.getAppointTableDS("EMSysModuleDetailConfig", "MasterTableGNID", GNID);

            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(DetailTableGNIDDS))
            {
                DataRowCollection ParaRowCollection = DetailTableGNIDDS.Tables[0].Rows;
                int rowNo = ParaRowCollection.Count;
                int[] iGnId = new int[rowNo];

                for (int i = 0; i < rowNo; i++)
                {
                    // int.Parse throws on a blank or non-numeric DetailTableGNID, which aborts the
                    // whole generation.
                    iGnId[i] = int.Parse(ParaRowCollection[i]["DetailTableGNID"].ToString());
                }

                // The module-list rows for the detail ids and the master id come back together.
                // Each one is picked out below by filtering on 功能编号.
                masterTableName = dalObj.getSysModuleListDS(iGnId, GNID);

                // The filter is built by concatenating the number, e.g. "功能编号=12". If no row
                // matches, indexing [0] on the empty result throws.
                string MasterTableName = masterTableName.Tables[0].Select("功能编号=" + GNID)[0]["数据视图名称"].ToString();
                string keyColumnName = masterTableName.Tables[0].Select("功能编号=" + GNID)[0]["关键字段名称"].ToString();

                this.MasterRecordDS = dalObj.getAppointTableDS(MasterTableName, keyColumnName, SourceID);

                // One slot per detail config row, in the same order as iGnId. getRealStringForPDF
                // searches them in this order.
                DetailRecordDS = new DataSet[rowNo];

                for (int i = 0; i < rowNo; i++)
                {

                    // Each pass looks up the detail module's view by its own GNID in iGnId, and the
                    // detail record is read by the master's key column and SourceID.
                    string DetailTableName = masterTableName.Tables[0].Select("功能编号=" + iGnId[i])[0]["数据视图名称"].ToString();
                    DetailRecordDS[i] = dalObj.getAppointTableDS(DetailTableName, keyColumnName, SourceID);

                }
            }
            else
            {
                // No detail modules, so the master module row is read directly from SysModuleList.
                // Here an empty result is reported with its own message.
                masterTableName = dalObj.getAppointTableDS("SysModuleList", "功能编号", GNID);
                if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(masterTableName))
                {
                    throw new Exception("输入的模块的功能编号无效！");
                }

                string MasterTableName = masterTableName.Tables[0].Select("功能编号=" + GNID)[0]["数据视图名称"].ToString();
                string keyColumnName = masterTableName.Tables[0].Select("功能编号=" + GNID)[0]["关键字段名称"].ToString();
                this.MasterRecordDS = dalObj.getAppointTableDS(MasterTableName, keyColumnName, SourceID);
                // The empty array makes any @DetailRecord[...] placeholder throw "no detail table"
                // in getRealStringForPDF.
                this.DetailRecordDS = new DataSet[0];
            }


        }

        /// <summary>
        /// 取得组合后的值
        /// </summary>
        /// <param name="StrContent"></param>
        /// <returns></returns>
        private string getRealStringForPDF(string StrContent)
        {
            // Resolves one placeholder and returns its value in place of the whole input, so any
            // text around the placeholder is dropped. Input without a placeholder comes back
            // unchanged. For example "Code:@MasterRecord[Code]" returns just the Code value of the
            // first master row.
            string strRealconent = StrContent;
            // The greedy capture runs to the last ']' in the text. "@MasterRecord[A]x]" therefore
            // captures "A]x", a name that will not match any column.
            Regex master = new Regex(@"@MasterRecord\[(.*)?\]");
            Match masterGroup = master.Match(StrContent);
            Regex Detail = new Regex(@"@DetailRecord\[(.*)?\]");
            Match DetailGroup = Detail.Match(StrContent);

            // A master placeholder wins when both patterns match. Only row 0 of the master table
            // is read, so an empty master table fails at Rows[0].
            if (masterGroup.Success)
            {
                //主表
                string MasterStrPara = masterGroup.Groups[1].ToString();
                
                // An unknown master column throws with the column name in the message.
                if (this.MasterRecordDS.Tables[0].Columns.Contains(MasterStrPara))
                {
                    string type = this.MasterRecordDS.Tables[0].Columns[MasterStrPara].DataType.Name.ToLower();
                    // DataType.Name of a DateTime column lowercases to "datetime". Such values are
                    // shown to the minute as yyyy-MM-dd HH:mm, dropping seconds, and DBNull or
                    // empty values become "".
                    if (type == "datetime")
                    {
                        if (MasterRecordDS.Tables[0].Rows[0][MasterStrPara] == DBNull.Value || MasterRecordDS.Tables[0].Rows[0][MasterStrPara].ToString() == "")
                        {
                            strRealconent = "";
                        }
                        else
                        {

                            DateTime date = Convert.ToDateTime(MasterRecordDS.Tables[0].Rows[0][MasterStrPara]);
                            strRealconent=date.ToString("yyyy-MM-dd HH:mm");
                            
                        }
                    }
                    else
                    {
                        strRealconent = this.MasterRecordDS.Tables[0].Rows[0][MasterStrPara].ToString();
                    }
                }
                else
                {
                    throw new Exception(MasterStrPara  + "在主表中不存在该字段！");
                }

            }
            else if (DetailGroup.Success)
            {
                //从表
                string DetailStrPara = DetailGroup.Groups[1].ToString();

                // Covers both the null case and the empty array set when the module has no detail
                // tables.
                if (DetailRecordDS == null || this.DetailRecordDS.Length == 0)
                {
                    throw new Exception("报表配置错误，该功能没有从表");
                }

                // The first detail dataset that has the column decides the result from its row 0.
                // If that dataset has no rows, or no dataset has the column, the loop ends and the
                // input text is returned unchanged.
                for (int i = 0; i < this.DetailRecordDS.Length; i++)
                {
                    if (this.DetailRecordDS[i].Tables[0].Columns.Contains(DetailStrPara))
                    {
                        if (DataSetUtil.IsEmptyRows(DetailRecordDS[i]))
                        {
                            break;
                        }
                        // Same datetime formatting as the master branch.
                        string type = this.DetailRecordDS[i].Tables[0].Columns[DetailStrPara].DataType.Name.ToLower();
                        if (type == "datetime")
                        {
                            if (DetailRecordDS[i].Tables[0].Rows[0][DetailStrPara] == DBNull.Value || DetailRecordDS[i].Tables[0].Rows[0][DetailStrPara].ToString() == "")
                            {
                                strRealconent = "";
                                break;
                            }
                            else
                            {
                                strRealconent = Convert.ToDateTime(DetailRecordDS[i].Tables[0].Rows[0][DetailStrPara]).ToString("yyyy-MM-dd HH:mm");
                                break;
                            }
                        }
                        else
                        {
                            strRealconent = this.DetailRecordDS[i].Tables[0].Rows[0][DetailStrPara].ToString();
                            break;
                        }

                    }
                }               

            }


            return strRealconent;
        }

        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="doc"></param>
        private void CreatPDFReportHead(iTextSharp.text.Document doc)
        {
            // The font is loaded through GetFontPath, which throws if the font file is absent.
            // That happens even when no config row exists.
            BaseFont bfComic = BaseFont.CreateFont(this.GetFontPath("宋体"), BaseFont.IDENTITY_H, false);
            Font fontComic = new Font(bfComic, 12, Font.BOLD | Font.UNDERLINE);
            Font fontComic1 = new Font(bfComic, 9);
            //添加模块首行表头
            if (DataSetUtil.IsEmptyRows(DeatilConfigDS))
            {
                return;
            }
            // The Title column holds XML with titleLeft, titleCenter and titleRight elements. Each
            // element is resolved on its own.
            string Titlexml = DeatilConfigDS.Tables[0].Rows[0]["Title"].ToString();
            XmlDocument xmlDoc = XmlOperator.Load(Titlexml);
            string titleLeft = XmlOperator.GetInnerText(xmlDoc, "titleLeft");
            string titleCenter = XmlOperator.GetInnerText(xmlDoc, "titleCenter");
            string titleRight = XmlOperator.GetInnerText(xmlDoc, "titleRight");
            titleLeft = getRealStringForPDF(titleLeft);
            titleCenter = getRealStringForPDF(titleCenter);
            titleRight = getRealStringForPDF(titleRight);
            // The three resolved parts are joined with nothing between them into one centred,
            // bold, underlined 12-point line.
            string FormHeader = titleLeft + titleCenter + titleRight;



            Paragraph p = new Paragraph(FormHeader, fontComic);
            p.Alignment = Element.ALIGN_CENTER;
            doc.Add(p);
            // Two blank paragraphs act as vertical space between the title and the first table.
            doc.Add(new Paragraph(" "));
            doc.Add(new Paragraph(" "));

            //添加模块表头
            string COnfigTableXml = DeatilConfigDS.Tables[0].Rows[0]["TopPartTable"].ToString();
            XmlDocument ConfigTableXmDoc = new XmlDocument();
            ConfigTableXmDoc = XmlOperator.Load(COnfigTableXml);
            string COnfigTableDataXml = DeatilConfigDS.Tables[0].Rows[0]["TopPartTableConfig"].ToString();
            XmlDocument ConfigTableDataDoc = new XmlDocument();
            ConfigTableDataDoc=XmlOperator.Load(COnfigTableDataXml);

            XmlNodeList COnfigTablelist = ConfigTableXmDoc.SelectNodes("//root/table");
            XmlNodeList COnfigTableData = ConfigTableDataDoc.SelectNodes("//root/table");
            // Each content table needs exactly one style table, otherwise generation stops with an
            // error.
            if (COnfigTablelist.Count != COnfigTableData.Count)
            {
                throw new Exception("表头配置不正确请检查！");
            }

            if (COnfigTablelist.Count > 0)
            {
                for (int i = 0; i < COnfigTablelist.Count; i++)
                {

                    bool controlCellBorder = false;
                    float cellBorderTop = 0; //顶边框
                    float cellBorderBottom = 0; //底边框
                    float cellBorderLeft = 0; //左边框
                    float cellBorderRight = 0; //右边框
                    XmlDocument xmlDoc2 = XmlOperator.Load(COnfigTableData[i].OuterXml);
                    // When this is false, the border locals stay at 0, but CreatTable then leaves
                    // iTextSharp's default borders in place.
                    controlCellBorder = bool.Parse(XmlOperator.GetInnerText(xmlDoc2, "controlCellBorder"));                  
                    // Every top table has four columns with widths in the ratio 120:90:145:160.
                    // Each content row has to fill all four.
                    PdfPTable table = new PdfPTable(4);
                    float[] headerwidths ={ 120, 90, 145, 160 };
                    table.SetTotalWidth(headerwidths);

                    // cellAlign and the border widths persist across rows. A row whose style has
                    // no td elements reuses the previous cell's alignment and borders, starting
                    // from centre (1).
                    int cellAlign = 1;
                    for (int j = 0; j < COnfigTablelist[i].ChildNodes.Count; j++)
                    {
                        // The number of child nodes of a content row chooses its layout: one cell
                        // spanning 4 columns, two cells spanning 1 and 3, or otherwise four single
                        // cells.
                        int cout = COnfigTablelist[i].ChildNodes[j].ChildNodes.Count;

                        switch (cout)
                        {
                            case 1:
                                // The style for content row j is child j+1 of the style table's
                                // root, so that root's first child is not a row style.
                                string cellstyle1 = xmlDoc2.ChildNodes[0].ChildNodes[j + 1].OuterXml;
                                XmlDocument xmlDoccell1 = XmlOperator.Load(cellstyle1);
                                XmlNodeList CellstyleList1 = xmlDoccell1.SelectNodes("//tr/td");
                                if (CellstyleList1.Count > 0)
                                {
                                    if (controlCellBorder)
                                    {
                                        xmlDoccell1 = XmlOperator.Load(CellstyleList1[0].OuterXml);
                                        cellBorderTop = float.Parse(XmlOperator.GetInnerText(xmlDoccell1, "cellBorderTop"));
                                        cellBorderBottom = float.Parse(XmlOperator.GetInnerText(xmlDoccell1, "cellBorderBottom"));
                                        cellBorderLeft = float.Parse(XmlOperator.GetInnerText(xmlDoccell1, "cellBorderLeft"));
                                        cellBorderRight = float.Parse(XmlOperator.GetInnerText(xmlDoccell1, "cellBorderRight"));
                                    } 

                                    string CellstyleAign = XmlOperator.GetInnerText(xmlDoccell1, "cellAlign");
                                    cellAlign = getAlign(CellstyleAign);
                                }
                                string cellcontent1 = COnfigTablelist[i].ChildNodes[j].ChildNodes[0].InnerText;
                                cellcontent1 = getRealStringForPDF(cellcontent1);
                                // A single child fills the whole row with colspan 4 at a minimum
                                // height of 30.
                                CreatTable(table, cellAlign, 4, 1, cellcontent1, 30, fontComic1, cellBorderBottom, cellBorderTop, cellBorderLeft, cellBorderRight, controlCellBorder);
                                continue;
                            case 2:
                                string cellstyle2 = xmlDoc2.ChildNodes[0].ChildNodes[j + 1].OuterXml;
                                XmlDocument xmlDoccell2 = XmlOperator.Load(cellstyle2);
                                XmlNodeList CellstyleList2 = xmlDoccell2.SelectNodes("//tr/td");

                                if (CellstyleList2.Count > 0)
                                {
                                    xmlDoccell2 = XmlOperator.Load(CellstyleList2[0].OuterXml);
                                    if (controlCellBorder)
                                    {
                                        cellBorderTop = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderTop"));
                                        cellBorderBottom = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderBottom"));
                                        cellBorderLeft = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderLeft"));
                                        cellBorderRight = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderRight"));
                                    }
                                    string CellstyleAign = XmlOperator.GetInnerText(xmlDoccell2, "cellAlign");
                                    cellAlign = getAlign(CellstyleAign);
                                }
                                string cellcontent2 = COnfigTablelist[i].ChildNodes[j].ChildNodes[0].InnerText;
                                cellcontent2 = getRealStringForPDF(cellcontent2);
                                // First of two cells, one column wide.
                                CreatTable(table, cellAlign, 1, 1, cellcontent2, 30, fontComic1, cellBorderBottom, cellBorderTop, cellBorderLeft, cellBorderRight, controlCellBorder);

                                // When controlCellBorder is false, xmlDoccell2 still holds the
                                // first td, so the second cell takes its alignment from the first
                                // td's style.
                                if (CellstyleList2.Count > 0)
                                {
                                    if (controlCellBorder)
                                    {
                                        xmlDoccell2 = XmlOperator.Load(CellstyleList2[1].OuterXml);
                                        cellBorderTop = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderTop"));
                                        cellBorderBottom = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderBottom"));
                                        cellBorderLeft = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderLeft"));
                                        cellBorderRight = float.Parse(XmlOperator.GetInnerText(xmlDoccell2, "cellBorderRight"));
                                    }

                                    string CellstyleAign = XmlOperator.GetInnerText(xmlDoccell2, "cellAlign");
                                    cellAlign = getAlign(CellstyleAign);
                                }
                                cellcontent2 = COnfigTablelist[i].ChildNodes[j].ChildNodes[1].InnerText;
                                cellcontent2 = getRealStringForPDF(cellcontent2);
                                // Second cell spans the remaining three columns, so 1 + 3 = 4.
                                CreatTable(table, cellAlign, 3, 1, cellcontent2, 30, fontComic1, cellBorderBottom, cellBorderTop, cellBorderLeft, cellBorderRight, controlCellBorder);
                                continue;
                        }

                        // Any other child count lands here and reads exactly four children.
                        // Children past the fourth are ignored, and a row with fewer than four
                        // makes ChildNodes[k] null and fails on InnerText.
                        string cellstyle = xmlDoc2.ChildNodes[0].ChildNodes[j + 1].OuterXml;
                        XmlDocument xmlDoccell = XmlOperator.Load(cellstyle);
                        XmlNodeList Cellstylelist = xmlDoccell.SelectNodes("//tr/td");
                        for (int k = 0; k < 4; k++)
                        {
                            if (Cellstylelist.Count > 0)
                            {
                                if (controlCellBorder)
                                {
                                    // With border control on, the style row needs four td
                                    // elements, one per cell k.
                                    xmlDoccell = XmlOperator.Load(Cellstylelist[k].OuterXml);
                                    cellBorderTop = float.Parse(XmlOperator.GetInnerText(xmlDoccell, "cellBorderTop"));
                                    cellBorderBottom = float.Parse(XmlOperator.GetInnerText(xmlDoccell, "cellBorderBottom"));
                                    // In this branch the left and right widths are read from
                                    // elements spelled CellBorderLeft and CellBorderRight, while
                                    // top and bottom use the lower-case form.
                                    cellBorderLeft = float.Parse(XmlOperator.GetInnerText(xmlDoccell, "CellBorderLeft"));
                                    cellBorderRight = float.Parse(XmlOperator.GetInnerText(xmlDoccell, "CellBorderRight"));
                                }

                                string CellstyleAign = XmlOperator.GetInnerText(xmlDoccell, "cellAlign");
                                cellAlign = getAlign(CellstyleAign);
                            }
                            string cellcontent = COnfigTablelist[i].ChildNodes[j].ChildNodes[k].InnerText;
                            cellcontent = getRealStringForPDF(cellcontent);
                            CreatTable(table, cellAlign, 1, 1, cellcontent, 30, fontComic1, cellBorderBottom, cellBorderTop, cellBorderLeft, cellBorderRight, controlCellBorder);

                        }
                    }

                    // Each table is added only after all its rows are built. The next pair of
                    // content and style tables then starts with fresh border values.
                    doc.Add(table);
                }
            }
        }
        /// <summary>
        /// Called by iTextSharp for each new page. It draws the header table when ShowHeader is on.
        /// </summary>
        public override void OnStartPage(PdfWriter writer, iTextSharp.text.Document doc)
        {

            this.OnPageChange(writer, doc, true);


        }
        /// <summary>
        /// Called for each finished page. It draws the footer table when ShowFooter is on.
        /// </summary>
        public override void OnEndPage(PdfWriter writer, iTextSharp.text.Document doc)
        {
            this.OnPageChange(writer, doc, false);
        }
        /// <summary>
        /// Draws one header or footer table at a fixed position on the page's direct content,
        /// independent of the body flow. The layout comes from two XML columns: a table config
        /// giving the column count and widths, and a cell list giving content, alignment, colspan
        /// and a border flag.
        /// </summary>
        private void OnPageChange(PdfWriter writer, iTextSharp.text.Document doc, bool CreatHeader)
        {
            string path = "";
            // Row 0 must exist even when both flags are off, since it is read before the flag
            // checks.
            DataRow rowGobalConfig = GlobalConfigDS.Tables[0].Rows[0];    
            string PageXmlConfig = "";
            string PageFooterContentXmlConfig = "";
            if (CreatHeader)
            {
                if (!this.boolPageHeader)
                {
                    return;
                }
                PageXmlConfig = rowGobalConfig["HeaderTable"].ToString();;
                PageFooterContentXmlConfig = rowGobalConfig["HeaderCell"].ToString();
            }
            else
            {
                if (!this.boolPageFooter)
                {
                    return;
                }
                 PageXmlConfig = rowGobalConfig["FooterTable"].ToString();
                 PageFooterContentXmlConfig = rowGobalConfig["FooterCell"].ToString();
            }
            XmlDocument PageXmlConfigDoc = XmlOperator.Load(PageXmlConfig);
            XmlDocument PageFooterContentXmlConfigDoc = XmlOperator.Load(PageFooterContentXmlConfig);
            // MaxCellCout is the column count. EachCellWidth is a comma list such as
            // "100,200,295", one width per column.
            int MaxCellCout = int.Parse(XmlOperator.GetInnerText(PageXmlConfigDoc, "MaxCellCout"));
            string[] EachCellWidth = XmlOperator.GetInnerText(PageXmlConfigDoc, "EachCellWidth").Split(',');
            float[] FooterHeaderCellsWidth = new float[EachCellWidth.Length];
            for (int j = 0; j < EachCellWidth.Length; j++)
            {
                FooterHeaderCellsWidth[j] = float.Parse(EachCellWidth[j]);
            }


            // SetTotalWidth with an array requires as many widths as MaxCellCout columns. The
            // array also replaces the page-width total set on the next line.
            PdfPTable Tbl = new PdfPTable(MaxCellCout);

            Tbl.TotalWidth = doc.PageSize.Width;
            Tbl.SetTotalWidth(FooterHeaderCellsWidth);

            // Each child of the cell config root describes one cell. Cells fill the table left to
            // right, wrapping by colspan.
            for (int i = 0; i < PageFooterContentXmlConfigDoc.ChildNodes[0].ChildNodes.Count; i++)
            {
                bool blnCorp = false;

                String COnfigCell = PageFooterContentXmlConfigDoc.ChildNodes[0].ChildNodes[i].OuterXml;
                XmlDocument CellcOnfigCellDoc = XmlOperator.Load(COnfigCell);

                string CellContent = XmlOperator.GetInnerText(CellcOnfigCellDoc, "CellContent");

                bool IsLastRowCel;
                // Headers check IsLastRowCell and footers check IsFirstRowCell. Cells with the
                // flag set keep the border nearest the page body.
                if (CreatHeader)
                {
                    IsLastRowCel = bool.Parse(XmlOperator.GetInnerText(CellcOnfigCellDoc, "IsLastRowCell").ToLower());
                }
                else
                {
                    IsLastRowCel = bool.Parse(XmlOperator.GetInnerText(CellcOnfigCellDoc, "IsFirstRowCell").ToLower());
                }

                string CellAlignment = XmlOperator.GetInnerText(CellcOnfigCellDoc, "CellAlignment");
                int align = this.getAlign(CellAlignment);

                // The colspans in each row must add up to MaxCellCout for a row to complete.
                // iTextSharp does not render an incomplete last row.
                int CellColspan = int.Parse(XmlOperator.GetInnerText(CellcOnfigCellDoc, "CellColspan"));

                // @corp[name] takes a value from CompanyInfoDS row 0. The special name 公司图标 takes
                // that column's bytes as an image instead of text.
                Regex company = new Regex(@"@corp\[(.*)?\]");
                Match CompanyGroup = company.Match(CellContent);
                iTextSharp.text.Image img = null;
                string strConpanyConfigName = "";
                if (CompanyGroup.Success)
                {
                    //公司信息
                    strConpanyConfigName = CompanyGroup.Groups[1].ToString();
                    if (strConpanyConfigName == "公司图标")
                    {
                        blnCorp = true;
                    }
                    else
                    {
                        CellContent = CompanyInfoDS.Tables[0].Rows[0][strConpanyConfigName].ToString();
                    }
                }
                // Checked after the company substitution. A match replaces the whole cell text
                // with the current page number, e.g. page 3 gives "第3页".
                Regex page = new Regex(@"@page\[(.*)?\]");
                Match pagedata = page.Match(CellContent);
                if (pagedata.Success)
                {
                    CellContent = "第" + doc.PageNumber.ToString() + "页";
                }




                if (blnCorp)
                {
                    // The image bytes are written to a GUID-named .jpg in the current directory,
                    // because Image.GetInstance is given a file path. The file is removed after
                    // the table is drawn.
                    string CurrentDirectory = Directory.GetCurrentDirectory();
                    string filename = System.Guid.NewGuid().ToString() + ".jpg";
                    path = CurrentDirectory + "\\" + filename;
                    byte[] bits =(byte[])CompanyInfoDS.Tables[0].Rows[0][strConpanyConfigName];
                    FileStream cstream = new FileStream(path, FileMode.Create);
                    cstream.Write(bits, 0, bits.Length);
                    cstream.Close();
                    cstream.Dispose();

                    img = iTextSharp.text.Image.GetInstance(path);
                    float Hei = img.Height;
                    float Wid = img.Width;
                    float doc_wid = doc.PageSize.Width;; 
                    // Scale percent is (page width / image width) × 10 − 4. For a 595-point A4
                    // width and a 119-pixel image that is 5 × 10 − 4 = 46%. For a 595-pixel image
                    // it is 6%.
                    float newpercent = (((doc_wid / Wid)) * 10);
                    float pt = Convert.ToSingle((newpercent - 4).ToString());
                    img.ScalePercent(pt);
                    // The border flag is negated. A flagged cell is drawn as the edge row, with
                    // one border kept.
                    CreatHeadAndFootCell(Tbl, align, CellColspan, img, CreatHeader, !IsLastRowCel);
                }
                else
                {
                    CreatHeadAndFootCell(Tbl, align, CellColspan, CellContent, CreatHeader, !IsLastRowCel);
                }


            }


            // The header is drawn from y = page height − 10, which is 832 on A4, growing downward.
            // The footer's top edge sits at the 50-point bottom margin. Both start at x = 0.
            if (CreatHeader)
            {
                Tbl.WriteSelectedRows(0, -1, 0, doc.PageSize.Height - 10, writer.DirectContent);

            }
            else
            {
                Tbl.WriteSelectedRows(0, -1, 0, doc.BottomMargin, writer.DirectContent);
            }

            // path is empty unless a logo was written for this page.
            if (!string.IsNullOrEmpty(path))
            {
                File.Delete(path);
            }
            
        }


        /// <summary>
        /// 创建页眉页脚单元格
        /// </summary>
        /// <param name="Tbl"></param>
        /// <param name="ParagraphAlignment"></param>
        /// <param name="CellColspan"></param>
        /// <param name="ContentText"></param>
        /// <param name="IsHead"></param>
        /// <param name="IsInTable"></param>
        private void CreatHeadAndFootCell(PdfPTable Tbl, int ParagraphAlignment, int CellColspan, string ContentText, bool IsHead, bool IsInTable)
        {
            // Builds a text cell in 6-point italic and adds it to the header or footer table.
            BaseFont bfComic = BaseFont.CreateFont(this.GetFontPath("宋体"), BaseFont.IDENTITY_H, false);
            Font fontComic = new Font(bfComic, 6, Font.ITALIC);
            Paragraph p = new Paragraph(ContentText, fontComic);
            p.Alignment = ParagraphAlignment;
            PdfPCell cell = new PdfPCell();           
            cell.Colspan = CellColspan;
            cell.AddElement(p);
            cell.HorizontalAlignment = ParagraphAlignment;

            // Non-edge cells lose all four borders. An edge header cell keeps only its bottom
            // border and an edge footer cell keeps only its top border, drawing a rule between the
            // page furniture and the body.
            if (IsHead)
            {
                if (IsInTable)
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthTop = 0;
                    cell.BorderWidthBottom = 0;
                }
                else
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthTop = 0;
                }
            }
            else
            {
                if (IsInTable)
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthTop = 0;
                    cell.BorderWidthBottom = 0;
                }
                else
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthBottom = 0;
                }

            }

            Tbl.AddCell(cell);
        }
        /// <summary>
        /// 重载创建页眉页脚单元格
        /// </summary>
        private void CreatHeadAndFootCell(PdfPTable Tbl, int ParagraphAlignment, int CellColspan, iTextSharp.text.Image img, bool IsHead, bool IsInTable)
        {
            // Image variant of the text cell builder, with the same border rules. The image sits
            // directly in the cell with no paragraph or font.
            PdfPCell cell = new PdfPCell(img);           
            cell.Colspan = CellColspan;          
            cell.HorizontalAlignment = ParagraphAlignment;

            if (IsHead)
            {
                if (IsInTable)
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthTop = 0;
                    cell.BorderWidthBottom = 0;
                }
                else
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthTop = 0;
                }
            }
            else
            {
                if (IsInTable)
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthTop = 0;
                    cell.BorderWidthBottom = 0;
                }
                else
                {
                    cell.BorderWidthLeft = 0;
                    cell.BorderWidthRight = 0;
                    cell.BorderWidthBottom = 0;
                }

            }

            Tbl.AddCell(cell);
        }

        /// <summary>
        /// 生成具体内容的PDF
        /// </summary>
        /// <param name="doc"></param>
        private void CreatPDFReport(iTextSharp.text.Document doc)
        {
            // Writes the approval-history block: a one-column title table, then three table rows
            // per approval record, then a blank line.
            DataSet ds = this.ApproveDS;

            if (DataSetUtil.IsNullOrEmpty(ds))
            {
                return;
            }


            // A single 480-wide column holding the centred, bold 9-point section title.
            PdfPTable Tabletitlle = new PdfPTable(1);
            float[] headerHisWidths1 ={ 480 };
            Tabletitlle.SetTotalWidth(headerHisWidths1);

            BaseFont bfComicHis = BaseFont.CreateFont(this.GetFontPath("宋体"), BaseFont.IDENTITY_H, false);
            Font fontComicHis = new Font(bfComicHis, 9, Font.BOLD);
            //添加历史记录的显示表头
            this.CreatTable(Tabletitlle, 1, 1, 1, "审批会签历史", 30, fontComicHis, 0, 0, 0, 0, false);
            doc.Add(Tabletitlle);


            Font fontComicInfo = new Font(bfComicHis, 9);
            // Eight columns per history table. Each record fills three table rows: the department
            // name and the opinion, the 审批意见 label under the department with the opinion still
            // spanning, then four label/value pairs.
            float[] headerHisWidths ={ 120, 90, 145, 160, 120, 220, 120, 220 };
            PdfPTable TableInfo = new PdfPTable(8);
            TableInfo.SetTotalWidth(headerHisWidths);

            if (!DataSetUtil.IsEmpty(ds))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string DeptName = dr["审批部门名称"].ToString();
                    string m_PacomMemo = dr["审批意见"].ToString();
                    string m_PacomResult = dr["审批结果"].ToString();
                    string m_PacomEmpName = dr["审批人姓名"].ToString();
                    string m_SubmitDate = "";
                    // A missing submit or approve time prints as an empty cell. Other values are
                    // formatted to the minute.
                    if (dr["提交时间"] == DBNull.Value)
                    {
                        m_SubmitDate = "";
                    }
                    else
                    {
                        DateTime data = Convert.ToDateTime(dr["提交时间"]);
                        m_SubmitDate = data.ToString("yyyy-MM-dd HH:mm");
                    }

                    string m_ApproveDate;
                    if (dr["审批时间"] == DBNull.Value)
                    {
                        m_ApproveDate = "";
                    }
                    else
                    {
                        m_ApproveDate = Convert.ToDateTime(dr["审批时间"]).ToString("yyyy-MM-dd HH:mm");
                    }

                    CreatTable(TableInfo, 1, 1, 1, DeptName, 30, fontComicInfo, 0, 0, 0, 0, false);
                    // The opinion spans 7 columns and 2 rows at height 60. This fills the rest of
                    // the first row and leaves only column 1 free in the second row, which the
                    // next label takes.
                    CreatTable(TableInfo, 1, 7, 2, m_PacomMemo, 60, fontComicInfo, 0, 0, 0, 0, false);
                    CreatTable(TableInfo, 1, 1, 1, "审批意见", 30, fontComicInfo, 0, 0, 0, 0, false);


                    // These eight cells form the record's third row, covering all eight columns
                    // exactly.
                    CreatTable(TableInfo, 1, 1, 1, "审签结果", 25, fontComicInfo, 0, 0, 0, 0, false);
                    CreatTable(TableInfo, 1, 1, 1, m_PacomResult, 25, fontComicInfo, 0, 0, 0, 0, false);
                    CreatTable(TableInfo, 1, 1, 1, "审签人姓名", 25, fontComicInfo, 0, 0, 0, 0, false);
                    CreatTable(TableInfo, 1, 1, 1, m_PacomEmpName, 25, fontComicInfo, 0, 0, 0, 0, false);

                    CreatTable(TableInfo, 1, 1, 1, "提交时间", 25, fontComicInfo, 0, 0, 0, 0, false);
                    CreatTable(TableInfo, 1, 1, 1, m_SubmitDate, 25, fontComicInfo, 0, 0, 0, 0, false);
                    CreatTable(TableInfo, 1, 1, 1, "审签时间", 25, fontComicInfo, 0, 0, 0, 0, false);
                    CreatTable(TableInfo, 1, 1, 1, m_ApproveDate, 25, fontComicInfo, 0, 0, 0, 0, false);
 
                }
                // Added only when IsEmpty reports rows. Otherwise just the title and the blank
                // line appear.
                doc.Add(TableInfo);
            }

          

            //添加回车行
            doc.Add(new Paragraph(" "));

 
            
        }
    
        /// <summary>
        /// 页脚 把打印时间放入
        /// </summary>
        /// <param name="doc"></param>
        private void CreatPDFReportFoot(iTextSharp.text.Document doc)
        {

            // The print time is taken from local DateTime.Now once, and written right-aligned
            // after the body. It appears only at the end of the content, not on every page.
            if (boolPrintTime)
            {
                BaseFont bfComic = BaseFont.CreateFont(this.GetFontPath("宋体"), BaseFont.IDENTITY_H, false);
                Font fontComic = new Font(bfComic, 9);
                string strMemo = "打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                Paragraph pMemo = new Paragraph(strMemo, fontComic);
                pMemo.Alignment = Element.ALIGN_RIGHT;
                doc.Add(pMemo);
             }

        }            


    

        /// <summary>
        /// 创建PDF表格
        /// </summary>
        /// <param name="table">表格对象</param>
        /// <param name="cellAlign">spell cell对齐方式 left=0 center=1 right=2</param>
        /// <param name="CellColspan">列合并数</param>
        /// <param name="CellRowspan">行合并数</param>
        /// <param name="CellContent">CELL内容</param>
        /// <param name="MinimumHeight">表格行的高度</param>
        /// <param name="font">字体实体</param>
        /// <param name="cellBorderBottom">底边框宽度</param>
        /// <param name="cellBorderTop">顶边框宽度</param>
        /// <param name="cellBorderLeft">左边框宽度</param>
        /// <param name="cellBorderRight">右边框宽度</param>
        /// <param name="IscontrolTableBorder">是否控制边框</param>
        private void CreatTable(PdfPTable table, int cellAlign, int CellColspan, int CellRowspan, string CellContent, int MinimumHeight, iTextSharp.text.Font font, float cellBorderBottom, float cellBorderTop, float  cellBorderLeft, float cellBorderRight,bool IscontrolTableBorder)
        {
            // Adds one text cell with the given span, minimum height and font. A colspan larger
            // than the remaining columns of the current row pushes the cell layout onto following
            // rows.
            PdfPCell Cell1 = new PdfPCell();
            Paragraph p = new Paragraph();
            // Alignment is set on the paragraph rather than the cell. With AddElement, iTextSharp
            // uses the element's alignment: 0 left, 1 centre, 2 right.
            p.Alignment = cellAlign;
            Cell1.MinimumHeight = MinimumHeight;
            Cell1.Colspan = CellColspan;
            Cell1.Rowspan = CellRowspan;
            // Borders are overridden only when asked. Otherwise the cell keeps iTextSharp's
            // default border.
            if (IscontrolTableBorder)
            {
                Cell1.BorderWidthBottom = cellBorderBottom;
                Cell1.BorderWidthLeft = cellBorderLeft;
                Cell1.BorderWidthRight = cellBorderRight;
                Cell1.BorderWidthTop = cellBorderTop;
            }
            Chunk ck1 = new Chunk(CellContent, font);
            p.Add(ck1);
            Cell1.AddElement(p);
            table.AddCell(Cell1);
        }

        private string GetFontPath(string fontname)
        {
            // Maps a font name to a file under a Fonts folder that sits next to the current
            // directory. Unknown names fall back to 宋体, and a missing file throws with the path in
            // the message.
            string path = "";
            string CurrentExecuteDir = System.IO.Directory.GetCurrentDirectory();
            // The parent is taken by cutting at the last backslash, e.g. "C:\app\bin" gives
            // "C:\app". A directory string with no backslash makes Substring throw.
            string fatherPath = CurrentExecuteDir.Substring(0, CurrentExecuteDir.LastIndexOf('\\'));

            switch (fontname)
            {
                case "黑体":
                    path = fatherPath + "\\Fonts\\simhei.ttf";
                    break;
                case "宋体":
                    // The ",1" suffix tells iTextSharp which font inside the .ttc collection to
                    // use. It is not part of the file name.
                    path = fatherPath + "\\Fonts\\simsun.ttc,1";
                    break;
                case "隶书":
                    path = fatherPath + "\\Fonts\\SIMLI.TTF";
                    break;
                case "楷体":
                    path = fatherPath + "\\Fonts\\simkai.ttf";
                    break;
                case "仿宋":
                    path = fatherPath + "\\Fonts\\simfang.ttf";
                    break;
                case "微软雅黑":
                    path = fatherPath + "\\Fonts\\MSYH.TTF";
                    break;
                default:
                    path = fatherPath + "\\Fonts\\simsun.ttc,1";
                    break;
            }
            // The index suffix is stripped only for the existence check. The returned path keeps
            // it.
            string tempPath = path.Replace(",1", "");
            if (!System.IO.File.Exists(tempPath))
            {
                throw new Exception("输出审签单，字体：" + path + " 不存在！");
            }

            return path;
        }


        private int getAlign(string align)
        {
            // The match is case-sensitive. Only "left" and "right" are recognised, and anything
            // else, including null, "center" or "Left", gives centre.
            int Align = Element.ALIGN_CENTER;

            switch (align)
            {
                case "left":
                    Align = Element.ALIGN_LEFT;
                    break;
                case "right":
                    Align = Element.ALIGN_RIGHT;
                    break;
                default:
                    Align = Element.ALIGN_CENTER;
                    break;
            }

            return Align;

        }
    }
}

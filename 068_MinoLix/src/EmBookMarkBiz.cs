/*
 * Fills a Word template with data and returns it as .doc bytes. GetFilledFile runs FillTemplate.
 * FillTemplate loads the template document and gathers DataSets keyed by GNID string: the main
 * record, associated views from InitTemplateDS, and company info under "9999". It also gathers
 * free-text rows, then walks the bookmarks, looking up each one's configuration row by name. Each
 * bookmark is filled as a single value, an aggregate, an indexed row, free text or a table column.
 * BuildWordElementByBgColor and BuildTableCell add optional highlight and underline unless a clear
 * version is requested, and Doc and CreatedRowList are shared state set anew when a template
 * loads. ValidateAndReturn separately checks edited bookmark text against the module schema and
 * packs it into XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Aspose.Words;

public class EmBookMarkBiz
{
    /// <summary>
    /// Data access object used for the main record, free bookmark text, company info, associated
    /// views and the schema.
    /// </summary>
    private BMSysModuleDal BMDal;
    private int _mainGNID;
    private string _sourceID;
    private string _bmTemplateID;
    private string mappath;
    private string _userId;
    /// <summary>
    /// Tables whose row has already been expanded by BuildTableCell; a second grid bookmark in the
    /// same table reuses those rows instead of cloning again.
    /// </summary>
    private List<CompositeNode> _createdRowList;
    /// <summary>
    /// The document being filled; built from the template bytes in FillTemplate and saved by
    /// GetFilledFile.
    /// </summary>
    private Document _doc;
    /// <summary>
    /// Display flags and colours for filled bookmarks; they default to off and red and are
    /// overridden from app settings in the constructor.
    /// </summary>
    bool IsShowBookmarkUndeLine = false;
    System.Drawing.Color BookmarkUndeLineColor = System.Drawing.Color.Red;
    bool IsShowBookmarkBgColor = false;
    System.Drawing.Color BookmarkBgColor = System.Drawing.Color.Red;
    bool IsShowWordBookmarFreekBgColor = false;
    System.Drawing.Color BookmarkFreeBgColor = System.Drawing.Color.Red;
    /// <summary>
    /// Selects which highlight setting BuildWordElementByBgColor applies: system-filled bookmarks
    /// use BookmarkBgColor, free-text ones BookmarkFreeBgColor.
    /// </summary>
    private enum BookmarkType
    {
        system = 0,
        free = 1
    }

    public int MainGNID
    {
        get { return _mainGNID; }
        set { _mainGNID = value; }
    }
    public string SourceID
    {
        get { return _sourceID; }
        set { _sourceID = value; }
    }
    public string BmTemplateID
    {
        get { return _bmTemplateID; }
        set { _bmTemplateID = value; }
    }
    public string MapPath
    {
        get { return mappath; }
        set { mappath = value; }
    }
    public string UserId
    {
        get { return _userId; }
        set { _userId = value; }
    }
    public List<CompositeNode> CreatedRowList
    {
        get { return _createdRowList; }
        set { _createdRowList = value; }
    }
    public Document Doc
    {
        get { return _doc; }
        set { _doc = value; }
    }
    /// <summary>
    /// Reads the display settings in order; a missing true/false key makes ToLower throw, and the
    /// empty catch then leaves that setting and every later one at its default.
    /// </summary>
    public EmBookMarkBiz()
    {
        BMDal = new BMSysModuleDal();
        _userId = "admin";
        try
        {
            
            if (System.Configuration.ConfigurationManager.AppSettings["showWordBookmarkUnderLine"].ToLower() == "true")
            {
                this.IsShowBookmarkUndeLine = true;
            }
            if (System.Configuration.ConfigurationManager.AppSettings["showWordBookmarkBgColor"].ToLower() == "true")
            {
                this.IsShowBookmarkBgColor = true;
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["wordBookmarkBgColor"]))
            {
                this.BookmarkBgColor = GetColorBy16Color(System.Configuration.ConfigurationManager.AppSettings["wordBookmarkBgColor"]);
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["wordBookmarkUnderLineColor"]))
            {
                this.BookmarkUndeLineColor = GetColorBy16Color(System.Configuration.ConfigurationManager.AppSettings["wordBookmarkUnderLineColor"]);
            }

            if (System.Configuration.ConfigurationManager.AppSettings["showWordBookmarFreekBgColor"].ToLower() == "true")
            {
                this.IsShowWordBookmarFreekBgColor = true;
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["wordBookmarkBgFreeColor"]))
            {
                this.BookmarkFreeBgColor = GetColorBy16Color(System.Configuration.ConfigurationManager.AppSettings["wordBookmarkBgFreeColor"]);
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Converts an "#RRGGBB" string with ColorTranslator.FromHtml; any input not exactly 7
    /// characters long, or one that fails to parse, yields Red. For example "#00ff00" becomes
    /// green, while "00ff00" (6 characters) stays red.
    /// </summary>
    private System.Drawing.Color GetColorBy16Color(string str16Color)
    {
        System.Drawing.Color color = System.Drawing.Color.Red;
        try
        {
            if (str16Color.Length != 7)
            {
                return color;
            }
            color = System.Drawing.ColorTranslator.FromHtml(str16Color.ToUpper());
        }
        catch (Exception)
        {

        }
        return color;
    }
    /// <summary>
    /// Rebuilds Doc from the template named by BmTemplateID and fills its bookmarks in place.
    /// IsClearVerson skips all highlight and underline formatting, and application is the store
    /// used to load saved edits when the database has no main record. Nothing is filled when
    /// GetTemplate returns false.
    /// </summary>
    private void FillTemplate(bool IsClearVerson, System.Web.HttpApplicationState application)
    {
        object mainFilePointer = null;
        string message = "";

        var associateDs = new DataSet();
        var otherFilePointerDs = new DataSet();
        var templateDal = new BMTemplateDAL();
        if (templateDal.GetTemplate(this.BmTemplateID, out associateDs, out otherFilePointerDs, out message, out mainFilePointer))
        {
            #region 获取主程序模块数据
            // mainFilePointer carries the template record; its Content bytes are the Word file and
            // its MainGNID is the key for the main data below.
            var model = (EMBookmarkTemplate)mainFilePointer;

            byte[] fs = model.Content;
            MemoryStream m = new MemoryStream(fs);
            this.Doc = new Document(m);
            DocumentBuilder builder = new DocumentBuilder(this.Doc);
            var bookmarkCol = this.Doc.Range.Bookmarks;
            #endregion
            var mainDs = new DataSet();

            // Main record for MainGNID and SourceID; it is replaced below when it has no rows.
            mainDs = BMDal.GetMainDS(this.MainGNID, this.SourceID);

            #region 获取历史编辑暂存数据

            // When no main record exists yet, the main DataSet comes from the edit history kept in
            // the application state under SourceID.
            if (MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(mainDs)
                || MinoLix.Util.DS.DataSetUtil.IsEmptyRows(mainDs))
            {
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
                MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = application;

                mainDs = new MinoLix.DetailDataVindication.EMDetailGridOperator()
                {
                    DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType,
                    OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer,
                    ApplicationKey = this.SourceID
                }.LoadHistoryDetailGridData(); 
            }
            #endregion





            // Stored free-text values for this template, source and module, matched to bookmarks
            // by BMName.
            var freeDs = BMDal.GetFreeBookMarkDS(this.BmTemplateID, this.SourceID, this.MainGNID);


            // New for each run, so the expansion of grid tables starts over for every filled
            // document.
            CreatedRowList = new List<CompositeNode>();
            // Associated views keyed by AssociateGNID; they are built from the first main row, so
            // the dictionary is empty when mainDs has no rows.
            Dictionary<string, DataSet> dicDs = InitTemplateDS(associateDs, mainDs);


            // The check uses this.MainGNID but adds under the template's MainGNID; when both are
            // equal, an associated view already registered under that key is kept instead of the
            // main data.
            if (!dicDs.ContainsKey(this.MainGNID.ToString()))
            {
                dicDs.Add(model.MainGNID.ToString(), mainDs ?? new DataSet());
            }

            //加载公司信息
            if (!dicDs.ContainsKey("9999"))
            {
                // Company information is reachable by bookmarks whose ViewGNID is "9999".
                dicDs.Add("9999", BMDal.GetCompanyInfo());
            }

            // The count is taken once before the loop, and bookmarks are addressed by position k.
            int bookMarkCount = bookmarkCol.Count;
            EMBookMarkFormat format = new EMBookMarkFormat();
            for (int k = 0; k < bookMarkCount; k++)
            {
                // Bookmarks are processed only when associateDs has at least one table; the
                // configuration row itself is read from the first table of otherFilePointerDs.
                if (associateDs.Tables.Count > 0)
                {

                    // A bookmark with no matching configuration row is left untouched; only the
                    // first match is used.
                    var rows = otherFilePointerDs.Tables[0].Select("BMName='" + bookmarkCol[k].Name + "'");
                    if (rows.Length > 0)
                    {
                        var row = rows[0];
                        int bmType = int.Parse(row["BMType"].ToString());
                        string viewGNID = row["ViewGNID"].ToString();
                        string fieldName = row["FieldName"].ToString();
                        int formatType = int.Parse(row["FormatType"].ToString());
                        // Any exception while filling one bookmark blanks its text and is logged,
                        // and the loop continues with the next bookmark.
                        try
                        {
                            #region  匹配类型
                            switch (bmType)
                            {
                                // Single value from the first row of the view's first table,
                                // formatted by its column type name (such as "Decimal") and
                                // FormatType.
                                case (int)EMEnum.MessageTemplateBookmarkType.systemFillByMain:
                                    {
                                        if (dicDs.ContainsKey(viewGNID))
                                        {
                                            if (dicDs[viewGNID].Tables.Count > 0)
                                            {
                                                var dt = dicDs[viewGNID].Tables[0];
                                                if (dt.Rows.Count > 0)
                                                {
                                                    if (dt.Columns.Contains(fieldName))
                                                    {
                                                        var dataType = dt.Columns[fieldName].DataType.Name;
                                                        bookmarkCol[k].Text = format.GetFormatString(dt.Rows[0][fieldName], dataType, formatType);
                                                        if(!IsClearVerson)
                                                        BuildWordElementByBgColor(Doc, builder, bookmarkCol[k], EmBookMarkBiz.BookmarkType.system);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                // Grid bookmarks sit in a table cell; every row of the view is
                                // written down that column by BuildTableCell.
                                case (int)EMEnum.MessageTemplateBookmarkType.systemFillByGrid:
                                    {
                                        if (dicDs.ContainsKey(viewGNID))
                                        {
                                            if (dicDs[viewGNID].Tables.Count > 0)
                                            {
                                                var dt = dicDs[viewGNID].Tables[0];
                                                if (dt.Columns.Contains(fieldName))
                                                {
                                                    BuildTableCell(Doc, builder, bookmarkCol[k], dt, fieldName, formatType, format,IsClearVerson);
                                                }
                                            }
                                        }
                                        break;
                                    }

                                // Free text is matched by bookmark name in freeDs. A name with the
                                // 表单_ prefix holds XML for a DataSet that is rendered as a table
                                // at the bookmark, after which the bookmark's own text is cleared.
                                case (int)EMEnum.MessageTemplateBookmarkType.freeFill:
                                    {
                                        if (freeDs != null && freeDs.Tables.Count > 0)
                                        {
                                            var frows = freeDs.Tables[0].Select("BMName='" + bookmarkCol[k].Name + "'");
                                            if (frows.Length > 0)
                                            {
                                                #region 自由文本
                                                if (bookmarkCol[k].Name.StartsWith("表单_"))
                                                {
                                                    builder.MoveToBookmark(bookmarkCol[k].Name);
                                                    var ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(frows[0]["BMText"].ToString());
                                                    // Only a DataSet with rows produces a table;
                                                    // otherwise the bookmark is just cleared.
                                                    if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds)
                                                        && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                                                    {


                                                        InsertTable(Doc, builder, ds.Tables[0]);
                                                    }

                                                    bookmarkCol[k].Text = "";

                                                }
                                                else
                                                    bookmarkCol[k].Text = frows[0]["BMText"].ToString();
                                                if (!IsClearVerson)
                                                {
                                                    BuildWordElementByBgColor(Doc, builder, bookmarkCol[k], EmBookMarkBiz.BookmarkType.free);
                                                }

                                                #endregion
                                            }
                                        }
                                        break;
                                    }
                                // Expression holds an aggregate name that is wrapped around the
                                // field, e.g. "Sum" with field Amount gives "Sum(Amount)".
                                // DataTable.Compute evaluates it over all rows with an empty
                                // filter, and the result is formatted as a double.
                                case (int)EMEnum.MessageTemplateBookmarkType.Expression:
                                    {
                                        if (dicDs.ContainsKey(viewGNID))
                                        {
                                            if (dicDs[viewGNID].Tables.Count > 0)
                                            {
                                                var dt = dicDs[viewGNID].Tables[0];
                                                if (dt.Columns.Contains(fieldName))
                                                {
                                                    string expression = row["Expression"].ToString() + "(" + fieldName + ")";
                                                    object result = dt.Compute(expression, "");
                                                    bookmarkCol[k].Text = format.GetFormatString(result, "double", formatType);
                                                    if (!IsClearVerson)
                                                    {
                                                        BuildWordElementByBgColor(Doc, builder, bookmarkCol[k], EmBookMarkBiz.BookmarkType.system);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                // Expression holds a 1-based row number; with Expression "2" and
                                // three rows, the value comes from Rows[1]. The column type name
                                // is lowercased here, unlike the main-record case.
                                case (int)EMEnum.MessageTemplateBookmarkType.fillByIndex:
                                    {
                                        if (dicDs.ContainsKey(viewGNID))
                                        {
                                            if (dicDs[viewGNID].Tables.Count > 0)
                                            {
                                                var dt = dicDs[viewGNID].Tables[0];
                                                if (dt.Columns.Contains(fieldName))
                                                {
                                                    int fillIndex = 0;
                                                    var str = row["Expression"].ToString();
                                                    if (int.Parse(str) > dt.Rows.Count)
                                                    {
                                                        str = "";
                                                    }
                                                    int.TryParse(str, out fillIndex);
                                                    if (dt.Rows.Count >= fillIndex)
                                                    {
                                                        object val = "";
                                                        if (dt.Rows.Count > 0)
                                                        {
                                                            val = dt.Rows[fillIndex - 1][fieldName];
                                                        }
                                                        bookmarkCol[k].Text = format.GetFormatString(val, dt.Columns[fieldName].DataType.Name.ToLower(), formatType);
                                                        if (!IsClearVerson)
                                                        {
                                                            BuildWordElementByBgColor(Doc, builder, bookmarkCol[k], EmBookMarkBiz.BookmarkType.system);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                            #endregion
                        }
                        catch (Exception var)
                        {
                            bookmarkCol[k].Text = "";
                            NLog.LogManager.GetCurrentClassLogger().Error(var);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes dt as a bordered table at the builder's position: a header row of column names before
    /// the first data row, then one row per DataRow. With no rows nothing is written, not even the
    /// header. Every cell reuses the cell width in effect when the table starts, and indents and
    /// spacing are zeroed so the cells do not carry the surrounding paragraph's layout.
    /// </summary>
    private void InsertTable(Document Doc, DocumentBuilder builder, DataTable dt)
    {
        
        var i = 0;
        builder.StartTable();

        var cellWidth = builder.CellFormat.Width;
        
        foreach (DataRow dataRow in dt.Rows)
            {
            // i counts the data rows already written, so the header is emitted exactly once.
            if (i <= 0)
                {

                foreach (DataColumn col in dt.Columns)
                {
                    builder.InsertCell();
                    builder.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.Single;
                    builder.CellFormat.Width = cellWidth;
                    builder.ParagraphFormat.LeftIndent = 0;
                    builder.ParagraphFormat.FirstLineIndent = 0;
                    builder.ParagraphFormat.OutlineLevel = Aspose.Words.OutlineLevel.BodyText;
                    builder.ParagraphFormat.SpaceBefore = 0;
                    builder.ParagraphFormat.SpaceBeforeAuto = false;

                    builder.Write(col.ColumnName);

                }
                    builder.EndRow();
                }
            foreach (DataColumn col in dt.Columns)
                                        {
                                            builder.InsertCell();
                builder.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.Single;
                builder.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.None;
                builder.CellFormat.Width = cellWidth;
                builder.ParagraphFormat.LeftIndent = 0;
                builder.ParagraphFormat.OutlineLevel = Aspose.Words.OutlineLevel.BodyText;
                builder.ParagraphFormat.SpaceBefore = 0;

                var bookMarkFormat = new EMBookMarkFormat();
                string type = col.DataType.Name.ToLower();
                int formatType = 0;
                // DateTime columns are formatted with format type 2; all other types use 0.
                if (type == typeof(DateTime).Name.ToLower())
                {
                    formatType = 2;
                }

                string resultVal = bookMarkFormat.GetFormatString(dataRow[col], type, formatType);

                builder.Write(resultVal);


            }

            i++;
            builder.EndRow();
            }
            }
    private Dictionary<string, DataSet> InitTemplateDS(DataSet associateDs, DataSet mainDs)
    {
        var dic = new Dictionary<string, DataSet>();
        var mainDr = MinoLix.Util.DS.DataSetUtil.IsEmptyRows(mainDs) ? null : mainDs.Tables[0].Rows[0];

        if (mainDr != null && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(associateDs))
        {
            //根据关联表设定，获取数据
            foreach (DataRow dr in associateDs.Tables[0].Rows)
            {
                string associateGNID = dr["AssociateGNID"].ToString();
                string viewName = dr["数据视图名称"].ToString();
                string associateFieldName = dr["AssociateFieldName"].ToString();
                string mainFieldName = dr["MainFieldName"].ToString();
                string sqlWhere = associateFieldName + "=@FieldVal";
                string[] paras = { "@FieldVal" };
                object[] vals = { mainDr[mainFieldName] };
                dic.Add(associateGNID, BMDal.GetBMModuleDS(viewName, sqlWhere, paras, vals));
            }
        }

        return dic;
    }
    /// <summary>
    /// Fills the template and returns it as Word 97-2003 .doc bytes. Any exception from filling or
    /// saving is returned as its full text in errMsg with a false result.
    /// </summary>
    public bool GetFilledFile(bool IsClearVerson,System.Web.HttpApplicationState application, out string errMsg, out byte[] buffer)
    {
        errMsg = "";
        buffer = null;
        var flag = false;

        try
        {


            FillTemplate(IsClearVerson,application);

            MemoryStream stream = new MemoryStream();
            this.Doc.Save(stream, SaveFormat.Doc);
            int len = (int)stream.Length;

            // The stream is rewound after Save so the copy starts from the first byte.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            buffer = new byte[len];
            stream.Read(buffer, 0, len);

            flag = true;
        }
        catch (Exception var)
        {
            errMsg = var.ToString();
        }

        return flag;
    }

    /// <summary>
    /// Rewrites a bookmark's text with the display formatting: a black font, an optional underline,
    /// and the highlight chosen by enumType. Empty bookmarks are skipped.
    /// </summary>
    private void BuildWordElementByBgColor(Document Doc, DocumentBuilder builder, Bookmark bookMark, EmBookMarkBiz.BookmarkType enumType)
    {
        if (bookMark.Text.Equals(String.Empty))
        {
            return;
        }
        builder.MoveToBookmark(bookMark.Name);

        builder.Font.Color = System.Drawing.Color.Black;
        if (this.IsShowBookmarkUndeLine)
        {
            builder.Font.Underline = Underline.Single;
            builder.Font.UnderlineColor = this.BookmarkUndeLineColor;
        }
        if (enumType == EmBookMarkBiz.BookmarkType.system)
        {
            if (this.IsShowBookmarkBgColor)
            {
                builder.Font.HighlightColor = this.BookmarkBgColor;
            }
        }
        if (enumType == EmBookMarkBiz.BookmarkType.free)
        {
            if (this.IsShowWordBookmarFreekBgColor)
            {
                builder.Font.HighlightColor = this.BookmarkFreeBgColor;
            }
        }
        string tempText = bookMark.Text;
        // The builder sits just after the bookmark start, so the formatted copy lands ahead of the
        // old text; trimming the bookmark to tempText.Length characters keeps only that copy.
        builder.Write(tempText);

        bookMark.Text = bookMark.Text.Remove(tempText.Length);
        // Resets the builder font so later writes through the shared builder start unformatted.
        builder.Font.ClearFormatting();
    }
    /// <summary>
    /// Fills one column of a Word table with every value of FieldName. The bookmark must sit in a
    /// paragraph directly inside a table cell, from which the cell, row and table are found. The
    /// first grid bookmark in a table clones its row rowCount - 1 times with empty cells, and later
    /// bookmarks in that table, recorded in CreatedRowList, write into those rows. For example,
    /// three data rows add two rows, and the values go into the bookmark's row and the two below
    /// it.
    /// </summary>
    private void BuildTableCell(Document Doc, DocumentBuilder builder, Bookmark bookMark, DataTable dt, string FieldName, int formatType, EMBookMarkFormat format, bool IsClearVerson)
    {
        var cellWidth = builder.CellFormat.Width;


        builder.MoveToBookmark(bookMark.Name);
        CompositeNode cell = builder.CurrentNode.ParentNode.ParentNode;
        CompositeNode row = cell.ParentNode;
        CompositeNode table = row.ParentNode;
        int allCellCount = row.ChildNodes.Count;
        // Position of the bookmark's cell, used to address the same column in each following row.
        int cellIndex = -1;
        for (int j = 0; j < row.ChildNodes.Count; j++)
        {
            if (row.ChildNodes[j] == cell)
            {
                cellIndex = j;
                break;
            }
        }
        int rowCount = dt.Rows.Count;



        if (!CreatedRowList.Contains(table))
        {
            for (int rowindex = 0; rowindex < rowCount - 1; rowindex++)
            {
                var newRow = row.Clone(true) as CompositeNode;
                for (int cellIndexTemp = 0; cellIndexTemp < allCellCount; cellIndexTemp++)
                {
                    var newCell = newRow.ChildNodes[cellIndexTemp] as CompositeNode;
                    // Clones keep their cells but lose their content, so each cell needs a
                    // paragraph added before it can be written.
                    newCell.ChildNodes.Clear();
                }
                // Each copy is inserted directly after the original row; since all copies are
                // empty, their order does not matter.
                table.InsertAfter(newRow, row);
            }

            CreatedRowList.Add(table);
        }

        CompositeNode nextRow = row;
        // The bookmark's placeholder text is cleared so the first row holds only the first value.
        bookMark.Text = "";
        for (int i = 0; i < rowCount; i++)
        {
            var nextCell = (CompositeNode)nextRow.ChildNodes[cellIndex];
            if (nextCell.ChildNodes.Count == 0)
            {
                nextCell.ChildNodes.Add(new Paragraph(Doc));
            }
            var firstParagraph = nextCell.ChildNodes[0] as CompositeNode;



            builder.MoveTo(firstParagraph);



            var type = dt.Columns[FieldName].DataType.Name;
            var val = format.GetFormatString(dt.Rows[i][FieldName], type, formatType);

            // Unless a clear version is requested, values get a fixed red highlight rather than
            // the configured bookmark colours.
            if (!IsClearVerson)
            {
                builder.Font.Color = System.Drawing.Color.Black;
                builder.Font.HighlightColor = System.Drawing.Color.Red;
            }
            builder.Write(val);

            if (!IsClearVerson)
            {
                builder.Font.ClearFormatting();
            }

            // Moves down one row, so rowCount rows starting at the bookmark's row are filled.
            nextRow = (CompositeNode)nextRow.NextSibling;
        }

    }



    /// <summary>
    /// Checks edited bookmark values from strXml against the column types of the module schema and,
    /// if all pass, returns them as &lt;root&gt;&lt;Field&gt;text&lt;/Field&gt;...&lt;/root&gt; in
    /// dataXml. Only names whose third '_' segment is "1" and fourth is not "1" are checked, so
    /// "x_y_1_0" is taken while "x_y_0_0" and "x_y_1_1" are skipped. The first failing value stops
    /// the loop, sets ErrMsg and leaves dataXml empty.
    /// </summary>
    public bool ValidateAndReturn(string strXml, out string dataXml, out string ErrMsg)
    {
        ErrMsg = "";
        dataXml = "";
        var ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);

        var tempDs = BMDal.GetDSScheme(this.MainGNID);

        var sb = new System.Text.StringBuilder();
        sb.Append("<root>");
        var succ = true;
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            var bmName = dr["Name"].ToString();
            //暂时设定只有自由文本可是修改
            if (bmName.Split(new char[] { '_' })[2] != "1")
            {
                continue;
            }
            if (bmName.Split(new char[] { '_' })[3] == "1")
            {
                continue;
            }

            var text = dr["Text"].ToString();
            EmBookMark bmhandler = new EmBookMark(bmName);
            // The schema column is looked up by the FieldName that EmBookMark gives for this
            // bookmark name.
            var column = tempDs.Tables[0].Columns[bmhandler.FieldName];
            // Only string, int32, decimal and datetime columns are checked; values of any other
            // type pass unchanged.
            switch (column.DataType.Name.ToLower())
            {
                case "string":
                    {
                        // String values may not be longer than the column's MaxLength.
                        if (text.Length > column.MaxLength)
                        {
                            ErrMsg = column.ColumnName + ":字符串长度大于字段长度";
                            succ = false;
                        }
                        break;
                    }
                case "int32":
                    {
                        int tempInt = 0;
                        if (!int.TryParse(text, out tempInt))
                        {
                            ErrMsg = column.ColumnName + ":请输入整数数值";
                            succ = false;
                        }
                        break;
                    }
                case "decimal":
                    {
                        decimal tempInt = new decimal(0);
                        if (!decimal.TryParse(text, out tempInt))
                        {
                            ErrMsg = column.ColumnName + ":请输入数值型";
                            succ = false;
                        }
                        break;
                    }
                case "datetime":
                    {
                        DateTime tempInt = new DateTime();
                        if (!DateTime.TryParse(text, out tempInt))
                        {
                            ErrMsg = column.ColumnName + ":请输入时间类型";
                            succ = false;
                        }
                        break;
                    }
            }
            if (!succ)
            {
                break;
            }
            sb.Append("<");
            sb.Append(bmhandler.FieldName);
            sb.Append(">");
            // The text is XML-escaped, so characters such as < and & stay inside the element.
            sb.Append(System.Security.SecurityElement.Escape(text));
            sb.Append("</");
            sb.Append(bmhandler.FieldName);
            sb.Append(">");
        }
        sb.Append("</root>");
        if (succ)
        {
            dataXml = sb.ToString();
        }
        return succ;
    }
    /// <summary>
    /// Builds a read-only grid over ds with the TemplateID key column hidden and double-click
    /// enabled; Create is called last, after every property is set.
    /// </summary>
    public MilaVan.EMGrid GetContractEMGrid(DataSet ds, int width, int height)
    {
        MilaVan.EMGrid EntityListGrid = new MilaVan.EMGrid();
        EntityListGrid.ID = "contractID";
        //Memo：设置相关的属性，控制GridView的显示效果
        EntityListGrid.SourceData = ds;
        EntityListGrid.Width = width;
        EntityListGrid.ContentHeight = height;
        EntityListGrid.IsEditGrid = false;
        EntityListGrid.ClientInstanceName = "contractID";
        EntityListGrid.KeyFieldName = "TemplateID";
        EntityListGrid.RowHeight = 23;
        EntityListGrid.ControlHeadStyleSet["TemplateID"].Visible = false;
        EntityListGrid.ZebraCrossing = true;
        EntityListGrid.IsAppendDbClick = true;

        EntityListGrid.Create();
        return EntityListGrid;
    }

    /// <summary>
    /// Moves to the bookmark, inserts a two-cell table from fixed HTML and then clears the bookmark
    /// text.
    /// </summary>
    private void BuildFreeBookMarkTable(Document Doc, DocumentBuilder builder, Bookmark bookMark, DataTable dt)
    {
        builder.MoveToBookmark(bookMark.Name);


        var rowCount = dt.Rows.Count;
        var colCount = dt.Columns.Count;

        builder.InsertHtml("<table><tr><td>col1</td><td>col2</td></tr></table>");

        bookMark.Text = "";
    }
}

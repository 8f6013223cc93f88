/*
 * Builds a contract draft as a Word .doc with Aspose.Words and returns the saved file's path.
 * intiData must run first. It loads the draft's fill values and goods rows, and then, through the
 * template ID held in the draft row, the template's items, parts, variables, styles, numbering
 * rule and page settings. CreatDraftWord sets up the page and walks the items in row order. It
 * sends each item, by its duty and type, to a writer for text, free tables, goods tables or layout
 * tables, all sharing one DocumentBuilder. The text and table writers resolve the item style into
 * the shared Global* fields, and layout-table cells fall back to whatever style was resolved last.
 */
using System;
using System.Data;
using System.Linq;


namespace MinoLix.Biz.FormatDraft
{
    /// <summary>
    /// Holds the loaded datasets and the running style and numbering state for one draft. intiData
    /// and CreatDraftWord fill these fields, and the item writers read them.
    /// </summary>
    public class AsposeWordDraftCreator
    {
        /// <summary>
        /// Template items. CreatDraftWord writes them in this table's row order, which is therefore
        /// the document order.
        /// </summary>
        DataSet ItemDS;
        /// <summary>
        /// Parts of all the template's items. Each writer filters them by 条款编号 and sorts them by
        /// 排序编号.
        /// </summary>
        DataSet ItemPartDS;
        /// <summary>
        /// Variable definitions, looked up by 变量编号. Only the first match is used, and an unknown ID
        /// makes the [0] index throw.
        /// </summary>
        DataSet VariableDS;
        /// <summary>
        /// Style rows, matched first by 条款编号 and then by the itemDuty column.
        /// </summary>
        DataSet ModelStyleDs;
        /// <summary>
        /// Only row 0 is read. It holds the template ID, the serialized free-variable values in
        /// 草案变量值列表, and one column per system variable named after that variable.
        /// </summary>
        DataSet FillVariableDS;
        /// <summary>
        /// Goods rows for goods tables. Their columns are addressed by the header texts of the
        /// item's parts.
        /// </summary>
        DataSet ContractDraftWareDS;
        DataSet ContractDraftNumberRuleDS;
        DataSet TemplateDS;
        /// <summary>
        /// Style of the item being written, set through out parameters by GetCurrentItemStyle.
        /// CreatItemLayOutTable reads these fields as fallbacks, so they hold the last resolved
        /// style, or the field defaults if no style has been resolved yet.
        /// </summary>
        string GlobalfontName;
        int GlobalfontSize;
        bool GlobalfontUnderLine;
        bool GlobalfontBold;
        int GlobaltextAlign;
        /// <summary>
        /// Sequence number passed to the numbering rule for body clauses. It starts at 1 and rises
        /// by one for each 正文 item whose first part is text. CreatDraftWord does not reset it, so a
        /// second call on the same instance continues the count.
        /// </summary>
        int TextCount = 1;
        /// <summary>
        /// Template ID read in intiData. CreatItemLayOutTable uses it to load layout rows, cells
        /// and cell parts.
        /// </summary>
        string contractModelId;
        /// <summary>
        /// Rebuilt at the start of each CreatDraftWord call and filled from the numbering rule row
        /// only when that table has rows.
        /// </summary>
        ContractDraftNumberRule cdnr;

        /// <summary>
        /// Divisor that turns a variable's stored length into a count of padding characters for
        /// empty values. For example, a length of 10 gives 10 / 2.5 = 4.
        /// </summary>
        double bl = 2.5;

        /// <summary>
        /// Loads every dataset the writers use. Call this before CreatDraftWord, whose first reads
        /// of TemplateDS and ItemDS would otherwise hit null fields. At least one draft row is
        /// needed, because the template ID comes from row 0.
        /// </summary>
        public void intiData(string contractDraftID)
        {
            try
            {
                MinoLix.DA.FormatDraft.FormatterDraftDA fdda = new MinoLix.DA.FormatDraft.FormatterDraftDA();
                FillVariableDS = fdda.GetFillVariableDS(contractDraftID);//合同草案DS
                ContractDraftWareDS = fdda.GetContractDraftWareDS(contractDraftID);//合同草案物DS
                contractModelId = FillVariableDS.Tables[0].Rows[0]["格式化合同模板编号"].ToString();
                ItemDS = fdda.GetItemDS(contractModelId); //条款段DS
                ItemPartDS = fdda.GetItemPartDS(contractModelId);//条款DS
                VariableDS = fdda.GetVariableDS(contractModelId);//变量DS
                ModelStyleDs = fdda.GetModelStyleDs(contractModelId);//条款样式定义
                ContractDraftNumberRuleDS = fdda.GetContractDraftNumberRuleDS(contractModelId);//合同编号规则设置表
                TemplateDS = fdda.GetTemplateDSById(contractModelId);//格式化合同模板信息
            }
            catch (Exception ex)
            {
                // Wraps any failure in a plain Exception whose message is the inner exception's
                // full ToString text, stack trace included. The original exception type is not
                // kept.
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// 创建合同草案
        /// </summary>
        public string CreatDraftWord()
        {
            Aspose.Words.Document doc = new Aspose.Words.Document();
            Aspose.Words.DocumentBuilder builder = new Aspose.Words.DocumentBuilder(doc);

            //初始化页面相关参数
            int paperType = int.Parse(TemplateDS.Tables[0].Rows[0]["纸张类型"].ToString());
            // Paper type and orientation are stored as integers and cast directly to the Aspose
            // enums, so the stored values must match those enum values.
            int paperDirection = int.Parse(TemplateDS.Tables[0].Rows[0]["Orientation"].ToString());
            // Margins and header/footer distances are stored in millimetres and converted to
            // points below. The Parse calls throw on empty or non-numeric cells.
            double topMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["TopMargin"].ToString());
            double bottomMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["BottomMargin"].ToString());
            double LeftMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["LeftMargin"].ToString());
            double rightMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["RightMargin"].ToString());
            double HeaderDistance = double.Parse(TemplateDS.Tables[0].Rows[0]["HeaderDistance"].ToString());
            double FooterDistance = double.Parse(TemplateDS.Tables[0].Rows[0]["FooterDistance"].ToString());

            Aspose.Words.PageSetup pageSetup = builder.PageSetup;
            pageSetup.PaperSize = (Aspose.Words.PaperSize)paperType;
            pageSetup.Orientation = (Aspose.Words.Orientation)paperDirection;
            pageSetup.TopMargin = Aspose.Words.ConvertUtil.MillimeterToPoint(topMargin);
            pageSetup.BottomMargin = Aspose.Words.ConvertUtil.MillimeterToPoint(bottomMargin);
            pageSetup.LeftMargin = Aspose.Words.ConvertUtil.MillimeterToPoint(LeftMargin);
            pageSetup.RightMargin = Aspose.Words.ConvertUtil.MillimeterToPoint(rightMargin);
            pageSetup.HeaderDistance = Aspose.Words.ConvertUtil.MillimeterToPoint(HeaderDistance);
            pageSetup.FooterDistance = Aspose.Words.ConvertUtil.MillimeterToPoint(FooterDistance);

            // Without a rule row, cdnr keeps the values set by its constructor.
            cdnr = new ContractDraftNumberRule();
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ContractDraftNumberRuleDS))
            {
                cdnr.OrderRule = ContractDraftNumberRuleDS.Tables[0].Rows[0]["排序规则"].ToString();
                cdnr.OrderRuleLeft = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号前缀"].ToString();
                cdnr.OrderRuleRight = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号后缀"].ToString();
                // A boolean column renders as "True" through ToString. Any other text, including
                // that of DBNull, means a fixed number.
                cdnr.IsIncrease = ContractDraftNumberRuleDS.Tables[0].Rows[0]["是否自增"].ToString() == "True" ? true : false;
            }

            foreach (DataRow dr in ItemDS.Tables[0].Rows)
            {
                string tempTrust = dr["条款职责"].ToString();
                int tempItemID = int.Parse(dr["条款编号"].ToString());
                string tempItemType = dr["条款类型"].ToString();

                // Duties other than the four listed below are skipped without output.
                switch (tempTrust)
                {
                    case "正文":
                        // A body clause must be a text item. Any other type stops the whole draft
                        // with an exception.
                        if (tempItemType == "文本条款")
                        {
                            CreatItemAllText(builder, tempItemID, tempItemType, tempTrust);//文本条款
                        }
                        else
                        {
                            throw new Exception("条款职责为文正的条款，条款类型必须是文本条款！");
                        }
                        break;
                    case "标题":
                        CreatItemAllText(builder, tempItemID, tempItemType, tempTrust);//文本条款
                        break;
                    case "章标题":
                        CreatItemAllText(builder, tempItemID, tempItemType, tempTrust);//文本条款
                        break;
                    case "过渡段":
                        // Transition items choose a writer by type.
                        if (tempItemType == "文本条款")
                        {
                            CreatItemAllText(builder, tempItemID, tempItemType, tempTrust);//文本条款
                        }
                        else
                        {
                            if (tempItemType == "自由表格条款")
                            {
                                CreatItemFreeTable(builder, tempItemID, tempItemType, tempTrust);//自由表格条款
                            }
                            else if (tempItemType == "布局表格条款")
                            {
                                CreatItemLayOutTable(builder, tempItemID, tempItemType, tempTrust);//布局表格条款
                            }
                            else
                            {
                                // Any type that is not text, free table or layout table is written
                                // as a goods table.
                                CreatDraftWare(builder, tempItemID, tempItemType, tempTrust);// 表格条款(合同物转化为的表格条款)
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            // The file goes to the process working directory under a new GUID name, so separate
            // calls produce separate files.
            string draftFolder = System.IO.Directory.GetCurrentDirectory();
            var tempFileName = Guid.NewGuid().ToString()+".doc";
            var fileAllName = draftFolder + "\\" + tempFileName;
            // Saves in the binary .doc format and returns the full path to the caller.
            doc.Save(fileAllName, Aspose.Words.SaveFormat.Doc);
            return fileAllName;
        }

        /// <summary>
        /// 创建文本条款
        /// </summary>
        /// <param name="ItemID">条款编号</param>
        public void CreatItemAllText(Aspose.Words.DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust)
        {
            // This item's parts, in 排序编号 order. An item with no parts writes nothing, although its
            // style is still resolved and can throw.
            DataRow[] Drs = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            // Resolves the style into the shared Global* fields before any part is written. Throws
            // if the template defines no style for this item or its duty.
            GetCurrentItemStyle(ItemID, ItemTrust, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign);
            for (int i = 0; i < Drs.Length; i++)
            {
                string tempSegType = Drs[i]["条款段类型"].ToString();

                // All parts stay in one paragraph. Only the last part ends it, because
                // CreatItemPart inserts a paragraph after its text when isHoldOn is false.
                bool HoldOn = true;
                if (i == Drs.Length - 1)
                {
                    HoldOn = false;
                }
                // A DBNull flag counts as false. A true flag starts the part on a new paragraph.
                bool NewRow = Drs[i]["是否新建段落"] != System.DBNull.Value && bool.Parse(Drs[i]["是否新建段落"].ToString());
                if (NewRow)
                {
                    builder.InsertParagraph();
                }

                switch (tempSegType)
                {
                    case "文本":
                        string tempTxt = Drs[i]["条款段内容"].ToString();
                        if (ItemTrust == "正文")
                        {
                            // When a body clause starts with text, the clause number is written
                            // first, in bold and without ending the paragraph. With IsIncrease
                            // false and prefix "A", rule "1" and suffix ")", the number is the
                            // plain concatenation "A1)".
                            if (i == 0)
                            {
                                string tempNum = "";
                                if (cdnr.IsIncrease)
                                {
                                    tempNum = cdnr.GetNumberRule(TextCount); ;//编号
                                }
                                else
                                {
                                    tempNum = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                                }
                                // Incremented whether or not the rule is incremental, so the count
                                // always equals the number of body clauses numbered so far.
                                TextCount++;
                                CreatItemPart(builder, tempNum, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, true);
                                // Separates the clause number, written on the same line, from the
                                // clause text.
                                tempTxt = "    " + tempTxt;
                            }
                        }
                        // Text parts use the item style with no variable underline. HoldOn decides
                        // whether the paragraph ends after this part.
                        CreatItemPart(builder, tempTxt, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, HoldOn, false, false, GlobaltextAlign);
                        break;
                    case "变量":
                        int tempVariableID = int.Parse(Drs[i]["变量编号"].ToString());//变量编号
                        DataRow[] tempVariableDrs = VariableDS.Tables[0].Select("变量编号='" + tempVariableID + "'");
                        string tempVarType = tempVariableDrs[0]["变量性质"].ToString();//变量性质
                        string tempVarName = tempVariableDrs[0]["变量名称"].ToString();//变量名称
                        // This empty write has isHoldOn false, so it ends one more paragraph after
                        // the InsertParagraph above. The result is an empty paragraph before the
                        // variable.
                        if (NewRow)
                        {
                            CreatItemPart(builder, "", GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, false, true, false, GlobaltextAlign);
                        }
                        switch (tempVarType)
                        {
                            case "自由变量":
                                tempVarName = ContractDraftTemplateUtils.GetFreeVarValue(FillVariableDS.Tables[0].Rows[0]["草案变量值列表"].ToString(), tempVariableID);
                                // An empty free value becomes a blank to fill in: nlen / bl spaces
                                // plus one underscore, all underlined because isVariable is true.
                                // A length of 10 gives 4 spaces and "_". A length of 11 gives 5
                                // spaces, since 11 / 2.5 = 4.4.
                                if (tempVarName.Length == 0)
                                {
                                    int nlen = int.Parse(tempVariableDrs[0]["长度"].ToString());
                                    int i1 = tempVarName.Length;
                                    while (i1 < nlen / bl)
                                    {
                                        tempVarName += " ";
                                        i1++;
                                    }
                                    tempVarName += "_";
                                }
                                CreatItemPart(builder, tempVarName, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, HoldOn, true, false, GlobaltextAlign);
                                break;
                            case "系统变量":
                                if (FillVariableDS.Tables[0].Rows.Count > 0)
                                {
                                    // The value comes from the draft row's column named after the
                                    // variable, so every system variable name must be a column of
                                    // FillVariableDS. A missing column throws.
                                    string tempSysVarValue = FillVariableDS.Tables[0].Rows[0][tempVarName].ToString();//系统变量值
                                    // Empty system values are padded with underscores instead of
                                    // spaces. A length of 10 gives 4 + 1 = 5 underscores.
                                    if (tempSysVarValue.Length == 0)
                                    {
                                        int nlen = int.Parse(tempVariableDrs[0]["长度"].ToString());//可填写长度
                                        int i1 = tempSysVarValue.Length;
                                        while (i1 < nlen / bl)
                                        {
                                            tempSysVarValue += "_";
                                            i1++;
                                        }
                                        tempSysVarValue += "_";
                                    }
                                    CreatItemPart(builder, tempSysVarValue, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, HoldOn, true, true, GlobaltextAlign);
                                }
                                else
                                {
                                    throw new Exception("当前的合同草案没有被引用！");
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 取得当前条款的样式
        /// </summary>
        /// <param name="ItemID">条款编号</param>
        /// <param name="fontName">输出参数：字体名称</param>
        /// <param name="fontSize">输出参数：字体大小</param>
        /// <param name="fontUnderLine">输出参数：下划线</param>
        /// <param name="fontBold">输出参数：粗体</param>
        /// <param name="textAlign">输出参数：文字对齐方式</param>
        public void GetCurrentItemStyle(int ItemID, string itemDuty, out string fontName, out int fontSize, out bool fontUnderLine, out bool fontBold, out int textAlign)
        {
            // An item-specific style takes precedence over the style for its duty. In both cases
            // only the first matching row is read.
            var styleCount = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'").Length;
            DataRow[] drs = null;
            if (styleCount > 0)
            {
                drs = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'");
            }
            else
            {
                // Falls back to the style defined for the item's duty. If neither an item style
                // nor a duty style exists, the template is rejected.
                drs = ModelStyleDs.Tables[0].Select("itemDuty='" + itemDuty + "'");
                if (drs.Length < 1)
                {
                    throw new Exception("合同模板设计存在缺陷，对每种条款的样式都需要定义！");
                }
            }
            // Each value is parsed strictly, so empty or malformed cells throw. The writers map
            // TextAlign 0 to centre, 1 to left and any other value to right.
            fontName = drs[0]["fontName"].ToString();
            fontSize = int.Parse(drs[0]["fontSize"].ToString());
            fontUnderLine = bool.Parse(drs[0]["fontUnderLine"].ToString());
            fontBold = bool.Parse(drs[0]["fontBold"].ToString());
            textAlign = int.Parse(drs[0]["TextAlign"].ToString());
        }

        /// <summary>
        /// 创建自由表格条款
        /// </summary>
        /// <param name="ItemID">条款编号</param>
        public void CreatItemFreeTable(Aspose.Words.DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust)
        {
            // The free table's stored rows come from the draft's serialized variable values,
            // selected by item ID.
            string nEvaluationVar = FillVariableDS.Tables[0].Rows[0]["草案变量值列表"].ToString();//草案变量值列表
            DataTable tempTable = ContractDraftTemplateUtils.GetFreeTable(nEvaluationVar, ItemID);

            // The item's parts supply the header texts, one column per part, so the part count
            // fixes the width of every row.
            DataRow[] ItemPartDrs = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");//条款DS
            GetCurrentItemStyle(ItemID, ItemTrust, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign);
            int TableCellCount = ItemPartDrs.Length;
            string[] TableHeader = new string[ItemPartDrs.Length];
            try
            {
                for (int i = 0; i < ItemPartDrs.Length; i++)
                {
                    TableHeader[i] = ItemPartDrs[i]["条款段内容"].ToString();//条款头
                }
                if (ItemPartDrs.Length > 0)
                {
                    // When there are no stored columns or rows, the header row closes the table itself
                    // (isLink false). Otherwise the data rows that follow continue the same table.
                    BuildDraftWareTable(builder, TableHeader, tempTable.Columns.Count > 0 && tempTable.Rows.Count > 0, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, TableCellCount);
                }
                // With no stored rows, nothing follows the header.
                if (tempTable.Rows.Count < 1)
                {

                }
                else
                {
                    // One buffer is reused for every row. BuildDraftWareTable writes its strings
                    // before the next row overwrites them.
                    string[] tempRow = new string[TableCellCount];
                    bool IsLink = true;
                    for (int i = 0; i < tempTable.Rows.Count; i++)
                    {
                        for (int j = 0; j < TableCellCount; j++)
                        {
                            // Stored columns are read by position, so the stored table needs at
                            // least as many columns as the item has parts. With fewer, the indexer
                            // throws.
                            tempRow[j] = tempTable.Rows[i][j].ToString();
                        }
                        // Only the last row closes the table. Earlier rows leave it open so the
                        // next row joins the same table.
                        if (i == tempTable.Rows.Count - 1)
                        {
                            IsLink = false;
                        }
                        else
                        {
                            IsLink = true;
                        }
                        BuildDraftWareTable(builder, tempRow, IsLink, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, TableCellCount);
                    }
                }
            }
            catch (Exception ex)
            {

                // Wraps the failure the same way as intiData, so the message carries the inner
                // exception's full text.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 创建合同物转化为的表格条款
        /// </summary>
        /// <param name="ItemID">条款编号</param>
        public void CreatDraftWare(Aspose.Words.DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust)
        {

            // The parts define the header, one column per part, with the texts in 排序编号 order.
            DataRow[] ItemPartDrs = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");//条款DS
            GetCurrentItemStyle(ItemID, ItemTrust, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign);
            int TableCellCount = ItemPartDrs.Length;
            string[] TableHeader = new string[TableCellCount];
            try
            {
                for (int i = 0; i < TableCellCount; i++)
                {
                    TableHeader[i] = ItemPartDrs[i]["条款段内容"].ToString();//条款头
                }
                // The header continues the table only when goods rows follow; otherwise it
                // closes the table itself.
                BuildDraftWareTable(builder, TableHeader, ContractDraftWareDS.Tables[0].Rows.Count > 0, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, TableCellCount);
                // With no goods rows, the header row has already closed the table.
                if (ContractDraftWareDS.Tables[0].Rows.Count < 1)
                {

                }
                else
                {
                    string[] tempRow = new string[TableCellCount];
                    bool IsLink = true;
                    for (int i = 0; i < ContractDraftWareDS.Tables[0].Rows.Count; i++)
                    {
                        for (int j = 0; j < TableCellCount; j++)
                        {
                            // Goods columns are read by name, using each header text as the column
                            // name. The part contents must therefore match ContractDraftWareDS
                            // column names exactly, and a mismatch throws and is wrapped below.
                            tempRow[j] = ContractDraftWareDS.Tables[0].Rows[i][TableHeader[j]].ToString();
                        }
                        // The last goods row ends the table, and every earlier row keeps it open.
                        if (i == ContractDraftWareDS.Tables[0].Rows.Count - 1)
                        {
                            IsLink = false;
                        }
                        else
                        {
                            IsLink = true;
                        }
                        BuildDraftWareTable(builder, tempRow, IsLink, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, TableCellCount);
                    }
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 创建自由表格
        /// </summary>
        /// <param name="insertStrText">插入的内容</param>
        public void BuildDraftWareTable(Aspose.Words.DocumentBuilder builder, string[] insertStrText, bool isLink, string fontName, int fontSize, bool fontUnderLine, bool fontBold, int textAlign, int CellCout)
        {
            // Each call writes exactly one row of CellCout cells, reading insertStrText[0] through
            // insertStrText[CellCout-1]. Formatting is cleared first so settings from the previous
            // writer are not applied here.
            builder.Font.ClearFormatting();
            builder.ParagraphFormat.ClearFormatting();
            builder.Font.Size = fontSize;
            builder.Font.Name = fontName;
            // Cell text is always centred. textAlign positions the row instead: 0 is centre, 1 is
            // left and any other value is right.
            builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
            if (textAlign == 0)
            {
                builder.RowFormat.Alignment = Aspose.Words.Tables.RowAlignment.Center;
            }
            else if (textAlign == 1)
            {
                builder.RowFormat.Alignment = Aspose.Words.Tables.RowAlignment.Left;
            }
            else
            {
                builder.RowFormat.Alignment = Aspose.Words.Tables.RowAlignment.Right;
            }
            // Rows have a fixed height of 28.8 points, and HeightRule.Exactly keeps that height
            // regardless of content.
            builder.RowFormat.Height = 28.8;
            builder.RowFormat.HeightRule = Aspose.Words.HeightRule.Exactly;

            for (int i = 0; i < CellCout; i++)
            {
                // Cell format is cleared and rebuilt for each cell: a fixed width of 86.4 points,
                // vertical centring and single borders on all four sides.
                builder.CellFormat.ClearFormatting();
                builder.CellFormat.Width = 86.4;
                builder.CellFormat.VerticalAlignment = Aspose.Words.Tables.CellVerticalAlignment.Center;
                var bt = builder.CellFormat.Borders.Bottom;
                bt.LineStyle = Aspose.Words.LineStyle.Single;

                var bt1 = builder.CellFormat.Borders.Top;
                bt1.LineStyle = Aspose.Words.LineStyle.Single;

                var bt2 = builder.CellFormat.Borders.Left;
                bt2.LineStyle = Aspose.Words.LineStyle.Single;

                var bt3 = builder.CellFormat.Borders.Right;
                bt3.LineStyle = Aspose.Words.LineStyle.Single;

                builder.InsertCell();
                // Underline and bold are reset before each cell so one cell's setting does not
                // carry into the next.
                builder.Underline = Aspose.Words.Underline.None;
                if (fontUnderLine)
                {
                    builder.Underline = Aspose.Words.Underline.Single;
                }
                builder.Font.Color = System.Drawing.Color.Black;
                builder.Font.Bold = false;
                if (fontBold)
                {
                    builder.Font.Bold = true;
                }
                builder.Write(insertStrText[i]);
            }
            builder.EndRow();
            // isLink true keeps the table open for the next call's row, and false ends it. A
            // sequence of calls must therefore end with false.
            if (!isLink)
            {
                builder.EndTable();
            }
        }

        /// <summary>
        /// 输出条款内容DocumentBuilder
        /// </summary>
        /// <param name="builder">文档生成器</param>
        /// <param name="CreatContent">创建的内容</param>
        /// <param name="fontName">字体名称</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="fontUnderLine">下划线</param>
        /// <param name="fontBold">粗体</param>
        public void CreatItemPart(Aspose.Words.DocumentBuilder builder, string CreatContent, string fontName, int fontSize, bool fontUnderLine, bool fontBold, bool isHoldOn, bool isVariable, bool isSysVariable, int textAlign)
        {
            // Writes one run of text in the given style after clearing the previous font and
            // paragraph settings.
            builder.Font.ClearFormatting();
            builder.ParagraphFormat.ClearFormatting();
            builder.ParagraphFormat.KeepTogether = false;
            builder.ParagraphFormat.Alignment = (Aspose.Words.ParagraphAlignment)textAlign;
            // The branches set the final alignment: 1 is left with a 21.6-point first-line indent,
            // 0 is centre, and any other value is right.
            if (textAlign == 1)
            {
                builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
                builder.ParagraphFormat.FirstLineIndent = 21.6;
            }
            else if (textAlign == 0)
            {
                builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
            }
            else
            {
                builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;
            }
            builder.Font.Size = fontSize;
            builder.Font.Bold = fontBold;
            builder.Font.Color = System.Drawing.Color.Black;
            builder.Font.Name = fontName;
            // Underline is switched on for underlined styles and for every variable value, so both
            // blanks and filled values appear underlined. Nothing here switches it off.
            if (fontUnderLine)
            {
                builder.Underline = Aspose.Words.Underline.Single;
            }
            if (isVariable)
            {
                builder.Underline = Aspose.Words.Underline.Single;
            }
            builder.Write(CreatContent);

            // isHoldOn false ends the paragraph after the text. With true, the next part continues
            // on the same line.
            if (!isHoldOn)
            {
                builder.InsertParagraph();
            }
        }
        /// <summary>
        /// 输出条款内容DocumentBuilder
        /// </summary>
        /// <param name="builder">文档生成器</param>
        /// <param name="CreatContent">创建的内容</param>
        /// <param name="fontName">字体名称</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="fontUnderLine">下划线</param>
        /// <param name="fontBold">粗体</param>
        public void CreatItemPart(Aspose.Words.DocumentBuilder builder, string CreatContent, string fontName, int fontSize, bool fontUnderLine, bool fontBold)
        {
            // Always left aligned with the first-line indent, and never ends the paragraph. The
            // text written next, the clause body in CreatItemAllText, therefore follows on the
            // same line as the number.
            builder.Font.ClearFormatting();
            builder.ParagraphFormat.ClearFormatting();
            builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
            builder.ParagraphFormat.FirstLineIndent = 21.6;
            builder.Font.Size = fontSize;
            builder.Font.Bold = fontBold;
            builder.Font.Color = System.Drawing.Color.Black;
            builder.Font.Name = fontName;
            if (fontUnderLine)
            {
                builder.Underline = Aspose.Words.Underline.Single;
            }
            builder.Write(CreatContent);
        }
        /// <summary>
        /// 创建布局表格
        /// </summary>
        /// <param name="ItemID">条款编号</param>
        public void CreatItemLayOutTable(Aspose.Words.DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust)
        {
            builder.Font.ClearFormatting();
            builder.ParagraphFormat.ClearFormatting();
            // A new paragraph separates the table from the preceding text, and the table is opened
            // before any layout data is loaded.
            builder.InsertParagraph();
            builder.StartTable();
            MinoLix.DA.ContractDraft.LayOutTableDA laytda = new MinoLix.DA.ContractDraft.LayOutTableDA();
            // Cell parts, rows and cells are loaded per template and item. Parts link to cells by
            // CellGUID, and cells link to rows by RowId.
            DataSet cellItemPartDs = laytda.GetCellItemPartDS(contractModelId, ItemID);//单元格条款DS
            DataSet layOutTableRowDs = laytda.GetLayOutTableRowsDS(contractModelId, ItemID);//布局表格Row数据集
            DataSet layOutTableCellDs = laytda.GetLayOutTableCellsDS(contractModelId, ItemID);//布局表格Cell数据集
            // With no cell data, the method returns before writing any row.
            if (MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(layOutTableCellDs)) return;
            foreach (DataRow dr in layOutTableRowDs.Tables[0].Rows)
            {
                // RowId is compared unquoted, as a number. Each row needs at least one cell,
                // because the first cell's CellHeight sets the exact row height.
                DataRow[] tempDrCells = layOutTableCellDs.Tables[0].Select("RowId=" + dr["RowId"].ToString());
                builder.RowFormat.Height = double.Parse(tempDrCells[0]["CellHeight"].ToString());
                builder.RowFormat.HeightRule = Aspose.Words.HeightRule.Exactly;
                foreach (DataRow drCell in tempDrCells)
                {
                    builder.InsertCell();
                    Aspose.Words.Border topBorder = builder.CellFormat.Borders[Aspose.Words.BorderType.Bottom];
                    // Each border's line style comes from an integer column cast to LineStyle, so
                    // stored values must match that enum.
                    topBorder.LineStyle = (Aspose.Words.LineStyle)Convert.ToInt32(drCell["CellBottomBorder"]);

                    Aspose.Words.Border bottomBoder = builder.CellFormat.Borders[Aspose.Words.BorderType.Top];
                    bottomBoder.LineStyle = (Aspose.Words.LineStyle)Convert.ToInt32(drCell["CellTopBorder"]);

                    Aspose.Words.Border leftBorder = builder.CellFormat.Borders[Aspose.Words.BorderType.Left];
                    leftBorder.LineStyle = (Aspose.Words.LineStyle)Convert.ToInt32(drCell["CellLeftBorder"]);

                    Aspose.Words.Border rightBorder = builder.CellFormat.Borders[Aspose.Words.BorderType.Right];
                    rightBorder.LineStyle = (Aspose.Words.LineStyle)Convert.ToInt32(drCell["CellRightBorder"]);

                    builder.CellFormat.VerticalAlignment = Aspose.Words.Tables.CellVerticalAlignment.Center;

                    // Span columns drive merging. A value of 0 merges into the previous cell (to
                    // the left for colspan, above for rowspan), more than 1 starts a merged range,
                    // and 1 leaves the cell unmerged. For example, colspan 2 followed by a cell
                    // with colspan 0 gives one cell two columns wide.
                    int cellSplitX = Convert.ToInt32(drCell["CellColspan"]);
                    int cellSplitY = Convert.ToInt32(drCell["CellRowspan"]);
                    builder.CellFormat.Width = double.Parse(drCell["CellWidth"].ToString());
                    if (cellSplitX == 0)
                    {
                        builder.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.Previous;
                    }
                    else if (cellSplitX > 1)
                    {
                        builder.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.First;
                    }
                    else
                    {
                        builder.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.None;
                    }
                    if (cellSplitY == 0)
                    {
                        builder.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.Previous;
                    }
                    else if (cellSplitY > 1)
                    {
                        builder.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.First;
                    }
                    else
                    {
                        builder.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.None;
                    }

                    // Empty per-cell font settings fall back to the Global* style, which this
                    // method does not resolve itself. That style belongs to the last item written
                    // earlier, or is the field defaults if no item has been written.
                    string tempFontName = string.IsNullOrEmpty(drCell["CellFontName"].ToString()) ? GlobalfontName : drCell["CellFontName"].ToString();
                    int tempFontSize = string.IsNullOrEmpty(drCell["CellFontSize"].ToString()) ? GlobalfontSize : int.Parse(drCell["CellFontSize"].ToString());
                    int tempTextAlign = string.IsNullOrEmpty(drCell["CellFontAlign"].ToString()) ? GlobaltextAlign : int.Parse(drCell["CellFontAlign"].ToString());
                    bool tempFontBlod = string.IsNullOrEmpty(drCell["CellFontBold"].ToString()) ? GlobalfontBold : bool.Parse(drCell["CellFontBold"].ToString());
                    int tempCellFontVAlign = string.IsNullOrEmpty(drCell["CellFontVAlign"].ToString()) ? 0 : int.Parse(drCell["CellFontVAlign"].ToString());
                    double tempCellWidth = string.IsNullOrEmpty(drCell["CellWidth"].ToString()) ? 0 : double.Parse(drCell["CellWidth"].ToString());
                    double tempCellHeight = string.IsNullOrEmpty(drCell["CellHeight"].ToString()) ? 0 : double.Parse(drCell["CellHeight"].ToString());
                    // Only cells that start a merge or stand alone (both spans at least 1) get
                    // content. Continuation cells stay empty.
                    if (cellSplitY >= 1 && cellSplitX >= 1)
                    {
                        DataRow[] tempDrCellItems = cellItemPartDs.Tables[0].Select("CellGUID='" + drCell["CellGUID"].ToString() + "'", "排序编号");

                        // All parts of a cell go into one paragraph. Unlike CreatItemAllText, this
                        // code does not underline values or pad empty variables.
                        foreach (DataRow drTempCellPart in tempDrCellItems)
                        {
                            string tempSegType = drTempCellPart["条款段类型"].ToString();

                            bool tempisHoldOn = true;

                            switch (tempSegType)
                            {
                                case "文本":
                                    string tempTxt = drTempCellPart["条款段内容"].ToString();
                                    CreatItemPart(builder, tempTxt, tempFontName, tempFontSize, false, tempFontBlod, tempisHoldOn, false, false, tempTextAlign);
                                    break;
                                case "变量":
                                    int tempVariableID = int.Parse(drTempCellPart["变量编号"].ToString());//变量编号
                                    DataRow[] tempVariableDrs = VariableDS.Tables[0].Select("变量编号='" + tempVariableID + "'");
                                    string tempVarType = tempVariableDrs[0]["变量性质"].ToString();//变量性质
                                    string tempVarName = tempVariableDrs[0]["变量名称"].ToString();//变量名称
                                    bool tempBeginVar = false;
                                    // A DBNull flag counts as false.
                                    if (!(drTempCellPart["是否新建段落"] == System.DBNull.Value))
                                    {
                                        tempBeginVar = bool.Parse(drTempCellPart["是否新建段落"].ToString());//是否新建段落
                                    }
                                    if (tempBeginVar)
                                    {
                                        CreatItemPart(builder, "", tempFontName, tempFontSize, false, tempFontBlod, tempisHoldOn, false, false, tempTextAlign);
                                    }
                                    switch (tempVarType)
                                    {
                                        case "自由变量":
                                            tempVarName = ContractDraftTemplateUtils.GetFreeVarValue(FillVariableDS.Tables[0].Rows[0]["草案变量值列表"].ToString(), tempVariableID);
                                            CreatItemPart(builder, tempVarName, tempFontName, tempFontSize, false, tempFontBlod, tempisHoldOn, false, false, tempTextAlign);
                                            break;
                                        case "系统变量":
                                            if (FillVariableDS.Tables[0].Rows.Count > 0)
                                            {
                                                // Read from the draft row's column named after the
                                                // variable. A missing column throws.
                                                string tempSysVarValue = FillVariableDS.Tables[0].Rows[0][tempVarName].ToString();//系统变量值
                                                CreatItemPart(builder, tempSysVarValue, tempFontName, tempFontSize, false, tempFontBlod, tempisHoldOn, false, false, tempTextAlign);
                                            }
                                            else
                                            {
                                                throw new Exception("当前的合同草案没有被引用！");
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                // Closes the row after all its cells. The table is ended once every row has been
                // written.
                builder.EndRow();
            }
            builder.EndTable();
        }
    }
}

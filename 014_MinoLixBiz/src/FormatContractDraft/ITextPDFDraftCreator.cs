/*
 * Turns one stored contract draft into a PDF file with iTextSharp. intiData must run first. It
 * takes the template ID from the draft's fill-variable data and loads clauses, clause parts,
 * variables, styles, numbering rule, free-table rows and page settings into the DataSet fields.
 * CreatDraftPDF then sets up the page from the template row and walks the clauses in row order. By
 * each clause's duty and type it hands the clause to a renderer for running text, free tables,
 * standard tables or layout tables. The renderers share the Global* style fields filled by
 * GetCurrentItemStyle and the TextCount counter that numbers body clauses, and the method returns
 * the path of the written file.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using MinoLix.DA.FormatDraft;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Biz.FormatDraft;
using MinoLix.DA.ContractDraft;

namespace MinoLix.Biz.FormatContractDraft
{
    /// <summary>
    /// 合同草案文件创建者－PDF文件
    /// </summary>
    public class ITextPDFDraftCreator
    {
        /// <summary>
        /// Each of these DataSets is filled by intiData and read only through Tables[0], so
        /// CreatDraftPDF and the renderers fail with a null reference if intiData has not been
        /// called on this instance.
        /// </summary>
        private DataSet ItemDS;         //条款DS
        private DataSet ItemPartDS;     //条款段DS
        private DataSet VariableDS;     //变量DS
        private DataSet ModelStyleDs;       //模板的样式设置DS
        private DataSet FillVariableDS; //变量赋值信息
        private DataSet ContractDraftWareDS;    //合同草案自由表格条款DS
        private DataSet ContractDraftNumberRuleDS;  //合同草案的编号规则
        private DataSet TemplateDS; //合同模型信息

        /// <summary>
        /// Style of the clause being rendered, written through the out parameters of
        /// GetCurrentItemStyle. CreatItemLayOutTable never loads its own style, so its fallbacks
        /// read whatever the previously rendered clause left here (null, 0 and false before any
        /// clause).
        /// </summary>
        private string GlobalfontName;
        private int GlobalfontSize;
        private bool GlobalfontUnderLine;
        private bool GlobalfontBold;
        private int GlobaltextAlign;
        /// <summary>
        /// Comes from the first fill-variable row in intiData; it keys every template lookup there
        /// and the layout-table queries in CreatItemLayOutTable.
        /// </summary>
        private string contractModelId; //格式化合同模板的ID

        //合同草案的编号
        private ContractDraftNumberRule cdnr;

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="contractDraftID"></param>
        public void intiData(string contractDraftID)
        {
            // Loading order matters: the template ID comes out of FillVariableDS, so that set must
            // be read before the five template-keyed sets.
            try
            {
                //1.从合同草案的ID中找出模板的ID，并加载所有的DS
                FormatterDraftDA FFTDA = new FormatterDraftDA();
                FillVariableDS = FFTDA.GetFillVariableDS(contractDraftID);      //当前合同草案对应的参数赋值
                ContractDraftWareDS = FFTDA.GetContractDraftWareDS(contractDraftID);//当前合同草案中包含的所有的自由表格条款中的填充数据
                // Rows[0] throws when the draft has no fill-variable row, and the catch below
                // turns that into a general Exception.
                contractModelId = FillVariableDS.Tables[0].Rows[0]["格式化合同模板编号"].ToString();
                ItemDS = FFTDA.GetItemDS(contractModelId); //条款
                ItemPartDS = FFTDA.GetItemPartDS(contractModelId);//条款段
                VariableDS = FFTDA.GetVariableDS(contractModelId); //变量
                ModelStyleDs = FFTDA.GetModelStyleDs(contractModelId);  //条款段在模板中的样式设置
                ContractDraftNumberRuleDS = FFTDA.GetContractDraftNumberRuleDS(contractModelId);    //条款段上的编号规则DS
                TemplateDS = FFTDA.GetTemplateDSById(contractModelId);
            }
            catch (Exception ex)
            {
                // The original exception's full text, stack trace included, becomes the message of
                // a plain Exception, so callers cannot catch by the original type.
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// 创建合同文本，创建完成后返回合同文本的路径
        /// </summary>
        /// <returns></returns>
        public string CreatDraftPDF()
        {
            //文档纸张类型
            int pageType = int.Parse(TemplateDS.Tables[0].Rows[0]["纸张类型"].ToString());
            //文档方向是否横向
            int isRotate = int.Parse(TemplateDS.Tables[0].Rows[0]["Orientation"].ToString());
            //文档的上边距
            float topMar = float.Parse(TemplateDS.Tables[0].Rows[0]["TopMargin"].ToString());
            //文档的下边距
            float bottomMar = float.Parse(TemplateDS.Tables[0].Rows[0]["BottomMargin"].ToString());
            //文档的左边距
            float leftMar = float.Parse(TemplateDS.Tables[0].Rows[0]["LeftMargin"].ToString());
            //文档的右边距
            float rightMar = float.Parse(TemplateDS.Tables[0].Rows[0]["RightMargin"].ToString());
            //文档页眉的距离
            double headerMar = double.Parse(TemplateDS.Tables[0].Rows[0]["HeaderDistance"].ToString());
            //文档页脚的距离
            double footMar = double.Parse(TemplateDS.Tables[0].Rows[0]["FooterDistance"].ToString());

            // All page settings above come from the first TemplateDS row and are parsed from text,
            // so an empty or non-numeric value throws FormatException before any file is created.
            Document CreateDocument;
            // Orientation 1 passes false to GetPageSize and gets the unrotated size; every other
            // value passes true and gets the rotated (swapped width and height) size.
            if (isRotate == 1)
            {
                // iText's Document constructor takes margins in left, right, top, bottom order,
                // which is why they are passed in that order rather than top-first.
                CreateDocument = new Document(GetPageSize(pageType, false), leftMar, rightMar, topMar, bottomMar);
            }
            else
            {
                CreateDocument = new Document(GetPageSize(pageType, true), leftMar, rightMar, topMar, bottomMar);
            }

            // The file lands in the process's current working directory under a fresh GUID name,
            // so repeated runs never overwrite each other; the full path is what the method
            // returns.
            string CurrentPath = Directory.GetCurrentDirectory();
            string CreateFileName = Guid.NewGuid().ToString() + ".pdf";
            string CreateUrl = CurrentPath + "\\" + CreateFileName;

            // The writer must be attached before Open so that everything added to CreateDocument
            // is streamed into the file.
            PdfWriter.GetInstance(CreateDocument, new FileStream(CreateUrl, FileMode.Create));

            //2:打开文档
            CreateDocument.Open();

            //3：创建文本
            cdnr = new ContractDraftNumberRule();
            // With no numbering-rule row, cdnr keeps its default values, and body clauses are
            // numbered from those.
            if (!DataSetUtil.IsEmptyRows(ContractDraftNumberRuleDS))
            {
                cdnr.OrderRule = ContractDraftNumberRuleDS.Tables[0].Rows[0]["排序规则"].ToString();
                cdnr.OrderRuleLeft = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号前缀"].ToString();
                cdnr.OrderRuleRight = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号后缀"].ToString();
                // Boolean columns read through ToString give "True" or "False", so this comparison
                // turns the stored flag back into a bool; any other text counts as false.
                cdnr.IsIncrease = ContractDraftNumberRuleDS.Tables[0].Rows[0]["是否自增"].ToString() == "True" ? true : false;
            }
            // Clauses are rendered strictly in ItemDS row order, and that order also drives the
            // TextCount numbering of body clauses.
            foreach (DataRow DR in ItemDS.Tables[0].Rows)
            {
                //每一个条款的条款职责
                string itemTrust = DR["条款职责"].ToString();
                int itemID = int.Parse(DR["条款编号"].ToString());
                string itemType = DR["条款类型"].ToString();

                // Only the four duties below produce output; a clause with any other duty is
                // skipped silently.
                switch (itemTrust)
                {
                    case "正文":
                        if (itemType == "文本条款")
                        {
                            CreatItemAllText(CreateDocument, itemID, itemType, itemTrust);
                        }
                        else
                        {
                            // Throwing here ends generation before CreateDocument.Close is
                            // reached.
                            throw new Exception("条款职责为文正的条款，条款类型必须是文本条款！");
                        }
                        break;
                    case "标题":
                        CreatItemAllText(CreateDocument, itemID, itemType, itemTrust);
                        break;
                    case "章标题":
                        CreatItemAllText(CreateDocument, itemID, itemType, itemTrust);
                        break;
                    // Transition clauses are the only duty that can hold tables; three types are
                    // matched by name, and any other type is rendered as a standard table by
                    // CreatDraftWare.
                    case "过渡段":
                        if (itemType == "文本条款")
                        {
                            CreatItemAllText(CreateDocument, itemID, itemType, itemTrust);
                        }
                        else if (itemType == "自由表格条款")
                        {
                            CreatItemFreeTable(CreateDocument, itemID, itemType, itemTrust);
                        }
                        else if (itemType == "布局表格条款")
                        {
                            CreatItemLayOutTable(CreateDocument, itemID, itemType, itemTrust);
                        }
                        else
                        {
                            CreatDraftWare(CreateDocument, itemID, itemType, itemTrust);
                        }
                        break;
                    default:
                        break;
                }
            }

            //4：关闭文档
            CreateDocument.Close();

            //返回创建的合同文本
            return CreateUrl;
        }
        /// <summary>
        /// 1、插入文本条款到文档中，
        /// 2、文本条款的类型必须是正文
        /// </summary>
        /// <param name="builder">当前的文档</param>
        /// <param name="ItemID">当前的条款ID</param>
        /// <param name="ItemType">条款类型</param>
        /// <param name="ItemTrust">条款职责</param>
        public void CreatItemAllText(Document builder, int ItemID, string ItemType, string ItemTrust)
        {
            // Renders one text-type clause as one or more paragraphs. Its parts are read in 排序编号
            // order and appended as chunks to currentPara, which is flushed whenever a part asks
            // for a new paragraph and once more at the end.
            Paragraph currentPara = new Paragraph();

            //1.生成当前条款的DR，并排序
            DataRow[] currentDR = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");
            //2.先求条款的样式
            GetCurrentItemStyle(ItemID, ItemTrust, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign);
            //3.创建文档
            for (int i = 0; i < currentDR.Length; i++)
            {
                // Parts of any type other than 文本 or 变量 add nothing.
                string itemPartType = currentDR[i]["条款段类型"].ToString();
                // bool.Parse accepts only "True" or "False" text (any case), so a DBNull or empty
                // value here throws FormatException.
                bool isNewItemPart = bool.Parse(currentDR[i]["是否新建段落"].ToString());
                // When the first part is flagged, the still-empty currentPara and a blank line are
                // added before any text. The blank paragraph " " is how spacing between paragraphs
                // is produced.
                if (isNewItemPart)
                {
                    builder.Add(currentPara);
                    builder.Add(new Paragraph(" "));    //增加空行，实现段落间距
                    currentPara = new Paragraph();
                }
                switch (itemPartType)
                {
                    case "文本":
                        string ItemPartContext = currentDR[i]["条款段内容"].ToString();
                        if (ItemTrust == "正文")
                        {
                            // Numbering happens only when the clause's first part is text; a body
                            // clause that starts with a variable gets no number but still does not
                            // advance TextCount.
                            if (i == 0)
                            {   //当条款职责为文正，生成条款编号
                                string itemNumber = "";
                                // With IsIncrease, the number comes from cdnr.GetNumberRule with
                                // the running counter; otherwise every body clause gets the same
                                // fixed text made of prefix, rule and suffix.
                                if (cdnr.IsIncrease)
                                {
                                    itemNumber = cdnr.GetNumberRule(TextCount);
                                }
                                else
                                {
                                    itemNumber = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                                }
                                // TextCount is an instance field that is never reset, so numbering
                                // continues across all body clauses of one document and across
                                // later CreatDraftPDF calls on the same object.
                                TextCount++;
                                // The six-argument overload always sets left alignment with a
                                // first-line indent and bold; the alignment can still be changed
                                // by the next call, since Alignment belongs to the whole
                                // paragraph.
                                CreatItemPart(currentPara, itemNumber, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, true);

                                // Four spaces separate the number chunk from the clause text that
                                // follows on the same line.
                                ItemPartContext = "    " + ItemPartContext;
                            }
                        }
                        // Alignment is a paragraph-wide property, so the last CreatItemPart call
                        // on currentPara decides it. Once a left-aligned call has set
                        // FirstLineIndent, later center or right calls keep that indent.
                        CreatItemPart(currentPara, ItemPartContext, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, false,false, GlobaltextAlign);
                        break;
                    case "变量":
                        int variableID = int.Parse(currentDR[i]["变量编号"].ToString());
                        // drVariable[0] throws IndexOutOfRangeException when the variable ID has
                        // no row in VariableDS; an unknown 变量性质 falls through the switch and adds
                        // nothing.
                        DataRow[] drVariable = VariableDS.Tables[0].Select("变量编号='" + variableID + "'");
                        string variableProperty = drVariable[0]["变量性质"].ToString();
                        string variableName = drVariable[0]["变量名称"].ToString();
                        switch (variableProperty)
                        {
                            case "自由变量":
                                // Free variables are looked up by ID inside the draft's 草案变量值列表
                                // string, not by column. The stored variable name is replaced by
                                // the found value.
                                variableName = ContractDraftTemplateUtils.GetFreeVarValue(FillVariableDS.Tables[0].Rows[0]["草案变量值列表"].ToString(), variableID);
                                int freeStrLen = variableName.Length;    //存储变量值的长度
                                // An empty value is padded so a fill-in gap stays visible.
                                // Example: 长度 10 gives 10 / 2.5 = 4, so the loop adds four
                                // full-width spaces and the line below adds a fifth. 长度 7 gives
                                // 2.8, so three are added plus one.
                                if (freeStrLen == 0)
                                {
                                    int lenFill = int.Parse(drVariable[0]["长度"].ToString());
                                    for (int ii = freeStrLen; ii < (lenFill / 字符到空格比例); ii++)
                                    {
                                        variableName += "　"; //逐个补全全角空格
                                    }
                                    variableName += "　";
                                }
                                CreatItemPart(currentPara, variableName, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, true, false, GlobaltextAlign);
                                break;
                            case "系统变量":
                                //每当文档中引用系统的变量时，需要，直接插入字段
                                if (FillVariableDS.Tables[0].Rows.Count > 0)
                                {
                                    // System variables read the column whose name equals the
                                    // variable's 变量名称 in the first fill-variable row; a name with
                                    // no matching column throws ArgumentException.
                                    string fillValue = FillVariableDS.Tables[0].Rows[0][variableName].ToString();
                                    int strLen = fillValue.Length;    //存储变量值的长度
                                    if (strLen == 0)
                                    {
                                        int lenFill = int.Parse(drVariable[0]["长度"].ToString());
                                        for (int ii = strLen; ii < (lenFill / 字符到空格比例); ii++)
                                        {
                                            fillValue += "　"; //逐个补全全角空格
                                        }
                                        fillValue += "　";
                                    }
                                    // Both variable kinds pass a true flag, which makes
                                    // CreatItemPart underline the value or its padding regardless
                                    // of the clause style.
                                    CreatItemPart(currentPara, fillValue, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, true, true, GlobaltextAlign);
                                }
                                else
                                {
                                    throw new Exception("当前的合同草案没有被引用！");
                                }
                                break;
                        }
                        break;
                }
            }
            // Adds the last paragraph; a clause with no parts still adds one empty paragraph.
            builder.Add(currentPara);
        }

        /// <summary>
        /// 取出当前条款的样式格式内容
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="itemDuty">条款职责</param>
        /// <param name="fontName"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontUnderLine"></param>
        /// <param name="fontBold"></param>
        /// <param name="textAlign"></param>
        public void GetCurrentItemStyle(int ItemID, string itemDuty, out string fontName, out int fontSize, out bool fontUnderLine, out bool fontBold, out int textAlign)
        {
            // A style row tied to the clause ID wins. Only when none exists does the row for the
            // clause's duty apply, and with neither the template is rejected with an exception.
            // When several rows match, the first one returned by Select is used.
            string[] styles = new string[3];
            //先查询本条款的样式
            int rowsCount = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'").Length;
            DataRow[] dr = null;
            if (rowsCount > 0)
            {
                dr = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'");
            }
            else
            {
                //再查询对应职责的条款段的样式
                dr = ModelStyleDs.Tables[0].Select("itemDuty='" + itemDuty + "'");
                if (dr.Length < 1)
                {
                    throw new Exception("合同模板设计存在缺陷，对每种条款的样式都需要定义！");
                }
            }
            // Every style column must hold parseable text: fontSize and TextAlign as integers, the
            // two flags as "True" or "False". Otherwise parsing throws.
            fontName = dr[0]["fontName"].ToString();
            fontSize = int.Parse(dr[0]["fontSize"].ToString());
            fontUnderLine = bool.Parse(dr[0]["fontUnderLine"].ToString());
            fontBold = bool.Parse(dr[0]["fontBold"].ToString());
            textAlign = int.Parse(dr[0]["TextAlign"].ToString());
        }
        /// <summary>
        /// 创建自由表格条款
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="ItemID"></param>
        /// <param name="ItemType"></param>
        /// <param name="ItemTrust"></param>
        public void CreatItemFreeTable(Document builder, int ItemID, string ItemType, string ItemTrust)
        {
            // Rows[0] assumes intiData found a fill-variable row; the free-table data for this
            // clause is carved out of the same value-list string used for free variables.
            string strFillVariableValueList = FillVariableDS.Tables[0].Rows[0]["草案变量值列表"].ToString();
            //1.在合同草案的自由表格条款对应上的字符串中，先取出本条款对应的自由表格
            DataTable dt = ContractDraftTemplateUtils.GetFreeTable(strFillVariableValueList, ItemID);

            //2.获取当前条款的样式
            DataRow[] currentDR = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            GetCurrentItemStyle(ItemID, ItemTrust, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign);
            // The column count equals the clause's part count; each part's content becomes one
            // header cell, in 排序编号 order.
            int cellCount = currentDR.Length;
            string[] insertStrText = new string[cellCount];

            //3、创建表格

            try
            {
                //3.1插入当前模板中设置好的表格标题
                PdfPTable builderTable = new PdfPTable(cellCount);
                for (int i = 0; i < cellCount; i++)
                {
                    insertStrText[i] = currentDR[i]["条款段内容"].ToString();
                }
                // With no parts no header row is written, though the table is still created with
                // that column count.
                if (currentDR.Length > 0)
                {
                    BuildDraftWareTable(builderTable, insertStrText, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, cellCount);
                }

                //3.2插入当前合同草案中的表格内容
                //如果当前的条款中没有内容，则不插入内容行
                if (dt.Rows.Count < 1)
                {
                }
                else
                {
                    insertStrText = new string[cellCount];
                    // Data cells are taken by column position, so dt needs at least cellCount
                    // columns or the index throws.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < cellCount; j++)
                        {
                            insertStrText[j] = dt.Rows[i][j].ToString();
                        }
                        BuildDraftWareTable(builderTable, insertStrText, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, cellCount);
                    }
                }
                //4.将生成的表格插入到文档中
                builder.Add(builderTable);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// 创建标准自由表格，
        /// </summary>
        /// <param name="builder">当前创建的文档</param>
        /// <param name="ItemID">条款ID</param>
        /// <param name="ItemType">条款类型</param>
        /// <param name="ItemTrust">条款职责</param>
        public void CreatDraftWare(Document builder, int ItemID, string ItemType, string ItemTrust)
        {
            //1.获取当前条款的样式
            DataRow[] currentDR = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            // Standard tables use the same part-as-header layout as free tables, but their data
            // comes from ContractDraftWareDS.
            GetCurrentItemStyle(ItemID, ItemTrust, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign);
            int cellCount = currentDR.Length;
            string[] insertStrText = new string[cellCount];

            //3、创建表格
            try
            {
                //3.1插入当前模板中设置好的表格标题
                for (int i = 0; i < cellCount; i++)
                {
                    insertStrText[i] = currentDR[i]["条款段内容"].ToString();
                }

                PdfPTable builderTable = new PdfPTable(cellCount);

                BuildDraftWareTable(builderTable, insertStrText, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, cellCount);

                //3.2插入当前合同草案中的表格内容，按标题取列
                //如果当前的条款中没有内容，则不插入内容行
                if (ContractDraftWareDS.Tables[0].Rows.Count < 1)
                {
                }
                else
                {
                    string[] rowStrText = new string[cellCount];
                    // Every row of ContractDraftWareDS table 0 is written, with no filter on the
                    // clause ID.
                    for (int i = 0; i < ContractDraftWareDS.Tables[0].Rows.Count; i++)
                    {
                        for (int j = 0; j < cellCount; j++)
                        {
                            // Each value is read by the column named after the header text, so
                            // every header must match a column name in ContractDraftWareDS
                            // exactly, or an ArgumentException is thrown.
                            rowStrText[j] = ContractDraftWareDS.Tables[0].Rows[i][insertStrText[j]].ToString();
                        }
                        BuildDraftWareTable(builderTable, rowStrText, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, cellCount);
                    }
                }

                //4.将生成的表格插入到文档中
                builder.Add(new Paragraph(" "));
                // Blank paragraphs before and after keep the table from touching the neighbouring
                // text.
                builder.Add(builderTable);
                builder.Add(new Paragraph(" "));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 创建表格
        /// </summary>
        /// <param name="builder">对应的PDF表格</param>
        /// <param name="insertStrText">要插入的一行内容</param>
        /// <param name="fontName">格式</param>
        /// <param name="fontSize">表格字号</param>
        /// <param name="fontUnderLine">下划线</param>
        /// <param name="fontBold">字体加粗</param>
        /// <param name="textAlign">表格的垂直对齐方式</param>
        /// <param name="CellCout">列的数量</param>
        public void BuildDraftWareTable(PdfPTable builder, string[] insertStrText, string fontName, int fontSize, bool fontUnderLine, bool fontBold, int textAlign, int CellCout)
        {
            //表格的水平居中，字体的垂直屋中
            builder.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;  //表格水平居中
            // Adds exactly one table row: CellCout cells, one per string, all in the same font.
            // PdfPTable starts a new row after each column count of cells, so insertStrText must
            // hold at least CellCout entries.
            builder.DefaultCell.VerticalAlignment = Element.ALIGN_CENTER; //表格字体居中

            //字体
            BaseFont baseFont = BaseFont.CreateFont(GetFontPath(fontName), BaseFont.IDENTITY_H, false);//字体路径，Identity编码，是否自动嵌入文件

            // iText font style flags are bit values, so OR-ing UNDERLINE and BOLD gives both. Here
            // only the passed underline flag decides underlining.
            Font CurrentFont;
            if (fontUnderLine)
            {
                if (fontBold)
                {
                    CurrentFont = new Font(baseFont, fontSize, Font.UNDERLINE | Font.BOLD);
                }
                else
                {
                    CurrentFont = new Font(baseFont, fontSize, Font.UNDERLINE);
                }
            }
            else
            {
                CurrentFont = fontBold ? new Font(baseFont, fontSize, Font.BOLD) : new Font(baseFont, fontSize);
            }

            //插入表格内容
            for (int i = 0; i < CellCout; i++)
            {
                // Each cell gets its content through AddElement, which puts the cell in composite
                // mode, where the phrase is laid out as an element of the cell.
                PdfPCell cell = new PdfPCell();
                Phrase myPhrase = new Phrase(insertStrText[i], CurrentFont);
                cell.AddElement(myPhrase);
                builder.AddCell(cell);
            }
        }
        /// <summary>
        /// 生成条款段
        /// </summary>
        /// <param name="builder">当前段落</param>
        /// <param name="CreatContent">生成段的内容</param>
        /// <param name="fontName"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontUnderLine"></param>
        /// <param name="fontBold"></param>
        /// <param name="isVariable">是否是变量，是变量的话，则统一按照下划线输出</param>
        /// <param name="textAlign"></param>
        public void CreatItemPart(Paragraph builder, string CreatContent, string fontName, int fontSize, bool fontUnderLine, bool fontBold, bool isVariable, bool isSysVariable,int textAlign)
        {
            // textAlign 0 means center, 1 means left with a 21.6-point first-line indent, and any
            // other value means right.
            if (textAlign == 0)
            {
                builder.Alignment = Element.ALIGN_CENTER;
            }
            else if (textAlign == 1)
            {
                builder.Alignment = Element.ALIGN_LEFT;
                builder.FirstLineIndent = 21.6f;    //左对齐时，缩进的距离
            }
            else
            {
                builder.Alignment = Element.ALIGN_RIGHT;
            }
            //字体
            BaseFont baseFont = BaseFont.CreateFont(GetFontPath(fontName), BaseFont.IDENTITY_H, false);//字体路径，Identity编码，是否自动嵌入文件

            // The font file is loaded again on every call through GetFontPath; a font name with no
            // mapping falls back to the 宋体 file.
            Font CurrentFont;
            // Variables are always underlined so the filled or blank value stands out. Bold
            // applies with or without underlining.
            if (fontUnderLine || isVariable||isSysVariable)
            {
                if (fontBold)
                {
                    CurrentFont = new Font(baseFont, fontSize, Font.UNDERLINE | Font.BOLD);
                }
                else
                {
                    CurrentFont = new Font(baseFont, fontSize, Font.UNDERLINE);
                }
            }
            else
            {
                CurrentFont = fontBold ? new Font(baseFont, fontSize, Font.BOLD) : new Font(baseFont, fontSize);
            }

            //插入条款内容
            Chunk myChunk = new Chunk(CreatContent, CurrentFont);
            // Each call appends one chunk to the same paragraph, so several parts with different
            // fonts can share one line.
            builder.Add(myChunk);
        }
        /// <summary>
        /// 生成条款段
        /// </summary>
        /// <param name="builder">当前段落</param>
        /// <param name="CreatContent">生成段的内容</param>
        /// <param name="fontName"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontUnderLine"></param>
        /// <param name="fontBold"></param>
        public void CreatItemPart(Paragraph builder, string CreatContent, string fontName, int fontSize, bool fontUnderLine, bool fontBold)
        {
            // Used only for clause numbers. It always forces left alignment with the indent and
            // never forces underline, unlike the variable-aware overload.
            builder.Alignment = Element.ALIGN_LEFT;
            builder.FirstLineIndent = 21.6f;    //左对齐时，缩进的距离
            //字体
            BaseFont baseFont = BaseFont.CreateFont(GetFontPath(fontName), BaseFont.IDENTITY_H, false);//字体路径，Identity编码，是否自动嵌入文件

            Font CurrentFont;
            if (fontUnderLine)
            {
                if (fontBold)
                {
                    CurrentFont = new Font(baseFont, fontSize, Font.UNDERLINE | Font.BOLD);
                }
                else
                {
                    CurrentFont = new Font(baseFont, fontSize, Font.UNDERLINE);
                }
            }
            else
            {
                CurrentFont = fontBold ? new Font(baseFont, fontSize, Font.BOLD) : new Font(baseFont, fontSize);
            }

            //插入条款内容
            Chunk myChunk = new Chunk(CreatContent, CurrentFont);
            builder.Add(myChunk);
        }
        /// <summary>
        /// 创建布局表格条款
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="ItemID"></param>
        /// <param name="ItemType"></param>
        /// <param name="ItemTrust"></param>
        public void CreatItemLayOutTable(Document builder, int ItemID, string ItemType, string ItemTrust)
        {
            //1.获得相关的DR(表格的结构DR、当前单元格的样式DR)
            LayOutTableDA dal = new LayOutTableDA();
            // Layout tables are read directly from LayOutTableDA by template ID and clause ID
            // rather than from the DataSets loaded in intiData.
            DataSet dr_ItemGUID = dal.GetCellItemPartDS(contractModelId, ItemID);
            DataSet dr_ItemRow = dal.GetLayOutTableRowsDS(contractModelId, ItemID);
            DataSet dr_ItemCell = dal.GetLayOutTableCellsDS(contractModelId, ItemID);

            // When DataSetUtil.IsNullOrEmpty reports no cells, the clause contributes nothing, not
            // even the blank spacing lines.
            if (DataSetUtil.IsNullOrEmpty(dr_ItemCell)) return;

            //2.创建PDFPTable
            int cellCount = dr_ItemCell.Tables[0].Select("RowId=" + dr_ItemRow.Tables[0].Rows[0]["RowId"].ToString()).Length;
            // The column count and widths come from the cells of the first row in dr_ItemRow only.
            // Later rows must fit that count through their colspans, and an empty row set throws
            // at Rows[0].
            DataRow[] drItemCell = dr_ItemCell.Tables[0].Select("RowId=" + dr_ItemRow.Tables[0].Rows[0]["RowId"].ToString());
            float[] itemCellWidth = new float[drItemCell.Length];
            for (int i = 0; i < drItemCell.Length; i++)
            {
                // Every first-row cell needs a parseable CellWidth; an empty value throws here,
                // although later code tolerates empty widths.
                itemCellWidth[i] = float.Parse(drItemCell[i]["CellWidth"].ToString());
            }
            builder.Add(new Paragraph(" "));//先创建一个空行这样，表格就不会向上顶着题头的位置了
            PdfPTable builderTable = new PdfPTable(cellCount);
            // KeepTogether asks iText to move the whole table to the next page instead of
            // splitting it, when it fits on one page.
            builderTable.KeepTogether = true;
            // SetTotalWidth with an array sets each column's absolute width in points, one entry
            // per column of the first row.
            builderTable.SetTotalWidth(itemCellWidth);

            //3.创建表格并设置属性
            foreach (DataRow dr_row in dr_ItemRow.Tables[0].Rows)
            {
                string currentRowId = dr_row["RowId"].ToString();
                DataRow[] drCurrentCell = dr_ItemCell.Tables[0].Select("RowId=" + dr_row["RowId"].ToString());
                foreach (DataRow dr_cell in drCurrentCell)
                {
                    #region 初始化单元格内变量
                    PdfPCell currentCell = null;
                    Paragraph cellParagraph = null;
                    int cellColSpan = Convert.ToInt32(dr_cell["CellColspan"]);
                    int cellRowSpan = Convert.ToInt32(dr_cell["CellRowspan"]);
                    // Each cell style value falls back to the matching Global* field when its
                    // column is empty; those fields hold the style of the previously rendered
                    // clause.
                    string font_name = (string.IsNullOrEmpty(dr_cell["CellFontName"].ToString()) ? GlobalfontName : dr_cell["CellFontName"].ToString());
                    int font_size = (string.IsNullOrEmpty(dr_cell["CellFontSize"].ToString()) ? GlobalfontSize : int.Parse(dr_cell["CellFontSize"].ToString()));
                    int text_align = (string.IsNullOrEmpty(dr_cell["CellFontAlign"].ToString()) ? GlobaltextAlign : int.Parse(dr_cell["CellFontAlign"].ToString()));
                    bool font_blod = (string.IsNullOrEmpty(dr_cell["CellFontBold"].ToString()) ? GlobalfontBold : bool.Parse(dr_cell["CellFontBold"].ToString()));
                    int vAlign = string.IsNullOrEmpty(dr_cell["CellFontVAlign"].ToString()) ? 0 : int.Parse(dr_cell["CellFontVAlign"].ToString());//单元格中段落的垂直对齐属性
                    double cellWidth = string.IsNullOrEmpty(dr_cell["CellWidth"].ToString()) ? 0 : double.Parse(dr_cell["CellWidth"].ToString());
                    double cellHeight = string.IsNullOrEmpty(dr_cell["CellHeight"].ToString()) ? 0 : double.Parse(dr_cell["CellHeight"].ToString());
                    int cellBottomBorder = Convert.ToInt32(dr_cell["CellBottomBorder"]);
                    int cellTopBorder = Convert.ToInt32(dr_cell["CellTopBorder"]);
                    int cellLeftBorder = Convert.ToInt32(dr_cell["CellLeftBorder"]);
                    int cellRightBorder = Convert.ToInt32(dr_cell["CellRightBorder"]);
                    #endregion

                    //单元格一定要有跨行或者跨列
                    if (cellRowSpan >= 1 && cellColSpan >= 1)
                    {
                        #region 创建单元格
                        // Cells with a rowspan or colspan below 1 are skipped entirely, which is
                        // how cells covered by a neighbour's span are left out.
                        currentCell = new PdfPCell();
                        // An empty CellHeight gives 0 here.
                        currentCell.FixedHeight = (float)(cellHeight);    //设置当前单元格的高度
                        currentCell.Colspan = cellColSpan;
                        currentCell.Rowspan = cellRowSpan;
                        //对于每一个单元格的四个边框需要分开设置
                        currentCell.BorderWidthBottom = float.Parse(cellBottomBorder.ToString());
                        // Each border width is the stored integer, so a cell can show borders on
                        // some sides only; 0 hides that side.
                        currentCell.BorderWidthLeft = float.Parse(cellLeftBorder.ToString());
                        currentCell.BorderWidthRight = float.Parse(cellRightBorder.ToString());
                        currentCell.BorderWidthTop = float.Parse(cellTopBorder.ToString());
                        cellParagraph = new Paragraph();
                        #endregion

                        #region 确定单元格的条款段显示情况
                        // The parts of a cell are matched by its CellGUID and ordered by 排序编号; all
                        // of them go into one paragraph, so alignment follows the last part.
                        DataRow[] CurrentItemPart = dr_ItemGUID.Tables[0].Select("CellGUID='" + dr_cell["CellGUID"].ToString() + "'", "排序编号");
                        foreach (DataRow dr_part in CurrentItemPart)    //以单元格的GUID为依据去确定该单元格的条款段显示情况
                        {
                            string itemPartType = dr_part["条款段类型"].ToString();
                            switch (itemPartType)
                            {
                                case "文本":
                                    string ItemPartContext = dr_part["条款段内容"].ToString();
                                    CreatItemPart(cellParagraph, ItemPartContext, font_name, font_size, false, font_blod,false,false, text_align);
                                    break;
                                case "变量":
                                    int variableID = int.Parse(dr_part["变量编号"].ToString());
                                    DataRow[] drVariable = VariableDS.Tables[0].Select("变量编号='" + variableID + "'");
                                    string variableProperty = drVariable[0]["变量性质"].ToString();
                                    string variableName = drVariable[0]["变量名称"].ToString();
                                    #region 创建一个段落
                                    //如果该条款段在条款段的布局中是要另起一个段落 
                                    bool isNewParagraph = false;
                                    // A flagged part appends only an empty chunk to the same cell
                                    // paragraph.
                                    if (dr_part["是否新建段落"] != DBNull.Value)
                                    {
                                        isNewParagraph = bool.Parse(dr_part["是否新建段落"].ToString());
                                    }
                                    if (isNewParagraph)
                                    {
                                        CreatItemPart(cellParagraph, "", font_name, font_size, false, font_blod,false, false, text_align);
                                    }
                                    #endregion

                                    switch (variableProperty)
                                    {
                                        case "自由变量":
                                            variableName = ContractDraftTemplateUtils.GetFreeVarValue(FillVariableDS.Tables[0].Rows[0]["草案变量值列表"].ToString(), variableID);
                                            // Inside layout tables, variables are written with
                                            // underline off, unlike in running text, and an empty
                                            // value is not padded.
                                            CreatItemPart(cellParagraph, variableName, font_name, font_size, false, font_blod,false,false, text_align);
                                            break;
                                        case "系统变量":
                                            if (FillVariableDS.Tables[0].Rows.Count > 0)
                                            {
                                                string fillValue = FillVariableDS.Tables[0].Rows[0][variableName].ToString();
                                                CreatItemPart(cellParagraph, fillValue, font_name, font_size, false, font_blod,false,false, text_align);
                                            }
                                            else
                                            {
                                                throw new Exception("当前的合同草案没有被引用！");
                                            }
                                            break;
                                    }
                                    break;
                            }
                        }//foreach (DataRow dr_part in CurrentItemPart)
                        // The cell holds one paragraph even when no part matched its GUID, so
                        // empty cells still occupy their grid position.
                        currentCell.AddElement(cellParagraph);
                        builderTable.AddCell(currentCell);
                        #endregion
                    }//if (cellRowSpan >= 1 && cellColSpan >= 1)
                }//foreach(DataRow dr_cell in drCurrentCell)
            }//foreach (DataRow dr_row in dr_ItemRow.Tables[0].Rows)
            // Rows are added in dr_ItemRow order. With KeepTogether the table moves as one block.
            builder.Add(builderTable);

            builder.Add(new Paragraph(" "));//生成完成后增加空行
        }

        #region 处理函数
        /// <summary>
        /// Shared body-clause counter used by CreatItemAllText; it starts at 1 and only grows.
        /// </summary>
        int TextCount = 1;

        private Rectangle GetPageSize(int size, bool isRotate)
        {
            // Codes 0 to 4 select A3, A4, A5, B4 and B5; any other code falls back to A4. Rotate
            // returns the same size with width and height swapped.
            switch (size)
            {
                case 0:
                    return isRotate ? iTextSharp.text.PageSize.A3.Rotate() : iTextSharp.text.PageSize.A3;
                case 1:
                    return isRotate ? iTextSharp.text.PageSize.A4.Rotate() : iTextSharp.text.PageSize.A4;
                case 2:
                    return isRotate ? iTextSharp.text.PageSize.A5.Rotate() : iTextSharp.text.PageSize.A5;
                case 3:
                    return isRotate ? iTextSharp.text.PageSize.B4.Rotate() : iTextSharp.text.PageSize.B4;
                case 4:
                    return isRotate ? iTextSharp.text.PageSize.B5.Rotate() : iTextSharp.text.PageSize.B5;
                default:
                    return isRotate ? iTextSharp.text.PageSize.A4.Rotate() : iTextSharp.text.PageSize.A4;
            }
        }
        /// <summary>
        /// Divides a variable's 长度 to get how many full-width spaces pad an empty value, one more
        /// being added after the loop.
        /// </summary>
        double 字符到空格比例 = 2.5;

        /// <summary>
        /// 得到字体的位置，根据字体的名称
        /// </summary>
        /// <param name="fontname"></param>
        /// <returns></returns>
        private string GetFontPath(string fontname)
        {
            string fontPath = "";
            string currPath = Directory.GetCurrentDirectory();
            // Fonts are looked up in a Fonts folder beside the working directory, one level up. If
            // the working directory is X\bin, 黑体 resolves to X\Fonts\simhei.ttf. A path with no
            // backslash makes Substring throw ArgumentOutOfRangeException.
            string cmdPath = currPath.Substring(0, currPath.LastIndexOf('\\'));
            switch (fontname)
            {
                case "黑体":
                    fontPath = cmdPath + "\\Fonts\\simhei.ttf";
                    break;
                case "宋体":
                    // For a .ttc collection, iText reads the ",1" suffix as the index of the face
                    // to use inside the file.
                    fontPath = cmdPath + "\\Fonts\\simsun.ttc,1";
                    break;
                case "隶书":
                    fontPath = cmdPath + "\\Fonts\\SIMLI.TTF";
                    break;
                case "楷体":
                    fontPath = cmdPath + "\\Fonts\\simkai.ttf";
                    break;
                case "仿宋":
                    fontPath = cmdPath + "\\Fonts\\simfang.ttf";
                    break;
                case "微软雅黑":
                    fontPath = cmdPath + "\\Fonts\\MSYH.TTF";
                    break;
                default:
                    fontPath = cmdPath + "\\Fonts\\simsun.ttc,1";
                    break;
            }
            return fontPath;
        }
        #endregion
    }
}

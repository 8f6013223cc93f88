/*
 * Builds a contract draft as a PDF with iTextSharp, using a format template and the draft's own
 * data. intiData must run first. It loads the master record, the detail tables with a company
 * table appended last, the template variable packet, and the template's items, parts, variables,
 * styles, number rule and page settings into fields. CreatDraftPDF then sizes the page, walks the
 * item rows in order and hands each to the text, free table, layout table or draft-ware table
 * builder, which add paragraphs and PdfPTables to the open Document. Each builder first loads its
 * item's style into the shared Global* fields, and items with duty "正文" take a clause number from
 * the rule and advance TextCount, so numbering follows item order.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

using MinoLix.Util.DS;
using MinoLix.DA.FormatDraft;
using MinoLix.DA.ContractDraft;
using MinoLix.Util.Xml;
using MinoLix.Biz.FormatDraft;



namespace MinoLix.Biz.FormatContractDraft
{
    /// <summary>
    /// An instance carries the loaded data and the running clause counter from intiData to
    /// CreatDraftPDF. TextCount starts at 1 in the constructor and nothing shown resets it, so a
    /// second CreatDraftPDF call on the same instance continues numbering where the first stopped.
    /// </summary>
    public class ITextPDFDraftCreator
    {

        /// <summary>
        /// Template item rows, one per clause. CreatDraftPDF reads them in row order, and
        /// GetTableHasConnectTable looks up the previous item by 条款编号.
        /// </summary>
        DataSet ItemDS;
        /// <summary>
        /// Parts of every item, filtered by 条款编号 and sorted by 排序编号. They give the text runs of
        /// text items and the columns of free and ware tables.
        /// </summary>
        DataSet ItemPartDS;
        /// <summary>
        /// Variable definitions keyed by 变量编号. Each row gives the variable's kind (变量性质), its
        /// referenced table and column, and the 长度 used for padding and column widths.
        /// </summary>
        DataSet VariableDS;
        /// <summary>
        /// Style rows. GetCurrentItemStyle matches them first by item number and then by the
        /// itemDuty column.
        /// </summary>
        DataSet ModelStyleDs;
        DataSet FillVariableDS;
        /// <summary>
        /// Set inside CreatDraftWare to the detail dataset whose name matches the ware table
        /// referenced by the item's variables.
        /// </summary>
        DataSet ContractDraftWareDS;//合同草案的主表
        /// <summary>
        /// Only the first row is read. It fills cdnr's prefix, rule, suffix and auto-increment
        /// flag.
        /// </summary>
        DataSet ContractDraftNumberRuleDS;//合同草案的编号规则
        /// <summary>
        /// The first row supplies paper type, orientation and margins for the Document.
        /// </summary>
        DataSet TemplateDS;

        /// <summary>
        /// The first row gives FormatTemplateID, which selects the template, and FormatVarValList,
        /// from which free variable values and free table contents are pulled.
        /// </summary>
        DataSet EMFromatTemplateVariablePacketDS;//模板的变量信息

        /// <summary>
        /// The Global* fields are overwritten by GetCurrentItemStyle at the start of every item
        /// builder, and everything that item writes reads them. An item therefore never inherits
        /// another item's style, provided its style lookup succeeds.
        /// </summary>
        string GlobalfontName;
        int GlobalfontSize;
        bool GlobalfontUnderLine;
        bool GlobalfontBold;
        int GlobaltextAlign;
        int GlobalSpecialIndent;
        int GlobalSpecialStyle;
        int GlobalLeftIndent;
        int GlobalRightIndent;

        /// <summary>
        /// Template id taken from the variable packet. It keys every template query in intiData and
        /// the layout table queries in CreatItemLayOutTable.
        /// </summary>
        string contractModelId;

        /// <summary>
        /// The number handed to cdnr.GetNumberRule for the next numbered clause. Each numbered
        /// clause uses the current value, then increments it.
        /// </summary>
        int TextCount;//计算文本类型条款的段落数

        /// <summary>
        /// Recreated on each CreatDraftPDF call. When the rule table has no rows, its fields keep
        /// the class's own defaults.
        /// </summary>
        ContractDraftNumberRule cdnr;//合同编号规则

        /// <summary>
        /// 合同主表的DS
        /// </summary>
        public DataSet MasterTableInfoDS { get; set; }
        /// <summary>
        /// 合同次表的DS数组
        /// </summary>
        public DataSet[] DetailTableInfoDS { get; set; }
        /// <summary>
        /// 合同主表的主键
        /// </summary>
        public object MasterTableKeyVal { get; set; }
        /// <summary>
        /// 功能ID
        /// </summary>
        public int FunID { get; set; }
        /// <summary>
        /// 详细表的表名数组
        /// </summary>
        public string[] detailTableName { get; set; }
        /// <summary>
        /// 合同主表名
        /// </summary>
        public string MasterTableName { get; set; }


        /// <summary>
        /// 用来初始化本方法中所需的获取数据的方法的参数信息。
        /// </summary>
        /// <param name="contractDraftID"></param>
        /// <param name="GNID"></param>
        public void intiData(object contractDraftID,int GNID)
        {
            // Any failure in loading is rethrown as a plain Exception whose message is the inner
            // exception's full ToString text, stack trace included.
            try
            {
                // These two values identify the draft record. Nothing else in this class reads
                // them after loading.
                FunID = GNID;
                MasterTableKeyVal = contractDraftID;

                FormatterDraftDA fda = new FormatterDraftDA();

                GetInforByFunIdAndKeyVal da1 = new GetInforByFunIdAndKeyVal();
                string MasterTableInfoDSXMl;
                string DetailTableInfoXml;
                string Outmessage;

                // GetInfor returns the master and detail data as XML strings. When it returns
                // false, its out message becomes the exception text.
                if (!da1.GetInfor(GNID, contractDraftID, "", "", out MasterTableInfoDSXMl, out DetailTableInfoXml, out Outmessage))
                {
                    throw new Exception(Outmessage);
                }
                // The master record's dataset. System variables read the first row of its first
                // table.
                this.MasterTableInfoDS = DSXmlConvertor.GetDSFromXml(MasterTableInfoDSXMl);

                // The detail tables are the children of the document's second top-level node. One
                // extra slot is reserved for the company data: three detail tables give sizes 4,
                // with the company data at index 3.
                System.Xml.XmlDocument xmlDoc = XmlOperator.Load(DetailTableInfoXml);
                int sizes = xmlDoc.ChildNodes[1].ChildNodes.Count + 1;
                this.DetailTableInfoDS = new DataSet[sizes];
                detailTableName = new string[sizes];

                // DetailTableInfoDS and detailTableName are filled index for index, so a name
                // found at position i always refers to the dataset at position i.
                for (int i = 0; i < sizes; i++)
                {
                    //如果是最后一个，返回公司的相关信息
                    if (i == sizes - 1)
                    {
                        // The last slot holds the company dataset under the fixed name "公司信息表".
                        // Template variables can reference that name exactly as they reference any
                        // detail table.
                        DetailTableInfoDS[i] = fda.GetCompanyInfor();
                        detailTableName[i] = "公司信息表";
                        continue;
                    }

                    //如果不是最后一个，返回相关的从表集合
                    DetailTableInfoDS[i] = DSXmlConvertor.GetDSFromXml(xmlDoc.ChildNodes[1].ChildNodes[i].OuterXml);
                    // The element name of each detail table becomes its lookup name. System
                    // variables and ware tables find their dataset by matching 引用表格名称 against this
                    // array.
                    detailTableName[i] = xmlDoc.ChildNodes[1].ChildNodes[i].Name;



                }
                // The master table name comes from the first row of the module list for this
                // function id. System variables whose table name equals it read from
                // MasterTableInfoDS instead of the detail array.
                MasterTableName = fda.GetSysModuleListByGNID(GNID).Tables[0].Rows[0]["数据表名称"].ToString();

                // The variable packet for this draft. An empty packet fails on the next line with
                // an index error, which the catch below rewraps.
                EMFromatTemplateVariablePacketDS = fda.GetEMFromatTemplateVariablePacket(GNID, contractDraftID);

                contractModelId = EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatTemplateID"].ToString();


                // Every query from here on uses the same template id, so items, parts, variables,
                // styles, number rule and page setup all come from one template.
                ItemDS = fda.GetItemDS(contractModelId);


                ItemPartDS = fda.GetItemPartDS(contractModelId);
                VariableDS = fda.GetVariableDS(contractModelId);

                ModelStyleDs = fda.GetModelStyleDs(contractModelId);

                ContractDraftNumberRuleDS = fda.GetContractDraftNumberRuleDS(contractModelId);

                TemplateDS = fda.GetTemplateDSById(contractModelId);
                

            }
            catch (Exception e)
            {
                // The rethrow keeps only the text of the original exception, as a string; callers
                // can read it but cannot catch by the original type.
                throw new Exception(e.ToString());
            }




        }



        /// <summary>
        /// 进行数据导入的方法只有这一个，这样可以减少出错的可能。
        /// </summary>


        public string CreatDraftPDF()
        {

            //创建PDF文档
            int tTemplatePaperSize = int.Parse(TemplateDS.Tables[0].Rows[0]["纸张类型"].ToString());
            // Page setup comes from the first template row. Each value is parsed from its string
            // form, so a blank or DBNull column throws FormatException here, before any file is
            // created.
            int TPageOrentation = int.Parse(TemplateDS.Tables[0].Rows[0]["Orientation"].ToString());

            // Margins are passed to the Document constructor in the order left, right, top,
            // bottom.
            float TTopMargin = float.Parse(TemplateDS.Tables[0].Rows[0]["TopMargin"].ToString());
            float TBottomMargin = float.Parse(TemplateDS.Tables[0].Rows[0]["BottomMargin"].ToString());

            float TLeftMargin = float.Parse(TemplateDS.Tables[0].Rows[0]["LeftMargin"].ToString());
            float TRightMargin = float.Parse(TemplateDS.Tables[0].Rows[0]["RightMargin"].ToString());

            double THeaderDistance = double.Parse(TemplateDS.Tables[0].Rows[0]["HeaderDistance"].ToString());
            double TFooterDistance = double.Parse(TemplateDS.Tables[0].Rows[0]["FooterDistance"].ToString());
            
            Document doc;
            // Orientation 1 keeps the paper upright. Any other value, including 0, passes isRotate
            // true to GetPageSize and produces the landscape size.
            if (TPageOrentation == 1)//转向  0为横向，1为竖向  变量  TPageOrentation 用于传递的参数1代表竖向 0代表横向
            {
                doc = new Document(GetPageSize(tTemplatePaperSize,false), TLeftMargin, TRightMargin, TTopMargin,
                   TBottomMargin);
            }
            else
            {
                doc = new Document(GetPageSize(tTemplatePaperSize, true), TLeftMargin, TRightMargin, TTopMargin,
                  TBottomMargin);
            }

            // Output goes to the process's current directory. GetFontPath reads fonts from the
            // parent of this same directory.
            string ExePath = System.IO.Directory.GetCurrentDirectory();//返回的是执行目录 
            // A fresh GUID name keeps repeated runs from overwriting one another's files. The full
            // path is what the method returns.
            string pdfName = Guid.NewGuid().ToString() + ".pdf";
            string outpath = ExePath + "\\" + pdfName;
            // The writer ties doc to the new file stream, so everything added between Open and
            // Close is written to that file.
            PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(outpath, FileMode.Create));



            // The document must be open before any builder adds paragraphs or tables.
            doc.Open();

            // A new rule object per call. The number rule table is optional; with no rows,
            // numbering falls back to whatever the fresh object holds.
            cdnr = new ContractDraftNumberRule();
            //自动编号的规则获取
            if ( !DataSetUtil.IsEmptyRows(ContractDraftNumberRuleDS) )
            {
                
                // Only the first rule row is used. Prefix, rule and suffix feed the fixed-number
                // form; IsIncrease chooses between that form and GetNumberRule.
                cdnr.OrderRule = ContractDraftNumberRuleDS.Tables[0].Rows[0]["排序规则"].ToString();
                cdnr.OrderRuleLeft = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号前缀"].ToString();
                cdnr.OrderRuleRight = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号后缀"].ToString();
                // IsIncrease is true only when the column's text is exactly "True". A DBNull or a
                // value such as "1" gives false, and every clause then gets the same fixed
                // prefix+rule+suffix string.
                cdnr.IsIncrease = ContractDraftNumberRuleDS.Tables[0].Rows[0]["是否自增"].ToString() == "True" ? true : false;
                
            }
            


            // Clause order, numbering and the previous-item spacing checks all follow the row
            // order of this table.
            foreach (DataRow dr in ItemDS.Tables[0].Rows)
            {
                string ItemDuty = dr["条款职责"].ToString();
                // 条款编号 must parse as an int. GetTableHasConnectTable relies on consecutive
                // numbers, because it looks up ItemID - 1 as the previous item.
                int ItemID = int.Parse(dr["条款编号"].ToString());
                string ItemType = dr["条款类型"].ToString();

                //条款的职责
                bool ConnectToLastTable = false;

                // The per-item flag 与上一表格相连. DBNull counts as false.
                ConnectToLastTable = GetTableConnection(ItemID, dr);

                // Unknown item types fall to CreatItem's default branch: nothing is written and
                // TextCount is not advanced.
                CreatItem(doc, ItemID,  ItemType, ItemDuty, ConnectToLastTable);



            }
            // Close finishes the PDF and flushes it to the file; the path returned below is only
            // complete after this.
            doc.Close();

            return outpath;    



        }



        /// <summary>
        /// 根据条款类型导入相应内容
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ItemID"></param>
        /// <param name="ItemType"></param>
        private void CreatItem(Document doc, int ItemID,string ItemType,string ItemTrust,bool ConnectToLastTable)
        {
            // Dispatch on the Chinese item type text, which must match exactly. ConnectToLastTable
            // goes only to the three table builders; the text builder decides spacing from the
            // previous item alone.
            switch (ItemType)
            {
                case "文本条款":
                    CreatItemAllText(doc, ItemID, ItemType, ItemTrust);
                    break;
                case "自由表格条款":
                    CreatItemFreeTable(doc, ItemID, ItemType, ItemTrust, ConnectToLastTable);
                    break;
                case "布局表格条款":
                    CreatItemLayOutTable(doc, ItemID, ItemType, ItemTrust, ConnectToLastTable);
                    break;
                case "草案商品表格条款":
                    CreatDraftWare(doc, ItemID, ItemType, ItemTrust, ConnectToLastTable);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 将一个全部都是文本的条款写入到pdf中
        /// 以段落的形式插入pdf中。
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="ItemID"></param>
        /// <param name="ItemType"></param>
        public void CreatItemAllText(Document builder, int ItemID, string ItemType, string ItemTrust)
        {
            
            // One paragraph is in progress at a time. It is added to the document whenever a part
            // asks for a new paragraph, and once more at the end.
            Paragraph ph;
            ph = new Paragraph();
            
            //找到相应条款编号的构成部件


            

            DataRow[] partRows = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            // Loads this item's style into the shared Global* fields. With no style row for the
            // item number or its duty, this throws and the item is not written.
            GetCurrentItemStyle(ItemID, ItemTrust, ItemType, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign, out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);



            // The first paragraph takes alignment and indents from the style; each later paragraph
            // gets the same call.
            setParagraphStyle(ph, GlobaltextAlign, GlobalSpecialIndent, GlobalSpecialStyle, GlobalLeftIndent, GlobalRightIndent, GlobalfontSize);

            // Adds a blank spacer paragraph when the previous item number is a table-type item.
            // Unlike the table builders, this ignores the item's 与上一表格相连 flag.
            if (GetTableHasConnectTable(ItemID))
            {
                builder.Add(new Paragraph(" "));
            }

   

            // Parts arrive sorted by 排序编号, so their text runs are appended in template order.
            for (int i = 0; i < partRows.Length; i++)
            {

                string currentItemType = partRows[i]["条款段类型"].ToString();
                // bool.Parse accepts "True"/"False" in any case; an empty value, such as from
                // DBNull, throws FormatException.
                bool isNewParagrah = bool.Parse(partRows[i]["是否新建段落"].ToString());

                // The current paragraph is closed before a new one starts. If the very first part
                // is flagged, the styled empty paragraph made above is added first.
                if (isNewParagrah == true)
                {
                    builder.Add(ph);

                    //重新生成一个段落对象
                    ph = new Paragraph();

                    setParagraphStyle(ph, GlobaltextAlign, GlobalSpecialIndent, GlobalSpecialStyle, GlobalLeftIndent, GlobalRightIndent, GlobalfontSize);
                }

                

                // Only "文本" and "变量" parts produce output; any other part type adds nothing.
                switch (currentItemType)
                {
                    case "文本":
                        string partConent = partRows[i]["条款段内容"].ToString();


                        // Only the first part of a "正文" item carries the clause number, so the
                        // number appears once, at the start of the item's first paragraph.
                        if (ItemTrust == "正文" && i == 0)
                        {

                            string NumberRuleType="";
                            if (cdnr.IsIncrease==true)
                            {
                                // With auto-increment the rule formats the running counter: for
                                // TextCount 3 it calls GetNumberRule(3), and the counter then
                                // becomes 4 for the next numbered item.
                                NumberRuleType = cdnr.GetNumberRule(TextCount);

                            }
                            else
                            {
                                // Without auto-increment every numbered clause gets the same
                                // string, yet TextCount still advances below, so switching the
                                // flag on later numbers from the true position.
                                NumberRuleType = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                            }
                            
                            TextCount++;
                            // The number is written in bold through the overload that also
                            // re-applies the paragraph style before appending.
                            CreatItemPart(ph, NumberRuleType, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, true, GlobaltextAlign,
                GlobalSpecialIndent, GlobalSpecialStyle, GlobalLeftIndent, GlobalRightIndent);

                            // Two spaces separate the clause number from the first text run.
                            // Unnumbered items and variable-first items get no such gap.
                            partConent = "  " + partConent;

                        }

                        // Plain text is underlined only when the style says so; isVariable false
                        // keeps it out of the forced underline.
                        CreatItemPart(ph, partConent, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold,
                            false, false, false );

                        break;
                    case "变量":

                       


                        // A variable at the start of a "正文" item is numbered the same way as
                        // leading text, with no spacer added after the number.
                        if (ItemTrust == "正文" && i == 0)
                        {

                            string NumberRuleType = "";
                            if (cdnr.IsIncrease == true)
                            {
                                NumberRuleType = cdnr.GetNumberRule(TextCount);

                            }
                            else
                            {
                                NumberRuleType = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                            }

                            TextCount++;

                            CreatItemPart(ph, NumberRuleType, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, true, GlobaltextAlign,
                GlobalSpecialIndent, GlobalSpecialStyle, GlobalLeftIndent, GlobalRightIndent);


                        }

                        int VarID = int.Parse(partRows[i]["变量编号"].ToString());
                        // VarRows[0] requires the variable to exist in VariableDS; a missing id
                        // throws IndexOutOfRangeException.
                        DataRow[] VarRows = VariableDS.Tables[0].Select("变量编号='" + VarID + "'");
                        string VariableType = VarRows[0]["变量性质"].ToString();
                        string VariableName = VarRows[0]["变量名称"].ToString();


                        switch (VariableType)
                        {
                            case "自由变量":

                                // For a free variable, the printed text is the value pulled from
                                // the packet's FormatVarValList by VarID, replacing the variable's
                                // name.
                                VariableName = ContractDraftTemplateUtils.GetFreeVarValue(EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatVarValList"].ToString(), VarID);
                                // Each loop pass adds an ASCII space and a full-width space, two
                                // characters, so it runs (长度 - length) / 2 times. With 长度 10 and a
                                // 4-character value: 3 passes, 10 characters. With 长度 9: 2 passes,
                                // 8. A value longer than 长度 gets no padding.
                                int fillRemindIndex = VariableName.Length;
                                int freeVarMaxLen = int.Parse(VarRows[0]["长度"].ToString());
                                for (int frv = 0; frv < ((freeVarMaxLen - fillRemindIndex) / 2);frv++ )
                                {
                                    VariableName += " 　";
                                }
                                


                                // isVariable true forces an underline, so the padded blank prints
                                // as an underlined fill-in field.
                                CreatItemPart(ph, VariableName, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, true,
                                    false, false );

                                break;
                            case "系统变量":
                                string tRValue = "";
                                string tTableName = VarRows[0]["引用表格名称"].ToString();
                                string tCellNmae = VarRows[0]["引用表格列名称"].ToString();


                                

                                // A system variable reads one column of the master record when its
                                // referenced table name equals MasterTableName. Otherwise it
                                // searches the detail tables by name.
                                if (tTableName == MasterTableName)//如果是使用的合同主表的内容
                                {
                                    try
                                    {
                                        // Only the first master row is read. A wrong column name
                                        // or an empty table is rethrown below with the column name
                                        // in the message.
                                        tRValue = MasterTableInfoDS.Tables[0].Rows[0][tCellNmae].ToString();
                                    }
                                    catch (Exception erro)
                                    {
                                        throw new Exception("系统变量在使用" + tCellNmae + "字段时发生错误" + erro.Message.ToString());
                                    }
                                }
                                else
                                {

                                    int tableIndex = -1;
                                    // Linear search by name. With duplicate names the first match
                                    // wins, and the company table at the end is found under
                                    // "公司信息表".
                                    for (int tbi = 0; tbi < detailTableName.Length; tbi++)
                                    {
                                        if (detailTableName[tbi] == tTableName)
                                        {
                                            tableIndex = tbi;
                                            break;
                                        }
                                    }
                                    if (tableIndex == -1)
                                    {
                                        // A referenced table name that matches neither the master
                                        // nor any detail name stops the whole PDF build.
                                        throw new Exception("模板使用的表名在系统中不存在！");
                                    }

                                    try
	                                    {
                                    // Only the first row of the matched detail table is used, even
                                    // when that table holds several rows.
                                    tRValue = DetailTableInfoDS[tableIndex].Tables[0].Rows[0][tCellNmae].ToString();

	                                    }

                                    catch (Exception erro)
                                    {
                                        throw new Exception("系统变量在使用" + tCellNmae + "字段时发生错误" + erro.Message.ToString());
                                    }
                                }


                                // System variable values are padded with the same two-character
                                // rule as free variables, based on the variable's 长度.
                                int realLen = tRValue.Length;
                                int tLenx = int.Parse(VarRows[0]["长度"].ToString());
                                for (int i1 = 0; i1 < ((tLenx - realLen)/2); i1++)
                                {
                                    tRValue += " 　";
                                }
                               
                                

                                // isSysVariable true also forces the underline, marking inserted
                                // database values the same way as free variables.
                                CreatItemPart(ph, tRValue, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, true,
                                    true, false);

                                break;
                            default:
                                break;
                        }



                        break;
                    default:
                        break;
                }

                
            }
            // Adds the last paragraph in progress; without this the final run of parts would never
            // reach the document.
            builder.Add(ph);
        }

        

        /// <summary>
        /// 获取当前条款的样式
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="ItemType"></param>
        /// <param name="ItemDuty"></param>
        public void GetCurrentItemStyle(int ItemID, string itemDuty, string ItemType ,
            out string fontName, out int fontSize, out bool fontUnderLine, out bool fontBold, out int textAlign,
            out int SpecialIndent, out int SpecialStyle, out int LeftIndent, out int RightIndent)
        {

            //如果存在相同的条款编号的样式，则优先应用相同编号的样式
            int ItemIDStyle = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'").Length;

            // Style priority: rows with this item's number win; otherwise rows whose itemDuty
            // equals the duty are used. When several rows match, only the first is read.
            DataRow[] stylerows = null;

            if (ItemIDStyle >0)
            {
                stylerows = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'");
            }
            else
            {
                //否则按照条款DutyType（条款类型）应用相应的样式
                stylerows = ModelStyleDs.Tables[0].Select("itemDuty='" + itemDuty + "'");
                // No style row for the item number and none for its duty is treated as a template
                // error, and PDF generation stops.
                if (stylerows.Length < 1)
                {
                    throw new Exception("合同模板设计存在缺陷，对每种条款的样式都需要定义！");
                }
            }
                //选出本条样式
            

            fontName = stylerows[0]["fontName"].ToString();
            // Every style column is parsed from text, so a blank numeric or boolean column throws
            // FormatException.
            fontSize = int.Parse(stylerows[0]["fontSize"].ToString());
            fontUnderLine = bool.Parse(stylerows[0]["fontUnderLine"].ToString());
            fontBold = bool.Parse(stylerows[0]["fontBold"].ToString());
            // TextAlign uses 1 for left, 2 for right and any other value for center, as mapped in
            // setParagraphStyle and setPdfTableStyle.
            textAlign = int.Parse(stylerows[0]["TextAlign"].ToString());
            SpecialIndent = int.Parse(stylerows[0]["SpecialIndent"].ToString());
            SpecialStyle= int.Parse(stylerows[0]["SpecialStyle"].ToString());
            LeftIndent = int.Parse(stylerows[0]["LeftIndent"].ToString());
            RightIndent = int.Parse(stylerows[0]["RightIndent"].ToString());
            

        }

        /// <summary>
        /// 根据条款编号获取一个条款的表格数据
        /// </summary>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        public void CreatItemFreeTable(Document builder, int ItemID, string ItemType, string ItemTrust, bool ConnectToLastTable)
        {
            // Style loading comes first so that both the number paragraph and the table below use
            // this item's font and alignment.
            GetCurrentItemStyle(ItemID, ItemTrust, ItemType, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, 
                out GlobalfontBold, out GlobaltextAlign,
                out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);

            



            // A "正文" free table gets its clause number in a paragraph of its own, added before the
            // table.
            if (ItemTrust == "正文")
            {
                string NumberRuleType = "";
                if (cdnr.IsIncrease == true)
                {
                    NumberRuleType = cdnr.GetNumberRule(TextCount);

                }
                else
                {
                    NumberRuleType = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                }

                TextCount++;


                // The number paragraph is styled by the CreatItemPart overload that applies
                // paragraph alignment and indents.
                Paragraph NumParH = new Paragraph();
                CreatItemPart(NumParH, NumberRuleType, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, true, GlobaltextAlign,
                    GlobalSpecialIndent, GlobalSpecialStyle, GlobalLeftIndent, GlobalRightIndent);
                builder.Add(NumParH);

            }



            // A blank paragraph is added unless three things hold: the item is flagged to connect,
            // the previous item number is a table type, and the duty is not "正文". Only then does
            // the table follow the previous one with no spacer.
            if (!GetItemTable(ItemID, ConnectToLastTable,ItemTrust))
            {
                builder.Add(new Paragraph(" "));
            }




           

            // FormatVarValList holds the filled-in content; GetFreeTable extracts this item's rows
            // from it as a DataTable.
            string formatValList =EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatVarValList"].ToString();

            //传入参数 formtTemplateID 和itemID来获取条款中对应的表格内容
            DataTable content = ContractDraftTemplateUtils.GetFreeTable(formatValList, ItemID);
            // Each part of the item is one column. Its 条款段内容 is the header text, and its
            // variable's 长度 sets the width.
            DataRow[] TableCells = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            //给表格插入标题栏
            int TableCellCout = TableCells.Length;



            string[] StrForInsert = new string[TableCellCout];
            float[] TableTitlesWidth = new float[TableCellCout];
            try
            {
                // The table has one column per part, so each BuildDraftWareTable call, which adds
                // that many cells, forms exactly one row.
                PdfPTable table = new PdfPTable(TableCellCout);

                setPdfTableStyle(table, GlobaltextAlign, GlobalSpecialIndent, GlobalSpecialStyle,
                       GlobalLeftIndent, GlobalRightIndent, GlobalfontSize);

                for (int i = 0; i < TableCellCout; i++)
                {
                    int variableID = int.Parse(TableCells[i]["变量编号"].ToString());
                    // Select(...)[0] requires each part's variable to exist; otherwise the index
                    // error is rewrapped by the catch below.
                    DataRow drV = VariableDS.Tables[0].Select("变量编号='" + variableID + "'")[0];
                    StrForInsert[i] = TableCells[i]["条款段内容"].ToString();
                    // Width = 长度 × font size; for example, 长度 8 at size 12 gives 96. Column widths
                    // therefore scale with each variable's 长度.
                    TableTitlesWidth[i] = int.Parse(drV["长度"].ToString()) * GlobalfontSize;

                }
                table.SetTotalWidth(TableTitlesWidth);
                // With no parts there are no header cells; the parts count also decides how many
                // content columns are read.
                if (TableCells.Length > 0)//如果有表头才进行表头的写入
                {

                    //创建标题列的内容


                    BuildDraftWareTable(table, StrForInsert, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, TableCellCout);
                }

                // Content values are read by column position j, so the GetFreeTable result must
                // have at least as many columns as the item has parts.
                if (content.Rows.Count >= 1)
                {
                    // One buffer is refilled for each content row. Each cell's Phrase takes its
                    // string when it is built, so reusing the array between rows is fine.
                    string[] strForInsertInner = new string[TableCellCout];
                    for (int i = 0; i < content.Rows.Count; i++)
                    {
                        for (int j = 0; j < TableCellCout; j++)
                        {
                            strForInsertInner[j] = content.Rows[i][j].ToString();
                        }
                        BuildDraftWareTable(table, strForInsertInner, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, TableCellCout);

                    }
                }
                // The table is added only after the header and all content rows have been placed.
                builder.Add(table);

            }
            catch (Exception e)
            {
                // Any failure while building the table, such as a missing variable or column, is
                // rethrown carrying the inner exception's full text.
                throw new Exception(e.ToString());
            }

        }

        /// <summary>
        /// 合同草案中专用的，提取合同草台商品信息的方法和生成商品的方法
        /// 这个方法可以用来生成合同草案中商品的具体数据，主要时用来组织合同草案商品的，任何对这个方法，将导致草案中的商品数据产生变化。
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="ItemID"></param>
        /// <param name="ItemType"></param>
        /// <param name="ItemDuty"></param>
        /// <param name="ConnectToLastTable"></param>
        public void CreatDraftWare(Document builder, int ItemID, string ItemType, string ItemTrust, bool ConnectToLastTable)
        {

            // Style first, so that the number paragraph, header and ware rows share this item's
            // font settings.
            GetCurrentItemStyle(ItemID, ItemTrust, ItemType, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign,
                out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);


            //合同草案的商品表格，只允许变量从表名称为“合同草案商品”，变量所引用的列，为合同草案主表“售价合同表”的列名称。
            //这样，程序就不需要专门开发用于添加删除合同商品的界面，这样做简化了模板的格式和结构，使程序的可维护性大大增强！ 
            if (ItemTrust == "正文")
            {
                // Same numbering as the other table builders: the counter advances only for "正文"
                // items, with the number in its own bold paragraph.
                string NumberRuleType = "";
                if (cdnr.IsIncrease == true)
                {
                    NumberRuleType = cdnr.GetNumberRule(TextCount);

                }
                else
                {
                    NumberRuleType = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                }

                TextCount++;




                Paragraph NumParH = new Paragraph();
                CreatItemPart(NumParH, NumberRuleType, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, true, GlobaltextAlign,
                    GlobalSpecialIndent, GlobalSpecialStyle, GlobalLeftIndent, GlobalRightIndent);
                builder.Add(NumParH);
            }
            // Same spacer rule as the free table: there is no blank line only for a connected
            // non-"正文" item that follows a table-type item.
            if (!GetItemTable(ItemID, ConnectToLastTable, ItemTrust))
            {
                builder.Add(new Paragraph(" "));
            }




            // Each part is one column. Its variable names both the source table and the column
            // whose value fills that column in each ware row.
            DataRow[] TableCells = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            int allCellCout=TableCells.Length;

            
            // 承接上面的生成大标题的方法，创建相应的表格，并且设置相应的样式






            string[] StrForInsert = new string[allCellCout];
            float[] TableTitlesWidth = new float[allCellCout];

            string[] Bindingcolumn = new string[allCellCout];
            

            string TableName = "";
            //遍历数据集的每一列，并且将相应的列值插入表格
            try
            {

                // One pass collects header texts, bound column names and widths for every column.
                for (int i = 0; i < allCellCout; i++)
                {
                    int variableID = int.Parse(TableCells[i]["变量编号"].ToString());
                    DataRow drV = VariableDS.Tables[0].Select("变量编号='" + variableID + "'")[0];

                    StrForInsert[i] = TableCells[i]["条款段内容"].ToString();
                    // TableName is overwritten on each pass, so the last part's variable decides
                    // which detail table supplies the rows. Every column is expected to reference
                    // the same table.
                    TableName = drV["引用表格名称"].ToString();
                    Bindingcolumn[i] = drV["引用表格列名称"].ToString();
                    // Width = 长度 × font size, the same proportion rule as the free table.
                    TableTitlesWidth[i] = int.Parse(drV["长度"].ToString()) * GlobalfontSize;

                }
                PdfPTable tableStructure = new PdfPTable(allCellCout);

                setPdfTableStyle(tableStructure, GlobaltextAlign, GlobalSpecialIndent, GlobalSpecialStyle,
                       GlobalLeftIndent, GlobalRightIndent, GlobalfontSize);

                // Widths are set before any cells are added, with one entry per column.
                tableStructure.SetTotalWidth(TableTitlesWidth);



                //首先生成表头，即条款段，也就是表的列名
                BuildDraftWareTable(tableStructure, StrForInsert, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, allCellCout);






                //接下来生成合同中具体涉及到的品名，开始循环生成合同中具体涉及到的品名。

                //根据主表名得到次表在ds中的索引
                int tableIndex = -1;
                // Find the ware table among the detail datasets by name; the company table at the
                // last index can match as well.
                for (int i = 0; i < detailTableName.Length; i++)
                {
                    if (detailTableName[i]==TableName)
                    {
                        tableIndex = i;
                        break;
                    }
                }
                if (tableIndex == -1)
                {
                    // A ware table name that is not among the detail names stops PDF generation
                    // with this message.
                    throw new Exception("模板使用的商品表名在系统中不存在！");
                }
                // Stored in the field as well; nothing else shown reads it after this method.
                ContractDraftWareDS = DetailTableInfoDS[tableIndex];


                //生成商品列表的具体内容
                string[] ContractDraftStringForInsert = new string[allCellCout];
                // Each row of the matched table becomes one table row, so an empty ware table
                // leaves just the header.
                for (int i = 0; i < ContractDraftWareDS.Tables[0].Rows.Count; i++)
                {
                    for(int j=0;j<allCellCout;j++)
                    {
                        // Values are read by column name; a bound name that the table lacks throws
                        // from the DataRow indexer and is rewrapped below.
                        ContractDraftStringForInsert[j] = ContractDraftWareDS.Tables[0].Rows[i][Bindingcolumn[j]].ToString();
                    }

                    BuildDraftWareTable(tableStructure, ContractDraftStringForInsert, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, GlobalfontBold, GlobaltextAlign, allCellCout);
                }
                builder.Add(tableStructure);
            }
            catch (Exception e)
            {
                // Failures in the ware table stop PDF generation, carrying the original
                // exception's full text.
                throw new Exception(e.ToString());
            }
            




        }


        /// <summary>
        /// 生成指定商品的表格行,需要在模板中添加和数据库关联的部分。
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="insertStrText"></param>
        /// <param name="CellCout"></param>
        public void BuildDraftWareTable(PdfPTable builder, string[] insertStrText, string fontName, int fontSize, bool fontUnderLine,
            bool fontBold, int textAlign, int CellCout)
        {
            // Both defaults are assigned on every call; the cells below are built as separate
            // PdfPCell objects.
            builder.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
            builder.DefaultCell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;



            Font tfont;//字体格式定义


                // One font is created per call and shared by every cell of the row. IDENTITY_H is
                // the horizontal Unicode encoding that lets CJK text come out of TrueType files.
                BaseFont baseFt = BaseFont.CreateFont(GetFontPath(fontName),
                    BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);


                // Style bits are summed: BOLD + UNDERLINE gives 1 + 4 = 5. The fontUnderLine and
                // fontBold flags together choose among the four combinations.
                if (fontUnderLine == true)
                {

                    if (fontBold == true)
                    {
                        tfont = new Font(baseFt, fontSize, Font.BOLD + Font.UNDERLINE);
                    }
                    else
                    {
                        tfont = new Font(baseFt, fontSize, Font.UNDERLINE);
                    }


                }
                else
                {
                    tfont = fontBold == true ? new Font(baseFt, fontSize, Font.BOLD) : new Font(baseFt, fontSize);

                }
            

            

            // The call adds CellCout cells, which fills one row when CellCout equals the table's
            // column count. insertStrText must hold at least CellCout entries.
            for (int i = 0; i < CellCout; i++)
            {
                PdfPCell cell = new PdfPCell();
                // Every header and data cell is at least 30 points tall, whatever its content.
                cell.MinimumHeight = 30;
                
                Phrase phrase = new Phrase(insertStrText[i],tfont );
                cell.AddElement(phrase);
                builder.AddCell(cell);
            }
        }

        /// <summary>
        /// 把一个文本型的条款段添加到相应的段落中,多余的参数为预留。
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="CreatContent"></param>
        /// <param name="fontName"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontUnderLine"></param>
        public void CreatItemPart(Paragraph builder, string CreatContent, string fontName, int fontSize, bool fontUnderLine,
            bool fontBold, 
            bool isVariable,bool isSysVariable, bool belonglaytable)
        {
            

            // A BaseFont is created for every run appended, from the file GetFontPath picks for
            // the style's font name.
            BaseFont baseFt = BaseFont.CreateFont(GetFontPath(fontName),
                    BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            Font tfont;

            // Variables and system variables are always underlined; plain text is underlined only
            // when the style asks. Bold follows fontBold either way.
            if (fontUnderLine == true || isVariable == true || isSysVariable == true )
            {
                
                if (fontBold == true)
                {
                    tfont = new Font(baseFt, fontSize, Font.BOLD + Font.UNDERLINE);
                }
                else
                {
                    tfont = new Font(baseFt, fontSize, Font.UNDERLINE);
                }


            }
            else
            {
                
                tfont = fontBold == true ? new Font(baseFt, fontSize, Font.BOLD) : new Font(baseFt, fontSize);

            }

           
            // The chunk joins the paragraph inline and inherits the paragraph's alignment and
            // indents; its own font only sets glyph style and size.
            Chunk chunk = new Chunk(CreatContent, tfont);

            builder.Add(chunk);

        }

        /// <summary>
        /// Unlike the first overload, this one re-applies the paragraph style before appending, and
        /// underline follows only fontUnderLine. Callers use it for clause numbers, passing bold
        /// true.
        /// </summary>
        public void CreatItemPart(Paragraph builder, string CreatContent, string fontName, int fontSize, bool fontUnderLine,
            bool fontBold, int textAlign,
            int  SpecialIndent, int  SpecialStyle, int  LeftIndent, int  RightIndent)
        {
            // Restyling the paragraph here means the number run and everything later appended to
            // the same paragraph share these indents.
            setParagraphStyle(builder, textAlign ,SpecialIndent , SpecialStyle , LeftIndent , RightIndent , fontSize );


            // The font is built the same way as in the first overload, so number and body text
            // come from the same font file.
            BaseFont baseFt = BaseFont.CreateFont(GetFontPath(fontName),
                    BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);


            Font tfont;
            if (fontUnderLine == true)
            {

                if (fontBold == true)
                {
                    tfont = new Font(baseFt, fontSize, Font.BOLD + Font.UNDERLINE);
                }
                else
                {
                    tfont = new Font(baseFt, fontSize, Font.UNDERLINE);
                }


            }
            else
            {
                tfont = fontBold == true ? new Font(baseFt, fontSize, Font.BOLD) : new Font(baseFt, fontSize);

            }
            Chunk chunk = new Chunk(CreatContent, tfont);
            
     
            builder.Add(chunk);

        }


        public void CreatItemLayOutTable(Document builder, int ItemID, string ItemType, string ItemTrust, bool ConnectToLastTable)
        {
            // Style first; the item style is the fallback for every layout cell that leaves its
            // own font fields blank.
            GetCurrentItemStyle(ItemID, ItemTrust, ItemType, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign,
                out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);

            //获得自动编号，并创建编号的段落
            if (ItemTrust == "正文")
            {
                // Same numbering path as the other table builders: own paragraph, bold number,
                // counter advanced only for "正文".
                string NumberRuleType = "";
                if (cdnr.IsIncrease == true)
                {
                    NumberRuleType = cdnr.GetNumberRule(TextCount);

                }
                else
                {
                    NumberRuleType = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                }

                TextCount++;
                Paragraph NumParH =new  Paragraph();
                CreatItemPart(NumParH, NumberRuleType, GlobalfontName, GlobalfontSize, GlobalfontUnderLine, true, GlobaltextAlign,
                    GlobalSpecialIndent, GlobalSpecialStyle, GlobalLeftIndent, GlobalRightIndent);
                builder.Add(NumParH);
            }




            // Same spacer rule as the other tables, applied before the layout queries run.
            if (!GetItemTable(ItemID, ConnectToLastTable, ItemTrust))
            {
                builder.Add(new Paragraph(" "));
            }


            //开始生成表格


            LayOutTableDA layoutda = new LayOutTableDA();



            //獲取各個列內具體的內容值
            DataSet dsCELL = layoutda.GetCellItemPartDS(contractModelId, ItemID);
            //獲取表格信息DS
            DataSet dsROWS = layoutda.GetLayOutTableRowsDS(contractModelId, ItemID);
            //獲取行中列的信息DS
            DataSet dsCELLDesc = layoutda.GetLayOutTableCellsDS(contractModelId, ItemID);



            // Without cell descriptions no table is added; the number paragraph and spacer above
            // remain in the document.
            if (DataSetUtil.IsNullOrEmpty(dsCELLDesc)) return;

            // The column count is the number of cells described for the first row in dsROWS, so
            // that row must define the full column grid. An empty dsROWS fails with an index error
            // here.
            int rowCellCount = dsCELLDesc.Tables[0].Select("RowId=" + dsROWS.Tables[0].Rows[0]["RowId"].ToString()).Length;

            DataRow[] dr = dsCELLDesc.Tables[0].Select("RowId=" + dsROWS.Tables[0].Rows[0]["RowId"].ToString());
            // The first row's CellWidth values set the column widths, one per column, in the order
            // Select returns them.
            float[] forSetWidth = new float[dr.Length];
            for(int Wi=0;Wi<dr.Length;Wi++)
            {
                forSetWidth[Wi] = float.Parse(dr[Wi]["CellWidth"].ToString());
            }
            PdfPTable table = new PdfPTable(rowCellCount);
            setPdfTableStyle(table, GlobaltextAlign, GlobalSpecialIndent, GlobalSpecialStyle,
                GlobalLeftIndent, GlobalRightIndent, GlobalfontSize);
            // KeepTogether asks iText to keep the table on one page where it fits.
            table.KeepTogether = true;
            table.SetTotalWidth(forSetWidth);


            // Rows are emitted in dsROWS order. Within a row, the cells come from the description
            // table filtered by RowId.
            foreach (DataRow RowID in dsROWS.Tables[0].Rows)
            {
                
                string temrowid = RowID["RowId"].ToString();
                foreach (DataRow cellrow in dsCELLDesc.Tables[0].Select("RowId=" + RowID["RowId"].ToString()))
                {
                    PdfPCell cell = null;
                    Paragraph ph = null;


                    // Colspan and rowspan come straight from the description. Convert.ToInt32
                    // throws on DBNull, so both columns must be filled.
                    int celloverupCount = System.Convert.ToInt32(cellrow["CellColspan"]);
                    int cellovermergecount = System.Convert.ToInt32(cellrow["CellRowspan"]);
                    // A blank cell font name, size, alignment or bold value falls back to this
                    // item's Global* style.
                    string FontName = string.IsNullOrEmpty(cellrow["CellFontName"].ToString()) ? GlobalfontName : cellrow["CellFontName"].ToString();
                    int fontSize = string.IsNullOrEmpty(cellrow["CellFontSize"].ToString()) ? GlobalfontSize : int.Parse(cellrow["CellFontSize"].ToString());
                    int fontalign = string.IsNullOrEmpty(cellrow["CellFontAlign"].ToString()) ? GlobaltextAlign : int.Parse(cellrow["CellFontAlign"].ToString());
                    bool fontbold = string.IsNullOrEmpty(cellrow["CellFontBold"].ToString()) ? GlobalfontBold : bool.Parse(cellrow["CellFontBold"].ToString());
                    // A blank vertical alignment means 0, which maps to middle below.
                    int vFontalign = string.IsNullOrEmpty(cellrow["CellFontVAlign"].ToString()) ? 0 : int.Parse(cellrow["CellFontVAlign"].ToString());
                    if(!string.IsNullOrEmpty(cellrow["CellWidth"].ToString()))
                    {
                        double.Parse(cellrow["CellWidth"].ToString());
                    }
                    // A blank height gives 0, so MinimumHeight stays 0 and the cell sizes to its
                    // content.
                    double elheight = string.IsNullOrEmpty(cellrow["CellHeight"].ToString()) ? 0 : double.Parse(cellrow["CellHeight"].ToString());

                    // Border widths are whole numbers in points; 0 leaves that side without a
                    // border.
                    int cellbottomborder = System.Convert.ToInt32(cellrow["CellBottomBorder"]);
                    int celltopborder = System.Convert.ToInt32(cellrow["CellTopBorder"]);
                    int cellleftborder = System.Convert.ToInt32(cellrow["CellLeftBorder"]);
                    int cellrightborder = System.Convert.ToInt32(cellrow["CellRightBorder"]);
                       
                    // A cell whose colspan or rowspan is below 1 is not added at all. PdfPTable
                    // places each added cell into the next free position, so only cells that
                    // occupy space should pass this test.
                    if(cellovermergecount>=1&& celloverupCount>=1)
                    {
                        
                        cell = new PdfPCell();

                        // Horizontal codes: 0 center, 1 left, 2 right. Any other value keeps the
                        // cell's default alignment.
                        switch (fontalign)
                        {
                            case 0:
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                break;
                            case 1:
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                break;
                            case 2:
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                break;
                            default:
                                break;
                        }
                        // Vertical codes: 0 middle, 1 top, 2 bottom. Any other value keeps the
                        // cell's default.
                        switch (vFontalign)
                        {
                            case 0:
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                break;
                            case 1:
                                cell.VerticalAlignment = Element.ALIGN_TOP;
                                break;
                            case 2:
                                cell.VerticalAlignment = Element.ALIGN_BOTTOM;
                                break;
                            default:
                                break;
                        }
                        
                        cell.MinimumHeight = (float)elheight;
                        cell.Colspan = celloverupCount;
                        // The spans take effect when AddCell lays out the grid. Later cells in the
                        // covered rows must be described with a span of 0 so they are skipped.
                        cell.Rowspan = cellovermergecount;


                        cell.BorderWidthBottom=float.Parse(cellbottomborder.ToString());
                        cell.BorderWidthLeft = float.Parse(cellleftborder.ToString());
                        cell.BorderWidthRight = float.Parse(cellrightborder.ToString());
                        cell.BorderWidthTop = float.Parse(celltopborder.ToString());


                        // All of a cell's parts are written into one paragraph, which AddElement
                        // places in the cell.
                        ph = new Paragraph();
                        //插入每个单元格的里面的东西，文本中有文本，有变量 
                        DataRow[] drs1 = dsCELL.Tables[0].Select("CellGUID='" + cellrow["CellGUID"].ToString() + "'", "排序编号");
                        // Parts belonging to this cell, found by CellGUID, in 排序编号 order.
                        foreach (DataRow cellDatarow in drs1)
                        {
                            string currentItemType = cellDatarow["条款段类型"].ToString();

                            switch (currentItemType)
                            {
                                case "文本":
                                    string partConent = cellDatarow["条款段内容"].ToString();

                                    // Inside layout cells, text is never underlined and isVariable
                                    // stays false. The cell's own font name, size and bold are
                                    // used instead of the item style.
                                    CreatItemPart(ph, partConent, FontName, fontSize, false, fontbold, false, false, true);

                                    break;
                                case "变量":
                                    int VarID = int.Parse(cellDatarow["变量编号"].ToString());
                                    DataRow[] VarRows = VariableDS.Tables[0].Select("变量编号='" + VarID + "'");
                                    string VariableType = VarRows[0]["变量性质"].ToString();
                                    string VariableName = VarRows[0]["变量名称"].ToString();

                                    bool newline = false;
                                    // A DBNull 是否新建段落 counts as false.
                                    if (cellDatarow["是否新建段落"] != System.DBNull.Value)
                                    {
                                        newline = bool.Parse(cellDatarow["是否新建段落"].ToString());
                                    }
                                    if (newline == true)
                                    {
                                        // For a flagged part, an empty run is appended to the same
                                        // cell paragraph before the variable's value.
                                        CreatItemPart(ph, "", FontName, fontSize, false, fontbold, false, false, true);
                                    }
                                    switch (VariableType)
                                    {
                                        case "自由变量":

                                            // Free variable values in layout cells are neither
                                            // padded nor underlined, unlike in text items.
                                            VariableName = ContractDraftTemplateUtils.GetFreeVarValue(EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatVarValList"].ToString(), VarID);

                                            CreatItemPart(ph, VariableName, FontName, fontSize, false, fontbold, false, false, true);

                                            break;
                                        case "系统变量":
                                            string tRValue = "";
                                            string tTableName = VarRows[0]["引用表格名称"].ToString();
                                            string tCellNmae = VarRows[0]["引用表格列名称"].ToString();




                                            // Same master-or-detail lookup as in text items,
                                            // reading the first row of the referenced table.
                                            if (tTableName == MasterTableName)//如果是使用的合同主表的内容
                                            {
                                                try
                                                {
                                                    tRValue = MasterTableInfoDS.Tables[0].Rows[0][tCellNmae].ToString();
                                                }
                                                catch (Exception erro)
                                                {
                                                    throw new Exception("系统变量在使用" + tCellNmae + "字段时发生错误" + erro.Message.ToString());
                                                }
                                            }
                                            else
                                            {

                                                int tableIndex = -1;
                                                for (int tbi = 0; tbi < detailTableName.Length; tbi++)
                                                {
                                                    if (detailTableName[tbi] == tTableName)
                                                    {
                                                        tableIndex = tbi;
                                                        break;
                                                    }
                                                }
                                                if (tableIndex == -1)
                                                {
                                                    // An unknown table name stops PDF generation,
                                                    // exactly as it does for text items.
                                                    throw new Exception("模板使用的表名在系统中不存在！");
                                                }

                                                try
                                                {
                                                    tRValue = DetailTableInfoDS[tableIndex].Tables[0].Rows[0][tCellNmae].ToString();

                                                }

                                                catch (Exception erro)
                                                {
                                                    throw new Exception("系统变量在使用" + tCellNmae + "字段时发生错误" + erro.Message.ToString());
                                                }



                                            }



                                            // System values in cells go in as read, with no
                                            // padding and no underline.
                                            CreatItemPart(ph, tRValue, FontName, fontSize, false, fontbold, false, false, true);

                                            break;
                                        default:
                                            break;
                                    }



                                    break;
                                default:
                                    break;
                            }
                        }
                        // Each qualifying description becomes one cell, holding the single
                        // paragraph built from all its parts.
                        cell.AddElement(ph);
                        table.AddCell(cell);
                    }
                }

            }
            // The table is added only after every row and cell has been placed.
            builder.Add(table);
            
        }


        private iTextSharp.text.Rectangle GetPageSize(int size,bool isRotate)
        {
            // A3	A4	A5	B4	B5
            switch (size)
            {
                // Paper codes: 0 A3, 1 A4, 2 A5, 3 B4, 4 B5; any other code gives A4. Rotate swaps
                // width and height, so A4 at 595×842 points becomes 842×595.
                case 0:
                    if (!isRotate)
                    {
                        return PageSize.A3;
                    }
                    else
                    { 
                        return PageSize.A3.Rotate();
                    }
                    
                case 1:
                    if (!isRotate)
                    {
                        return PageSize.A4;
                    }
                    else
                    {
                        return PageSize.A4.Rotate();
                    }
                case 2:
                    if (!isRotate)
                    {
                        return PageSize.A5;
                    }
                    else
                    {
                        return PageSize.A5.Rotate();
                    }
                case 3:
                    if (!isRotate)
                    {
                        return PageSize.B4;
                    }
                    else
                    {
                        return PageSize.B4.Rotate();
                    }
                case 4:
                    if (!isRotate)
                    {
                        return PageSize.B5;
                    }
                    else
                    {
                        return PageSize.B5.Rotate();
                    }
                default:
                    if (!isRotate)
                    {
                        return PageSize.A4;
                    }
                    else
                    {
                        return PageSize.A4.Rotate();
                    }
                    
            }




        }

        /// <summary>
        /// 获得当前合同条款是否与合同条款表格相连接
        /// </summary>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        private bool GetTableHasConnectTable(int ItemID)
        {
            // True only when the item numbered ItemID - 1 exists and is one of the three table
            // types. For item 5 following a free-table item 4, the result is true; if no item 4
            // exists, it is false.
            bool HasConnectTable = false;

            // Item 1 and below have no predecessor to check.
            if (ItemID <= 1)
            {
                HasConnectTable = false;
            }
            else
            {
                int LastItemID = ItemID - 1;
                // The filter compares 条款编号 as a number; only the first matching row's type is
                // checked.
                DataRow[] LastItemRows = ItemDS.Tables[0].Select("条款编号=" + LastItemID.ToString());

                if (LastItemRows.Length < 1)
                {
                    HasConnectTable = false;
                }
                else
                {
                    //如果上一个条款的类型为表格类条款，则说明要和上一个相联。
                    string LastItemType = LastItemRows[0]["条款类型"].ToString();

                    // These are the same three type strings that CreatItem sends to the table
                    // builders.
                    if (LastItemType == "自由表格条款" || LastItemType == "布局表格条款" || LastItemType == "草案商品表格条款")
                    {
                        HasConnectTable = true;
                    }
                    else
                    {
                        HasConnectTable = false;
                    }

                }

            }
            return HasConnectTable;
        }

        /// <summary>
        /// Returns true only when the item is flagged to connect, the previous item number is a
        /// table type, and the duty is not "正文". For example, a flagged "违约责任" table right after a
        /// free table gives true, and its caller skips the spacer.
        /// </summary>
        private bool GetItemTable(int ItemID, bool ConnectToLastTable,string ItemDuty)
        {
            //这里只需要返回一个是否附加空字符数串的逻辑判断。返回值为是true，否则为false。
            bool haveBlank = false;
            bool hasTable = false;

            if (ConnectToLastTable == true)
            {
                // The previous-item check runs only for flagged items; unflagged items always get
                // false and therefore a spacer.
                hasTable = GetTableHasConnectTable(ItemID);
            }
            //如果上一个条款是表格
            //并且 当前的条款(duty)不是 正文
            //不是正文的DutyType有 清单货款  违约责任  甲乙丙丁  所以实际上就是设置了有上一个表格时，并且兼职不是正文的时候，在生成当前表格前添加一个空串。
            if (ItemDuty!="正文")
            {
                if (hasTable == true)
                {
                    haveBlank = true;
                }
            }

            return haveBlank;
        }


        /// <summary>
        /// 获得DataRow（条款信息），判断是否有是否与上一个条款相连接的判断值
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool GetTableConnection(int ItemID,DataRow dr)
        {
            // Reads the item row's 与上一表格相连 column. ItemID is not used in the result.
            bool hasConnection = false;

            if (dr["与上一表格相连"]==System.DBNull.Value)
            {
                hasConnection = false;
            }
            else
            {
                // A non-null value must read "True" or "False" in any case; other text throws
                // FormatException.
                hasConnection=bool.Parse(dr["与上一表格相连"].ToString());
            }

            return hasConnection;
        }



        private string GetFontPath(string fontname)
        {
            string fontpath="";
            // Fonts are read from a Fonts folder beside the current directory. For example,
            // current directory C:\App\bin gives C:\App\Fonts\simhei.ttf. A directory path with no
            // backslash makes LastIndexOf return -1, and Substring throws.
            string ExePath = System.IO.Directory.GetCurrentDirectory();

            string ExecuatePath = ExePath.Substring(0, ExePath.LastIndexOf('\\'));//返回的是执行目录的上一级目录

            string tempfontname = fontname;            

            // Font names must match these Chinese names exactly; any other name, including an
            // empty one, falls back to the 宋体 file.
            switch (tempfontname)
            {
                case "黑体":
                    fontpath = ExecuatePath + "\\Fonts\\simhei.ttf";
                    break;
                case "宋体":
                    // The ",1" suffix selects the font at index 1 inside the .ttc collection, the
                    // form BaseFont.CreateFont uses for TrueType collections.
                    fontpath = ExecuatePath + "\\Fonts\\simsun.ttc,1";
                    break;
                case "隶书":
                    fontpath = ExecuatePath + "\\Fonts\\SIMLI.TTF";
                    break;
                case "楷体":
                    fontpath = ExecuatePath + "\\Fonts\\simkai.ttf";
                    break;
                case "仿宋":
                    fontpath = ExecuatePath + "\\Fonts\\simfang.ttf";
                    break;
                case "微软雅黑":
                    fontpath = ExecuatePath + "\\Fonts\\MSYH.TTF";
                    break;
                default:
                    fontpath = ExecuatePath + "\\Fonts\\simsun.ttc,1";
                    break;

            }

            return fontpath;
        }


        private void setParagraphStyle(Paragraph ph, int textAlign  , int  SpecialIndent  ,  int  SpecialStyle  ,
         int LeftIndent  , int  RightIndent ,int FontSize)
            {
                // Alignment codes: 1 left, 2 right; any other value, including 0, centers the
                // paragraph.
                switch (textAlign)
                {
                    case 1:
                        ph.Alignment = Element.ALIGN_LEFT;
                        break;
                    case 2:
                        ph.Alignment = Element.ALIGN_RIGHT;
                        break;

                    default:
                        ph.Alignment = Element.ALIGN_CENTER;
                        break;
                }

               
                
                
                // The special indent is measured in characters and scaled by font size: 2 at size
                // 12 gives 24 points.
                float indentValue = FontSize * (float)SpecialIndent ;

                // Style 0 sets only the left indent. Style 1 adds a first-line indent. Style 2
                // makes a hanging indent. Other values leave the left and first-line indents
                // unchanged.
                switch (SpecialStyle)
                {
                    case 0:
                        ph.IndentationLeft = (FontSize * (float)LeftIndent);


                        break;
                    case 1:
                        ph.IndentationLeft =( FontSize * (float)LeftIndent );
                        ph.FirstLineIndent = indentValue;



                        break;
                    case 2:
                        // Hanging indent example: size 12, LeftIndent 1, SpecialIndent 2 gives
                        // IndentationLeft 36 and FirstLineIndent -24, so the first line starts at
                        // 12 and the later lines at 36.
                        ph.IndentationLeft =( FontSize * (float)LeftIndent ) + indentValue;
                        ph.FirstLineIndent =0-indentValue;


                        break;
                    default:
                        break;
                }

                // The right indent is in characters × font size and applies whatever SpecialStyle
                // is.
                ph.IndentationRight = (FontSize * (float)RightIndent );


            }

        private void setPdfTableStyle(PdfPTable ph, int textAlign, int SpecialIndent, int SpecialStyle,
        int LeftIndent, int RightIndent, int FontSize)
        {
            // Same alignment codes as paragraphs; here they place the whole table within the page
            // width.
            switch (textAlign)
            {
                case 1:
                    ph.HorizontalAlignment = Element.ALIGN_LEFT;
                    break;
                case 2:
                    ph.HorizontalAlignment = Element.ALIGN_RIGHT;
                    break;

                default:
                    ph.HorizontalAlignment = Element.ALIGN_CENTER;
                    break;
            }

            // For tables, LeftIndent and RightIndent act as the space above and below the table,
            // scaled by font size: LeftIndent 1 at size 12 leaves 12 points before it.
            ph.SpacingBefore = FontSize * (float)LeftIndent;
            ph.SpacingAfter = FontSize * (float)RightIndent;


        }
    

        /// <summary>
        /// The data fields stay null until intiData runs. CreatDraftPDF reads TemplateDS first, so
        /// calling it earlier fails at once with a NullReferenceException.
        /// </summary>
        public ITextPDFDraftCreator()
        {
      

            //初始化 textCount，用完需要在导出草案以后，清空
            TextCount = 1;

        }
    }
}

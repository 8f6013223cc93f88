/*
 * Builds a Word contract draft with Aspose.Words from template definitions and one business
 * record. intiData must run first: it loads the master row and the detail tables, with company
 * information appended as the last detail table. It then uses the template ID in the variable
 * packet to load the template's items, item parts, variables, styles, numbering rule and page
 * settings. CreatDraftWord sets up the page, walks the items in row order and hands each one to
 * the generator for its item type. All generators write through one DocumentBuilder and share the
 * Global* style fields, the numbering rule and the running TextCount. The result is saved as a
 * .doc file in the current directory, and its path is returned.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Xml;
using Aspose.Words;
using MinoLix.Util.DS;
using MinoLix.DA.FormatDraft;
using MinoLix.DA.ContractDraft;
using MinoLix.Util.Xml;
using Aspose.Words.Tables;

namespace MinoLix.Biz.FormatDraft
{       
    // MinoLix.ConvertUtil is a namespace, which would hide the Aspose class in this namespace
    using ConvertUtil = Aspose.Words.ConvertUtil;

    /// <summary>
    /// 创建草案
    /// </summary>
    public class AsposeWordDraftCreator
    {
        /// <summary>
        /// Template items, one row per item. CreatDraftWord walks its first table in row order, and
        /// GetTableHasConnectTable looks up the item numbered one below in it.
        /// </summary>
        DataSet ItemDS;
        /// <summary>
        /// Item parts (text pieces, variables, table header cells) keyed by item number; each
        /// selection orders them by their sort column.
        /// </summary>
        DataSet ItemPartDS;
        /// <summary>
        /// Template variables keyed by variable number; each row gives the variable kind, its
        /// padding length and, for referenced data, the table and column to read.
        /// </summary>
        DataSet VariableDS;
        /// <summary>
        /// Style rows, looked up first by item number and then by item duty in GetCurrentItemStyle.
        /// </summary>
        DataSet ModelStyleDs;
        DataSet FillVariableDS;
        /// <summary>
        /// Set in CreatDraftWare to the detail table that feeds the goods rows of the current item;
        /// each goods item replaces it.
        /// </summary>
        DataSet ContractDraftWareDS;
        /// <summary>
        /// Numbering rule rows; only the first row is read.
        /// </summary>
        DataSet ContractDraftNumberRuleDS;
        /// <summary>
        /// Page setup source; CreatDraftWord reads paper, orientation, margins and header/footer
        /// distances from its first row.
        /// </summary>
        DataSet TemplateDS;
        /// <summary>
        /// Variable packet for this record; its first row supplies the template ID and the
        /// serialized values of free variables and free tables.
        /// </summary>
        DataSet EMFromatTemplateVariablePacketDS;
        /// <summary>
        /// Style of the item being generated. GetCurrentItemStyle writes these fields through out
        /// parameters and every writer reads them, so each item must load its style before its text
        /// is written.
        /// </summary>
        string GlobalfontName;
        int GlobalfontSize;
        bool GlobalfontUnderLine;
        bool GlobalfontBold;
        /// <summary>
        /// Alignment code: 0 centres, 1 left-aligns, and any other value right-aligns (see
        /// setParagraphStyle).
        /// </summary>
        int GlobaltextAlign;
        /// <summary>
        /// Indent amounts are counted in multiples of the font size, so with size 12 a value of 2
        /// gives 24 points.
        /// </summary>
        int GlobalSpecialIndent;
        /// <summary>
        /// 0 for no special indent, 1 for first-line, 2 for hanging; other codes set neither a
        /// first-line nor a left indent.
        /// </summary>
        int GlobalSpecialStyle;
        int GlobalLeftIndent;
        int GlobalRightIndent;
        /// <summary>
        /// Template ID taken from the variable packet; it keys every template query and the layout
        /// table queries.
        /// </summary>
        string contractModelId;
        //草案的序号，序号如果进行自动拼装，需要这个成员
        private int TextCount;
        /// <summary>
        /// Numbering rule built afresh in each CreatDraftWord call from the first numbering row; an
        /// empty rule set leaves its properties at their defaults.
        /// </summary>
        private ContractDraftNumberRule cdnr;
        //字体的大小，使用该成员，是否能够正确调整段落和表格内的间距
        private double bl;

      /// <summary>
      /// 主表数据
      /// </summary>
      public DataSet MasterTableInfoDS { get; set; }
      /// <summary>
      /// 详细表数据
      /// </summary>
      public DataSet[] DetailTableInfoDS { get; set; }
    
      /// <summary>
      /// 主键值
      /// </summary>
      public object MasterTableKeyVal { get; set; }
      /// <summary>
      /// 功能编号
      /// </summary>     
      public int FunID { get; set; }
      /// <summary>
      /// 详细表名称
      /// </summary>
      public string[] detailTableName { get; set; }
    
      /// <summary>
      /// 主表名称
      /// </summary>
      public string MasterTableName { get; set; }
      /// <summary>
      /// 将合同数据初始化
      /// </summary>
      public void intiData(object MasterKeyVal, int GNID)
      {
          // Loads everything CreatDraftWord needs. Any failure is rethrown as a plain Exception
          // whose message is the full text of the original, including its type and stack trace.
          try
          {
              FormatterDraftDA fda = new FormatterDraftDA();
              this.FunID = GNID;
              this.MasterTableKeyVal = MasterKeyVal;
              // Fetches the master record and its detail tables as XML strings for this function
              // ID and key. A false result carries its reason in message, which becomes the
              // exception text.
              GetInforByFunIdAndKeyVal GetInfor = new GetInforByFunIdAndKeyVal();
              string masterDs, detailDsXml, message;
              //获得业务表的数据集
              if (!GetInfor.GetInfor(GNID, MasterKeyVal,
                  "", "", out masterDs, out  detailDsXml, out  message))
              {
                  throw new Exception(message);
              }
              // The master XML becomes one DataSet; system variables read only the first row of
              // its first table.
              this.MasterTableInfoDS = DSXmlConvertor.GetDSFromXml(masterDs);
              // The detail XML holds one child element per detail table under the document's
              // second child node. Each element's outer XML becomes one DataSet, and its element
              // name becomes the table name that template references are matched against.
              XmlDocument xmlDocument = XmlOperator.Load(detailDsXml);
              //多1个是公司信息
              int detailTableCount = xmlDocument.ChildNodes[1].ChildNodes.Count + 1;
              // The arrays hold one slot more than there are detail elements. With three elements
              // they have four entries: indices 0 to 2 hold the details and index 3 holds the
              // company information.
              DataSet[] detailds = new DataSet[detailTableCount];
              string[] detailName = new string[detailTableCount];
              for (int i = 0; i < detailTableCount; i++)
              {
                  //最后1个表存放公司信息
                  if (i == detailTableCount - 1)
                  {
                      // Company information takes the last slot under a fixed name, so template
                      // variables can reference it like any other detail table.
                      detailds[i] = fda.GetCompanyInfor();
                      detailName[i] = "公司信息表";
                  }
                  else
                  {
                      detailds[i] = DSXmlConvertor.GetDSFromXml(xmlDocument.ChildNodes[1].ChildNodes[i].OuterXml);
                      detailName[i] = xmlDocument.ChildNodes[1].ChildNodes[i].Name;
                  }
              }
              DetailTableInfoDS = detailds;
              this.detailTableName = detailName;
              // The master table name comes from the first module row for this function ID. System
              // variables compare their referenced table name with it to decide whether to read
              // the master row.
              this.MasterTableName = fda.GetSysModuleListByGNID(GNID).Tables[0].Rows[0]["数据表名称"].ToString();
              //草案变量对应值            
              EMFromatTemplateVariablePacketDS = fda.GetEMFromatTemplateVariablePacket(GNID, MasterKeyVal);

              // Only the first packet row is used; its template ID selects which items, parts,
              // variables, styles, numbering rule and page settings are loaded below.
              this.contractModelId = EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatTemplateID"].ToString();
              ItemDS = fda.GetItemDS(this.contractModelId);
              ItemPartDS = fda.GetItemPartDS(this.contractModelId);
              VariableDS = fda.GetVariableDS(this.contractModelId);
              ModelStyleDs = fda.GetModelStyleDs(this.contractModelId);

              ContractDraftNumberRuleDS = fda.GetContractDraftNumberRuleDS(this.contractModelId);
              TemplateDS = fda.GetTemplateDSById(this.contractModelId);
          }
          catch (Exception ex)
          {
              throw new Exception(ex.ToString());
          }
      }
        /// <summary>
        /// 创作草案
        /// </summary>
        public string CreatDraftWord()
        {
            // Requires intiData to have filled the template and record data sets. Every item
            // writes through this single builder, so the order of items is the order of content in
            // the document.
            Document doc = new Document();
            DocumentBuilder builder = new DocumentBuilder(doc);

            // Paper type and orientation are stored as integer values of the Aspose PaperSize and
            // Orientation enumerations and are cast directly. Margins and distances are stored in
            // millimetres.
            int paperEnmu = int.Parse(TemplateDS.Tables[0].Rows[0]["纸张类型"].ToString());
            int Orientation = int.Parse(TemplateDS.Tables[0].Rows[0]["Orientation"].ToString());
            double TopMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["TopMargin"].ToString());
            double BottomMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["BottomMargin"].ToString());
            double LeftMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["LeftMargin"].ToString());
            double RightMargin = double.Parse(TemplateDS.Tables[0].Rows[0]["RightMargin"].ToString());
            double HeaderDistance = double.Parse(TemplateDS.Tables[0].Rows[0]["HeaderDistance"].ToString());
            double FooterDistance = double.Parse(TemplateDS.Tables[0].Rows[0]["FooterDistance"].ToString());
            PageSetup pageSetup = builder.PageSetup;
            //纸张设置
            pageSetup.PaperSize = (Aspose.Words.PaperSize)paperEnmu;
            //方向设置
            pageSetup.Orientation = (Aspose.Words.Orientation)Orientation;

            //上下左右边距设置
            pageSetup.TopMargin = (ConvertUtil.MillimeterToPoint(TopMargin));
            // MillimeterToPoint converts at 72 points per 25.4 mm, so a stored margin of 25.4
            // becomes 72 points.
            pageSetup.BottomMargin = (ConvertUtil.MillimeterToPoint(BottomMargin));
            pageSetup.LeftMargin = (ConvertUtil.MillimeterToPoint(LeftMargin));
            pageSetup.RightMargin = (ConvertUtil.MillimeterToPoint(RightMargin));
            //页眉页脚设置
            pageSetup.HeaderDistance = (ConvertUtil.MillimeterToPoint(HeaderDistance));
            pageSetup.FooterDistance = (ConvertUtil.MillimeterToPoint(FooterDistance));

            //设置编号处理
            this.cdnr = new ContractDraftNumberRule();
            // With no numbering rows the rule object keeps its default property values, and body
            // items still use it.
            if (!DataSetUtil.IsEmptyRows(ContractDraftNumberRuleDS))
            {
                this.cdnr.OrderRule = ContractDraftNumberRuleDS.Tables[0].Rows[0]["排序规则"].ToString();
                this.cdnr.OrderRuleLeft = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号前缀"].ToString();
                this.cdnr.OrderRuleRight = ContractDraftNumberRuleDS.Tables[0].Rows[0]["编号后缀"].ToString();
                // A boolean column converts to the text "True" or "False", so comparing with
                // "True" reads the flag; any other text counts as false.
                this.cdnr.IsIncrease = ContractDraftNumberRuleDS.Tables[0].Rows[0]["是否自增"].ToString() == "True" ? true : false;

            }

            // Items are generated in the row order of the item table, not sorted by item number.
            // The join checks, however, look up the item whose number is one less.
            foreach (DataRow drItem in ItemDS.Tables[0].Rows)
            {
                string ItemTrust = drItem["条款职责"].ToString();
                int ItemID = int.Parse(drItem["条款编号"].ToString());
                string ItemType = drItem["条款类型"].ToString();
                //与上一个表格相链接，没有单项设置
                bool ConnectToLastTable = false; ;
                // True only when the item's join column holds true; a null column means no join.
                ConnectToLastTable = GetTableConnection(ItemID, drItem);
                CreatItem(builder, ItemID, ItemType, ItemTrust, ConnectToLastTable);
            }
            // The file is written to the process's current working directory under a new GUID
            // name. The caller receives the full path and owns the file.
            string baseDir = Directory.GetCurrentDirectory();
            string tempFileName = Guid.NewGuid().ToString() + ".doc";
            string path = baseDir + "\\" + tempFileName;            
            doc.Save(path, SaveFormat.Doc);
            return path;
        }

        /// <summary>
        /// 生成条款
        /// </summary>
        private void CreatItem(DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust, bool ConnectToLastTable)
        {            
            //判断条款类别
            switch (ItemType)
            {                
                //生成文本条款                
                case "文本条款":
                    {
                        // Dispatches on the item type text. A type not listed here writes nothing
                        // for that item, and text items ignore the join flag.
                        CreatItemAllText(builder, ItemID, ItemType, ItemTrust);
                        break;
                    }
                //生成自由表格条款
                case "自由表格条款":
                    {
                        CreatItemFreeTable(builder, ItemID, ItemType, ItemTrust, ConnectToLastTable);
                        break;
                    }
                //生成列表条款
                case "布局表格条款":
                    {
                        CreatItemLayOutTable(builder, ItemID, ItemType, ItemTrust, ConnectToLastTable);
                        break;
                    }
                //生成商品条款（商品表格条款）
                case "草案商品表格条款":
                    {
                        CreatDraftWare(builder, ItemID, ItemType, ItemTrust, ConnectToLastTable);
                        break;
                    }               
            }
        }

        /// <summary>
        /// 文本条款生成方法
        /// </summary>
        public void CreatItemAllText(DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust)
        {
            //获取文本条款生成规则
            DataRow[] ItemPartDR = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            // Parts are selected by item number in sort order. When the item numbered one below is
            // of a table type, an extra paragraph separates this text from it.
            if (GetTableHasConnectTable(ItemID))
            {
                builder.InsertParagraph();                                
            }

            //获取条款样式信息
            this.GetCurrentItemStyle(ItemID, ItemTrust,out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign, out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);          
            //设置段落格式
            this.setParagraphStyle(builder, GlobaltextAlign,
                GlobalSpecialIndent,
          GlobalSpecialStyle,
          GlobalLeftIndent,
          GlobalRightIndent,
          GlobalfontSize, GlobalfontName, GlobalfontBold);
            //逐一生成文本条款各份，文本可以为固定文本、变量类型，根据生成规则类型调用相应生成方法。
            for (int i = 0; i < ItemPartDR.Length; i++)
            {
                //该条文本段类型 文本  变量 中的一种 所有简报类型都相同
                string ItemPartType = ItemPartDR[i]["条款段类型"].ToString();
                //是否加停顿符在变量后面
                bool isHoldOn = true;
                // Every part except the last keeps writing in the current paragraph, and the last
                // part ends the paragraph. Each text item therefore closes its own paragraph, and
                // a single-part item ends right after that part.
                if (i == ItemPartDR.Length - 1)
                {
                    isHoldOn = false;
                }

                // A DBNull value means no new paragraph. The variable branch below uses this too.
                bool isEnterPara = ItemPartDR[i]["是否新建段落"] != DBNull.Value && bool.Parse(ItemPartDR[i]["是否新建段落"].ToString());
                // A part flagged to start a paragraph breaks the paragraph first; a null flag
                // leaves the text in the current paragraph.
                if (isEnterPara)
                {
                    builder.InsertParagraph();                    
                }
                // Parts of any other type are skipped.
                switch (ItemPartType)
                {
                    //文本格式                    
                    case "文本":
                        {
                            //这条文本的内容
                            string CreatContent = ItemPartDR[i]["条款段内容"].ToString();
                            //如果是正文的第一段，文本要使用编号序号，要重新设置缩进
                            if (ItemTrust == "正文" && i == 0)
                            {
                                // Only the first part of a body item gets a number. Under the
                                // increasing rule the running TextCount picks the number;
                                // otherwise the fixed prefix, rule and suffix are joined, which
                                // gives the same text for every item.
                                string number="";                                  
                                //是否自增编号序
                                if (cdnr.IsIncrease)
                                {
                                    number = cdnr.GetNumberRule(this.TextCount);
                                }
                                else
                                {
                                    number = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                                }                                
                                // TextCount is shared by all item generators, so numbered text,
                                // free table, goods table and layout table items draw from one
                                // sequence that starts at 1.
                                this.TextCount++;
                                //写入条款序号                                                                
                                this.CreatItemPart(builder, number, GlobalfontUnderLine, true); 
                                // The number was written bold through the short overload.
                                // Reapplying the item style clears the font and restores the
                                // style's bold and size before the content is written.
                                setParagraphStyle(builder, GlobaltextAlign,
                                            GlobalSpecialIndent,
                                      GlobalSpecialStyle,
                                      GlobalLeftIndent,
                                      GlobalRightIndent,
                                      GlobalfontSize, GlobalfontName, GlobalfontBold);
                                // Four ordinary spaces separate the number from the first text
                                // part.
                                CreatContent = "    " + CreatContent;
                            }
                            //生成条款固定文本内容
                            CreatItemPart(builder, CreatContent, GlobalfontUnderLine, isHoldOn, false, false);
                            break;
                        }
                    //变量格式
                    //变量一般需要根据变量的类型，对应变量的值进行生成，另外有些变量需要根据变量的宽度进行填充。
                    //客流协议中的变量比较复杂，不同简报的产品数量，价格币种，协商方式等可能需要特殊对待
                    //这里先使用固定的模式，变量类型：文本类型、自由类型、引用类型
                    case "变量":
                        {
                            //变量编号                         
                            int VariableID = int.Parse(ItemPartDR[i]["变量编号"].ToString());
                            //根据变量编号和合同模板编号，对变量进行匹配
                            DataRow[] VariableDR = VariableDS.Tables[0].Select("变量编号='" + VariableID + "'");
                            //变量类型 固定 含字段 与 自由 三种类型
                            //固定类型（“获取合同数据”类型）可能的变量值为：合同号（自动生成，但合同填充的时候还是需要填），合同签订日期，合同名称，合同目的描述，合同双方信息（甲方、乙方名称、地址、联系人、联系方式；金融公司名称地址等）
                            // 合同条款数据表：币种，价格类型，合同变量，等
                            //引用类型 合同变量值  变量所在列，变量的名称，变量对齐方式，变量长度，所在表，可能会有多个表，那么一个变量使用什么表？可能规定为业务表中数据填充，有的业务数据在多个表中.
                            string VariableType = VariableDR[0]["变量性质"].ToString();
                            // VariableDR[0] requires the variable number to exist in the variable
                            // table; an unknown number throws IndexOutOfRangeException.
                            string varValue = VariableDR[0]["变量名称"].ToString();
                            // Writes an empty underlined run and then, because isHoldOn is false,
                            // breaks the paragraph once more after the break made above.
                            if (isEnterPara)
                            {
                                //这里直接插入段落，不会造成影响
                                this.CreatItemPart(builder, "", GlobalfontUnderLine, false, true, false);
                            }
                            // Variable kinds other than the two below write nothing.
                            switch (VariableType)
                            {
                                //自由变量
                                case "自由变量":
                                    {
                                        // The free value is pulled by variable number from the
                                        // packet's serialized value list.
                                        varValue = ContractDraftTemplateUtils.GetFreeVarValue(EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatVarValList"].ToString(), VariableID);

                                        // Pads the value with full-width spaces until varValueLen2
                                        // reaches (len - valueLength / bl) / bl, where bl is 2.5.
                                        // With a length of 20 and a 2-character value the bound is
                                        // (20 - 0.8) / 2.5 = 7.68, so six spaces are added. With a
                                        // length of 10 and a 4-character value the bound is 3.36,
                                        // and nothing is added.
                                        int varValueLen = varValue.Length;
                                        int len = int.Parse(VariableDR[0]["长度"].ToString());
                                        int varValueLen2 = varValueLen;
                                        while (varValueLen2 < (len - varValueLen / bl) / bl)
                                        {
                                            varValue = varValue + "　";//添加宽字符
                                            varValueLen2++; //已经添加
                                        }
                                        //变量是否新开段落
                                        this.CreatItemPart(builder, varValue, GlobalfontUnderLine, isHoldOn, true, false);
                                        break;
                                    }
                                //系统变量 有2种类型1、一般变量，直接从表格中取引用的列值  2、在表格上设置的变量，比如起始日期和截至日期
                                case "系统变量":
                                    {
                                        // System variables read the first row of either the master
                                        // data or the detail table whose name matches the
                                        // variable's referenced table name; the company
                                        // information table can match as well.
                                        string varValue2 = "";
                                        //使用该变量的表名
                                        string UserTableName = VariableDR[0]["引用表格名称"].ToString();
                                        //使用该变量的表名
                                        string UserTableColumn = VariableDR[0]["引用表格列名称"].ToString();
                                        // Names are compared with exact, case-sensitive string
                                        // equality.
                                        if (UserTableName == this.MasterTableName)
                                        {
                                            try
                                            {
                                                // A missing column or an empty table lands here and
                                                // is rethrown with the column name in the message.
                                                varValue2 = this.MasterTableInfoDS.Tables[0].Rows[0][UserTableColumn].ToString();
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception("系统变量在使用" + UserTableColumn + "字段时发生错误" + ex.Message.ToString());
                                            }
                                        }
                                        else
                                        {
                                            //查找相应的详细表
                                            int DetailTableIndex = -1;
                                            // The first detail table with a matching name is used;
                                            // no match aborts the whole draft.
                                            for (int TableI = 0; TableI < this.detailTableName.Length; TableI++)
                                            {
                                                if (this.detailTableName[TableI] == UserTableName)
                                                {
                                                    DetailTableIndex = TableI;
                                                    break;
                                                }
                                            }
                                            if (DetailTableIndex == -1)
                                            {
                                                throw new Exception("模板使用的表名在系统中不存在！");
                                            }
                                            //合同草签，只有单行数据
                                            try
                                            {
                                                varValue2 = DetailTableInfoDS[DetailTableIndex].Tables[0].Rows[0][UserTableColumn].ToString();
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception("系统变量在使用" + UserTableColumn + "字段时发生错误" + ex.Message.ToString());
                                            }
                                        }
                                        // Pads with one full-width space per missing character, so
                                        // a length of 10 and a 4-character value add 6 spaces. A
                                        // value at or over the length is left as it is.
                                        int varValueLen2 = varValue2.Length;
                                        int len2 = int.Parse(VariableDR[0]["长度"].ToString());
                                        for (int i2 = 0; i2 < len2 - varValueLen2; i2++)
                                        {
                                            varValue2 = varValue2 + "　";
                                        }
                                        // Both variable flags force an underline regardless of the
                                        // item style.
                                        this.CreatItemPart(builder, varValue2, GlobalfontUnderLine, isHoldOn,true, true);
                                        break;                                        
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 获取当前条款样式
        /// </summary>
        public void GetCurrentItemStyle(int ItemID, string itemDuty, out string fontName, out int fontSize,
            out bool fontUnderLine, out bool fontBold, out int textAlign, out int SpecialIndent,
            out int SpecialStyle, out int LeftIndent, out int RightIndent)
        {

            //判断是否有特定的条款编号的样式
            int count = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'").Length;

            // A style row for this exact item number overrides the row for its duty. The first
            // matching row is used in both cases, and having neither throws.
            DataRow[] dr = null;
            if (count > 0)
            {
                dr = ModelStyleDs.Tables[0].Select("条款编号='" + ItemID + "'");
            }
            else
            {
                dr = ModelStyleDs.Tables[0].Select("itemDuty='" + itemDuty + "'");
                if (dr.Length < 1)
                {
                    throw new Exception("合同模板设计存在缺陷，对每种条款的样式都需要定义！");
                }
            }
            // Every style column must hold parseable text: font size, alignment and indents as
            // integers, the two flags as True or False. A null column turns into an empty string
            // and throws.
            fontName = dr[0]["fontName"].ToString();
            fontSize = int.Parse(dr[0]["fontSize"].ToString());
            fontUnderLine = bool.Parse(dr[0]["fontUnderLine"].ToString());
            fontBold = bool.Parse(dr[0]["fontBold"].ToString());
            textAlign = int.Parse(dr[0]["TextAlign"].ToString());
            SpecialIndent = int.Parse(dr[0]["SpecialIndent"].ToString());
            SpecialStyle = int.Parse(dr[0]["SpecialStyle"].ToString());
            LeftIndent = int.Parse(dr[0]["LeftIndent"].ToString());
            RightIndent = int.Parse(dr[0]["RightIndent"].ToString());
        }
                
        /// <summary>
        /// 生成自由表格条款
        /// </summary>
        public void CreatItemFreeTable(DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust, bool ConnectToLastTable)
        {
           
            //得到自由表格的内容
            string VariableValList = EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatVarValList"].ToString();
            //得到自由表格的数据和表格的列信息
            System.Data.DataTable dt=ContractDraftTemplateUtils.GetFreeTable(VariableValList, ItemID);
    
            // GetItemTable is true only for a non-body item that joins a preceding table item. In
            // every other case a paragraph separates the new table from what came before.
            if (!GetItemTable(ItemID, ConnectToLastTable, ItemTrust))
            {
                builder.InsertParagraph();
            }

            // Body items write their number in bold on its own line ahead of the table.
            if (ItemTrust == "正文")
            {
                string  number;  
                //是否自增编号序
                if (cdnr.IsIncrease)
                {
                    number = cdnr.GetNumberRule(this.TextCount);
                }
                else
                {
                    number = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                }
              
                this.TextCount++;
                //写入条款序号                                          
                this.CreatItemPart(builder, number, GlobalfontUnderLine, true);                
                builder.InsertParagraph();
            }
            
            //构建普通生成方法的表头，表头为固定的字符序列
            DataRow[] ItemPartDR = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");

            //获取当前条款样式
            this.GetCurrentItemStyle(ItemID,ItemTrust,out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign, out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);                 
            // The number of item parts fixes the column count. Each part supplies one header cell,
            // and each data row reads that many columns by position from the free table.
            int cellCount = ItemPartDR.Length;           
            //创建文本字符串
            string[] insertStringStr = new string[ItemPartDR.Length];
            try
            {
                for (int i = 0; i < ItemPartDR.Length; i++)
                {
                    insertStringStr[i] = ItemPartDR[i]["条款段内容"].ToString();                    
                }
                // With no parts, no header is written. The header row keeps the table open only
                // when the free table has columns; otherwise it closes the table and ends the
                // paragraph at once.
                if (ItemPartDR.Length > 0)
                {
                    //表头
                    if (dt.Columns.Count == 0)
                    {
                        BuildDraftWareTable(builder,insertStringStr, false, GlobalfontUnderLine, cellCount);
                    }
                    else
                    {
                        BuildDraftWareTable(builder, insertStringStr, true, GlobalfontUnderLine, cellCount);
                    }
                }                
                // Closes the table when there are no data rows, unless the header already closed
                // it because there were no columns.
                if (dt.Rows.Count < 1 && dt.Columns.Count > 0)
                {
                    builder.EndTable();
                }
                else
                {
                    //条款的表格行  写入数据  遍历出几行XXX格式的数据来
                    string[] insertStringCellArray = new string[cellCount];
                    // Every row except the last leaves the table open, and the last row closes it
                    // and adds a paragraph. A table with three rows therefore ends once, after the
                    // third.
                    bool tempLink = true;
                    //遍历该条款对应的合同草案填充数据
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        //这里需要依次处理
                        for (int CellCounter = 0; CellCounter < cellCount; CellCounter++)
                        {
                            // Cells are taken by column position, so the free table needs at least
                            // as many columns as there are parts.
                            insertStringCellArray[CellCounter] = dt.Rows[i][CellCounter].ToString();                            
                        }
                        //如果是最后一条时，不需要看到停顿符
                        if (i == dt.Rows.Count - 1)
                        {
                            tempLink = false;
                        }
                        else
                        {
                            tempLink = true;
                        }
                        this.BuildDraftWareTable(builder, insertStringCellArray, tempLink, GlobalfontUnderLine, cellCount);
                    }
                }
                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// 生成草案商品
        /// </summary>
        public void CreatDraftWare(DocumentBuilder builder, int ItemID, string ItemType, string ItemTrust, bool ConnectToLastTable)
        {
            //获取当前条款样式
            this.GetCurrentItemStyle(ItemID, ItemTrust,out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold,  out GlobaltextAlign, out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);
            // Same joining rule as for free tables: the separating paragraph is skipped only for a
            // joined non-body item that follows a table item.
            if (!GetItemTable(ItemID, ConnectToLastTable, ItemTrust))
            {
                builder.InsertParagraph();
            }
            // Style is applied before the number, so the number paragraph uses this item's
            // alignment and indents.
            this.setParagraphStyle(builder, GlobaltextAlign,
                    GlobalSpecialIndent,
                    GlobalSpecialStyle,
                    GlobalLeftIndent,
                    GlobalRightIndent,
                    GlobalfontSize, GlobalfontName,GlobalfontBold); 
            //正文的表格编号=需要将自增的编号也写入表格中
            if (ItemTrust == "正文")
            {                
                string number;
                //是否自增编号序
                if (cdnr.IsIncrease)
                {
                    number = cdnr.GetNumberRule(this.TextCount);
                }
                else
                {
                    number = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                }
                               
                this.TextCount++;
                //写入条款序号
                CreatItemPart(builder, number, GlobalfontUnderLine,true);
                builder.InsertParagraph();//这里需要新生成段落，否则取得的条款样式不正确，引起条款的段落、字体、缩进不正确
                //设置段落格式
                this.setParagraphStyle(builder, GlobaltextAlign,
                    GlobalSpecialIndent,
                    GlobalSpecialStyle,
                    GlobalLeftIndent,
                    GlobalRightIndent,
                    GlobalfontSize,GlobalfontName,GlobalfontBold);
            }
            
            //构建普通生成方法的表头，表头为固定的字符序列
            DataRow[] ItemPartDR = ItemPartDS.Tables[0].Select("条款编号='" + ItemID + "'", "排序编号");
            // Each part is one column: its content text becomes the header cell, and its variable
            // names the source column.
            int cellCount = ItemPartDR.Length;
            //表列名
            string[] cellColumn = new string[cellCount];
            //列对应的变量值，新草签草稿时，是从商品表单中取，变量类型为物理的，目前有零售商品与联营商品，流转商品，下一步需要加入MSP 变量数据
            string[] cellColumnContentStr = new string[cellCount];
            //该条款使用的生成表格
            string tableName="";
            try
            {
                for (int i = 0; i < ItemPartDR.Length; i++) 
                {
                    //条款段中占位的变量，根据对应的变量取得相关信息
                    int ItemPartvariableID = int.Parse(ItemPartDR[i]["变量编号"].ToString());
                    // Throws when a part's variable number is missing from the variable table.
                    DataRow TemplateVariableInfo = VariableDS.Tables[0].Select("变量编号='" + ItemPartvariableID + "'")[0];
                    cellColumnContentStr[i] = ItemPartDR[i]["条款段内容"].ToString();
                    //只会有引用类型的数据
                    tableName = TemplateVariableInfo["引用表格名称"].ToString();
                    // tableName is overwritten on each pass, so every column of every goods row is
                    // read from the table named by the last part's variable.
                    cellColumn[i] = TemplateVariableInfo["引用表格列名称"].ToString();               
                }
                //直接使用表头数据                        
                BuildDraftWareTable(builder, cellColumnContentStr, true, GlobalfontUnderLine, cellCount);
               // Only the detail tables, including company information, are searched, so a goods
               // item cannot draw rows from the master table.
               int cellTableIndex = -1;
                for (int i = 0; i < this.detailTableName.Length; i++)
                {
                    if (this.detailTableName[i] == tableName)
                    {
                        cellTableIndex = i;
                        break;
                    }
                }

                if (cellTableIndex == -1)
                {
                    throw new Exception("模板使用的商品表名在系统中不存在！");
                }

                // The goods rows come from this data set's first table. A table with no rows
                // closes the table right after the header, with no paragraph after it.
                ContractDraftWareDS = this.DetailTableInfoDS[cellTableIndex];
                //用于生成商品数据表格的数据【如果是无数据生成，需要结束表格】
                if (ContractDraftWareDS.Tables[0].Rows.Count < 1)
                {
                    builder.EndTable();
                }
                else
                {
                    //条款的表格行  写入数据  遍历出几行XXX格式的数据来
                    string[] insertStringCellArray = new string[cellCount];
                    // Cells are read by column name, so a referenced column missing from the goods
                    // table throws, and the error is rethrown below with its full text.
                    bool tempLink=true;
                    //遍历该条款对应的合同草案填充数据
                    for (int i = 0; i < ContractDraftWareDS.Tables[0].Rows.Count; i++)
                    {
                        //这里需要依次处理
                        for (int CellCounter = 0; CellCounter < cellCount; CellCounter++)
                        {
                            //取得商品对应的变量值                        
                            insertStringCellArray[CellCounter] = ContractDraftWareDS.Tables[0].Rows[i][cellColumn[CellCounter]].ToString();
                        }
                       
                        //如果是最后一条时，不需要看到停顿符
                        if (i == ContractDraftWareDS.Tables[0].Rows.Count - 1)
                        {
                            // The last goods row closes the table and adds a paragraph; earlier
                            // rows keep it open for the next row.
                            tempLink = false;
                        }
                        else 
                        {
                            tempLink = true;
                        }
                        this.BuildDraftWareTable(builder, insertStringCellArray, tempLink, GlobalfontUnderLine, cellCount);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 构建自由表格
        /// </summary>
        public void BuildDraftWareTable(DocumentBuilder builder, string[] insertStrText,bool isLink, bool fontUnderLine,int CellCout)
        {  
            // Writes exactly one table row: centred, exactly 28.8 points high, with CellCout cells
            // of 86.4 points each taken from the start of insertStrText, which must hold at least
            // CellCout entries. InsertCell opens a new table when the builder is not in one, so a
            // header call starts the table and later calls append rows.
            builder.RowFormat.Alignment = RowAlignment.Center;
            builder.RowFormat.Height = 28.8;
            builder.RowFormat.HeightRule = HeightRule.Exact;
            
            //把分割带符号的字符串转换到单元格
            for (int i = 0; i < CellCout; i++)
            {
                // Cell formatting is cleared before each cell so that merge or border settings
                // left from a layout table do not carry over; single borders are then set on all
                // four sides.
                builder.CellFormat.ClearFormatting();
                builder.CellFormat.Width = 86.4;
                builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;                

                //调整表格边界
                Border bBottom = builder.CellFormat.Borders.Bottom;
                bBottom.LineStyle = LineStyle.Single;

                Border bTop = builder.CellFormat.Borders.Top;
                bTop.LineStyle = LineStyle.Single;

                Border bLeft = builder.CellFormat.Borders.Left;
                bLeft.LineStyle = LineStyle.Single;

                Border bRight = builder.CellFormat.Borders.Right;
                bRight.LineStyle = LineStyle.Single;

                builder.InsertCell();
                // Underline is reset for each cell and set only by the item style; the text is
                // always black.
                builder.Underline = Underline.None;
                if (fontUnderLine)
                {
                    builder.Underline = Underline.Single;
                }
                builder.Font.Color = Color.Black;
                builder.Write(insertStrText[i]);
            }     
            builder.EndRow();
            // A false isLink ends the table and starts a paragraph after it, so the next row call
            // would open a new table.
            if (!isLink)
            {
                builder.EndTable();
                builder.InsertParagraph();
            }

        }

        /// <summary>
        /// 创建字符串
        /// </summary>
        public void CreatItemPart(DocumentBuilder builder, string CreatContent, bool fontUnderLine, bool isHoldOn,bool isVariable,bool isSysVariable)
        {
            // Writes one run in black. Underline comes from the item style and is forced on for
            // both kinds of variable. A false isHoldOn breaks the paragraph after the run, which
            // the text generator uses to end an item on its last part.
            builder.Underline = Underline.None;
            builder.Font.Color = Color.Black;
            if (fontUnderLine)
            {
                builder.Underline = Underline.Single;
            }
            if (isVariable  || isSysVariable)
            {
                builder.Underline = Underline.Single;
            }          
            builder.Write(CreatContent);
            if (!isHoldOn)
            {
                builder.InsertParagraph();
            }
        }

        /// <summary>
        /// 写字符串
        /// </summary>
        public void CreatItemPart(DocumentBuilder builder, string CreatContent, bool fontUnderLine, bool fontBold)
        {
            // Writes a run with the given bold state; callers pass true for item numbers.
            // Underline is only switched on here, never off, and bold stays on until something
            // such as setParagraphStyle resets it.
            builder.Font.Bold = fontBold;
            builder.Font.Color = Color.Black;
            if (fontUnderLine)
            {
                builder.Underline = Underline.Single;
            }          
            builder.Write(CreatContent);
           
        }

        /// <summary>
        /// 创建布局表格条款
        ///  描述：样例：
        ///  关于自填表格条款的建模描述：
        /// 样例：   
        /// 其中：  A是指 表头
        /// B是指 正文
        /// 其中：表头可以是条款，也可以是纯字符
        /// 如果可以是条款的话，那么表头的条款皆为自由条款，正文皆为自由条款
        /// 如果是纯字符，要包括条款编号，套红等，这些都是依赖于表格条款的

        /// </summary>
        public void CreatItemLayOutTable(DocumentBuilder builder, int ItemID, string ItemType,
            string ItemTrust, bool ConnectToLastTable)
        {
            // Style is loaded and applied before the join check and the number, so the number
            // paragraph and the cell text share this item's paragraph formatting.
            this.GetCurrentItemStyle(ItemID,ItemTrust, out GlobalfontName, out GlobalfontSize, out GlobalfontUnderLine, out GlobalfontBold, out GlobaltextAlign, out GlobalSpecialIndent, out GlobalSpecialStyle, out GlobalLeftIndent, out GlobalRightIndent);
            setParagraphStyle(builder, GlobaltextAlign,
              GlobalSpecialIndent,
              GlobalSpecialStyle,
              GlobalLeftIndent,
              GlobalRightIndent,
              GlobalfontSize, GlobalfontName, GlobalfontBold);
            // Same joining rule as for the other table items.
            if (!GetItemTable(ItemID, ConnectToLastTable, ItemTrust))
            {
                builder.InsertParagraph();
            }

            //只有正文是进行编号
            if (ItemTrust == "正文")
            {
                string number;
                //是否自增编号序
                if (cdnr.IsIncrease)
                {
                    number = cdnr.GetNumberRule(this.TextCount);
                }
                else
                {
                    number = cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight;
                }
                this.TextCount++;
                //写入条款序号                                          
                this.CreatItemPart(builder, number, GlobalfontUnderLine, true); 
                //这个地方需要新开段落
                builder.InsertParagraph();               
            }

            // Cell text, rows and cells come from separate queries keyed by template ID and item
            // number. Rows are walked in the order returned, and a row's cells are those with the
            // same RowId.
            builder.StartTable();            
            LayOutTableDA LayOutTalbeDA = new LayOutTableDA();
            DataSet pd = LayOutTalbeDA.GetCellItemPartDS(contractModelId, ItemID);
            //公共方式按照Rows Cell进行操作，合并和单合并条款
            DataSet LayOutTableRowsDS = LayOutTalbeDA.GetLayOutTableRowsDS(contractModelId, ItemID);
            DataSet LayOutTableCellsDS = LayOutTalbeDA.GetLayOutTableCellsDS(contractModelId, ItemID);
            // Without cell data, nothing further is written for this item.
            if (DataSetUtil.IsNullOrEmpty(LayOutTableCellsDS))
            {
                return;
            }
            foreach (DataRow dr in LayOutTableRowsDS.Tables[0].Rows)
            {

                // The RowId filter is numeric and written without quotes, so RowId must hold a
                // number.
                string rowId = dr["RowId"].ToString();
                //行ID
                DataRow[] CellDS = LayOutTableCellsDS.Tables[0].Select("RowId=" + dr["RowId"].ToString());

                //行高和高度规则
                builder.RowFormat.Height = double.Parse(CellDS[0]["CellHeight"].ToString());
                // The first cell's height sets the exact height of the whole row, so each row
                // needs at least one cell.
                builder.RowFormat.HeightRule = HeightRule.Exact;
                foreach (DataRow cellDR in CellDS)
                {
                    //行插入列              
                    builder.InsertCell();
                    //设置单元格的边框 (C_Bottom,C_Top,C_Left,C_Right)
                    Border tempBorder = builder.CellFormat.Borders[BorderType.Bottom];
                    // Border columns hold integer values of the Aspose LineStyle enumeration and
                    // are cast directly.
                    tempBorder.LineStyle = (LineStyle)Convert.ToInt32(cellDR["CellBottomBorder"]);

                    tempBorder = builder.CellFormat.Borders[BorderType.Top];
                    tempBorder.LineStyle = (LineStyle)Convert.ToInt32(cellDR["CellTopBorder"]);

                    tempBorder = builder.CellFormat.Borders[BorderType.Left];
                    tempBorder.LineStyle = (LineStyle)Convert.ToInt32(cellDR["CellLeftBorder"]);

                    tempBorder = builder.CellFormat.Borders[BorderType.Right];
                    tempBorder.LineStyle = (LineStyle)Convert.ToInt32(cellDR["CellRightBorder"]);

                    //设置单元格的垂直对齐方式
                    builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;                   

                    //设置单元格的合表格规则                    
                    int CellColspan = Convert.ToInt32(cellDR["CellColspan"]);
                    int CellRowspan = Convert.ToInt32(cellDR["CellRowspan"]);
                    //设置单元格宽度
                    builder.CellFormat.Width = double.Parse(cellDR["CellWidth"].ToString());
                    // A span of 0 marks a cell merged into its neighbour, a span above 1 starts a
                    // merged range, and 1 means no merge. A cell spanning three columns is stored
                    // as one cell with colspan 3 followed by two cells with colspan 0; vertical
                    // merges use rowspan the same way.
                    if (CellColspan == 0)
                    {
                        builder.CellFormat.HorizontalMerge = CellMerge.Previous;
                    }
                    else if (CellColspan > 1)
                    {
                        builder.CellFormat.HorizontalMerge = CellMerge.First;
                    }
                    else
                    {
                        builder.CellFormat.HorizontalMerge = CellMerge.None;
                    }

                    if (CellRowspan == 0)
                    {
                        builder.CellFormat.VerticalMerge = CellMerge.Previous;
                    }
                    else if (CellRowspan > 1)
                    {
                        builder.CellFormat.VerticalMerge = CellMerge.First;
                    }
                    else
                    {
                        builder.CellFormat.VerticalMerge = CellMerge.None;
                    }

                    // These font, alignment, width and height values are parsed from the cell row
                    // only when its text is non-empty; otherwise they keep their empty or zero
                    // defaults. Non-empty text that does not parse throws.
                    string layOutFontName="";
                    if(!string.IsNullOrEmpty(cellDR["CellFontName"].ToString()))
                    {
                       layOutFontName= cellDR["CellFontName"].ToString();                        
                    }
                    int layOutFontsize=0;
                    if(!string.IsNullOrEmpty(cellDR["CellFontSize"].ToString()))
                    {
                        layOutFontsize= int.Parse(cellDR["CellFontSize"].ToString());                        
                    }
                    int layOutTextAlign=0;
                    if(!string.IsNullOrEmpty(cellDR["CellFontAlign"].ToString()))
                    {
                        layOutTextAlign= int.Parse(cellDR["CellFontAlign"].ToString());                        
                    }
                    bool layOutfontBold=false;
                    if(!string.IsNullOrEmpty(cellDR["CellFontBold"].ToString()))
                    {
                        layOutfontBold= bool.Parse(cellDR["CellFontBold"].ToString());                        
                    }
                    int layOutVerAlign=0;
                    if(!string.IsNullOrEmpty(cellDR["CellFontVAlign"].ToString()))
                    {
                        layOutVerAlign=int.Parse(cellDR["CellFontVAlign"].ToString());                         
                    }
                    double layOutCellWidth = 0;
                    if(!string.IsNullOrEmpty(cellDR["CellWidth"].ToString()))
                    {
                       layOutCellWidth= double.Parse(cellDR["CellWidth"].ToString()); 
                    }
                   //设置表格高度                   
                    double CellHeight =0;
                    if (!string.IsNullOrEmpty(cellDR["CellHeight"].ToString()))
                    {
                        CellHeight=double.Parse(cellDR["CellHeight"].ToString());
                    }
                   
                    //画表格的操作

                    //1、先画表格
                    if (CellRowspan >= 1 && CellColspan >= 1)
                    {
                        //生成属于这个单元格的条款表单
                        DataRow[] ItemCellDR = pd.Tables[0].Select("CellGUID='" + cellDR["CellGUID"].ToString() + "'", "排序编号");
                        //与上面的文本条款条款内容创建逻辑是一致的
                        foreach (DataRow draw in ItemCellDR)
                        {
                            // Only cells that start a merge or stand outside one receive text;
                            // continuation cells with a span of 0 stay empty. The parts for a cell
                            // are matched by CellGUID and sorted by their sort column.
                            string ItemPartType = draw["条款段类型"].ToString();
                            // isHoldOn stays true, so a cell's parts run together in one
                            // paragraph, and even a part flagged to start a paragraph causes no
                            // break.
                            bool isHoldOn = true;

                            switch (ItemPartType)
                            {
                                case "文本":
                                    string insertStrText = draw["条款段内容"].ToString();                                    
                                    // Cell text is written with the style underline and both
                                    // variable flags off, so layout cells underline nothing.
                                    CreatItemPart(builder, insertStrText, false, isHoldOn,false,false);
                                    break;
                                case "变量":
                                    //变量编号                         
                                    int VariableID = int.Parse(draw["变量编号"].ToString());
                                    //根据变量编号和合同模板编号，对变量进行匹配
                                    DataRow[] VariableDR = VariableDS.Tables[0].Select("变量编号='" + VariableID + "'");
                                    //变量类型 固定 含字段 与 自由 三种类型
                                    //固定类型（“获取合同数据”类型）可能的变量值为：合同号（自动生成，但合同填充的时候还是需要填），合同签订日期，合同名称，合同目的描述，合同双方信息（甲方、乙方名称、地址、联系人、联系方式；金融公司名称地址等）
                                    // 合同条款数据表：币种，价格类型，合同变量，等
                                    //引用类型 合同变量值  变量所在列，变量的名称，变量对齐方式，变量长度，所在表，可能会有多个表，那么一个变量使用什么表？可能规定为业务表中数据填充，有的业务数据在多个表中.
                                    string VariableType = VariableDR[0]["变量性质"].ToString();
                                    string varValue = VariableDR[0]["变量名称"].ToString();
                                    bool IsEnterParga = false;
                                    if (draw["是否新建段落"] != DBNull.Value)
                                    {
                                        IsEnterParga = bool.Parse(draw["是否新建段落"].ToString());
                                    }
                                    if (IsEnterParga)
                                    {
                                        this.CreatItemPart(builder, "", false, isHoldOn, false, false);
                                    }
                                    switch (VariableType)
                                    {
                                        //自由变量
                                        case "自由变量":
                                            {
                                                // Free variables in cells are written as stored,
                                                // with no width padding.
                                                varValue = ContractDraftTemplateUtils.GetFreeVarValue(EMFromatTemplateVariablePacketDS.Tables[0].Rows[0]["FormatVarValList"].ToString(), VariableID);                                               
                                                this.CreatItemPart(builder, varValue, false, isHoldOn,false,false);
                                                break;
                                            }
                                        //系统变量
                                        case "系统变量":
                                            {
                                                string varValue2 = "";
                                                //使用该变量的表名
                                                string UserTableName = VariableDR[0]["引用表格名称"].ToString();
                                                //使用该变量的表名
                                                string UserTableColumn = VariableDR[0]["引用表格列名称"].ToString();
                                                // The lookup is the same as in text items, but here
                                                // the value is written unpadded and not underlined.
                                                if (UserTableName == this.MasterTableName)
                                                {
                                                    try
                                                    {
                                                        varValue2 = this.MasterTableInfoDS.Tables[0].Rows[0][UserTableColumn].ToString();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        throw new Exception("系统变量在使用" + UserTableColumn + "字段时发生错误" + ex.Message.ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    //查找相应的详细表
                                                    int DetailTableIndex = -1;
                                                    for (int TableI = 0; TableI < this.detailTableName.Length; TableI++)
                                                    {
                                                        if (this.detailTableName[TableI] == UserTableName)
                                                        {
                                                            DetailTableIndex = TableI;
                                                            break;
                                                        }
                                                    }
                                                    if (DetailTableIndex == -1)
                                                    {
                                                        throw new Exception("模板使用的表名在系统中不存在！");
                                                    }
                                                    //合同草签，只有单行数据
                                                    try
                                                    {
                                                        varValue2 = DetailTableInfoDS[DetailTableIndex].Tables[0].Rows[0][UserTableColumn].ToString();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        throw new Exception("系统变量在使用" + UserTableColumn + "字段时发生错误" + ex.Message.ToString());
                                                    }
                                                }                                                
                                                this.CreatItemPart(builder, varValue2, false, isHoldOn,false,false);
                                                break;
                                            }
                                    }
                                    break;
                            }
                        }
                    }                    
                }
                // Each layout row ends after its cells. After the last row the table ends with no
                // paragraph after it.
                builder.EndRow();                
                 
            }
            builder.EndTable();         
        }

        /// <summary>
        /// 检查该条款是否于上一条款相连
        /// </summary>
        private bool GetTableHasConnectTable(int ItemID)
        {
            // Checks only the item numbered one below. Item 1 and below never connect, a missing
            // predecessor does not connect, and a predecessor of any of the three table types
            // does. For example, item 5 after goods table item 4 gives true, wherever item 4 sits
            // in the row order.
            bool hasConnectTable = false;
            if (ItemID <= 1)
            {
                hasConnectTable = false;
            }
            else
            {
                //判断前一个条款
                int LastItemID = ItemID - 1;
                // A numeric filter without quotes, so the item number column is compared as a
                // number.
                DataRow[] ContractItemGuidDr = ItemDS.Tables[0].Select("条款编号=" + LastItemID.ToString());
                if (ContractItemGuidDr.Length < 1)
                {
                    hasConnectTable = false;
                } 
                else
                {
                    string LastItemType=ContractItemGuidDr[0]["条款类型"].ToString();
                    if (LastItemType == "自由表格条款" ||
                        LastItemType == "布局表格条款" ||
                        LastItemType == "草案商品表格条款")
                    {
                        hasConnectTable = true;
                    }
                    else
                    {
                        hasConnectTable = false;
                    }
                }
            }
            return hasConnectTable;
        }
        /// <summary>
        /// 是否需要对该条款进行处理
        /// </summary>
        private bool GetItemTable(int ItemID, bool ConnectToLastTable, string ItemDuty)
        {
            // Returns true, which means no separating paragraph, only when the item asks to join,
            // the item numbered one below is a table item and this item is not a body item. Body
            // items always get the separating paragraph.
            bool IsItemToTable = false;
            bool ConnectCell=false;
            if (ConnectToLastTable)
            {
                ConnectCell = GetTableHasConnectTable(ItemID);
            }

            if (ItemDuty != "正文")
            {
                if (ConnectCell)
                {
                    IsItemToTable = true;
                }
            }
            return IsItemToTable;
        }

        /// <summary>
        /// Reads the item's join flag: null means false, and any other text must parse as a
        /// boolean. The item number argument is not read.
        /// </summary>
        private bool GetTableConnection(int ItemID, DataRow dr)
        { 
          bool isLastTableConnect=false; 
          if(dr["与上一表格相连"]==DBNull.Value)
                {
                    isLastTableConnect = false;
                }
                else
                {
                    isLastTableConnect = bool.Parse(dr["与上一表格相连"].ToString());
                }
          return isLastTableConnect;

        }

        #region 草稿方法
        /// <summary>
        /// 设置草稿段落样式
        /// </summary>
        private void setParagraphStyle(
            DocumentBuilder builder,
            int textAlign,
            int SpecialIndent,
            int SpecialStyle,
            int LeftIndent,
            int RightIndent,
            int FontSize,string fontName,bool fontBold)
        {
            // Clears the builder's font and paragraph formatting before applying the item style,
            // so bold, underline or indents from earlier runs do not leak in. Underline is cleared
            // here as well, and the writers set it again.
            builder.Font.ClearFormatting();
            builder.ParagraphFormat.ClearFormatting(); //清除之前的样式

            float tempIndent;
            //设置段落对齐方式
            switch (textAlign)
            {
                case 0:
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                    break;
                case 1:
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                    break;
                default:
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                    break;
            }

            //设定缩进
            tempIndent = FontSize * SpecialIndent;                        
            // Indents are font-size multiples in points. With size 12, SpecialIndent 2 and
            // LeftIndent 1: style 0 gives a left indent of 12; style 1 gives a first line of 24
            // and a left indent of 12; style 2 gives a first line of -24 and a left indent of 36,
            // so wrapped lines sit 24 points right of the first line. Other style codes leave both
            // at their cleared values.
            switch (SpecialStyle)
            {
                //无
                case 0:
                    builder.ParagraphFormat.LeftIndent = FontSize*LeftIndent; 
                    break;
                //首行
                case 1:
                    builder.ParagraphFormat.FirstLineIndent = tempIndent;
                    builder.ParagraphFormat.LeftIndent = FontSize * LeftIndent;
                    break;
                //悬挂
                case 2:
                    builder.ParagraphFormat.FirstLineIndent = -tempIndent;
                    builder.ParagraphFormat.LeftIndent = tempIndent + FontSize * LeftIndent;
                    break;                
            }
            // The right indent and the font settings apply whatever the special style.
            builder.ParagraphFormat.RightIndent = FontSize * RightIndent;
            builder.Font.Size = FontSize;
            builder.Font.Bold = fontBold; // 需要粗体的由相关值控制
            builder.Font.Name = fontName;
        }
        #endregion

        /// <summary>
        /// TextCount starts at 1, so the first numbered body item passes 1 to the numbering rule.
        /// bl is the 2.5 divisor used in the free-variable padding bound.
        /// </summary>
        public AsposeWordDraftCreator()
        {
            TextCount = 1;
            bl = 2.5;
        }

    }

}

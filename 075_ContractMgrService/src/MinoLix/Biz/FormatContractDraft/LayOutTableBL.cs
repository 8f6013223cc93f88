/*
 * Business logic for free-layout tables inside contract template items. Most methods pass their
 * arguments straight to the one LayOutTableDA created in the constructor. The four wrapping
 * methods catch exceptions and report them as a false return with errMsg. Three of those wrapping
 * methods turn the DataSet they read into an XML string with DSXmlConvertor. GetLayOutPreviewHtml
 * holds the real logic. It reads three DataSets for a template item (cell item parts, rows and
 * cells) and filters them in memory. From them it builds an HtmlTable whose top row and left
 * column are clickable width and height markers, and whose body cells carry spans, fonts, borders
 * and their parts' text.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MinoLix.DA.ContractDraft;
using MinoLix.Util.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;

namespace MinoLix.Biz.FormatContractDraft
{
    /// <summary>
    /// 自由表格的业务逻辑类
    /// </summary>
    public class LayOutTableBL
    {
        /// <summary>
        /// Only state the class keeps; every method that reaches the database goes through this one
        /// object, so nothing else in the class needs resetting between calls.
        /// </summary>
        private LayOutTableDA _dal;   //自由表格数据操作对象

        /// <summary>
        /// 自由表格构造函数
        /// </summary>
        public LayOutTableBL()
        {
            // One data-access object is created per business object and reused by all of its
            // calls.
            this._dal = new LayOutTableDA();
        }


        /// <summary>
        /// 创建合同模板的自由表格条款
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="templateID"></param>
        /// <param name="itemType"></param>
        /// <param name="itemDuty"></param>
        /// <param name="itemNumber"></param>
        /// <param name="RowCount"></param>
        /// <param name="CellCount"></param>
        /// <param name="TableJoin"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, int RowCount, int CellCount, bool TableJoin, out string errMsg)
        {
            // Pass-through: the data layer alone produces the result and errMsg, and since there
            // is no try/catch here, anything it throws reaches the caller.
            return this._dal.CreatLayOutTable(itemName, templateID, itemType, itemDuty, itemNumber, RowCount,
             CellCount, TableJoin, out errMsg);
        }

        /// <summary>
        /// 获取模板条款自由表格中当前单元格对象
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="itemId"></param>
        /// <param name="RowId"></param>
        /// <param name="ColumnID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param> 
        /// <returns></returns>
        public bool GetLayOutTableCell(string TemplateID, int itemId, int RowId, int ColumnID, out string dataXml, out string errMsg)
        {
            // Both out parameters are set before the try, so a failed call still leaves dataXml as
            // an empty string instead of unassigned.
            dataXml = "";
            errMsg = "";
            try
            {
                // The DataSet for a single cell, chosen by template, item, row and column IDs, is
                // serialized whole to XML for the client.
                DataSet ds = _dal.GetLayOutTableCell(TemplateID, itemId, RowId, ColumnID);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (Exception e)
            {
                // Only the exception message is kept; the caller gets false and an empty dataXml.
                errMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取模板条款自由表格的Html字符串
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="itemId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetLayOutPreviewHtml(string TemplateID, int itemId, out string strHtml, out string errMsg)
        {
            strHtml = "";
            errMsg = "";
            try
            {
                // All three DataSets are loaded once for the same template and item; every later
                // lookup filters them in memory with DataTable.Select instead of querying per row
                // or cell.
                DataSet dsItemPart = _dal.GetCellItemPartDS(TemplateID, itemId);    //读取条款模板的自由表格对象数据集
                DataSet dsTableRows = _dal.GetLayOutTableRowsDS(TemplateID, itemId);   //读取条款模板的自由表格行的数据集
                DataSet dsTableCell = _dal.GetLayOutTableCellsDS(TemplateID, itemId);   //读取条款模板的自由表格单元格的数据集
                HtmlTable tab = new HtmlTable();    //定义HtmlTable对象
                HtmlTableRow trFirst = new HtmlTableRow();    //定义HtmlTableRow对象
                HtmlTableCell tdFirst = new HtmlTableCell();    //定义HtmlTableCell对象
                ///////////////////////////创建表头部分////////////////////////////////////
                trFirst.Controls.Add(tdFirst);   //在网格表首行添加一个空的单元格（为了加点随意定位选择列）
                // Cells with RowId 0 supply the column markers: the top row is one blank cell plus
                // one width cell per such record, e.g. widths 40, 60 and 80 give blank | 40pt |
                // 60pt | 80pt.
                foreach (DataRow drW in dsTableCell.Tables[0].Select("RowId=0"))  //生成首行的选择列的各个单元格
                {
                    HtmlTableCell tdWidth = new HtmlTableCell();    //定义存放列宽数据的HtmlTableCell对象
                    tdWidth.InnerHtml = drW["cellwidth"].ToString() + "pt";   //单元格显示列宽数据
                    tdWidth.Style.Add("border", "solid 1px #6699ff");   //定义列的表格样式
                    // ChooseColumn(this) receives this element, so the column is identified on the
                    // client only through this ColumnID attribute.
                    tdWidth.Attributes.Add("ColumnID", drW["ColumnID"].ToString());  //定义当前列的ColumnId属性（自由表格中的列ID）
                    tdWidth.Attributes.Add("onclick", "ChooseColumn(this)");   //定义当前列选择的js事件
                    tdWidth.Style.Add("height", "10pt");   //设置单元格的高度
                    trFirst.Controls.Add(tdWidth);    //在表头首行的each(列宽单元格)添加                   
                }
                // The header row is added before any body row, so it renders first.
                tab.Controls.Add(trFirst);   //在HtmlTable中添加表头行对象 
                /////////////////////////////////////////////////////////////////////////                          

                /////////////////////////////创建表格身/////////////////////////////////////
                foreach (DataRow dr in dsTableRows.Tables[0].Rows)   //循环row对象数据集，生成自由表格的行对象
                {
                    HtmlTableRow tr = new HtmlTableRow();   //定义HtmlTableRow对象
                    // rowId is inserted into the Select filter below as a bare number, so RowId
                    // values must be numeric for the filter to parse.
                    string rowId = dr["RowId"].ToString();     //获取行的Id值
                    //获取当前行下的所有单元格的数据集
                    DataRow[] drCell = dsTableCell.Tables[0].Select("RowId=" + rowId);
                    // Reset to true for every row and flipped after each displayed cell, so tdEven
                    // and tdOdd alternate across the cells of a row, starting with tdEven in each
                    // row; skipped (merged-away) cells do not flip it.
                    bool bolEven = true;    //定义奇偶数行的判断变量（奇数行为白色，偶数行为天蓝）
                    ///////////// 1.创建每行的首行高度对象  /////////////
                    HtmlTableCell tdHeight = new HtmlTableCell();   //定义存放行高对象数据的HtmlTableCell对象
                    // The height shown in the left marker comes from the first cell found for the
                    // row; a row with no cells makes drCell[0] throw IndexOutOfRangeException,
                    // which the catch turns into errMsg with no HTML returned.
                    tdHeight.InnerHtml = drCell[0]["CellHeight"].ToString() + "pt";    //显示行高数据
                    tdHeight.Style.Add("border", "solid 1px #6699ff");  //定义行高的表格样式
                    // The row ID travels on the element that ChooseRow(this) receives.
                    tdHeight.Attributes.Add("rowId", rowId);     //定义rowId属性
                    tdHeight.Attributes.Add("onclick", "ChooseRow(this)"); //定义该行行高的选择js事件
                    tdHeight.Style.Add("width", "10pt");    //定义单元格宽度
                    tr.Controls.Add(tdHeight);    //在HtmlTable中添加该行首行（行高）对象
                    /////////// 2.创建该行中每个单元格对象  /////////////
                    foreach (DataRow drC in drCell)    //循环当前行中的每个单元格
                    {
                        // Convert.ToInt32 throws on a DBNull span, which aborts the whole preview
                        // through the catch.
                        int colspan = Convert.ToInt32(drC["CellColspan"]);   //读取横向合并个数
                        // A span of 0 in either direction marks a cell covered by another cell's
                        // merge; such records emit no td at all, and the merging cell's
                        // ColSpan/RowSpan fills their space.
                        int rowspan = Convert.ToInt32(drC["CellRowspan"]);   //读取纵向合并个数
                        //判断该单元格是否可以显示
                        if (colspan != 0 && rowspan != 0)
                        {
                            // Empty fields fall back to defaults: size 9, horizontal alignment 1
                            // (left), vertical alignment 0 (middle), width and height 0 meaning
                            // unset; a non-empty value that does not parse makes int.Parse or
                            // double.Parse throw and fails the whole preview.
                            int fontsize = (string.IsNullOrEmpty(drC["CellFontSize"].ToString())) ? 9 : int.Parse(drC["CellFontSize"].ToString());  //读取字体大小                    
                            int fontAlign = (string.IsNullOrEmpty(drC["CellFontAlign"].ToString())) ? 1 : int.Parse(drC["CellFontAlign"].ToString());   //读取字体的对齐方式                       
                            // The && short-circuits, so an empty value never reaches bool.Parse;
                            // bold is true only for a non-empty value that parses as true.
                            bool fontBold = (false==string.IsNullOrEmpty(drC["CellFontBold"].ToString())) && bool.Parse(drC["CellFontBold"].ToString());    //读取字体是否加粗
                            int fontVAlign = (string.IsNullOrEmpty(drC["CellFontVAlign"].ToString())) ? 0 : int.Parse(drC["CellFontVAlign"].ToString());//读取字体纵向对齐方式
                            // double.Parse keeps fractional point sizes such as 12.5; 0 means no
                            // explicit size is written later.
                            double CellWidth = (string.IsNullOrEmpty(drC["CellWidth"].ToString())) ? 0 : double.Parse(drC["CellWidth"].ToString());
                            double CellHeight = (string.IsNullOrEmpty(drC["CellHeight"].ToString())) ? 0 : double.Parse(drC["CellHeight"].ToString());
                            //创建self的表格单元对象（单元内的字数和字号不会改变表格行高度的变化）
                            HtmlTableCell tdCell = new HtmlTableCell();
                            // The stored size is reduced by 2 and written in px: 12 becomes 10px,
                            // and an empty size becomes 9 - 2 = 7px.
                            tdCell.Style.Add("font-size", (fontsize - 2) + "px");   //font-size变化差数为2
                            //对齐方式
                            if (fontAlign == 0)
                            {
                                // 0 maps to center, 1 to left, and every other value (2, -1, 5
                                // ...) to right.
                                tdCell.Align = "center";
                            }
                            else if (fontAlign == 1)
                            {
                                tdCell.Align = "left";
                            }
                            else
                            {
                                tdCell.Align = "right";
                            }
                            //纵向字体的对齐方式
                            if (fontVAlign == 0)
                            {
                                // 0 maps to middle, 1 to top, and every other value to bottom.
                                tdCell.VAlign = "middle";
                            }
                            else if (fontVAlign == 1)
                            {
                                tdCell.VAlign = "top";
                            }
                            else 
                            {
                                tdCell.VAlign = "bottom";
                            }
                            //是否加粗
                            if (fontBold==true)
                            {
                                // bolder is relative to the inherited weight, so the visible
                                // result depends on the surrounding style.
                                tdCell.Style.Add("font-weight", "bolder");
                            }
                            // Width is written only for unmerged cells: a cell with colspan 2 gets
                            // no width, so its size comes from the columns it covers; an unset
                            // width of 0 is skipped as well.
                            if (CellWidth > 0 && colspan == 1)
                            {
                                tdCell.Style.Add("width", CellWidth + "pt");
                            }
                            // Same rule for height: only cells with rowspan 1 and a height above 0
                            // get an explicit height.
                            if (CellHeight > 0 && rowspan == 1)
                            {
                                tdCell.Style.Add("height", CellHeight + "pt");
                            }
                            //设置单元格边框样式
                            if (Convert.ToInt32(drC["CellBottomBorder"]) > 0)
                            {
                                // Each border flag is read as an integer; any value above 0 draws
                                // that side as 1px solid black, and 0 or less leaves it off.
                                tdCell.Style.Add("border-bottom", "1px solid black");
                            }
                            if (Convert.ToInt32(drC["CellTopBorder"]) > 0)
                            {
                                tdCell.Style.Add("border-top", "1px solid black");
                            }
                            if (Convert.ToInt32(drC["CellLeftBorder"]) > 0)
                            {
                                tdCell.Style.Add(";border-left", "1px solid black");
                            }
                            if (Convert.ToInt32(drC["CellRightBorder"]) > 0)
                            {
                                tdCell.Style.Add(";border-right", "1px solid black");
                            }
                            //这里就创建第二列的表格
                            tdCell.ColSpan = colspan;  //该单元格的横向合并属性
                            tdCell.RowSpan = rowspan;  //该单元格的纵向合并属性                              
                            //读取该单元格的所有条款段（变量+文字）
                            DataRow[] drPart = dsItemPart.Tables[0].Select("CellGUID='" + drC["CellGUID"].ToString() + "'", "排序编号");
                            // Parts are chosen by the cell's CellGUID, quoted as a string literal
                            // in the filter, and sorted by the 排序编号 column, so text and variables
                            // appear in their stored order.
                            StringBuilder strClause = new StringBuilder();
                            foreach (DataRow drP in drPart)
                            {
                                // Only the exact type value 变量 is shown as a variable; any other
                                // type is treated as text, so a variable X followed by a text part
                                // Y yields <#X>Y.
                                if (drP["条款段类型"].ToString() == "变量")   //如果是变量添加“<#变量字段>”
                                {
                                    strClause.Append("<#");
                                    // Content is HTML-encoded because it ends up in InnerHtml; the
                                    // <# and > markers around it are appended without encoding.
                                    strClause.Append(HttpUtility.HtmlEncode(drP["条款段内容"].ToString()));
                                    strClause.Append(">");
                                }
                                else   //否则按正常显示
                                {
                                    strClause.Append(HttpUtility.HtmlEncode(drP["条款段内容"].ToString()));
                                }
                            }
                            // An empty cell gets &nbsp; so that the browser still draws its
                            // borders and height.
                            tdCell.InnerHtml = (strClause.Length == 0) ? "&nbsp;" : strClause.ToString();  //单元格显示条款段内容
                            // These attributes tie the rendered td back to storage: ColumnID and
                            // RowId place it in the grid and CellGUID names its part list, all
                            // readable from the element passed to ChooseLayOutCell.
                            tdCell.Attributes.Add("ColumnID", drC["ColumnID"].ToString());   //单元格的所在列
                            tdCell.Attributes.Add("RowId", rowId);   //单元格所在行
                            tdCell.Attributes.Add("CellGUID", drC["CellGUID"].ToString());   //单元格所引用的GUID对象存储区域
                            tdCell.Attributes.Add("onclick", "ChooseLayOutCell(this)");   //选择当前单元格的js事件
                            //奇偶数行的不同颜色显示
                            if (bolEven)
                            {
                                tdCell.Attributes.Add("class", "tdEven");
                            }
                            else
                            {
                                tdCell.Attributes.Add("class", "tdOdd");
                            }

                            tr.Controls.Add(tdCell);   //在HtmlTable中添加该行的各个单元格对象
                            bolEven = !bolEven;   //循环添加下一行的所有单元格对象
                        }
                    }
                    /////////////////////////////////////////////////////////////
                    tab.Controls.Add(tr);   //在HtmlTable中添加当前自由表格行对象
                }
                /////////////////////////////////////////////////////////////////////////
                tab.CellPadding = 0;   //设置自由表格单元之间的距离
                // With padding and spacing at 0, neighbouring cells touch, so the per-side borders
                // set above join into continuous lines.
                tab.CellSpacing = 0;     //设置自由表格单元格的间距
                // The table is rendered on its own, outside any page, and carries the ID
                // LayOutTable.
                tab.ID = "LayOutTable";  //设置自由表格对象的ID属性
                //定义HtmlTale的html字符串的输出对象
                StringWriter strWriter = new StringWriter();
                HtmlTextWriter htmWriter = new HtmlTextWriter(strWriter);
                // RenderControl writes the table with all rows and cells added above into the
                // StringWriter, which is then read back as one string.
                tab.RenderControl(htmWriter);   //生成自由表格的Html代码
                //返回Html代码的Html字符串对象
                strHtml = strWriter.ToString();
                return true;
            }
            catch (Exception e)
            {
                // Any failure during the build, such as a bad parse, a DBNull span or a row
                // without cells, leaves strHtml empty.
                errMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取单元格内所有条款对象的数据集
        /// </summary>
        /// <param name="CellGUID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetItemPartDS(string CellGUID, out string dataXml, out string errMsg)
        {
            errMsg = "";
            dataXml = "";
            try
            {
                // Parts are read by CellGUID alone, with no template or item ID, and serialized to
                // XML like the other read methods.
                DataSet ds = _dal.GetItemPartDS(CellGUID);
                //转化为Xml数据字符串
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
        }
        /// <summary>
        /// 在自由表格的单元格中添加条款段
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="ItemPartType"></param>
        /// <param name="ItemPartContent"></param>
        /// <param name="VarCode"></param>
        /// <param name="Itemtype"></param>
        /// <param name="bolNewPar"></param>
        /// <param name="CellGUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar, string CellGUID, out string errMsg)
        {
            // Pass-through; the data layer decides how ItemPartType, VarCode and bolNewPar are
            // stored and where the new part falls in the cell's order.
            return this._dal.AddItemPart(ItemID, TemplateID, ItemPartType, ItemPartContent, VarCode, ItemType, bolNewPar, CellGUID, out errMsg);
        }
        /// <summary>
        /// 设置单元格的合并
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="ItemID"></param>
        /// <param name="RowId"></param>
        /// <param name="ColumnID"></param>
        /// <param name="Colspan"></param>
        /// <param name="Rowspan"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool setCellSpan(string TemplateID, int ItemID, int RowId, int ColumnID, int Colspan, int Rowspan,
          string CellFontName, int CellFontSize, bool CellFontBold,
          bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        {
            // Pass-through; merge spans and cell style reach the data layer together in one call.
            return this._dal.setCellSpan(TemplateID, ItemID, RowId, ColumnID, Colspan, Rowspan, CellFontName, CellFontSize, CellFontBold,
             CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, CellFontAlign, out errMsg);
        }

        /// <summary>
        /// 删除单元格中的的条款段（文字或变量）
        /// </summary>
        /// <param name="partID"></param>
        /// <param name="templateID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
        {
            // Pass-through; the part is identified by partID together with templateID.
            return this._dal.DeleteTemplateItemPart(partID, templateID, out errMsg);
        }

        /// <summary>
        /// 删除条款模板中的自由表格条款对象
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="ItemId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg)
        {
            // Pass-through; no HTML or DataSet is cached in this class, so nothing here needs
            // refreshing after the item is removed.
            return this._dal.DeleteTemplateItem(TemplateId, ItemId, out errMsg);
        }

        /// <summary>
        /// 设置自由表格的样式
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="ItemID"></param>
        /// <param name="CellFontName"></param>
        /// <param name="CellFontSize"></param>
        /// <param name="CellFontBold"></param>
        /// <param name="CellTopBorder"></param>
        /// <param name="CellLeftBorder"></param>
        /// <param name="CellBottomBorder"></param>
        /// <param name="CellRightBorder"></param>
        /// <param name="CellFontAlign"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool setLayOutTableStyle(string TemplateID, int ItemID, string CellFontName, int CellFontSize, bool CellFontBold,
          bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        {
            // Forwards to the data layer's setTableStyle, whose name differs from this method's,
            // with the arguments in the same order.
            return this._dal.setTableStyle(TemplateID, ItemID, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder,
                 CellBottomBorder, CellRightBorder, CellFontAlign, out errMsg);
        }

        /// <summary>
        /// 设置选择的自由表格行的统一样式
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="ItemID"></param>
        /// <param name="RowId"></param>
        /// <param name="CellFontName"></param>
        /// <param name="CellFontSize"></param>
        /// <param name="CellFontBold"></param>
        /// <param name="CellTopBorder"></param>
        /// <param name="CellLeftBorder"></param>
        /// <param name="CellBottomBorder"></param>
        /// <param name="CellRightBorder"></param>
        /// <param name="CellFontAlign"></param>
        /// <param name="RowHeight"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId,
         string CellFontName, int CellFontSize, bool CellFontBold,
         bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int RowHeight, out string errMsg)
        {
            // Row style and RowHeight are forwarded unchanged; the preview shows a row's height
            // from the CellHeight of that row's first cell.
            return this._dal.SetFreeLayoutTableRow(TemplateID, ItemID, RowId, CellFontName, CellFontSize,
              CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, CellFontAlign, RowHeight, out errMsg);
        }

        /// <summary>
        /// 设置选中的单元格列的统一样式
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="ItemID"></param>
        /// <param name="ColumnID"></param>
        /// <param name="CellFontName"></param>
        /// <param name="CellFontSize"></param>
        /// <param name="CellFontBold"></param>
        /// <param name="CellTopBorder"></param>
        /// <param name="CellLeftBorder"></param>
        /// <param name="CellBottomBorder"></param>
        /// <param name="CellRightBorder"></param>
        /// <param name="CellFontAlign"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID,
            string CellFontName, int CellFontSize, bool CellFontBold,
            bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int CellWidth, out string errMsg)
        {
            // Column style and CellWidth are forwarded unchanged; CellWidth is an int here, while
            // the preview parses stored widths as double.
            return this._dal.SetFreeLayoutTableColumn(TemplateID, ItemID, ColumnID, CellFontName, CellFontSize,
              CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, CellFontAlign, CellWidth, out errMsg);
        }

        /// <summary>
        /// 获取模板条款中的自由表格行，列的宽度或高度数据集(按照排序字段)
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="ItemID"></param>
        /// <param name="KeyIndex"></param>
        /// <param name="SearchType"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetLayOutTableWidthOrHeight(string TemplateID, int ItemID, int KeyIndex, string SearchType, out string dataXml, out string errMsg)
        {
            errMsg = "";
            dataXml = "";
            try
            {
                // KeyIndex and SearchType are interpreted only by the data layer; this method just
                // converts the resulting DataSet to XML.
                DataSet ds = _dal.GetLayOutTableWidthOrHeight(TemplateID, ItemID, KeyIndex, SearchType);
                //转化为Xml数据字符串
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
        }


        /// <summary>
        /// 读取排序条款中的自由表格的所有单元格数据集
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTemplateDraftLayOutTableCellsDS(string TemplateID, out string dataXml, out string errMsg)
        {
            // The data layer already returns XML for these three draft readers, so they are passed
            // through without DSXmlConvertor and without a catch.
            return this._dal.GetTemplateDraftLayOutTableCellsDS(TemplateID, out dataXml, out errMsg);
        }

        /// <summary>
        /// ///读取排序条款中的自由表格的ItemPart数据集
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTemplateDraftLayOutTableItemPartDS(string TemplateID, out string dataXml, out string errMsg)
        {
            // Same pass-through shape as the cell reader above, for the item parts.
            return this._dal.GetTemplateDraftLayOutTableItemPartDS(TemplateID, out dataXml, out errMsg);

        }

        /// <summary>
        /// /// 读取排序条款中的自由表格的行数据集
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTemplateDraftLayOutTableRowsDS(string TemplateID, out string dataXml, out string errMsg)
        {
            // Same pass-through shape as the cell reader above, for the rows.
            return this._dal.GetTemplateDraftLayOutTableRowsDS(TemplateID, out dataXml, out errMsg);
        }
    }
}

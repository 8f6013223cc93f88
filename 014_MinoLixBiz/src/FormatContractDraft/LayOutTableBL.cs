/*
 * Builds and reads the layout tables of contract draft template items through one data-access
 * object, and turns its results into XML or HTML for callers. Most public methods pass their
 * arguments straight to the matching data-access call and return its bool and error text
 * unchanged. The read methods convert the returned DataSet to XML and report any exception through
 * errMsg with a false result rather than throwing. GetLayOutPreviewHtml combines three DataSets
 * (cell parts, rows and per-cell settings) into an HtmlTable, with a header row of column widths
 * and a leading column of row heights, then renders it to a string.
 */
using System;
using System.Linq;
using System.Text;
using MinoLix.DA.ContractDraft;
using MinoLix.Util.Xml;
using MinoLix.Biz.FormatDraft;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;

namespace MinoLix.Biz.FormatContractDraft
{
    /// <summary>
    /// The only state is the data-access field, so the methods need no particular call order.
    /// </summary>
    public class LayOutTableBL
    {
        /// <summary>
        /// Created once per instance and used by every method; all database access goes through it.
        /// </summary>
        LayOutTableDA _dal = new LayOutTableDA();
        public LayOutTableBL()
        {
        }
        /// <summary>
        /// 创建合同草稿布局表
        /// </summary>
        /// <param name="itemName">合同条款项名称</param>
        /// <param name="templateID">合同模板ID</param>
        /// <param name="itemType">合同条款项类型</param>
        /// <param name="itemDuty">默认责任人</param>
        /// <param name="itemNumber">合同条款项编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true成功,false失败</returns>
        public bool CreatLayOutTable(string itemName, string templateID, string itemType,
            string itemDuty, int itemNumber, int RowCount, int CellCount, out string errMsg)
        {
            // Result flag and errMsg come from the data layer unchanged; RowCount and CellCount
            // are forwarded with no range check here.
            return _dal.CreatLayOutTable(itemName, templateID, itemType, itemDuty,
                itemNumber, RowCount, CellCount, out errMsg);
        }
        /// <summary>
        /// 得到某布局单元格信息
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="itemId"></param>
        /// <param name="RowId"></param>
        /// <param name="ColumnID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetLayOutTableCell(string TemplateID, int itemId, int RowId,
            int ColumnID, out string dataXml, out string errMsg)
        {
            // Both out parameters are set before the try so every return path, including the
            // catch, leaves them assigned; on success errMsg stays empty, on failure dataXml stays
            // empty.
            dataXml = "";
            errMsg = "";
            try
            {
                // An exception from either the query or the XML conversion lands in the catch, so
                // callers get false plus the message instead of a thrown error.
                DataSet ds = _dal.GetLayOutTableCell(TemplateID, itemId, RowId, ColumnID);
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
        /// Returns the rendered markup of one item's layout table in strHtml; on any exception
        /// strHtml stays empty, errMsg carries the message and the result is false.
        /// </summary>
        public bool GetLayOutPreviewHtml(string TemplateID, int itemId, 
            out string strHtml, out string errMsg)
        {
            strHtml = "";
            errMsg = "";
            try
            {
                // ds holds the parts of every cell of the item, cellRowDS the list of rows, and
                // cellColumnDS one record per cell with its row, column, size, span, font and
                // border settings.
                DataSet ds = _dal.GetCellItemPartDS(TemplateID, itemId);
               DataSet  cellRowDS = _dal.GetLayOutTableRowsDS(TemplateID, itemId);
               DataSet  cellColumnDS = _dal.GetLayOutTableCellsDS(TemplateID, itemId);
                
                HtmlTable h = new HtmlTable();
                
                // The header row starts with an empty corner cell so the width cells sit above the
                // data columns, which are shifted right by the row-height cell that begins each
                // data row.
                HtmlTableRow hr = new HtmlTableRow();
                HtmlTableCell hc = new HtmlTableCell();
                
                hr.Controls.Add(hc);
                // Column widths are taken from the cells whose RowId is 0, one header cell per
                // record; a stored width of 120 shows as 120pt, and the ColumnID attribute tells
                // ChooseColumn which column was clicked.
                foreach (DataRow dr in cellColumnDS.Tables[0].Select("RowId=0"))
                {
                    hc = new HtmlTableCell();
                    hc.InnerHtml = dr["cellwidth"].ToString() + "pt";
                    hc.Style.Add("border", "solid 1px #6699ff");
                    hc.Attributes.Add("ColumnID", dr["ColumnID"].ToString());
                    hc.Attributes.Add("onclick", "ChooseColumn(this)");
                    hc.Style.Add("height", "10pt");
                    hr.Controls.Add(hc);
                }
                h.Controls.Add(hr);
                // One HTML row is emitted per record in cellRowDS, in that DataSet's order.
                foreach (DataRow drRow in cellRowDS.Tables[0].Rows)
                {
                    // Alternation flag for the tdEven/tdOdd classes, reset to true at the start of
                    // each row.
                    bool bolCell = true;
                    HtmlTableRow hTableRow = new HtmlTableRow();
                    string rowId = drRow["RowId"].ToString();
                    // The filter is built from the row's RowId text, selecting every cell record
                    // of this row.
                    DataRow[] drArrCells = cellColumnDS.Tables[0].Select("RowId="+rowId);
                    
                    hc = new HtmlTableCell();
                    // Row height is read from the first cell record of the row; if the row has
                    // none, this index throws and the catch returns false.
                    hc.InnerHtml = drArrCells[0]["CellHeight"].ToString() + "pt";
                    hc.Style.Add("border", "solid 1px #6699ff");
                    hc.Attributes.Add("rowId", rowId);
                    hc.Attributes.Add("onclick", "ChooseRow(this)");
                    hc.Style.Add("width", "10pt");
                    hTableRow.Controls.Add(hc);
                    foreach (DataRow drCell in drArrCells) 
                    {
                        int CellColspan = Convert.ToInt32(drCell["CellColspan"]);
                        int CellRowspan = Convert.ToInt32(drCell["CellRowspan"]);
                        // A zero in either span means no td is emitted for this record and bolCell
                        // is not toggled, so the even/odd alternation counts only the cells that
                        // are drawn.
                        if (CellColspan == 0 || CellRowspan == 0)
                        {
                            continue;
                        }
                        //进行字体等处理
                        int fontSize = string.IsNullOrEmpty(drCell["CellFontSize"].ToString()) ? 9 : int.Parse(drCell["CellFontSize"].ToString());
                        // Empty values fall back to defaults: font size 9, alignment 1 (left),
                        // vertical alignment 0 (middle), width and height 0 (no size style); a
                        // non-empty value that does not parse throws and ends the method with
                        // false.
                        int algin = string.IsNullOrEmpty(drCell["CellFontAlign"].ToString()) ? 1 : int.Parse(drCell["CellFontAlign"].ToString());
                        // Bold is parsed only when a bold value is present; an empty value means
                        // not bold.
                        bool isBold = string.IsNullOrEmpty(drCell["CellFontBold"].ToString()) ? false : bool.Parse(drCell["CellFontBold"].ToString());
                        int vAlign = string.IsNullOrEmpty(drCell["CellFontVAlign"].ToString()) ? 0 :int.Parse( drCell["CellFontVAlign"].ToString());
                        double width = string.IsNullOrEmpty(drCell["CellWidth"].ToString()) ? 0 : double.Parse(drCell["CellWidth"].ToString());
                        double height = string.IsNullOrEmpty(drCell["CellHeight"].ToString()) ? 0 : double.Parse(drCell["CellHeight"].ToString());
                        
                        hc = new HtmlTableCell();
                        // The subtraction runs before the concatenation, so a stored size of 9
                        // becomes the style value 7px.
                        hc.Style.Add("font-size", fontSize-2 + "px");
                        // Alignment codes: 0 centre, 1 left, any other value right.
                        if (algin == 0) hc.Align = "center";
                        else if (algin == 1) hc.Align = "left";
                        else hc.Align = "right";
                        
                        // Vertical codes: 0 middle, 1 top, any other value bottom.
                        if (vAlign == 0) hc.VAlign = "middle";
                        else if (vAlign == 1) hc.VAlign = "top";
                        else hc.VAlign = "bottom";
                        
                        if (isBold) hc.Style.Add("font-weight", "bolder");
                        
                        // Explicit width and height are set only on cells that span a single
                        // column or row, so a merged cell's size comes from what it covers; a size
                        // of zero adds no style.
                        if (width > 0 &&  CellColspan == 1) hc.Style.Add("width", width + "pt");
                        if (height > 0 && CellRowspan == 1) hc.Style.Add("height", height + "pt");
                        // Each border value is converted to an integer, and any value above zero
                        // draws a 1px black line on that side.
                        if (Convert.ToInt32(drCell["CellBottomBorder"]) > 0) hc.Style.Add("border-bottom", "1px solid black");
                        if (Convert.ToInt32(drCell["CellTopBorder"]) > 0) hc.Style.Add("border-top", "1px solid black");
                        if (Convert.ToInt32(drCell["CellLeftBorder"]) > 0) hc.Style.Add(";border-left", "1px solid black");
                        if (Convert.ToInt32(drCell["CellRightBorder"]) > 0) hc.Style.Add(";border-right", "1px solid black");
                           
                        // The spans are copied to the td as stored.
                        hc.ColSpan = CellColspan;
                        hc.RowSpan = CellRowspan;
                        // The parts of this cell are picked by its CellGUID and sorted by the
                        // column named in the second argument, so they join in their stored order.
                        DataRow[] drArrPart = ds.Tables[0].Select("CellGUID='" + drCell["CellGUID"].ToString() + "'","排序编号");
                        System.Text.StringBuilder partContent = new StringBuilder();
                        foreach (DataRow drp in drArrPart)
                        {
                            // Variable parts are shown as &lt;#name&gt; so they stand apart from
                            // literal text; all content is HTML-encoded before it is put into
                            // InnerHtml.
                            if (drp["条款段类型"].ToString() == "变量")
                            {
                                partContent.Append("&lt;#");
                                partContent.Append(HttpUtility.HtmlEncode(drp["条款段内容"].ToString()));
                                partContent.Append("&gt;");
                            }
                            else
                            {
                                partContent.Append(HttpUtility.HtmlEncode(drp["条款段内容"].ToString()));
                            }
                        }
                        // A cell with no parts gets a non-breaking space so its td is not left
                        // empty.
                        hc.InnerHtml = partContent.Length == 0 ? "&nbsp;" : partContent.ToString();

                        // These attributes let the ChooseLayOutCell client handler identify the
                        // clicked cell by column, row and CellGUID.
                        hc.Attributes.Add("ColumnID",drCell["ColumnID"].ToString());
                        hc.Attributes.Add("RowId", rowId);
                        hc.Attributes.Add("CellGUID",drCell["CellGUID"].ToString());
                        hc.Attributes.Add("onclick","ChooseLayOutCell(this)");
                        if (bolCell == true) hc.Attributes.Add("class", "tdEven");
                        else hc.Attributes.Add("class", "tdOdd");
                        hTableRow.Controls.Add(hc);
                        // Toggled after each cell that is drawn: the first gets tdEven, the second
                        // tdOdd, the third tdEven again.
                        bolCell = !bolCell;
                    }
                    h.Controls.Add(hTableRow);
                }                
                // Set once all rows are built, so the rendered table tag carries zero padding and
                // spacing and the fixed id LayOutTable.
                h.CellPadding = 0;
                h.CellSpacing = 0;     

                h.ID = "LayOutTable";
                StringWriter st = new StringWriter();
                HtmlTextWriter writer = new HtmlTextWriter(st);
                // RenderControl writes the whole control tree into the StringWriter, and its text
                // becomes the returned markup.
                h.RenderControl(writer);
                strHtml = st.ToString();
                return true;
            }
            catch (Exception E)
            {
                errMsg = E.Message;
                return false;
            }
        }
        /// <summary>
        ///  获取布局表条款段信息
        /// </summary>
        /// <param name="CellGUID">某单元格唯一标识</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetItemPartDS(string CellGUID, out string dataXml, out string errMsg)
        {
            // Same pattern as GetLayOutTableCell: both outs are preset, the DataSet is turned into
            // XML, and exceptions become false plus the message.
            errMsg = "";
            dataXml = "";
            try
            {
                DataSet ds = _dal.GetItemPartDS(CellGUID);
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
        ///  添加合同草稿条款段
        /// </summary>
        /// <param name="ItemID">布局表ID</param>
        /// <param name="TemplateID">模板ID</param>
        /// <param name="ItemPartType">条款段类型</param>
        /// <param name="ItemPartContent">条款段内容</param>
        /// <param name="VarCode">变量值</param>
        /// <param name="ItemType">条款项类型</param>
        /// <param name="bolNewPar">换段</param>
        /// <param name="CellGUID">单元格唯一标识</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true成功,false失败</returns>
        public bool AddItemPart(int ItemID, string TemplateID, string ItemPartType,
            string ItemPartContent, int VarCode, string ItemType, bool bolNewPar, string CellGUID, out string errMsg)
        {
            // Nothing is validated here; every argument reaches the data layer as given.
            return _dal.AddItemPart(ItemID, TemplateID, ItemPartType, ItemPartContent,
            VarCode, ItemType, bolNewPar, CellGUID, out errMsg);
        }
        /// <summary>
        ///  单元格合并拆分
        /// </summary>
        /// <param name="colspan">列合并或拆分数</param>
        /// <param name="rowspan">行合并或拆分数</param>
        /// <param name="CellFontName">字体名字</param>
        /// <param name="CellFontSize">字体大小</param>
        /// <param name="CellFontBold">加粗</param>
        /// <param name="CellTopBorder">上边框</param>
        /// <param name="CellLeftBorder">左边框</param>
        /// <param name="CellBottomBorder">下边框</param>
        /// <param name="CellRightBorder">右边框</param>
        /// <param name="CellFontAlign">水平对齐方式</param>
        /// <returns></returns>
        public bool setCellSpan(string TemplateID, int ItemID, int RowId, int ColumnID, int Colspan, int Rowspan, string CellFontName, int CellFontSize,
            bool CellFontBold, bool CellTopBorder, bool CellLeftBorder,
            bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        {
            // All settings are forwarded unchanged; CellFontName is stored but
            // GetLayOutPreviewHtml does not read it.
            return _dal.setCellSpan(TemplateID, ItemID, RowId, ColumnID, Colspan, Rowspan, CellFontName, CellFontSize,
             CellFontBold, CellTopBorder, CellLeftBorder,
             CellBottomBorder, CellRightBorder, CellFontAlign, out errMsg);
        }
        /// <summary>
        /// 删除条款段
        /// </summary>
        /// <param name="partID"></param>
        /// <param name="templateID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
        {
            // Returns the data layer's result directly.
            return _dal.DeleteTemplateItemPart(partID, templateID, out errMsg);
        }    
        /// <summary>
        /// 删除合同草稿条款项 级联删除布局表
        /// </summary>
        /// <param name="TemplateId">合同模板ID</param>
        /// <param name="ItemId">条款项ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true成功,false失败</returns>
        public bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg)
        {
            // Result and errMsg come from the data layer unchanged.
            return _dal.DeleteTemplateItem(TemplateId, ItemId, out errMsg);
        }
        /// <summary>
        /// 设置布局表边框
        /// </summary>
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
        public bool setLayOutTableStyle(string TemplateID, int ItemID,
         string CellFontName, int CellFontSize,
            bool CellFontBold, bool CellTopBorder, bool CellLeftBorder,
            bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        {
            // The data-layer method here is setTableStyle, and the arguments map to it one to one.
            return _dal.setTableStyle(TemplateID, ItemID, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder,
                    CellBottomBorder, CellRightBorder, CellFontAlign, out errMsg);
        }

        /// <summary>
        /// 自由布局表行样式设置
        /// </summary>
        /// <param name="TemplateID">合同模板ID</param>
        /// <param name="ItemID">模板条款项ID</param>
        /// <param name="RowId">行ID</param>
        /// <param name="CellFontName">字体名</param>
        /// <param name="CellFontSize">字体大小</param>
        /// <param name="CellFontBold">是否加粗</param>
        /// <param name="CellTopBorder">顶边线</param>
        /// <param name="CellLeftBorder">左边线</param>
        /// <param name="CellBottomBorder">底边线</param>
        /// <param name="CellRightBorder">右边线</param>
        /// <param name="CellFontAlign">水平对齐方式</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId,
           string CellFontName, int CellFontSize,
           bool CellFontBold, bool CellTopBorder, bool CellLeftBorder,
           bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int RowHeight, out string errMsg)
        {
            // The row-wide style and RowHeight are forwarded as given.
            return _dal.SetFreeLayoutTableRow(TemplateID, ItemID, RowId,
                 CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder,
                    CellBottomBorder, CellRightBorder, CellFontAlign, RowHeight, out  errMsg);

        }
        /// <summary>
        /// 自由布局表列样式设置
        /// </summary>
        /// <param name="TemplateID">合同模板ID</param>
        /// <param name="ItemID">模板条款项ID</param>
        /// <param name="ColumnID">列ID</param>
        /// <param name="CellFontName">字体</param>
        /// <param name="CellFontSize">字号</param>
        /// <param name="CellFontBold">加粗</param>
        /// <param name="CellTopBorder">顶边线</param>
        /// <param name="CellLeftBorder">左边线</param>
        /// <param name="CellBottomBorder">底边线</param>
        /// <param name="CellRightBorder">右边线</param>
        /// <param name="CellFontAlign">水平对齐方式</param>
        /// <param name="CellWidth">列宽</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID,
            string CellFontName, int CellFontSize,
           bool CellFontBold, bool CellTopBorder, bool CellLeftBorder,
           bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int CellWidth, out string errMsg)
        {
            // The column-wide style and CellWidth are forwarded as given.
            return _dal.SetFreeLayoutTableColumn(TemplateID, ItemID, ColumnID,
               CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder,
                   CellBottomBorder, CellRightBorder, CellFontAlign, CellWidth, out  errMsg);
        }
        /// <summary>
        /// 得到某自由布局表对应高度或宽度
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="ItemID"></param>
        /// <param name="KeyIndex"></param>
        /// <param name="SearchType"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetLayOutTableWidthOrHeight(string TemplateID, int ItemID, int KeyIndex, string SearchType, out string dataXml, out string errMsg)
        {
            // KeyIndex and SearchType are passed through uninterpreted; the result is XML from the
            // DataSet, or false with the exception message.
            errMsg = "";
            dataXml = "";
            try
            {
                DataSet ds = _dal.GetLayOutTableWidthOrHeight(TemplateID, ItemID, KeyIndex, SearchType);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
        }
    }
}

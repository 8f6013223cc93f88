/*
 * Exposes draft layout table operations as a RemObjects SDK service that implements
 * IDraftLayOutTableService. Every public method is virtual and passes its arguments unchanged to
 * the method of the same name on one LayOutTableBL object, returning its bool and whatever it
 * writes to the out parameters. The constructor creates that object, and Dispose releases the
 * designer component container. No method adds checks, logging or exception handling, so any
 * exception from the business layer reaches the RemObjects invoker.
 */
namespace MinoLix.FormatDraft {
    using RemObjects.SDK.Server;
    using MinoLix.Biz.FormatContractDraft;


    /// <summary>
    /// Registers the service under the name DraftLayOutTableService and points RemObjects at the
    /// invoker and activator classes it uses to dispatch remote calls to these methods.
    /// </summary>
    [RemObjects.SDK.Server.ServiceAttribute(Name="DraftLayOutTableService", InvokerClass=typeof(DraftLayOutTableService_Invoker), ActivatorClass=typeof(DraftLayOutTableService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    public class DraftLayOutTableService : RemObjects.SDK.Server.Service, IDraftLayOutTableService {

        /// <summary>
        /// Nothing in this class assigns this field, since InitializeComponent is empty, so the
        /// null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Each service instance holds one business object, and every operation below forwards to
        /// it.
        /// </summary>
        private LayOutTableBL LOTB;

        /// <summary>
        /// Constructor
        /// </summary>
        public DraftLayOutTableService() {
            // The business object is assigned in the constructor, so LOTB is set before any method
            // can run on a constructed instance.
            LOTB = new LayOutTableBL();
            InitializeComponent();
        }

        /// <summary>
        /// Component Designer generated code
        /// -- do not modify
        /// </summary>
        private void InitializeComponent() {
        }

        /// <summary>
        /// Cleanup any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing) {
            // Releases the container only on an explicit dispose, then lets the base service clean
            // up in every case.
            if (aDisposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        #region CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, int RowCount, int CellCount, bool TableJoin, out string errMsg)
        /// <summary>
        /// 添加表格列
        /// </summary>
        /// <returns></returns>
        public virtual bool CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, int RowCount, int CellCount, bool TableJoin, out string errMsg) {
            // Creates a layout table item. RowCount and CellCount set its grid size and TableJoin
            // is passed through untouched. No range check happens here, so zero or negative sizes
            // are handled only by LayOutTableBL.
            return LOTB.CreatLayOutTable(itemName, templateID, itemType, itemDuty, itemNumber, RowCount, CellCount, TableJoin,out errMsg);
        }
        #endregion

        #region GetLayOutPreviewHtml(string TemplateID, int itemId, out string strHtml, out string errMsg)
        /// <summary>
        /// 预览表格列
        /// </summary>
        /// <returns></returns>
        public virtual bool GetLayOutPreviewHtml(string TemplateID,int itemId, out string strHtml, out string errMsg) {
            // The preview markup comes back in strHtml and the status in the return value, both
            // produced by LayOutTableBL for the given template and item pair.
            return LOTB.GetLayOutPreviewHtml(TemplateID,itemId, out strHtml, out errMsg);
        }
        #endregion

        #region GetItemPartDS(string CellGUID, out string dataXml, out string errMsg)
        /// <summary>
        /// 取出单元格的附属表DS
        /// </summary>
        /// <returns></returns>
        public virtual bool GetItemPartDS(string CellGUID,  out string dataXml, out string errMsg) {
             // Looks up the attached part tables by cell GUID alone, with no template ID, and
             // returns them as XML text in dataXml.
             return LOTB.GetItemPartDS(CellGUID,  out dataXml,out errMsg);
        }
        #endregion


        #region AddItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar, string CellGUID, out string errMsg)
        /// <summary>
        /// 添加附属表
        /// </summary>
        /// <returns></returns>
        public virtual bool AddItemPart(int ItemID,string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar,string CellGUID, out string errMsg) {
            // The arguments are forwarded in declaration order. Several parameters share the
            // string type, so swapping two of them would still compile but send values to the
            // wrong fields.
            return LOTB.AddItemPart(ItemID,TemplateID, ItemPartType, ItemPartContent, VarCode, ItemType, bolNewPar,CellGUID,out errMsg);
        }
        #endregion

        #region setCellSpan(string TemplateID, int ItemID, int RowId, int ColumnID, int Colspan, int Rowspan, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        /// <summary>
        /// 合并指定单元格
        /// </summary>
        /// <returns></returns>
        public virtual bool setCellSpan(string TemplateID,int ItemID, int RowId, int ColumnID, int Colspan, int Rowspan, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg) {
            // Fourteen inputs go through by position: template and item, the anchor cell (RowId,
            // ColumnID), the span sizes, the font settings, four border flags and the alignment.
            // For a merge two rows high and three columns wide, a caller passes Colspan 3 and
            // Rowspan 2.
            return LOTB.setCellSpan(TemplateID,ItemID, RowId, ColumnID, Colspan, Rowspan, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, CellFontAlign, out errMsg);
        }
        #endregion


        #region DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
        /// <summary>
        /// 删除单元格附属表
        /// </summary>
        /// <returns></returns>
        public virtual bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg) {
            // Deletes one part by its ID within the given template. Only an error message comes
            // back, no data.
            return LOTB.DeleteTemplateItemPart(partID, templateID, out errMsg);
        }
        #endregion

        #region IDraftLayOutTableService 成员

        public virtual bool GetLayOutTableCell(string TemplateID, int itemId, int RowId, int ColumnID, out string dataXml, out string errMsg)
        {
            // Reads a single cell, addressed by row and column within an item, and returns its
            // data as XML in dataXml.
            return LOTB.GetLayOutTableCell(TemplateID, itemId, RowId, ColumnID, out dataXml, out errMsg);
        }

        #endregion

        #region IDraftLayOutTableService 成员

        public virtual bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg)
        {
            // Removes a whole item from a template, unlike DeleteTemplateItemPart, which removes
            // one attached part.
            return LOTB.DeleteTemplateItem(TemplateId, ItemId, out errMsg);
        }

        #endregion


        #region setLayOutTableStyle(string TemplateID, int ItemID, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        /// <summary>
        /// 设置整个表格的实验和字体格式
        /// </summary>
        /// <returns></returns>
        public virtual bool setLayOutTableStyle(string TemplateID,int ItemID, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg) 
        {
            // Takes the same font, border and alignment parameters as setCellSpan but no cell
            // address or spans, so the style is set for the item's whole table.
            return LOTB.setLayOutTableStyle(TemplateID,ItemID,CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, CellFontAlign, out errMsg);
        }
        #endregion


        #region SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int RowHeight, out string errMsg)
        /// <summary>
        /// 设置表格的行高和随意格式
        /// </summary>
        /// <returns></returns>
        public virtual bool SetFreeLayoutTableRow(string TemplateID,int ItemID, int RowId, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int RowHeight, out string errMsg)
        {
            // Row version of the style call: RowId picks the row, and RowHeight is forwarded
            // together with the style values.
            return LOTB.SetFreeLayoutTableRow(TemplateID,ItemID,RowId, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, CellFontAlign, RowHeight, out errMsg);
        }
        #endregion

        #region IDraftLayOutTableService 成员

        public virtual bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int CellWidth, out string errMsg)
        {
            // Column counterpart of SetFreeLayoutTableRow, with ColumnID selecting the column and
            // CellWidth taking the place of a row height.
            return LOTB.SetFreeLayoutTableColumn(TemplateID, ItemID, ColumnID, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, CellFontAlign, CellWidth, out errMsg);
        }

        #endregion

        #region IDraftLayOutTableService 成员

        public virtual bool GetLayOutTableWidthOrHeight(string TemplateID, int ItemID, int KeyIndex, string SearchType, out string dataXml, out string errMsg)
        {
            // KeyIndex and SearchType are passed through with no interpretation here, and the
            // result comes back as XML in dataXml.
            return LOTB.GetLayOutTableWidthOrHeight(TemplateID, ItemID, KeyIndex, SearchType, out dataXml, out errMsg);
        }

        #endregion

        #region IDraftLayOutTableService 成员

        public virtual bool GetTemplateDraftLayOutTableCellsDS(string TemplateID, out string dataXml, out string errMsg)
        {
            // This read, like the two below, takes only a template ID and returns that template's
            // whole set as XML, unlike the per-item calls above.
            return LOTB.GetTemplateDraftLayOutTableCellsDS(TemplateID, out dataXml, out errMsg);
        }

        #endregion

        #region IDraftLayOutTableService 成员

        public virtual bool GetTemplateDraftLayOutTableItemPartDS(string TemplateID, out string dataXml, out string errMsg)
        {
            // Returns every item part of the template at once, as opposed to GetItemPartDS, which
            // reads the parts of a single cell.
            return LOTB.GetTemplateDraftLayOutTableItemPartDS(TemplateID, out dataXml, out errMsg);
        }

        #endregion

        #region IDraftLayOutTableService 成员

        public virtual bool GetTemplateDraftLayOutTableRowsDS(string TemplateID, out string dataXml, out string errMsg)
        {
            // Returns the row data of the whole template, complementing the cell and item part
            // reads above.
            return LOTB.GetTemplateDraftLayOutTableRowsDS(TemplateID, out dataXml, out errMsg);
        }

        #endregion
    }
}

namespace MinoLix.FormatDraft {
  #region using;
  using System.Windows.Forms;

  using RemObjects.SDK;


  #endregion

  /// <summary>
  /// 成本估算图纸放样表接口服务类
  /// </summary>
  public interface IDraftLayOutTableService: RemObjects.SDK.IROService {

    /// <summary>
    /// 创建放样表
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
    bool CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber,
        int RowCount, int CellCount, bool TableJoin, out string errMsg);

    /// <summary>
    /// 获取放样表预览Html
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="itemId"></param>
    /// <param name="strHtml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool GetLayOutPreviewHtml(string TemplateID, int itemId, out string strHtml, out string errMsg);

    /// <summary>
    /// 获取选择放样表某个单元格数据
    /// </summary>
    /// <param name="CellGUID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool GetItemPartDS(string CellGUID, out string dataXml, out string errMsg);

    /// <summary>
    /// 增加放样表的列表项
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="ItemPartType"></param>
    /// <param name="ItemPartContent"></param>
    /// <param name="VarCode"></param>
    /// <param name="ItemType"></param>
    /// <param name="bolNewPar"></param>
    /// <param name="CellGUID"></param>
    /// <returns></returns>
    bool AddItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode,
        string ItemType, bool bolNewPar, string CellGUID, out string errMsg);

    /// <summary>
    /// 设置单元格的合并属性
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="ItemID"></param>
    /// <param name="RowId"></param>
    /// <param name="ColumnID"></param>
    /// <param name="Colspan"></param>
    /// <param name="Rowspan"></param>
    /// <param name="CellFontName"></param>
    /// <param name="CellFontSize"></param>
    /// <param name="CellFontBold"></param>
    /// <param name="CellTopBorder"></param>
    /// <param name="CellLeftBorder"></param>
    /// <param name="CellBottomBorder"></param>
    /// <param name="CellRightBorder"></param>
    /// <param name="cellFontAlign"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool setCellSpan(string TemplateID, int ItemID, int RowId, int ColumnID, int Colspan, int Rowspan, string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, out string errMsg);

    /// <summary>
    /// 创建放样表-删除放样列表项
    /// </summary>
    /// <param name="partID"></param>
    /// <param name="templateID"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg);

    /// <summary>
    /// 获取放样表某个表格数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="itemId"></param>
    /// <param name="RowId"></param>
    /// <param name="ColumnID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool GetLayOutTableCell(string TemplateID, int itemId, int RowId, int ColumnID, out string dataXml, out string errMsg);

    /// <summary>
    /// 删除放样表元素
    /// </summary>
    /// <param name="TemplateId"></param>
    /// <param name="ItemId"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg);

    /// <summary>
    /// 设置放样表【表格】的字体、边框等属性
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
    /// <param name="cellFontAlign"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool setLayOutTableStyle(string TemplateID, int ItemID,string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, out string errMsg);

    /// <summary>
    /// 设置自由放样表的某一行的合并、宽度等属性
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
    /// <param name="cellFontAlign"></param>
    /// <param name="RowHeight"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId,  string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, int RowHeight, out string errMsg);

     /// <summary>
    /// 设置自由放样表的某一列的合并、宽度等属性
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
    /// <param name="cellFontAlign"></param>
    /// <param name="CellWidth"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID, string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, int CellWidth, out string errMsg);

    /// <summary>
    /// 获取【移行或移列】的宽或高度参数值
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="ItemID"></param>
    /// <param name="KeyIndex"></param>
    /// <param name="SearchType"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool GetLayOutTableWidthOrHeight(string TemplateID, int ItemID, int KeyIndex, string SearchType, out string dataXml, out string errMsg);

    /// <summary>
    /// 获取放样表所有表格数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool GetTemplateDraftLayOutTableCellsDS(string TemplateID, out string dataXml, out string errMsg);


    /// <summary>
    /// 获取放样表所有列表数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool GetTemplateDraftLayOutTableItemPartDS(string TemplateID, out string dataXml, out string errMsg);


    /// <summary>
    /// 获取放样表行数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    bool GetTemplateDraftLayOutTableRowsDS(string TemplateID, out string dataXml, out string errMsg);


  }

  /// <summary>
  /// 成本估算图纸-放样表接口服务类
  /// </summary>
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
  [RemObjects.SDK.Server.Service(Name = "DraftLayOutTableService", InvokerClass = typeof(DraftLayOutTableService_Invoker), ActivatorClass = typeof(DraftLayOutTableService_Activator))]
  public class DraftLayOutTableService: RemObjects.SDK.Server.Service, IDraftLayOutTableService {

    /// <summary>
    /// 创建放样表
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
    public bool CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber,int RowCount, int CellCount, bool TableJoin, out string errMsg)
    {
      // Every editing call opens the document for the given template ID and hands it to a new
      // controller. Nothing is cached between calls, so each request starts from what the document
      // holds at that moment.
      EMBaseDoc EMBDoc = new EMBaseDoc(templateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      // The controller already knows the template through EMBDoc, so templateID is not passed
      // again. The result and errMsg go back to the client unchanged.
      return GetDrfLayOutTable.CreatLayOutTable(itemName,itemType,itemDuty,itemNumber,RowCount, CellCount, TableJoin, out errMsg);
    }

    /// <summary>
    /// 获取放样表预览Html
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="itemId"></param>
    /// <param name="strHtml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetLayOutPreviewHtml(string TemplateID,int itemId, out string strHtml, out string errMsg)
    {
      // Previews are built from the template document, like the editing calls, instead of the
      // EMDspBaseDoc path the data queries use.
      EMBaseDoc EMBDoc = new EMBaseDoc(TemplateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      return GetDrfLayOutTable.GetLayOutPreviewHtml(itemId,out strHtml, out errMsg);
    }

    /// <summary>
    /// 获取选择放样表某个单元格数据
    /// </summary>
    /// <param name="CellGUID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetItemPartDS(string CellGUID, out string dataXml, out string errMsg)
    {
      // Data queries use a fresh EMDspBaseDoc and build the controller with null instead of a
      // template document. The controller's own methods therefore receive no template ID here.
      EMDspBaseDoc dspBaseDoc = new EMDspBaseDoc();
      // The null argument means this controller instance has no EMBaseDoc. Only call methods on it
      // that take the EMDspBaseDoc passed to them.
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(null);
      return GetDrfLayOutTable.GetDraftLayOutItemPartDS(dspBaseDoc, CellGUID, out dataXml, out errMsg);
    }

    /// <summary>
    /// 增加放样表的列表项
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="ItemPartType"></param>
    /// <param name="ItemPartContent"></param>
    /// <param name="VarCode"></param>
    /// <param name="ItemType"></param>
    /// <param name="bolNewPar"></param>
    /// <param name="CellGUID"></param>
    /// <returns></returns>
    public bool AddItemPart(int ItemID,string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar, string CellGUID,out string errMsg)
    {
      // ItemID comes first in this method's signature, ahead of TemplateID, unlike most other
      // methods here. Callers and the invoker must keep that order.
      EMBaseDoc EMBDoc = new EMBaseDoc(TemplateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      // TemplateID is consumed by EMBaseDoc and not forwarded. bolNewPar and CellGUID go to the
      // controller as received.
      return GetDrfLayOutTable.AddItemPart(ItemID,ItemPartType, ItemPartContent, VarCode, ItemType, bolNewPar, CellGUID,out errMsg);
    }

    /// <summary>
    /// 设置单元格的合并属性
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="ItemID"></param>
    /// <param name="RowId"></param>
    /// <param name="ColumnID"></param>
    /// <param name="Colspan"></param>
    /// <param name="Rowspan"></param>
    /// <param name="CellFontName"></param>
    /// <param name="CellFontSize"></param>
    /// <param name="CellFontBold"></param>
    /// <param name="CellTopBorder"></param>
    /// <param name="CellLeftBorder"></param>
    /// <param name="CellBottomBorder"></param>
    /// <param name="CellRightBorder"></param>
    /// <param name="cellFontAlign"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool setCellSpan(string TemplateID, int ItemID,int RowId, int ColumnID, int Colspan, int Rowspan, string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, out string errMsg)
    {
      // Span and style are set in one call, so one request both merges a cell and restyles it.
      // Colspan and Rowspan are forwarded without range checks at this level.
      EMBaseDoc EMBDoc = new EMBaseDoc(TemplateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      // The argument order here must follow the controller's signature exactly. Several adjacent
      // parameters share a type (four border flags, several ints), so a swap would still compile.
      return GetDrfLayOutTable.setCellSpan(ItemID, RowId, ColumnID, Colspan, Rowspan, CellFontName,CellFontSize, CellFontBold, CellTopBorder
          , CellLeftBorder, CellBottomBorder, CellRightBorder, cellFontAlign, out errMsg);
    }

    /// <summary>
    /// 创建放样表-删除放样列表项
    /// </summary>
    /// <param name="partID"></param>
    /// <param name="templateID"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
    {
      // templateID is used twice: to open the document, and again as an argument to the
      // controller's delete.
      EMBaseDoc EMBDoc = new EMBaseDoc(templateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      return GetDrfLayOutTable.DeleteTemplateItemPart(partID, templateID, out errMsg);
    }

    /// <summary>
    /// 获取放样表某个表格数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="itemId"></param>
    /// <param name="RowId"></param>
    /// <param name="ColumnID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetLayOutTableCell(string TemplateID,int itemId, int RowId, int ColumnID, out string dataXml, out string errMsg)
    {
      // TemplateID is accepted for the interface but not passed on. The cell is located by itemId,
      // RowId and ColumnID alone.
      EMDspBaseDoc dspBaseDoc = new EMDspBaseDoc();
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(null);
      return GetDrfLayOutTable.GetDraftLayOutTableCellDS(dspBaseDoc, itemId, RowId, ColumnID, out dataXml, out errMsg);
    }

    /// <summary>
    /// 删除放样表元素
    /// </summary>
    /// <param name="TemplateId"></param>
    /// <param name="ItemId"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg)
    {
      // Removes a whole item of the template. DeleteTemplateItemPart removes only one entry inside
      // an item.
      EMBaseDoc EMBDoc = new EMBaseDoc(TemplateId);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      return GetDrfLayOutTable.DeleteTemplateItem(ItemId, out errMsg);
    }

    /// <summary>
    /// 设置放样表【表格】的字体、边框等属性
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
    /// <param name="cellFontAlign"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool setLayOutTableStyle(string TemplateID, int ItemID,string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, out string errMsg)
    {
      // This applies one font, border and alignment setting to the whole table item. No row or
      // column index is taken.
      EMBaseDoc EMBDoc = new EMBaseDoc(TemplateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      return GetDrfLayOutTable.setLayOutTableStyle(ItemID, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, cellFontAlign, out errMsg);
    }

    /// <summary>
    /// 设置自由放样表的某一行的合并、宽度等属性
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
    /// <param name="cellFontAlign"></param>
    /// <param name="RowHeight"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId, string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, int RowHeight, out string errMsg)
    {
      // RowHeight is the last value passed before errMsg. Keep it after cellFontAlign so the two
      // ints are not swapped.
      EMBaseDoc EMBDoc = new EMBaseDoc(TemplateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      return GetDrfLayOutTable.SetFreeLayoutTableRow(ItemID, RowId, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, cellFontAlign, RowHeight, out errMsg);
    }
    /// <summary>
    /// 设置自由放样表的某一列的合并、宽度等属性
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
    /// <param name="cellFontAlign"></param>
    /// <param name="CellWidth"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID, string CellFontName, int CellFontSize, bool CellFontBold
        , bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int cellFontAlign, int CellWidth, out string errMsg)
    {
      // CellWidth is the last value passed before errMsg. Keep it after cellFontAlign so the two
      // ints are not swapped.
      EMBaseDoc EMBDoc = new EMBaseDoc(TemplateID);
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(EMBDoc);
      return GetDrfLayOutTable.SetFreeLayoutTableColumn(ItemID, ColumnID, CellFontName, CellFontSize, CellFontBold, CellTopBorder, CellLeftBorder, CellBottomBorder, CellRightBorder, cellFontAlign, CellWidth, out errMsg);
    }

    /// <summary>
    /// 获取【移行或移列】的宽或高度参数值
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="ItemID"></param>
    /// <param name="KeyIndex"></param>
    /// <param name="SearchType"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetLayOutTableWidthOrHeight(string TemplateID,int ItemID, int KeyIndex,string SearchType, out string dataXml, out string errMsg)
    {
      // SearchType chooses between width and height lookups for KeyIndex. It is passed through as
      // the raw string the client sent.
      EMDspBaseDoc dspBaseDoc = new EMDspBaseDoc();
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(null);
      return GetDrfLayOutTable.GetLayOutTableWidthOrHeight(dspBaseDoc, ItemID, KeyIndex, SearchType,out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取放样表所有表格数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetTemplateDraftLayOutTableCellsDS(string TemplateID, out string dataXml, out string errMsg)
    {
      // Like the other data queries, this builds its result through EMDspBaseDoc. The TemplateID
      // argument is not forwarded.
      EMDspBaseDoc dspBaseDoc = new EMDspBaseDoc();
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(null);
      return GetDrfLayOutTable.GetTemplateDraftLayOutTableCellsDS(dspBaseDoc, out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取放样表所有列表数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetTemplateDraftLayOutTableItemPartDS(string TemplateID, out string dataXml, out string errMsg)
    {
      // Returns the entries of all items as XML in dataXml. The Boolean result and errMsg report
      // failure.
      EMDspBaseDoc dspBaseDoc = new EMDspBaseDoc();
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(null);
      return GetDrfLayOutTable.GetTemplateDraftLayOutTableItemPartDS(dspBaseDoc, out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取放样表行数据
    /// </summary>
    /// <param name="TemplateID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetTemplateDraftLayOutTableRowsDS(string TemplateID, out string dataXml, out string errMsg)
    {
      // Returns row data as XML through the same EMDspBaseDoc path as the cell and entry queries.
      EMDspBaseDoc dspBaseDoc = new EMDspBaseDoc();
      GetDraftLayOutTableControl GetDrfLayOutTable = new GetDraftLayOutTableControl(null);
      return GetDrfLayOutTable.GetTemplateDraftLayOutTableRowsDS(dspBaseDoc, out dataXml, out errMsg);
    }


  }
}

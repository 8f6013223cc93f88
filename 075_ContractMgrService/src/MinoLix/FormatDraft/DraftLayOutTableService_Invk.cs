/*
 * Turns each incoming remote call on the layout-table service into a call on
 * IDraftLayOutTableService, then turns its results into the reply. Every Invoke_ method follows
 * the same path. It reads the named request fields into locals, casts the service instance to the
 * interface and calls the matching method. It then rebuilds the same message as a response, writes
 * Result and every out value, and finalizes it. The activator at the end is the class named as
 * ActivatorClass on DraftLayOutTableService, and it supplies the service object these static
 * methods receive as __Instance.
 */
namespace MinoLix.FormatDraft {
  #region using;
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  #endregion

  /// <summary>
  /// 放样表服务调用器
  /// </summary>
  [RemObjects.SDK.Server.Invoker()]
  public class DraftLayOutTableService_Invoker: RemObjects.SDK.Server.Invoker {

    /// <summary>
    /// Library name written into every response header by InitializeResponseMessage, together with
    /// ServiceName and the method name.
    /// </summary>
    private const string LibraryName = "FormatDraftService";

    /// <summary>
    /// Service name written into each response header; it is the same text as the Name given in the
    /// Service attribute on DraftLayOutTableService.
    /// </summary>
    private const string ServiceName = "DraftLayOutTableService";

    /// <summary>
    /// Holds no state: all invoke methods are static and keep nothing between calls.
    /// </summary>
    public DraftLayOutTableService_Invoker() {
    }

    /// <summary>
    /// Reads the eight CreatLayOutTable arguments, calls the service and answers with Result and
    /// errMsg. The string keys are the field names on the wire, for example "RowCount" and
    /// "CellCount", and they have to match what the client sends exactly; the lower-case local
    /// names play no part in that.
    /// </summary>
    public static void Invoke_CreatLayOutTable(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // Every request value is read before the service call and before InitializeResponseMessage,
      // because the same __Message object is then reused for the reply, so all reads have to
      // happen first.
      string itemName = __Message.ReadAnsiString("itemName");
      string templateID = __Message.ReadAnsiString("templateID");
      string itemType = __Message.ReadAnsiString("itemType");
      string itemDuty = __Message.ReadAnsiString("itemDuty");
      int itemNumber = __Message.ReadInt32("itemNumber");
      int rowCount = __Message.ReadInt32("RowCount");
      int cellCount = __Message.ReadInt32("CellCount");
      bool tableJoin = __Message.ReadBoolean("TableJoin");
      string errMsg;
      // The cast relies on __Instance implementing IDraftLayOutTableService.
      // DraftLayOutTableService does, and it builds an EMBaseDoc from templateID and hands the
      // work to GetDraftLayOutTableControl. If the call throws, this method leaves before any
      // response is written.
      bool result = ((IDraftLayOutTableService)(__Instance)).CreatLayOutTable(itemName, templateID, itemType, itemDuty, itemNumber, rowCount, cellCount, tableJoin, out errMsg);
      // Switches __Message from request to response for this operation; the method name passed
      // here is the operation name that the reply header carries.
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "CreatLayOutTable");
      // Result is written even when it is false, and errMsg is sent on success too, so on failure
      // errMsg is the only detail the client receives.
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      // All reply fields are written before FinalizeMessage closes the message.
      __Message.FinalizeMessage();
      // The out parameter is assigned on the one path through the method, as C# requires before
      // returning.
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// Same pattern with two out values: strHtml is written before errMsg, and the client picks
    /// each up by these names.
    /// </summary>
    public static void Invoke_GetLayOutPreviewHtml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      int itemId = __Message.ReadInt32("itemId");
      string strHtml;
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).GetLayOutPreviewHtml(templateID, itemId, out strHtml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "GetLayOutPreviewHtml");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("strHtml", strHtml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// Reads only CellGUID. On the service side the lookup uses a new EMDspBaseDoc and passes null
    /// to GetDraftLayOutTableControl, so no template document is built for this call.
    /// </summary>
    public static void Invoke_GetItemPartDS(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string cellGUID = __Message.ReadAnsiString("CellGUID");
      string dataXml;
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).GetItemPartDS(cellGUID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "GetItemPartDS");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// ItemID is read first here, matching its position at the front of AddItemPart's parameter
    /// list rather than after TemplateID as in the other methods.
    /// </summary>
    public static void Invoke_AddItemPart(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      int itemID = __Message.ReadInt32("ItemID");
      string templateID = __Message.ReadAnsiString("TemplateID");
      string itemPartType = __Message.ReadAnsiString("ItemPartType");
      string itemPartContent = __Message.ReadAnsiString("ItemPartContent");
      int varCode = __Message.ReadInt32("VarCode");
      string itemType = __Message.ReadAnsiString("ItemType");
      // bolNewPar is passed straight through; what it changes is decided inside
      // GetDraftLayOutTableControl.AddItemPart.
      bool bolNewPar = __Message.ReadBoolean("bolNewPar");
      string cellGUID = __Message.ReadAnsiString("CellGUID");
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).AddItemPart(itemID, templateID, itemPartType, itemPartContent, varCode, itemType, bolNewPar, cellGUID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "AddItemPart");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// Reads fourteen input fields: the template and item, row and column, the two span counts,
    /// three font settings, four border flags and the alignment code. All of them are passed by
    /// position to setCellSpan, so the argument order in the call has to stay in step with the
    /// interface signature.
    /// </summary>
    public static void Invoke_setCellSpan(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      int itemID = __Message.ReadInt32("ItemID");
      int rowId = __Message.ReadInt32("RowId");
      int columnID = __Message.ReadInt32("ColumnID");
      int colspan = __Message.ReadInt32("Colspan");
      int rowspan = __Message.ReadInt32("Rowspan");
      string cellFontName = __Message.ReadAnsiString("CellFontName");
      int cellFontSize = __Message.ReadInt32("CellFontSize");
      bool cellFontBold = __Message.ReadBoolean("CellFontBold");
      bool cellTopBorder = __Message.ReadBoolean("CellTopBorder");
      bool cellLeftBorder = __Message.ReadBoolean("CellLeftBorder");
      bool cellBottomBorder = __Message.ReadBoolean("CellBottomBorder");
      bool cellRightBorder = __Message.ReadBoolean("CellRightBorder");
      // The wire key is "CellFontAlign" with a capital C, while the interface parameter is
      // cellFontAlign; the wire key, not the C# name, is what has to match the client.
      int cellFontAlign = __Message.ReadInt32("CellFontAlign");
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).setCellSpan(templateID, itemID, rowId, columnID, colspan, rowspan, cellFontName, cellFontSize, cellFontBold,
          cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "setCellSpan");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// Reads partID before templateID, following DeleteTemplateItemPart's parameter order; the
    /// service passes templateID both to EMBaseDoc and on to the control.
    /// </summary>
    public static void Invoke_DeleteTemplateItemPart(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      int partID = __Message.ReadInt32("partID");
      string templateID = __Message.ReadAnsiString("templateID");
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).DeleteTemplateItemPart(partID, templateID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "DeleteTemplateItemPart");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// The requested cell's data comes back as one XML string in dataXml, written before errMsg.
    /// </summary>
    public static void Invoke_GetLayOutTableCell(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      int itemId = __Message.ReadInt32("itemId");
      int rowId = __Message.ReadInt32("RowId");
      int columnID = __Message.ReadInt32("ColumnID");
      string dataXml;
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).GetLayOutTableCell(templateID, itemId, rowId, columnID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "GetLayOutTableCell");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// The wire keys here are "TemplateId" and "ItemId", cased differently from the keys in the
    /// other methods, and they have to be kept exactly as the client sends them.
    /// </summary>
    public static void Invoke_DeleteTemplateItem(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateId = __Message.ReadAnsiString("TemplateId");
      int itemId = __Message.ReadInt32("ItemId");
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).DeleteTemplateItem(templateId, itemId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "DeleteTemplateItem");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// Same field set as setCellSpan without the row, column and span values; the style applies to
    /// the whole table item.
    /// </summary>
    public static void Invoke_setLayOutTableStyle(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      int itemID = __Message.ReadInt32("ItemID");
      string cellFontName = __Message.ReadAnsiString("CellFontName");
      int cellFontSize = __Message.ReadInt32("CellFontSize");
      bool cellFontBold = __Message.ReadBoolean("CellFontBold");
      bool cellTopBorder = __Message.ReadBoolean("CellTopBorder");
      bool cellLeftBorder = __Message.ReadBoolean("CellLeftBorder");
      bool cellBottomBorder = __Message.ReadBoolean("CellBottomBorder");
      bool cellRightBorder = __Message.ReadBoolean("CellRightBorder");
      int cellFontAlign = __Message.ReadInt32("CellFontAlign");
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).setLayOutTableStyle(templateID, itemID, cellFontName, cellFontSize, cellFontBold,
          cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "setLayOutTableStyle");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// Row variant: after the shared style fields it reads RowHeight last and passes it as the
    /// twelfth argument, just before errMsg.
    /// </summary>
    public static void Invoke_SetFreeLayoutTableRow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      int itemID = __Message.ReadInt32("ItemID");
      int rowId = __Message.ReadInt32("RowId");
      string cellFontName = __Message.ReadAnsiString("CellFontName");
      int cellFontSize = __Message.ReadInt32("CellFontSize");
      bool cellFontBold = __Message.ReadBoolean("CellFontBold");
      bool cellTopBorder = __Message.ReadBoolean("CellTopBorder");
      bool cellLeftBorder = __Message.ReadBoolean("CellLeftBorder");
      bool cellBottomBorder = __Message.ReadBoolean("CellBottomBorder");
      bool cellRightBorder = __Message.ReadBoolean("CellRightBorder");
      int cellFontAlign = __Message.ReadInt32("CellFontAlign");
      int rowHeight = __Message.ReadInt32("RowHeight");
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).SetFreeLayoutTableRow(templateID, itemID, rowId, cellFontName, cellFontSize, cellFontBold,
          cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, rowHeight, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "SetFreeLayoutTableRow");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// Column variant of the row handler: ColumnID takes the place of RowId and CellWidth takes the
    /// place of RowHeight, which is again read last.
    /// </summary>
    public static void Invoke_SetFreeLayoutTableColumn(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      int itemID = __Message.ReadInt32("ItemID");
      int columnID = __Message.ReadInt32("ColumnID");
      string cellFontName = __Message.ReadAnsiString("CellFontName");
      int cellFontSize = __Message.ReadInt32("CellFontSize");
      bool cellFontBold = __Message.ReadBoolean("CellFontBold");
      bool cellTopBorder = __Message.ReadBoolean("CellTopBorder");
      bool cellLeftBorder = __Message.ReadBoolean("CellLeftBorder");
      bool cellBottomBorder = __Message.ReadBoolean("CellBottomBorder");
      bool cellRightBorder = __Message.ReadBoolean("CellRightBorder");
      int cellFontAlign = __Message.ReadInt32("CellFontAlign");
      int cellWidth = __Message.ReadInt32("CellWidth");
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).SetFreeLayoutTableColumn(templateID, itemID, columnID, cellFontName, cellFontSize, cellFontBold,
          cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, cellWidth, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "SetFreeLayoutTableColumn");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// KeyIndex and SearchType are passed unchanged to GetLayOutTableWidthOrHeight, and the width
    /// or height data it finds is returned as XML in dataXml.
    /// </summary>
    public static void Invoke_GetLayOutTableWidthOrHeight(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      int itemID = __Message.ReadInt32("ItemID");
      int keyIndex = __Message.ReadInt32("KeyIndex");
      string searchType = __Message.ReadAnsiString("SearchType");
      string dataXml;
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).GetLayOutTableWidthOrHeight(templateID, itemID, keyIndex, searchType, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "GetLayOutTableWidthOrHeight");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    /// <summary>
    /// This and the two handlers after it read only TemplateID and return a single XML string; each
    /// service method they reach builds a fresh EMDspBaseDoc.
    /// </summary>
    public static void Invoke_GetTemplateDraftLayOutTableCellsDS(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      string dataXml;
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).GetTemplateDraftLayOutTableCellsDS(templateID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "GetTemplateDraftLayOutTableCellsDS");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    public static void Invoke_GetTemplateDraftLayOutTableItemPartDS(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      string dataXml;
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).GetTemplateDraftLayOutTableItemPartDS(templateID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "GetTemplateDraftLayOutTableItemPartDS");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }

    public static void Invoke_GetTemplateDraftLayOutTableRowsDS(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      string templateID = __Message.ReadAnsiString("TemplateID");
      string dataXml;
      string errMsg;
      bool result = ((IDraftLayOutTableService)(__Instance)).GetTemplateDraftLayOutTableRowsDS(templateID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, LibraryName, ServiceName, "GetTemplateDraftLayOutTableRowsDS");
      __Message.WriteBoolean("Result", result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
  }

  /// <summary>
  /// 放样表服务实例创建器
  /// </summary>
  [RemObjects.SDK.Activator()]
  public class DraftLayOutTableService_Activator: RemObjects.SDK.Server.ServiceActivator {

    public DraftLayOutTableService_Activator() {
    }

    /// <summary>
    /// Returns a new DraftLayOutTableService on each call. That class declares no fields, so
    /// nothing carries over from one call to the next through the service object.
    /// </summary>
    public override IROService CreateInstance() {
      return new DraftLayOutTableService();
    }
  }
}

/*
 * Defines the remote contract for editing the layout tables of draft templates. It also holds a
 * client proxy that carries each call over RemObjects SDK messages, and a factory that hands out
 * that proxy as the interface. Every proxy method runs the same sequence on the proxy's message
 * object. It starts a request naming the library, the active interface and the method, writes each
 * input by name, finalizes the message and dispatches it over the client channel. It then reads
 * the boolean Result and the out values, and clears the message for the next call. Data sets come
 * back as XML strings.
 */
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.DA;
using RemObjects.SDK.Server;
using MinoLix.DataBaseClient;

namespace MinoLix.FormatDraft
{
    /// <summary>
    /// Every operation returns a success flag and reports a message in errMsg; the proxy below
    /// implements each one as a single request and reply.
    /// </summary>
    public interface IDraftLayOutTableService : RemObjects.SDK.IROService
    {
        bool CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, int RowCount, int CellCount, bool TableJoin, out string errMsg);
        bool GetLayOutPreviewHtml(string TemplateID, int itemId, out string strHtml, out string errMsg);
        bool GetItemPartDS(string CellGUID, out string dataXml, out string errMsg);
        bool AddItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar, string CellGUID, out string errMsg);
        bool setCellSpan(string TemplateID, int ItemID, int RowId, int ColumnID, int Colspan, int Rowspan, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg);
        bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg);
        bool GetLayOutTableCell(string TemplateID, int itemId, int RowId, int ColumnID, out string dataXml, out string errMsg);

        bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg);
        bool setLayOutTableStyle(string TemplateID, int ItemID, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg);
        bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int RowHeight, out string errMsg);

        bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int CellWidth, out string errMsg);

        /// <summary>
        /// KeyIndex and SearchType are forwarded as given, and how they are interpreted is decided
        /// on the server side.
        /// </summary>
        bool GetLayOutTableWidthOrHeight(string TemplateID, int ItemID, int KeyIndex, string SearchType, out string dataXml, out string errMsg);
        /// <summary>
        /// These three calls take only the template ID and return their data as an XML string with
        /// errMsg.
        /// </summary>
        bool GetTemplateDraftLayOutTableCellsDS(string TemplateID, out string dataXml, out string errMsg);
        bool GetTemplateDraftLayOutTableItemPartDS(string TemplateID, out string dataXml, out string errMsg);
        bool GetTemplateDraftLayOutTableRowsDS(string TemplateID, out string dataXml, out string errMsg);
    }

    /// <summary>
    /// Keeps no state of its own: the channel, the message and the interface name all come from the
    /// RemObjects.SDK.Proxy base.
    /// </summary>
    public class DraftLayOutTableService_Proxy : RemObjects.SDK.Proxy, IDraftLayOutTableService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// Sent with every request so the server can route the call to the service library of this
        /// name.
        /// </summary>
        private const string LibraryName = "FormatDraftService";

        /// <summary>
        /// The caller supplies the message format and the channel that every call on this proxy
        /// uses.
        /// </summary>
        public DraftLayOutTableService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The override name replaces the default interface name in requests, because each method
        /// asks for the active name rather than the default one.
        /// </summary>
        public DraftLayOutTableService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Takes the message and the channel from an existing remote service component.
        /// </summary>
        public DraftLayOutTableService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public DraftLayOutTableService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Supplies the default interface name, which is used when no override name was given.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "DraftLayOutTableService";
        }

        /// <summary>
        /// The eight inputs are written in signature order. Each written name must match the
        /// server's parameter name, or the server cannot find the value.
        /// </summary>
        public virtual bool CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, int RowCount, int CellCount, bool TableJoin, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            // The request is built into the proxy's own message object on each call, which is why
            // the object is cleared at the end.
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "CreatLayOutTable");
            // Strings use the ANSI string writer, not the wide one, so the server must read them
            // as ANSI strings too.
            message.WriteAnsiString("itemName", itemName);
            message.WriteAnsiString("templateID", templateID);
            message.WriteAnsiString("itemType", itemType);
            message.WriteAnsiString("itemDuty", itemDuty);
            message.WriteInt32("itemNumber", itemNumber);
            message.WriteInt32("RowCount", RowCount);
            message.WriteInt32("CellCount", CellCount);
            message.WriteBoolean("TableJoin", TableJoin);
            // Finalizing closes the request, so every input must be written before this point.
            message.FinalizeMessage();
            // Sends the request and returns with the server's reply in the same message. If the
            // transport throws here, the exception reaches the caller before any out value is
            // read.
            this.__ClientChannel.Dispatch(message);

            // Reply values are read by name after dispatch: Result first, then each out parameter.
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            // Clearing the reply leaves the shared message empty for the next call on this proxy.
            message.Clear();
            return result;
        }

        /// <summary>
        /// Follows the same sequence; the preview markup comes back in strHtml, alongside errMsg.
        /// </summary>
        public virtual bool GetLayOutPreviewHtml(string TemplateID, int itemId, out string strHtml, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "GetLayOutPreviewHtml");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteInt32("itemId", itemId);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            // Read before errMsg, matching the order of the out parameters in the signature.
            strHtml = message.ReadAnsiString("strHtml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// The only input is the cell's GUID string, and the item parts come back as dataset XML.
        /// </summary>
        public virtual bool GetItemPartDS(string CellGUID, out string dataXml, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "GetItemPartDS");
            message.WriteAnsiString("CellGUID", CellGUID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// The eight inputs are written in signature order, with ItemID and VarCode as 32-bit
        /// integers and bolNewPar as a Boolean. Only Result and errMsg come back.
        /// </summary>
        public virtual bool AddItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar, string CellGUID, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "AddItemPart");
            message.WriteInt32("ItemID", ItemID);
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteAnsiString("ItemPartType", ItemPartType);
            message.WriteAnsiString("ItemPartContent", ItemPartContent);
            message.WriteInt32("VarCode", VarCode);
            message.WriteAnsiString("ItemType", ItemType);
            message.WriteBoolean("bolNewPar", bolNewPar);
            message.WriteAnsiString("CellGUID", CellGUID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Writes fourteen inputs: the cell position, its column and row span, the font, the four
        /// border flags and the alignment. Only Result and errMsg come back.
        /// </summary>
        public virtual bool setCellSpan(string TemplateID, int ItemID, int RowId, int ColumnID, int Colspan, int Rowspan, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "setCellSpan");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteInt32("ItemID", ItemID);
            message.WriteInt32("RowId", RowId);
            message.WriteInt32("ColumnID", ColumnID);
            // Column span is written before row span, matching the signature order.
            message.WriteInt32("Colspan", Colspan);
            message.WriteInt32("Rowspan", Rowspan);
            message.WriteAnsiString("CellFontName", CellFontName);
            message.WriteInt32("CellFontSize", CellFontSize);
            message.WriteBoolean("CellFontBold", CellFontBold);
            message.WriteBoolean("CellTopBorder", CellTopBorder);
            message.WriteBoolean("CellLeftBorder", CellLeftBorder);
            message.WriteBoolean("CellBottomBorder", CellBottomBorder);
            message.WriteBoolean("CellRightBorder", CellRightBorder);
            message.WriteInt32("CellFontAlign", CellFontAlign);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// The part ID is written first and the template ID second, the reverse of most other calls
        /// here.
        /// </summary>
        public virtual bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "DeleteTemplateItemPart");
            message.WriteInt32("partID", partID);
            message.WriteAnsiString("templateID", templateID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// A cell is addressed by template, item, row and column, and its data comes back as XML.
        /// </summary>
        public virtual bool GetLayOutTableCell(string TemplateID, int itemId, int RowId, int ColumnID, out string dataXml, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "GetLayOutTableCell");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteInt32("itemId", itemId);
            message.WriteInt32("RowId", RowId);
            message.WriteInt32("ColumnID", ColumnID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// The template ID is written under the name TemplateId with a lower-case d, so the server
        /// must expect that spelling.
        /// </summary>
        public virtual bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "DeleteTemplateItem");
            message.WriteAnsiString("TemplateId", TemplateId);
            message.WriteInt32("ItemId", ItemId);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Writes ten inputs, the same font, border and alignment values as setCellSpan, but with
        /// no row, column or span.
        /// </summary>
        public virtual bool setLayOutTableStyle(string TemplateID, int ItemID, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "setLayOutTableStyle");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteInt32("ItemID", ItemID);
            message.WriteAnsiString("CellFontName", CellFontName);
            message.WriteInt32("CellFontSize", CellFontSize);
            message.WriteBoolean("CellFontBold", CellFontBold);
            message.WriteBoolean("CellTopBorder", CellTopBorder);
            message.WriteBoolean("CellLeftBorder", CellLeftBorder);
            message.WriteBoolean("CellBottomBorder", CellBottomBorder);
            message.WriteBoolean("CellRightBorder", CellRightBorder);
            message.WriteInt32("CellFontAlign", CellFontAlign);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Writes twelve inputs: the row index, the shared style values, and RowHeight last.
        /// </summary>
        public virtual bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int RowHeight, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "SetFreeLayoutTableRow");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteInt32("ItemID", ItemID);
            message.WriteInt32("RowId", RowId);
            message.WriteAnsiString("CellFontName", CellFontName);
            message.WriteInt32("CellFontSize", CellFontSize);
            message.WriteBoolean("CellFontBold", CellFontBold);
            message.WriteBoolean("CellTopBorder", CellTopBorder);
            message.WriteBoolean("CellLeftBorder", CellLeftBorder);
            message.WriteBoolean("CellBottomBorder", CellBottomBorder);
            message.WriteBoolean("CellRightBorder", CellRightBorder);
            message.WriteInt32("CellFontAlign", CellFontAlign);
            message.WriteInt32("RowHeight", RowHeight);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Mirrors SetFreeLayoutTableRow, with ColumnID in place of RowId and CellWidth in place of
        /// RowHeight.
        /// </summary>
        public virtual bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int CellWidth, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "SetFreeLayoutTableColumn");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteInt32("ItemID", ItemID);
            message.WriteInt32("ColumnID", ColumnID);
            message.WriteAnsiString("CellFontName", CellFontName);
            message.WriteInt32("CellFontSize", CellFontSize);
            message.WriteBoolean("CellFontBold", CellFontBold);
            message.WriteBoolean("CellTopBorder", CellTopBorder);
            message.WriteBoolean("CellLeftBorder", CellLeftBorder);
            message.WriteBoolean("CellBottomBorder", CellBottomBorder);
            message.WriteBoolean("CellRightBorder", CellRightBorder);
            message.WriteInt32("CellFontAlign", CellFontAlign);
            message.WriteInt32("CellWidth", CellWidth);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Besides the template ID, SearchType is the only string input; both it and KeyIndex are
        /// passed through untouched.
        /// </summary>
        public virtual bool GetLayOutTableWidthOrHeight(string TemplateID, int ItemID, int KeyIndex, string SearchType, out string dataXml, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "GetLayOutTableWidthOrHeight");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.WriteInt32("ItemID", ItemID);
            message.WriteInt32("KeyIndex", KeyIndex);
            message.WriteAnsiString("SearchType", SearchType);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Keyed by the template ID alone, with no item, row or column; the reply is a dataXml
        /// string and errMsg.
        /// </summary>
        public virtual bool GetTemplateDraftLayOutTableCellsDS(string TemplateID, out string dataXml, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "GetTemplateDraftLayOutTableCellsDS");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Same shape as the cells call, with only the method name differing.
        /// </summary>
        public virtual bool GetTemplateDraftLayOutTableItemPartDS(string TemplateID, out string dataXml, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "GetTemplateDraftLayOutTableItemPartDS");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// Same shape again; this is the third of the template-wide reads.
        /// </summary>
        public virtual bool GetTemplateDraftLayOutTableRowsDS(string TemplateID, out string dataXml, out string errMsg)
        {
            RemObjects.SDK.IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, LibraryName, this.__GetActiveInterfaceName(), "GetTemplateDraftLayOutTableRowsDS");
            message.WriteAnsiString("TemplateID", TemplateID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);

            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Hands callers the proxy typed as the interface, so they depend only on
    /// IDraftLayOutTableService.
    /// </summary>
    public class CoDraftLayOutTableService
    {
        public CoDraftLayOutTableService()
        {
        }

        /// <summary>
        /// Builds a proxy from an explicit message and channel.
        /// </summary>
        public static IDraftLayOutTableService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new DraftLayOutTableService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Builds a proxy from a remote service component, which supplies both the message and the
        /// channel.
        /// </summary>
        public static IDraftLayOutTableService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new DraftLayOutTableService_Proxy(aRemoteService);
        }
    }
}

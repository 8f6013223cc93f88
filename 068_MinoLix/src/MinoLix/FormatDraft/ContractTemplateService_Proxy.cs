/*
 * Turns each IContractTemplateService call into a RemObjects SDK request and reply. Every call
 * method writes its arguments by name into the shared __Message, sends it over __ClientChannel,
 * and then reads the Boolean Result and the out strings back from that same message. Each call
 * keeps the same fixed order: InitializeRequestMessage, writes, FinalizeMessage, Dispatch, reads,
 * Clear. Argument names, types and read order must match the server's definition of each call.
 * Some replies decode dataXml as UTF-8 and others as ANSI, so each read must keep its own
 * encoding.
 */
using System;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
/// <summary>
/// All call methods are virtual, so a subclass can replace individual calls.
/// </summary>
public class ContractTemplateService_Proxy : RemObjects.SDK.Proxy, IContractTemplateService, RemObjects.SDK.IROService {

	/// <summary>
	/// The four constructors only forward to RemObjects.SDK.Proxy. Two take an explicit message and
	/// channel, two take an IRemoteService, and each pair has a variant that also passes an
	/// interface name.
	/// </summary>
	public ContractTemplateService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
			base(aMessage, aClientChannel)  {
    }

	public ContractTemplateService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : 
			base(aMessage, aClientChannel, aOverrideInterfaceName)  {
    }

	public ContractTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
			base(aRemoteService)  {
    }

	public ContractTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : 
			base(aRemoteService, aOverrideInterfaceName)  {
    }

    /// <summary>
    /// Interface name given to the base class. It differs from the "FormatDraftService" service
    /// name written into every request.
    /// </summary>
    protected override String __GetInterfaceName()
    {
      return "ContractTemplateService";
    }

    #region Call Methods

/// <summary>
/// Sends categoryID as ANSI text and GNID as Int32. The reply is read as Result, then errMsg, then
/// dataXml, with both strings in ANSI.
/// </summary>
public virtual Boolean GetTemplateByCategory(String categoryID, Int32 GNID, out String errMsg, out String dataXml) {
				// Resets the shared message for a new request, naming the service, the active
				// interface and the method. This must come before any Write.
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetTemplateByCategory");
				((IMessageWriter)__Message).WriteAnsiString("categoryID", categoryID);
				((IMessageWriter)__Message).WriteInt32("GNID", GNID);
				// FinalizeMessage closes the request body. Dispatch then sends it over the
				// channel, and the reply is read from the same message object.
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				// Result is read first in every call; the out parameters follow in the reply's
				// order.
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				dataXml = ((IMessageReader)__Message).ReadAnsiString("dataXml");
				// Empties the shared message so the next call on this proxy starts from a fresh
				// request.
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// Writes 19 values in declaration order; the margins, distances and paper sizes go as
		/// Decimal. The reply gives dataXml before errMsg, and dataXml is read as ANSI rather than
		/// UTF-8.
		/// </summary>
		public virtual Boolean AddTemplate(String templateName, String categoryID, Boolean publicFlag, Boolean checkFlag, DateTime createTime, DateTime updateTime, String person, String remarks, Int32 PaperSize, Int32 Orientation, Decimal TopMargin, Decimal BottomMargin, Decimal LeftMargin, Decimal RightMargin, Decimal HeaderDistance, Decimal FooterDistance, Decimal PaperWidth, Decimal PaperHeight, Int32 UsingGNID, out String dataXml, out String errMsg) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "AddTemplate");
				((IMessageWriter)__Message).WriteAnsiString("templateName", templateName);
				((IMessageWriter)__Message).WriteAnsiString("categoryID", categoryID);
				((IMessageWriter)__Message).WriteBoolean("publicFlag", publicFlag);
				((IMessageWriter)__Message).WriteBoolean("checkFlag", checkFlag);
				((IMessageWriter)__Message).WriteDateTime("createTime", createTime);
				((IMessageWriter)__Message).WriteDateTime("updateTime", updateTime);
				((IMessageWriter)__Message).WriteAnsiString("person", person);
				((IMessageWriter)__Message).WriteAnsiString("remarks", remarks);
				((IMessageWriter)__Message).WriteInt32("PaperSize", PaperSize);
				((IMessageWriter)__Message).WriteInt32("Orientation", Orientation);
				((IMessageWriter)__Message).WriteDecimal("TopMargin", TopMargin);
				((IMessageWriter)__Message).WriteDecimal("BottomMargin", BottomMargin);
				((IMessageWriter)__Message).WriteDecimal("LeftMargin", LeftMargin);
				((IMessageWriter)__Message).WriteDecimal("RightMargin", RightMargin);
				((IMessageWriter)__Message).WriteDecimal("HeaderDistance", HeaderDistance);
				((IMessageWriter)__Message).WriteDecimal("FooterDistance", FooterDistance);
				((IMessageWriter)__Message).WriteDecimal("PaperWidth", PaperWidth);
				((IMessageWriter)__Message).WriteDecimal("PaperHeight", PaperHeight);
				((IMessageWriter)__Message).WriteInt32("UsingGNID", UsingGNID);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				dataXml = ((IMessageReader)__Message).ReadAnsiString("dataXml");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// Sends the same fields as AddTemplate plus templateID, which is written right after
		/// remarks. Only errMsg comes back besides Result.
		/// </summary>
		public virtual Boolean UpdateTemplate(String templateName, String categoryID, Boolean publicFlag, Boolean checkFlag, DateTime createTime, DateTime updateTime, String person, String remarks, String templateID, Int32 PaperSize, Int32 Orientation, Decimal TopMargin, Decimal BottomMargin, Decimal LeftMargin, Decimal RightMargin, Decimal HeaderDistance, Decimal FooterDistance, Decimal PaperWidth, Decimal PaperHeight, Int32 UsingGNID, out String errMsg) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "UpdateTemplate");
				((IMessageWriter)__Message).WriteAnsiString("templateName", templateName);
				((IMessageWriter)__Message).WriteAnsiString("categoryID", categoryID);
				((IMessageWriter)__Message).WriteBoolean("publicFlag", publicFlag);
				((IMessageWriter)__Message).WriteBoolean("checkFlag", checkFlag);
				((IMessageWriter)__Message).WriteDateTime("createTime", createTime);
				((IMessageWriter)__Message).WriteDateTime("updateTime", updateTime);
				((IMessageWriter)__Message).WriteAnsiString("person", person);
				((IMessageWriter)__Message).WriteAnsiString("remarks", remarks);
				((IMessageWriter)__Message).WriteAnsiString("templateID", templateID);
				((IMessageWriter)__Message).WriteInt32("PaperSize", PaperSize);
				((IMessageWriter)__Message).WriteInt32("Orientation", Orientation);
				((IMessageWriter)__Message).WriteDecimal("TopMargin", TopMargin);
				((IMessageWriter)__Message).WriteDecimal("BottomMargin", BottomMargin);
				((IMessageWriter)__Message).WriteDecimal("LeftMargin", LeftMargin);
				((IMessageWriter)__Message).WriteDecimal("RightMargin", RightMargin);
				((IMessageWriter)__Message).WriteDecimal("HeaderDistance", HeaderDistance);
				((IMessageWriter)__Message).WriteDecimal("FooterDistance", FooterDistance);
				((IMessageWriter)__Message).WriteDecimal("PaperWidth", PaperWidth);
				((IMessageWriter)__Message).WriteDecimal("PaperHeight", PaperHeight);
				((IMessageWriter)__Message).WriteInt32("UsingGNID", UsingGNID);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// Only templateID is sent; Result and errMsg report the outcome.
		/// </summary>
		public virtual Boolean DeleteTemplate(String templateID, out String errMsg) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "DeleteTemplate");
				((IMessageWriter)__Message).WriteAnsiString("templateID", templateID);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// The method name is written into the request as spelled here, so it must stay unchanged
		/// for the server to find the call. dataXml is read as UTF-8 and comes before errMsg.
		/// </summary>
		public virtual Boolean SlectTemplateItem(Int32 itemID, String temolateID, out String dataXml, out String errMsg) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "SlectTemplateItem");
				((IMessageWriter)__Message).WriteInt32("itemID", itemID);
				((IMessageWriter)__Message).WriteAnsiString("temolateID", temolateID);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// SourceKeyVal is written as a variant, so it can carry any value the SDK serializes as a
		/// variant. tid precedes it and GNID follows as Int32.
		/// </summary>
		public virtual Boolean InsertRecordToTemplateVariable(String tid, Object SourceKeyVal, Int32 GNID, out String errMsg) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "InsertRecordToTemplateVariable");
				((IMessageWriter)__Message).WriteAnsiString("tid", tid);
				((IMessageWriter)__Message).WriteVariant("SourceKeyVal", SourceKeyVal);
				((IMessageWriter)__Message).WriteInt32("GNID", GNID);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// GetHTDraft, GetHTDraftDetail and GetHTDraftProduct share one shape: send did, then read
		/// Result, errMsg, and dataXml as UTF-8. Only the method name differs.
		/// </summary>
		public virtual Boolean GetHTDraft(String did, out String errMsg, out String dataXml) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetHTDraft");
				((IMessageWriter)__Message).WriteAnsiString("did", did);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				__Message.Clear(); 
				return __result;
			}

		public virtual Boolean GetHTDraftDetail(String did, out String errMsg, out String dataXml) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetHTDraftDetail");
				((IMessageWriter)__Message).WriteAnsiString("did", did);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				__Message.Clear(); 
				return __result;
			}

		public virtual Boolean GetHTDraftProduct(String did, out String errMsg, out String dataXml) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetHTDraftProduct");
				((IMessageWriter)__Message).WriteAnsiString("did", did);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// Takes no arguments, so nothing is written between InitializeRequestMessage and
		/// FinalizeMessage. GetZebrenPerson below has the same shape.
		/// </summary>
		public virtual Boolean GetDraftDetail(out String errMsg, out String dataXml) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetDraftDetail");
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				__Message.Clear(); 
				return __result;
			}

		public virtual Boolean GetZebrenPerson(out String errMsg, out String dataXml) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetZebrenPerson");
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// Reads errMsg and then dataXml as UTF-8, whereas GetTemplateByCategory returns its XML as
		/// ANSI.
		/// </summary>
		public virtual Boolean GetTemplateById(String id, out String errMsg, out String dataXml) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetTemplateById");
				((IMessageWriter)__Message).WriteAnsiString("id", id);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// Here the reply order is dataXml first, then errMsg, the reverse of GetTemplateById.
		/// </summary>
		public virtual Boolean GetVarByTid(String tid, out String dataXml, out String errMsg) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetVarByTid");
				((IMessageWriter)__Message).WriteAnsiString("tid", tid);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				dataXml = ((IMessageReader)__Message).ReadUtf8String("dataXml");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				__Message.Clear(); 
				return __result;
			}

		/// <summary>
		/// Sends the same SourceKeyVal variant and GNID as InsertRecordToTemplateVariable, but
		/// without tid. Only errMsg is returned besides Result.
		/// </summary>
		public virtual Boolean ClearTemplate(Object SourceKeyVal, Int32 GNID, out String errMsg) {
				__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "ClearTemplate");
				((IMessageWriter)__Message).WriteVariant("SourceKeyVal", SourceKeyVal);
				((IMessageWriter)__Message).WriteInt32("GNID", GNID);
				__Message.FinalizeMessage();
				__ClientChannel.Dispatch(__Message);
				var __result = ((IMessageReader)__Message).ReadBoolean("Result");
				errMsg = ((IMessageReader)__Message).ReadAnsiString("errMsg");
				__Message.Clear(); 
				return __result;
			}
    #endregion
  }
}

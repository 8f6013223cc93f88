/*
 * Turns incoming RemObjects SDK request messages into calls on a ComUseSentenceService object and
 * writes each reply back into the same message. Each static Invoke_ method does the same steps. It
 * reads its arguments by name from the request and casts the given instance to
 * IComUseSentenceService. It calls the matching method, then turns the message into a response for
 * that service and method. It writes the boolean Result followed by any out values and finalizes
 * the message. No method keeps state between calls, so the invoker holds nothing beyond what each
 * message carries.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;


namespace MinoLix.BL.ROService.CommonUseSentenceServer
{
  [Invoker]
  public class ComUseSentenceService_Invoker : RemObjects.SDK.Server.Invoker
  {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Invoke_GetCurrentUserSentence(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int gNId;
			string userId;
			string sponsor;
			bool __Result;
			string dataXml;
			string errMsg;

			// Here gNId is read as a 32-bit integer, while Invoke_Insert reads a field of the same
			// name as a string, so each client call must write gNId with the type its own method
			// expects.
			gNId = __Message.ReadInt32("gNId");
			userId = __Message.ReadAnsiString("userId");
			sponsor = __Message.ReadAnsiString("sponsor");

			// If __Instance does not implement IComUseSentenceService, this cast throws
			// InvalidCastException and no reply is built. Otherwise dataXml and errMsg are sent
			// with whatever values the service gave them, even when Result is false.
			__Result = ((IComUseSentenceService)__Instance).GetCurrentUserSentence(gNId, userId, sponsor, out dataXml, out errMsg);

			// Every argument has already been read at this point, because from here on the same
			// message object is rebuilt as the reply and the request fields are no longer used.
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ComUseSentenceService", "ComUseSentenceService", "GetCurrentUserSentence");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Invoke_GetBaseDataDict(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string id;

			bool __Result;
			string dataXml;
			string errMsg;

			id = __Message.ReadAnsiString("id");

			// The single string id is the only input; the reply has the same shape as
			// GetCurrentUserSentence: Result, dataXml, errMsg.
			__Result = ((IComUseSentenceService)__Instance).GetBaseDataDict(id, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "ComUseSentenceService", "ComUseSentenceService", "GetBaseDataDict");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Invoke_Load(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string guid;

			bool __Result;
			string dataXml;
			string errMsg;

			guid = __Message.ReadAnsiString("guid");

			// Load takes the record's guid and returns its data as dataXml, with the same reply
			// layout as the two methods above.
			__Result = ((IComUseSentenceService)__Instance).Load(guid, out dataXml, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "ComUseSentenceService", "ComUseSentenceService", "Load");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Invoke_Update(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string guid;
			bool isPublic;
			string sponsor;
			string description;
			string remark;

			bool __Result;
			string errMsg;

			guid = __Message.ReadAnsiString("guid");
			isPublic = __Message.ReadBoolean("isPublic");
			sponsor = __Message.ReadAnsiString("sponsor");
			description = __Message.ReadAnsiString("description");
			remark = __Message.ReadAnsiString("remark");

			// The parameter order is guid, isPublic, sponsor, description, remark, while Insert
			// below takes remark before description; reading each value by field name keeps them
			// apart even though the call passes them by position.
			__Result = ((IComUseSentenceService)__Instance).Update(guid, isPublic, sponsor, description, remark, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "ComUseSentenceService", "ComUseSentenceService", "Update");
			// Update returns no dataXml, so its reply holds only Result and errMsg.
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Invoke_Delete(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string guid;

			bool __Result;
			string errMsg;

			guid = __Message.ReadAnsiString("guid");

			// Delete needs only the guid, and its reply has the same two fields as Update's.
			__Result = ((IComUseSentenceService)__Instance).Delete(guid, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "ComUseSentenceService", "ComUseSentenceService", "Delete");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Invoke_Insert(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string gNId;
			string userId;
			bool isPublic;
			string sponsor;
			string remark;
			string description;

			bool __Result;
			string errMsg;

			// In this method gNId is read as an ANSI string rather than the Int32 used by
			// GetCurrentUserSentence.
			gNId = __Message.ReadAnsiString("gNId");
			userId = __Message.ReadAnsiString("userId");
			isPublic = __Message.ReadBoolean("isPublic");
			sponsor = __Message.ReadAnsiString("sponsor");
			remark = __Message.ReadAnsiString("remark");
			description = __Message.ReadAnsiString("description");

			// Insert takes gNId and userId first, then isPublic and sponsor, then remark before
			// description, which is the reverse of Update.
			__Result = ((IComUseSentenceService)__Instance).Insert(gNId, userId, isPublic, sponsor, remark, description, out errMsg);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "ComUseSentenceService", "ComUseSentenceService", "Insert");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}
  }
}

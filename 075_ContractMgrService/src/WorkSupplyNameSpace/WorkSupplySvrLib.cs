/*
 * Exposes the work-supply operations as a RemObjects SDK remote service: the interface declares
 * each operation, the invoker turns an incoming message into a call on it, and the activator
 * builds the service object the calls run on. For every request the invoker reads the named
 * parameters from the message, casts the service instance to the interface, calls the matching
 * method, then rewrites the same message object as the response. Every operation returns a bool
 * and an errMsg string; query operations also return a dataXml string. Parameter and result
 * encodings (ANSI or UTF-8) are fixed per field in the invoker, so any change here must match the
 * client side's encoding for that field.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace WorkSupplyNameSpace
{
	/// <summary>
	/// Contract every dispatched call goes through: each invoker method casts the service instance
	/// to this interface, so the concrete service must implement all of these members or the cast
	/// fails at run time.
	/// </summary>
	public interface IWorkSupplyService : IROService
	{
		bool AddProject(string projectName, string projectContent, string explain, string person, string auditFlag, out string errMsg);
		/// <summary>
		/// Takes four DateTime values and two real booleans; AddWorkDetail below passes its flag as
		/// a string instead, so flags are not typed the same way across operations.
		/// </summary>
		bool AddWork(string workID, string personName, DateTime startTime, DateTime endTime, DateTime registerTime, DateTime updateTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, out string errMsg);
		bool AddWorkDetail(string workID, string functionID, string functionName, string supplyPersonID, string supplyPersonName, string supplyRecord, string effectiveFlag, out string errMsg);
		/// <summary>
		/// The funID here is an int, while AddWorkDetail identifies a function by a string
		/// functionID.
		/// </summary>
		bool DeleteWorkDetail(string workID, int funID, out string errMsg);
		/// <summary>
		/// Out parameters come as errMsg first and dataXml second in this interface, the reverse of
		/// the reminder service's GetWorkRemind signature.
		/// </summary>
		bool GetFunction(out string errMsg, out string dataXml);
		bool GetProject(string person, out string errMsg, out string dataXml);
		bool GetProjectID(int id, out string errMsg, out string dataXml);
		bool GetWork(string WorkID, out string errMsg, out string dataXml);
		bool GetWorkDetail(string WorkID, out string errMsg, out string dataXml);
		bool GetWorkDetailView(string WorkID, out string errMsg, out string dataXml);
		bool GetWorkDetailViewPerson(string person, out string errMsg, out string dataXml);
		/// <summary>
		/// viewType is passed through unchanged as an int; the invoker attaches no meaning to its
		/// values.
		/// </summary>
		bool GetWorkPerson(string userID, int viewType, out string errMsg, out string dataXml);
		bool GetWorkSupplyID(string supplyID, out string errMsg, out string dataXml);
		bool GetWorkTime(string userId, DateTime startTime, DateTime endTime, out string errMsg, out string dataXml);
		bool GetZrPerson(out string errMsg, out string dataXml);
		/// <summary>
		/// The only query whose first input is an int; it also returns dataXml ANSI-encoded, unlike
		/// most other queries.
		/// </summary>
		bool GetOverlapWorkSupply(int gnid, string proxyUserID, DateTime beginTime, DateTime endTime ,out string errMsg ,out string dataXml);
		bool SelectExitsFun(string workID, string functionID, string supplyID, out string errMsg, out string dataXml);
		bool StartWorkSupply(string userID, string workID, out string errMsg);
		/// <summary>
		/// Carries the detail rows as one UTF-8 XML string in workDetailXml along with the work
		/// header fields, so header and details arrive in a single call.
		/// </summary>
		bool UpdateWorkDetail(string workID, DateTime startTime, DateTime endTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, string workDetailXml, out string errMsg);
		bool UpdateWorkOverFlag(string workID, out string errMsg);
		bool UpdateWorkPerson(string workID, string person, out string errMsg);
		bool UpdateWorkSupplyFlag(string workID, string userID, out string errMsg);
		bool UpdateWorkWeiTuo(string workId, int funID, string supplyPersonID, string supplyPerson, string messageMemo, out string errMsg);
	}
	
	/// <summary>
	/// Static dispatch methods, one per interface operation, each with the same four-parameter
	/// shape so the framework can call them uniformly; the response reuses the request message
	/// object.
	/// </summary>
	[RemObjects.SDK.Server.Invoker]
	public class WorkSupplyService_Invoker : RemObjects.SDK.Server.Invoker
	{
		
		public WorkSupplyService_Invoker() : 
				base()
		{
		}
		
		/// <summary>
		/// Reads five strings, of which only projectContent is UTF-8, calls AddProject and replies
		/// with Result and errMsg.
		/// </summary>
		public static void Invoke_AddProject(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Sized for one tracked object, the single UTF-8 string this method reads.
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string projectName = __Message.ReadAnsiString("projectName");
				// UTF-8 here, while the neighbouring fields are ANSI; the client must write this
				// field with the matching encoding or its text will be read incorrectly.
				string projectContent = __Message.ReadUtf8String("projectContent");
				// Registered right after reading so the finally block disposes of it even if the
				// service call or the response writing throws.
				__disposers.Add(projectContent);
				string explain = __Message.ReadAnsiString("explain");
				string person = __Message.ReadAnsiString("person");
				string auditFlag = __Message.ReadAnsiString("auditFlag");
				bool __Result;
				string errMsg;
				// The cast to the interface happens per call; if the instance does not implement
				// it an InvalidCastException leaves this method before any response is written.
				__Result = ((IWorkSupplyService)(__Instance)).AddProject(projectName, projectContent, explain, person, auditFlag, out errMsg);
				// Must come after every parameter read, since it turns the same message object
				// into the response; the three names identify the library, service and method the
				// reply belongs to.
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "AddProject");
				// Fields are written in the order Result then errMsg, the same order every method
				// in this invoker uses.
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				// Closes the response; nothing may be written to the message after this.
				__Message.FinalizeMessage();
				// Set only on the success path; if anything above throws, the out value is never
				// assigned because the exception leaves the method.
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				// Runs whether the call succeeded or threw, so the tracked UTF-8 string is always
				// handed to Dispose.
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Every field is ANSI, DateTime or bool, so no disposer is created; an exception from the
		/// service simply propagates with no response written.
		/// </summary>
		public static void Invoke_AddWork(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string workID = __Message.ReadAnsiString("workID");
			string personName = __Message.ReadAnsiString("personName");
			// The four dates are read in the order start, end, register, update, which is the
			// order they are passed to AddWork.
			System.DateTime startTime = __Message.ReadDateTime("startTime");
			System.DateTime endTime = __Message.ReadDateTime("endTime");
			System.DateTime registerTime = __Message.ReadDateTime("registerTime");
			System.DateTime updateTime = __Message.ReadDateTime("updateTime");
			string publicPersonID = __Message.ReadAnsiString("publicPersonID");
			bool startFlag = __Message.ReadBoolean("startFlag");
			bool auditFlag = __Message.ReadBoolean("auditFlag");
			string remark = __Message.ReadAnsiString("remark");
			bool __Result;
			string errMsg;
			// Ten inputs map one to one onto the interface parameters in declaration order;
			// swapping two same-typed arguments, such as startFlag and auditFlag, would still
			// compile but mix up their values.
			__Result = ((IWorkSupplyService)(__Instance)).AddWork(workID, personName, startTime, endTime, registerTime, updateTime, publicPersonID, startFlag, auditFlag, remark, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "AddWork");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Seven ANSI strings in, Result and errMsg out; effectiveFlag travels as a string, not a
		/// bool.
		/// </summary>
		public static void Invoke_AddWorkDetail(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string workID = __Message.ReadAnsiString("workID");
			string functionID = __Message.ReadAnsiString("functionID");
			string functionName = __Message.ReadAnsiString("functionName");
			string supplyPersonID = __Message.ReadAnsiString("supplyPersonID");
			string supplyPersonName = __Message.ReadAnsiString("supplyPersonName");
			string supplyRecord = __Message.ReadAnsiString("supplyRecord");
			string effectiveFlag = __Message.ReadAnsiString("effectiveFlag");
			bool __Result;
			string errMsg;
			__Result = ((IWorkSupplyService)(__Instance)).AddWorkDetail(workID, functionID, functionName, supplyPersonID, supplyPersonName, supplyRecord, effectiveFlag, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "AddWorkDetail");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Reads one string and one int, calls DeleteWorkDetail and replies with Result and errMsg,
		/// with no disposer because nothing is UTF-8.
		/// </summary>
		public static void Invoke_DeleteWorkDetail(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string workID = __Message.ReadAnsiString("workID");
			// Read as a 32-bit int; the value is passed through without range checking here.
			int funID = __Message.ReadInt32("funID");
			bool __Result;
			string errMsg;
			__Result = ((IWorkSupplyService)(__Instance)).DeleteWorkDetail(workID, funID, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "DeleteWorkDetail");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Takes no input at all: the request carries only the call identity, and the reply carries
		/// Result, errMsg and a UTF-8 dataXml.
		/// </summary>
		public static void Invoke_GetFunction(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				bool __Result;
				string errMsg;
				string dataXml;
				// The out values are produced by the service; this invoker does not check whether
				// dataXml is null or empty before writing it.
				__Result = ((IWorkSupplyService)(__Instance)).GetFunction(out errMsg, out dataXml);
				// The disposer is filled after the call, so if GetFunction throws there is nothing
				// tracked yet and the finally block only disposes the empty disposer.
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetFunction");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				// Written last, after Result and errMsg, as UTF-8; the client reads the reply
				// fields in this same order.
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Returns its dataXml as ANSI rather than UTF-8, so no disposer is set up; a client
		/// decoding this field as UTF-8 would disagree with what is written here.
		/// </summary>
		public static void Invoke_GetProject(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string person = __Message.ReadAnsiString("person");
			bool __Result;
			string errMsg;
			string dataXml;
			__Result = ((IWorkSupplyService)(__Instance)).GetProject(person, out errMsg, out dataXml);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetProject");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			// ANSI encoding for dataXml in this method, unlike GetFunction, GetWork and the other
			// disposer-based queries.
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Looks a project up by an int id, then replies with Result, errMsg and a UTF-8 dataXml
		/// tracked by the disposer.
		/// </summary>
		public static void Invoke_GetProjectID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				int id = __Message.ReadInt32("id");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetProjectID(id, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetProjectID");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Same shape as GetProjectID but keyed by a string WorkID; the capitalized parameter name
		/// matches the name read from the message.
		/// </summary>
		public static void Invoke_GetWork(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string WorkID = __Message.ReadAnsiString("WorkID");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetWork(WorkID, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetWork");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Same read-call-reply sequence as GetWork, differing only in the interface method called
		/// and the method name written into the response.
		/// </summary>
		public static void Invoke_GetWorkDetail(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string WorkID = __Message.ReadAnsiString("WorkID");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetWorkDetail(WorkID, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetWorkDetail");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Another single-string query; the reply layout is Result, errMsg, dataXml with dataXml in
		/// UTF-8.
		/// </summary>
		public static void Invoke_GetWorkDetailView(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string WorkID = __Message.ReadAnsiString("WorkID");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetWorkDetailView(WorkID, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetWorkDetailView");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Keyed by a person string rather than a work identifier, with the same UTF-8 dataXml
		/// reply as the other detail views.
		/// </summary>
		public static void Invoke_GetWorkDetailViewPerson(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string person = __Message.ReadAnsiString("person");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetWorkDetailViewPerson(person, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetWorkDetailViewPerson");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Reads a string and an int, in that order, before calling GetWorkPerson.
		/// </summary>
		public static void Invoke_GetWorkPerson(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string userID = __Message.ReadAnsiString("userID");
				// Read after userID; the two reads follow the interface's parameter order.
				int viewType = __Message.ReadInt32("viewType");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetWorkPerson(userID, viewType, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetWorkPerson");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Single ANSI string in, UTF-8 dataXml out, tracked by the disposer like the other UTF-8
		/// queries.
		/// </summary>
		public static void Invoke_GetWorkSupplyID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string supplyID = __Message.ReadAnsiString("supplyID");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetWorkSupplyID(supplyID, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetWorkSupplyID");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Reads a user id and a time range, then replies with UTF-8 dataXml; the invoker does not
		/// check that startTime precedes endTime.
		/// </summary>
		public static void Invoke_GetWorkTime(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string userId = __Message.ReadAnsiString("userId");
				// Both bounds are passed to the service as read, for example a start after the end
				// still reaches GetWorkTime unchanged.
				System.DateTime startTime = __Message.ReadDateTime("startTime");
				System.DateTime endTime = __Message.ReadDateTime("endTime");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetWorkTime(userId, startTime, endTime, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetWorkTime");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Takes no parameters, like GetFunction, and returns the usual three reply fields.
		/// </summary>
		public static void Invoke_GetZrPerson(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).GetZrPerson(out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetZrPerson");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Reads an int, a string and two dates, and replies with an ANSI dataXml, so unlike the
		/// UTF-8 queries it needs no disposer or try/finally.
		/// </summary>
		public static void Invoke_GetOverlapWorkSupply(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			int gnid = __Message.ReadInt32("gnid");
			string proxyUserID = __Message.ReadAnsiString("proxyUserID");
			System.DateTime beginTime = __Message.ReadDateTime("beginTime");
			System.DateTime endTime = __Message.ReadDateTime("endTime");
			bool __Result;
			string errMsg;
			string dataXml;
			__Result = ((IWorkSupplyService)(__Instance)).GetOverlapWorkSupply(gnid, proxyUserID, beginTime, endTime, out errMsg, out dataXml);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "GetOverlapWorkSupply");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			// ANSI here, matching GetProject but not the UTF-8 queries; the client must decode
			// this field as ANSI.
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Three ANSI keys in and a UTF-8 dataXml out; the Result and dataXml returned are written
		/// back unchanged.
		/// </summary>
		public static void Invoke_SelectExitsFun(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string workID = __Message.ReadAnsiString("workID");
				string functionID = __Message.ReadAnsiString("functionID");
				string supplyID = __Message.ReadAnsiString("supplyID");
				bool __Result;
				string errMsg;
				string dataXml;
				__Result = ((IWorkSupplyService)(__Instance)).SelectExitsFun(workID, functionID, supplyID, out errMsg, out dataXml);
				__disposers.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "SelectExitsFun");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Reads userID before workID, although StartWorkSupply's neighbours such as
		/// UpdateWorkSupplyFlag take workID first; the call passes them in the interface's order.
		/// </summary>
		public static void Invoke_StartWorkSupply(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string userID = __Message.ReadAnsiString("userID");
			string workID = __Message.ReadAnsiString("workID");
			bool __Result;
			string errMsg;
			__Result = ((IWorkSupplyService)(__Instance)).StartWorkSupply(userID, workID, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "StartWorkSupply");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// The only update that reads a UTF-8 input, so it is the only update wrapped in a disposer
		/// and try/finally.
		/// </summary>
		public static void Invoke_UpdateWorkDetail(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			RemObjects.SDK.ObjectDisposer __disposers = new RemObjects.SDK.ObjectDisposer(1);
			try
			{
				string workID = __Message.ReadAnsiString("workID");
				System.DateTime startTime = __Message.ReadDateTime("startTime");
				System.DateTime endTime = __Message.ReadDateTime("endTime");
				string publicPersonID = __Message.ReadAnsiString("publicPersonID");
				bool startFlag = __Message.ReadBoolean("startFlag");
				bool auditFlag = __Message.ReadBoolean("auditFlag");
				string remark = __Message.ReadAnsiString("remark");
				// Read last, after all header fields; the client writes it in the same position.
				string workDetailXml = __Message.ReadUtf8String("workDetailXml");
				// Tracked before the service call, so it is disposed of even if UpdateWorkDetail
				// throws.
				__disposers.Add(workDetailXml);
				bool __Result;
				string errMsg;
				// Eight inputs passed in interface order; the reply carries only Result and
				// errMsg, with no data returned.
				__Result = ((IWorkSupplyService)(__Instance)).UpdateWorkDetail(workID, startTime, endTime, publicPersonID, startFlag, auditFlag, remark, workDetailXml, out errMsg);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "UpdateWorkDetail");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
			}
			finally
			{
				__disposers.Dispose();
			}
		}
		
		/// <summary>
		/// Takes one work id and replies with Result and errMsg only.
		/// </summary>
		public static void Invoke_UpdateWorkOverFlag(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string workID = __Message.ReadAnsiString("workID");
			bool __Result;
			string errMsg;
			__Result = ((IWorkSupplyService)(__Instance)).UpdateWorkOverFlag(workID, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "UpdateWorkOverFlag");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Reads workID then person and replies with Result and errMsg only.
		/// </summary>
		public static void Invoke_UpdateWorkPerson(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string workID = __Message.ReadAnsiString("workID");
			string person = __Message.ReadAnsiString("person");
			bool __Result;
			string errMsg;
			__Result = ((IWorkSupplyService)(__Instance)).UpdateWorkPerson(workID, person, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "UpdateWorkPerson");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Reads workID then userID, the reverse of StartWorkSupply's read order, matching this
		/// method's own interface signature.
		/// </summary>
		public static void Invoke_UpdateWorkSupplyFlag(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string workID = __Message.ReadAnsiString("workID");
			string userID = __Message.ReadAnsiString("userID");
			bool __Result;
			string errMsg;
			__Result = ((IWorkSupplyService)(__Instance)).UpdateWorkSupplyFlag(workID, userID, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "UpdateWorkSupplyFlag");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
		
		/// <summary>
		/// Reads five fields, four ANSI strings and an int, and replies with Result and errMsg; the
		/// parameter name workId here is lower-case d, unlike workID elsewhere.
		/// </summary>
		public static void Invoke_UpdateWorkWeiTuo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			string workId = __Message.ReadAnsiString("workId");
			// Read as an int, the same type DeleteWorkDetail uses for funID.
			int funID = __Message.ReadInt32("funID");
			string supplyPersonID = __Message.ReadAnsiString("supplyPersonID");
			string supplyPerson = __Message.ReadAnsiString("supplyPerson");
			string messageMemo = __Message.ReadAnsiString("messageMemo");
			bool __Result;
			string errMsg;
			__Result = ((IWorkSupplyService)(__Instance)).UpdateWorkWeiTuo(workId, funID, supplyPersonID, supplyPerson, messageMemo, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkSupplyLibrary", "WorkSupplyService", "UpdateWorkWeiTuo");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
		}
	}
	
	/// <summary>
	/// Factory the framework calls to obtain a service object on which the invoker's dispatch
	/// methods run.
	/// </summary>
	[RemObjects.SDK.Activator()]
	public class WorkSupplyService_Activator : RemObjects.SDK.Server.ServiceActivator
	{
		
		public WorkSupplyService_Activator() : 
				base()
		{
		}
		
		/// <summary>
		/// Each call constructs a new instance; no instance is cached or reused here, so any state
		/// on the service object does not survive between calls made through this activator.
		/// </summary>
		public override RemObjects.SDK.IROService CreateInstance()
		{
			return new WorkSupplyService();
		}
	}
}

/*
 * Exposes two remote services and two business-rule actions on the server side of the contract
 * manager. Each invoker method reads named request parameters from the incoming message, casts the
 * service instance to its interface and calls the matching method. The same message object is then
 * turned into the reply, which carries the result and any out values and sets the response
 * options. The activators build the service objects that the invokers are handed. One rule action
 * rebuilds a separator-joined list of ancestor names for rows of an entity table inside the
 * caller's transaction. The other runs a statistics stored procedure for each contract number
 * touched by an add, edit or delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService;
using ContractMgrService.Logic;


namespace ContractMgrService.ROService
{
	#region RemindServer

	namespace RemindServer
	{
		#region ReminderService

		/// <summary>
		/// Implements the ReminderService service.

		/// </summary>
		[RemObjects.SDK.Server.Invoker]
		public class ReminderService_Invoker : RemObjects.SDK.Server.Invoker
		{
			
			public ReminderService_Invoker()
			{
			}
			
			/// <summary>
			/// Reads userCode and then storedProcedureName as ANSI strings, calls GetSysRemindInfo,
			/// and replies with Result, dataXml and errMsg. The client must send and expect these
			/// exact parameter names and string kinds.
			/// </summary>
			public static void Invoke_GetSysRemindInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
			{
				
				string userCode = __Message.ReadAnsiString("userCode");
				
				string storedProcedureName = __Message.ReadAnsiString("storedProcedureName");
				
				System.String dataXml;
				
				System.String errMsg;
				
				// The cast throws InvalidCastException if the activated instance does not
				// implement IReminderService. The out values are filled by the service before
				// anything is written back.
				bool __ReturnValue = ((IReminderService)__Instance).GetSysRemindInfo(userCode, storedProcedureName, out dataXml, out errMsg);
				
				// The reply is built on the same message object. Every request parameter must
				// therefore already be read at this point, and the writes below must come after
				// this call.
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ReminderService", "ReminderService", "GetSysRemindInfo");
				
				__Message.WriteBoolean("Result", __ReturnValue);
				
				__Message.WriteAnsiString("dataXml", dataXml);
				
				__Message.WriteAnsiString("errMsg", errMsg);
				
				__Message.FinalizeMessage();
				// None lets the reply go back to the caller. Compare NoReply in the one-way method
				// of the general service.
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
			}
			
			/// <summary>
			/// Same shape as the system reminder call, but only userCode is read. The reply again
			/// carries Result, dataXml and errMsg.
			/// </summary>
			public static void Invoke_GetCooperateRemindInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
			{
				
				string userCode = __Message.ReadAnsiString("userCode");
				
				System.String dataXml;
				
				System.String errMsg;
				
				bool __ReturnValue = ((IReminderService)__Instance).GetCooperateRemindInfo(userCode, out dataXml, out errMsg);
				
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ReminderService", "ReminderService", "GetCooperateRemindInfo");
				
				__Message.WriteBoolean("Result", __ReturnValue);
				
				__Message.WriteAnsiString("dataXml", dataXml);
				
				__Message.WriteAnsiString("errMsg", errMsg);
				
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
			}
			
			/// <summary>
			/// Passes the key value to DeleteRemindInfo and replies with the boolean outcome and
			/// errMsg. No data payload is returned.
			/// </summary>
			public static void Invoke_DeleteRemindInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
			{
				
				string keyFieldValue = __Message.ReadAnsiString("keyFieldValue");
				
				System.String errMsg;
				
				bool __ReturnValue = ((IReminderService)__Instance).DeleteRemindInfo(keyFieldValue, out errMsg);
				
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ReminderService", "ReminderService", "DeleteRemindInfo");
				
				__Message.WriteBoolean("Result", __ReturnValue);
				
				__Message.WriteAnsiString("errMsg", errMsg);
				
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
			}
			
			/// <summary>
			/// Both userID and aheadDate travel as ANSI strings. Any date parsing is left to the
			/// service method.
			/// </summary>
			public static void Invoke_EditPersonalityAheadDate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
			{
				
				string userID = __Message.ReadAnsiString("userID");
				
				string aheadDate = __Message.ReadAnsiString("aheadDate");
				
				System.String errMsg;
				
				bool __ReturnValue = ((IReminderService)__Instance).EditPersonalityAheadDate(userID, aheadDate, out errMsg);
				
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ReminderService", "ReminderService", "EditPersonalityAheadDate");
				
				__Message.WriteBoolean("Result", __ReturnValue);
				
				__Message.WriteAnsiString("errMsg", errMsg);
				
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
			}
		}

		/// <summary>
		/// Implements the activator for the ReminderService service.

		/// </summary>
		[RemObjects.SDK.Activator]
		public class ReminderService_Activator : RemObjects.SDK.Server.ServiceActivator
		{
			
			public ReminderService_Activator()
			{
			}
			
			/// <summary>
			/// Returns a new ReminderService on each call. The activator keeps no state of its own
			/// between calls.
			/// </summary>
			public override IROService CreateInstance()
			{
				return new ContractMgrService.ROService.RemindServer.ReminderService();
			}
		}

		#endregion ReminderService
	} // RemindServer

	#endregion RemindServer
} // ContractMgrService.ROService

namespace ContractMgrService.ROService.Rules
{
	#region PerformUpdateAncestorList

	/// <summary>
	/// Provides the description of the built-in executable element PerformUpdateAncestorList.

	/// </summary>
	class PerformUpdateAncestorList : BusinessAction
	{
		#region Instance variables

		/// <summary>
		///   <para>The name of the superior entity field on the main table.</para>
		/// </summary>
		private string mainTableSpueriorEntityFieldName;

		/// <summary>
		///   <para>The name of the entity table that is listed by a name list string in the main table.</para>
		/// </summary>
		private string entityTableName;

		/// <summary>
		///   <para>The primary key name of the entity table.</para>
		/// </summary>
		private string entityTablePrimaryKeyName;

		/// <summary>
		///   <para>The superior entity field name of the entity table.</para>
		/// </summary>
		private string entityTableSpueriorEntityFieldName;

		/// <summary>
		///   <para>The name of the superior entity name list field of the entity table.</para>
		/// </summary>
		private string entityTableSpueriorEntityListFieldName;

		/// <summary>
		///   <para>The name of the field holding the name of the superior entity in the entity table.</para>
		/// </summary>
		private string entityTableReferenceSuperiorFieldName;

		/// <summary>
		///   <para>The name of the field of the entity table whose values make up the list.</para>
		/// </summary>
		private string entityTableReferenceFieldName;

		/// <summary>
		///   <para>The separator of the superior list.</para>
		/// </summary>
		private string separator;

		/// <summary>
		///   <para>The string that is used when there is no superior entity.</para>
		/// </summary>
		private string emptyListString;

		/// <summary>
		///   <para>A flag indicating whether the calculation should be performed for all records, since sometimes we should only perform the changes for the target record.</para>
		/// </summary>
		private bool calculateAll;

		/// <summary>
		///   <para>A flag indicating whether the current entity is included in the list.</para>
		/// </summary>
		private bool includesCurrentEntity;

		#endregion

		#region Public methods

		/// <summary>
		/// Execute reads eleven positional parameters (indices 0 to 10), so Parameters must hold at
		/// least that many entries. It loads the whole entity table through the current transacted
		/// connection and recomputes the ancestor list field of the selected rows. It then writes
		/// the data set back within the same transaction.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Execute() 
		{	
			#region Extract parameters
			
			this.mainTableSpueriorEntityFieldName = Parameters[0];
			
			this.entityTableName = Parameters[1];
			
			this.entityTablePrimaryKeyName = Parameters[2];
			
			this.entityTableSpueriorEntityFieldName = Parameters[3];
			
			this.entityTableSpueriorEntityListFieldName = Parameters[4];
			
			this.entityTableReferenceSuperiorFieldName = Parameters[5];
			
			this.entityTableReferenceFieldName = Parameters[6];
			
			this.separator = Parameters[7];
			
			this.emptyListString = Parameters[8];
			
			// Only the exact, case-sensitive text "All" enables full recalculation. Any other
			// value, such as "all", limits the update to the row whose primary key matches
			// NewData.
			this.calculateAll = (Parameters[9] == "All") ? true : false;
			
			// Only the exact text "True" includes the entity's own name at the end of its list.
			// "true" or "Yes" leave it out.
			this.includesCurrentEntity = (Parameters[10] == "True") ? true : false;
			#endregion

            // Determines the separator character.
            if (this.separator == "Comma")
            {
                // "Comma" is the only keyword translated. Any other value is used literally as the
                // separator, so ";" or " / " work as given.
                this.separator = ",";
            }

            // Selects the data set, and performs the update.
            DataSet fullList = DataSetPrimitives.SelectDataSet
                (CommandType.Text, this.entityTableName, "select * from " + this.entityTableName, 
                TransactedConnection, Transaction);
            // Rows are visited in the order the select returns them. Order does not change the
            // results: the walk only reads superior keys and reference names, never the list field
            // being rewritten.
            for (int i = 0; i <= fullList.Tables[0].Rows.Count - 1; i++)
            {
                // Equals on the two boxed values needs matching types. For example, an int key 5
                // does not equal a string "5", so no row would be updated in that case.
                if (this.calculateAll || fullList.Tables[0].Rows[i][this.entityTablePrimaryKeyName].Equals(NewData[this.entityTablePrimaryKeyName]))
                {
                    // The new list is stored on the in-memory row only. Nothing reaches the
                    // database until the data set is written back after the loop.
                    fullList.Tables[0].Rows[i][this.entityTableSpueriorEntityListFieldName] =
                        GetSuperiorEntityList(fullList, fullList.Tables[0].Rows[i],
                        this.entityTablePrimaryKeyName, this.entityTableSpueriorEntityFieldName);
                }
            }

            // Updates to db.
            DataSetPrimitives.UpdateDataSetToDB(fullList, TransactedConnection, Transaction);
		}
		
		#endregion
		
		#region Private methods

		/// <summary>
		/// Get superior entity list.
		/// </summary>
		/// <param name="staffList">The staff lsit.</param>
		/// <param name="currentRow">The current staff row.</param>
		/// <param name="primaryKeyName">Name of the primary key.</param>
		/// <param name="spueriorEntityFieldName">Name of the spueriorEntity field.</param>
		private string GetSuperiorEntityList(DataSet staffList, DataRow currentRow, string primaryKeyName, string spueriorEntityFieldName)
        {
			// Defines the list of superiors.
			List<String> superiorKeyList = new List<String>();
			// superiorKeyList records each superior key already visited, so the walk can stop on a
			// loop. superiorNameList collects the names in output order, topmost superior first.
			List<String> superiorNameList = new List<String>();
			
			// Gets the list of superiors for the current entity.
			DataRow currentStaff = currentRow;

            // Determines if the current entity should be included.
            if (this.includesCurrentEntity)
            {
                // The current entity's own name goes in first. Superiors are then inserted in
                // front of it, so it ends up last in the list.
                superiorNameList.Add(currentStaff[this.entityTableReferenceFieldName].ToString());
            }
			
			// Adds supstaff name.
			while (true)
			{
				// The superior key is read from the current row of the walk. That row is the
				// starting row on the first pass and the superior just found on later passes.
				object spuStaffObj = currentStaff[spueriorEntityFieldName];
				// Any value that is not a non-empty string counts as no superior and ends the
				// walk. This covers DBNull and numeric column values.
				string spuStaff = (spuStaffObj is string && !string.IsNullOrEmpty((string)spuStaffObj)) ? ((string)spuStaffObj) : string.Empty;
				
				// Stops if empty.
				if (spuStaff.Length == 0 || spuStaff == "-1" || superiorKeyList.Contains(spuStaff))
				{
					// The walk stops on an empty key, on the value "-1", or on a key already
					// visited. Example: A's superior is B and B's superior is A. Starting from A,
					// B and then A are added, and B's repeated key stops the loop, giving "A,B".
					break;
				}
				else
				{
					// The key is recorded before the lookup. A repeat is therefore caught on the
					// next pass even if the lookup fails.
					superiorKeyList.Add(spuStaff);
				}
				
				// The superior is looked up by primary key in the same loaded data set, not in the
				// database.
				currentStaff = DataSetPrimitives.FindRow(staffList, primaryKeyName, spuStaff);
				
				// Stops if not found.
				if (currentStaff == null)
				{
					// A superior key with no matching row ends the chain. The names gathered so
					// far are still returned.
					break;
				}
				else
				{
					// Inserting at index 0 puts higher superiors first. Example: if C's superior
					// is B and B's superior is A, the list for C is "A,B" with its own name
					// excluded, or "A,B,C" with it included.
					superiorNameList.Insert(0, currentStaff[this.entityTableReferenceFieldName].ToString());
				}
			}
			
			// Returns.
			return ToCommaSeparatedList(superiorNameList);
		}

		/// <summary>
		/// To comma separated list.
		/// </summary>
		/// <param name="list">The list.</param>
		private string ToCommaSeparatedList(List<String> list)
		{
			// Despite its name, the method joins items with the configured separator, whatever it
			// is.
			string strOut = string.Empty;
			
			for (int i = 0; i <= list.Count - 1; i++)
			{
				strOut = strOut + list[i];
				
				// The separator goes only between items. With items X and Y and separator "," the
				// result is "X,Y", with no trailing separator.
				if (i < list.Count - 1)
				{
					strOut = strOut + this.separator;
				}
			}
			
            // Sets the empty string for empty list.
            if (String.IsNullOrEmpty(strOut))
            {
                // An empty list, or one whose only item is an empty name, yields emptyListString
                // instead of an empty value. Two empty names still give one separator, such as
                // ",", which is kept.
                strOut = emptyListString;
            }

			// Returns.
			return strOut;
		}

		#endregion
	}

	#endregion PerformUpdateAncestorList

	#region PerformExecuteEMSpecifyContractSendAndUnsendStatistic

	/// <summary>
	/// Provides the description of the built-in executable element PerformExecuteEMSpecifyContractSendAndUnsendStatistic.

	/// </summary>
	class PerformExecuteEMSpecifyContractSendAndUnsendStatistic : BusinessAction
	{
		#region Public methods

		/// <summary>
		/// Executes this instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Execute() 
		{
            // Only Add, Edit and Delete run the procedure. Any other Location value does nothing.
            switch (Location)
            {
                case OperationLocation.Add:
                    // On add, only the new row's contract number exists, so only it is
                    // recalculated.
                    ExecuteSP(NewData["合同编号"]);
                    break;
                case OperationLocation.Edit:
                    // On edit, the old number is processed first and then the new one. If the
                    // contract number changed, both contracts' statistics are refreshed. If it did
                    // not change, the procedure runs twice for the same contract.
                    ExecuteSP(OldData["合同编号"]);
                    ExecuteSP(NewData["合同编号"]);
                    break;
                case OperationLocation.Delete:
                    // On delete, only the old row's contract number is available.
                    ExecuteSP(OldData["合同编号"]);
                    break;
            }
		}

        /// <summary>
        /// Executes the SP.
        /// </summary>
        /// <param name="contractID">The contract ID.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExecuteSP(object contractID) 
        {
            // Non-string or empty contract numbers are skipped silently. DBNull is one example,
            // and in that case no procedure is called.
            if (contractID is string && !string.IsNullOrEmpty((string)contractID))
            {
                // The procedure runs on the caller's connection and transaction, so it commits or
                // rolls back together with the triggering change.
                DataSetPrimitives.ExecuteNonQuery
                    (CommandType.StoredProcedure, "EMSpecifyContractSendAndUnsendStatistic", 
                    new string[]{"@合同编号"}, 
                    new object[]{contractID}, 
                    TransactedConnection, Transaction);
            }
        }

		#endregion
	}

	#endregion PerformExecuteEMSpecifyContractSendAndUnsendStatistic
} // ContractMgrService.ROService.Rules

namespace MinoLix.GeneralService
{
	#region GeneralService

	/// <summary>
	/// Implements the GeneralService service.

	/// </summary>
	[RemObjects.SDK.Server.Invoker]
	public class GeneralService_Invoker : RemObjects.SDK.Server.Invoker
	{
		
		public GeneralService_Invoker()
		{
		}
		
		/// <summary>
		/// Reads the session key, the XML value and a structured EditType value, calls
		/// WriteEMSessionXML, and replies with Result and ErrorInfo.
		/// </summary>
		public static void Invoke_WriteEMSessionXML(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Objects added to the disposer are disposed when this using block exits, after the
			// reply has been finalized.
			using (ObjectDisposer __Disposer = new ObjectDisposer(1))
			{
				System.String EMGUID = __Message.ReadAnsiString("EMGUID");
				
				System.String SessionXMLValue = __Message.ReadAnsiString("SessionXMLValue");
				
				// EditType is deserialized as a structured type with the default streaming format.
				// Read returns an object, hence the cast.
				EMSessionManagerType EditType = (EMSessionManagerType)__Message.Read("EditType", typeof(EMSessionManagerType), RemObjects.SDK.StreamingFormat.Default);
				// Registering EditType here ties its disposal to the end of the using block.
				__Disposer.Add(EditType);
				
				System.String ErrorInfo;
				
				bool __ReturnValue = ((IGeneralService)__Instance).WriteEMSessionXML(EMGUID, SessionXMLValue, EditType, out ErrorInfo);

				__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "WriteEMSessionXML");
				
				__Message.WriteBoolean("Result", __ReturnValue);
				
				__Message.WriteAnsiString("ErrorInfo", ErrorInfo);
				
				__Message.FinalizeMessage();
			    __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
			}
		}
		
		/// <summary>
		/// The out values come back in the order ErrorInfo, then outSessionXML, and are written to
		/// the reply in that same order.
		/// </summary>
		public static void Invoke_ReadEMSessionXML(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string EMGUID = __Message.ReadAnsiString("EMGUID");
			
			System.String ErrorInfo;
			System.String outSessionXML;
			
			bool __ReturnValue = ((IGeneralService)__Instance).ReadEMSessionXML(EMGUID, out ErrorInfo, out outSessionXML);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "ReadEMSessionXML");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.WriteAnsiString("ErrorInfo", ErrorInfo);
			
			__Message.WriteAnsiString("outSessionXML", outSessionXML);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// CheckUserOnline takes one user id and replies with a boolean only.
		/// </summary>
		public static void Invoke_CheckUserOnline(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string AUserID = __Message.ReadAnsiString("AUserID");
			
			bool __ReturnValue = ((IGeneralService)__Instance).CheckUserOnline(AUserID);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "CheckUserOnline");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Like the plain online check, but it also passes AppID to the service.
		/// </summary>
		public static void Invoke_ISCheckUserOnline(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string AUserID = __Message.ReadAnsiString("AUserID");
			
			string AppID = __Message.ReadAnsiString("AppID");
			
			bool __ReturnValue = ((IGeneralService)__Instance).ISCheckUserOnline(AUserID, AppID);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "ISCheckUserOnline");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// No request parameters are read. The reply carries only the boolean Result.
		/// </summary>
		public static void Invoke_CheckExceedMaxUserNumber(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			bool __ReturnValue = ((IGeneralService)__Instance).CheckExceedMaxUserNumber();

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "CheckExceedMaxUserNumber");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// This call reads and writes wide strings, while the other methods here use ANSI strings.
		/// Clients must send AUserLoginName and APWSMD5 in that form.
		/// </summary>
		public static void Invoke_LoginNewUser(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string AUserLoginName = __Message.ReadWideString("AUserLoginName");
			
			string APWSMD5 = __Message.ReadWideString("APWSMD5");
			
			System.String RetUserName;
			System.String RetUserID;
			
			// The service fills RetUserName and RetUserID, and both are echoed back as wide
			// strings.
			bool __ReturnValue = ((IGeneralService)__Instance).LoginNewUser(AUserLoginName, APWSMD5, out RetUserName, out RetUserID);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "LoginNewUser");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.WriteWideString("RetUserName", RetUserName);
			
			__Message.WriteWideString("RetUserID", RetUserID);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Reads user id, client IP and application GUID, in that order, for
		/// RegisterCurrentUserToServer.
		/// </summary>
		public static void Invoke_RegisterCurrentUserToServer(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string AUSERID = __Message.ReadAnsiString("AUSERID");
			
			string AClientIP = __Message.ReadAnsiString("AClientIP");
			
			string APPGUID = __Message.ReadAnsiString("APPGUID");
			
			bool __ReturnValue = ((IGeneralService)__Instance).RegisterCurrentUserToServer(AUSERID, AClientIP, APPGUID);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "RegisterCurrentUserToServer");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Takes the same three parameters as the register call but passes them to
		/// ReletCurrentUserRegister.
		/// </summary>
		public static void Invoke_ReletCurrentUserRegister(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string AUSERID = __Message.ReadAnsiString("AUSERID");
			
			string AClientIP = __Message.ReadAnsiString("AClientIP");
			
			string APPGUID = __Message.ReadAnsiString("APPGUID");
			
			bool __ReturnValue = ((IGeneralService)__Instance).ReletCurrentUserRegister(AUSERID, AClientIP, APPGUID);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "ReletCurrentUserRegister");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Unregistering needs only the user id and client IP. No application GUID is read.
		/// </summary>
		public static void Invoke_UnRegisterCurrentUserToServer(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string AUSERID = __Message.ReadAnsiString("AUSERID");
			
			string AClientIP = __Message.ReadAnsiString("AClientIP");
			
			bool __ReturnValue = ((IGeneralService)__Instance).UnRegisterCurrentUserToServer(AUSERID, AClientIP);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "UnRegisterCurrentUserToServer");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// The result is written as a DateTime value, not a string, so the client must read it with
		/// the matching type.
		/// </summary>
		public static void Invoke_GetServerDateTime(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			System.DateTime __ReturnValue = ((IGeneralService)__Instance).GetServerDateTime();

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "GetServerDateTime");
			
			__Message.WriteDateTime("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// The version comes back as an ANSI string under the name Result.
		/// </summary>
		public static void Invoke_GetServerVersion(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string __ReturnValue = ((IGeneralService)__Instance).GetServerVersion();

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "GetServerVersion");
			
			__Message.WriteAnsiString("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Passes five ANSI strings straight to WriteLoginInSysToDatabase and replies with its
		/// boolean outcome.
		/// </summary>
		public static void Invoke_WriteLoginInSysToDatabase(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string strAppGuid = __Message.ReadAnsiString("strAppGuid");
			
			string strOperatorID = __Message.ReadAnsiString("strOperatorID");
			
			string strOperatorname = __Message.ReadAnsiString("strOperatorname");
			
			string strclientip = __Message.ReadAnsiString("strclientip");
			
			string strComputerName = __Message.ReadAnsiString("strComputerName");
			
			bool __ReturnValue = ((IGeneralService)__Instance).WriteLoginInSysToDatabase(strAppGuid, strOperatorID, strOperatorname, strclientip, strComputerName);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "WriteLoginInSysToDatabase");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// The logoff counterpart needs only the application GUID and the operator id.
		/// </summary>
		public static void Invoke_WriteLoginOffSysToDatabase(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string strAppGuid = __Message.ReadAnsiString("strAppGuid");
			
			string strOperatorID = __Message.ReadAnsiString("strOperatorID");
			
			bool __ReturnValue = ((IGeneralService)__Instance).WriteLoginOffSysToDatabase(strAppGuid, strOperatorID);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "WriteLoginOffSysToDatabase");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Takes the same shape as the system login write but uses a form GUID and a form name.
		/// </summary>
		public static void Invoke_WriteLoginInFormToDatabase(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string strFormGuid = __Message.ReadAnsiString("strFormGuid");
			
			string strFormname = __Message.ReadAnsiString("strFormname");
			
			string strOperatorID = __Message.ReadAnsiString("strOperatorID");
			
			string strclientip = __Message.ReadAnsiString("strclientip");
			
			string strComputerName = __Message.ReadAnsiString("strComputerName");
			
			bool __ReturnValue = ((IGeneralService)__Instance).WriteLoginInFormToDatabase(strFormGuid, strFormname, strOperatorID, strclientip, strComputerName);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "WriteLoginInFormToDatabase");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Passes the form GUID and operator id to WriteLoginOffFormToDatabase.
		/// </summary>
		public static void Invoke_WriteLoginOffFormToDatabase(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string strFormGuid = __Message.ReadAnsiString("strFormGuid");
			
			string strOperatorID = __Message.ReadAnsiString("strOperatorID");
			
			bool __ReturnValue = ((IGeneralService)__Instance).WriteLoginOffFormToDatabase(strFormGuid, strOperatorID);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "WriteLoginOffFormToDatabase");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// The service method returns nothing, so no Result is written to the message.
		/// </summary>
		public static void Invoke_RefurbishCurrentUserRegister(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			string strUserCode = __Message.ReadAnsiString("strUserCode");
			
			((IGeneralService)__Instance).RefurbishCurrentUserRegister(strUserCode);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "RefurbishCurrentUserRegister");
			
			__Message.FinalizeMessage();
			// NoReply marks this as a one-way call, so the finalized message is not sent back to
			// the client.
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoReply;
		}
		
		/// <summary>
		/// No request parameters are read. The edition text is returned as an out value next to the
		/// boolean Result.
		/// </summary>
		public static void Invoke_GetSoftEdition(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			
			System.String softEdition;
			
			bool __ReturnValue = ((IGeneralService)__Instance).GetSoftEdition(out softEdition);

			__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "GetSoftEdition");
			
			__Message.WriteBoolean("Result", __ReturnValue);
			
			__Message.WriteAnsiString("softEdition", softEdition);
			
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		/// <summary>
		/// Reads five ANSI strings, calls LoginUser, and replies with a structured UserLoginState
		/// plus retUserName, retUserId and errMsg.
		/// </summary>
		public static void Invoke_LoginUser(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			using (ObjectDisposer __Disposer = new ObjectDisposer(1))
			{
				string userLoginName = __Message.ReadAnsiString("userLoginName");
				
				string APWSMD5 = __Message.ReadAnsiString("APWSMD5");
				
				string clientIP = __Message.ReadAnsiString("clientIP");
				
				string appGuid = __Message.ReadAnsiString("appGuid");
				
				string clientName = __Message.ReadAnsiString("clientName");
				
				System.String retUserName;
				System.String retUserId;
				System.String errMsg;
				
				UserLoginState __ReturnValue = ((IGeneralService)__Instance).LoginUser(userLoginName, APWSMD5, clientIP, appGuid, clientName, out retUserName, out retUserId, out errMsg);
				// Adding the returned state to the disposer means it is disposed when the using
				// block ends, after it has been serialized into the reply.
				__Disposer.Add(__ReturnValue);

				__Message.InitializeResponseMessage(__ServerChannelInfo, "GeneralService", "GeneralService", "LoginUser");
				
				// The state is serialized as a structured type with the default streaming format,
				// not as a plain string or boolean.
				__Message.Write("Result", __ReturnValue, typeof(UserLoginState), RemObjects.SDK.StreamingFormat.Default);
				
				__Message.WriteAnsiString("retUserName", retUserName);
				
				__Message.WriteAnsiString("retUserId", retUserId);
				
				__Message.WriteAnsiString("errMsg", errMsg);
				
				__Message.FinalizeMessage();
				__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
			}
		}
	}

	/// <summary>
	/// Implements the activator for the GeneralService service.

	/// </summary>
	[RemObjects.SDK.Activator]
	public class GeneralService_Activator : RemObjects.SDK.Server.ServiceActivator
	{
		
		public GeneralService_Activator()
		{
		}
		
		/// <summary>
		/// Returns a new GeneralService from the ContractMgrService.ROService.GeneralService
		/// namespace on each call.
		/// </summary>
		public override IROService CreateInstance()
		{
			return new ContractMgrService.ROService.GeneralService.GeneralService();
		}
	}

	#endregion GeneralService
} // MinoLix.GeneralService

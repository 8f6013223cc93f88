/*
 * Decodes RemObjects SDK messages for ProjectTreeService and encodes the replies. Each static
 * invoker reads its inputs by name from the incoming message and calls the matching
 * IProjectTreeService method on the instance the activator created. It then reuses the same
 * message as the reply, writing Result and any out values before finalizing it. The activator at
 * the end creates a fresh ProjectTreeService for each activation.
 */
using System;
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace ContractMgrService.ROService.ProjectTreeService
{
	#region ProjectTreeService Invokers

    /// <summary>
    /// InvokerAttribute marks this class for the SDK, and the Service attribute on
    /// ProjectTreeService names it as that service's invoker.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute]
    public class ProjectTreeService_Invoker : Invoker
    {
        public ProjectTreeService_Invoker()
        {
        }

		public static void Invoke_GetTreeDSByTableAndGUID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String searchGUID;
            String SearchField;
            String SearchTableName;
            bool __returnValue;
            String searchDataXml;
            String allDataXml;
            String errMsg;

            // Wire names are read exactly as the client sends them, with searchGUID in lower camel
            // case and SearchField and SearchTableName capitalized; all reads happen before
            // InitializeResponseMessage turns this message into the reply.
            searchGUID = __Message.ReadAnsiString("searchGUID");
            SearchField = __Message.ReadAnsiString("SearchField");
            SearchTableName = __Message.ReadAnsiString("SearchTableName");
			__returnValue = ((IProjectTreeService)__Instance).GetTreeDSByTableAndGUID(searchGUID, SearchField, SearchTableName, out searchDataXml, out allDataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, @"ProjectTree", @"ProjectTreeService", @"GetTreeDSByTableAndGUID");
            __Message.WriteBoolean(@"Result", __returnValue);
            // The out values go back as SearchDataXml and AllDataXml, capitalized unlike the local
            // variables, followed by errMsg.
            __Message.WriteAnsiString(@"SearchDataXml", searchDataXml);
            __Message.WriteAnsiString(@"AllDataXml", allDataXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);

            __Message.FinalizeMessage();

            __oResponseOptions = 0;
        }

        public static void Invoke_GetAllTableData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String searchFields;
            String searchTableName;
            bool __returnValue;
            String dataXml;
            String errMsg;

            searchFields = __Message.ReadAnsiString("searchFields");
            searchTableName = __Message.ReadAnsiString("searchTableName");
			// GetAllTableData takes a field list and a table name and returns one dataXml string
			// plus errMsg.
			__returnValue = ((IProjectTreeService)__Instance).GetAllTableData(searchFields, searchTableName, out dataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, @"ProjectTree", @"ProjectTreeService", @"GetAllTableData");
            __Message.WriteBoolean(@"Result", __returnValue);
            __Message.WriteAnsiString(@"dataXml", dataXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);

            __Message.FinalizeMessage();

            __oResponseOptions = 0;
        }

        public static void Invoke_IsExistParentContractId(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            bool __returnValue;

			// The two existence checks read no inputs, and their reply carries only the bool
			// Result.
			__returnValue = ((IProjectTreeService)__Instance).IsExistParentContractId();
			__Message.InitializeResponseMessage(__ServerChannelInfo, @"ProjectTree", @"ProjectTreeService", @"IsExistParentContractId");
            __Message.WriteBoolean(@"Result", __returnValue);

            __Message.FinalizeMessage();

            __oResponseOptions = 0;
        }

        public static void Invoke_IsExistParentProjId(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            bool __returnValue;

			__returnValue = ((IProjectTreeService)__Instance).IsExistParentProjId();
			__Message.InitializeResponseMessage(__ServerChannelInfo, @"ProjectTree", @"ProjectTreeService", @"IsExistParentProjId");
            __Message.WriteBoolean(@"Result", __returnValue);

            __Message.FinalizeMessage();

            __oResponseOptions = 0;
        }
    }

    #endregion ProjectTreeService Invokers

    #region Activators

    /// <summary>
    /// ActivatorAttribute marks this class for the SDK, and the Service attribute on
    /// ProjectTreeService names it as that service's activator.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute]
    public class ProjectTreeService_Activator : ServiceActivator
	{
		public override IROService CreateInstance()
		{
			// No state is kept here; every call returns a new service, which builds its own
			// ProjectTreeBL.
			return new ProjectTreeService();
		}
	}

	#endregion Activators
}

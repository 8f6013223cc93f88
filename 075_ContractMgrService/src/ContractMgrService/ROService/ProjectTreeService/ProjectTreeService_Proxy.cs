/*
 * Client-side proxy for the remote service named by __GetInterfaceName, built on the RemObjects
 * SDK Proxy base class. Each service method writes its inputs into one shared request message,
 * sends it over the client channel and reads the reply fields back into out parameters and the
 * return value. Every call follows the same fixed order: initialize, write, finalize, dispatch,
 * read, clear. CoProjectTreeService is a small factory that builds the proxy and hands it back as
 * IProjectTreeService.
 */
namespace ContractMgrService.ROService.ProjectTreeService
{
    ///  <summary>
    ///  Proxy class for ROService service ProjectTreeService
    ///  </summary>
    ///  <remarks>
    ///  This class is the client-side interface towards service ProjectTreeService. 
    ///  </remarks>
    public class ProjectTreeService_Proxy : RemObjects.SDK.Proxy, IProjectTreeService
    {
        /// <summary>
        /// Each constructor only passes its arguments to the RemObjects base class, which keeps the
        /// message and channel used by all the calls below; the overloads with
        /// aOverrideInterfaceName let the caller give another interface name to that base class.
        /// </summary>
        public ProjectTreeService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public ProjectTreeService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ProjectTreeService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public ProjectTreeService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// The base class asks for this default interface name; the override name given to a
        /// constructor can change the name the calls below actually send.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ProjectTreeService";
        }

        public virtual bool GetTreeDSByTableAndGUID(string searchGUID, string SearchField, string SearchTableName, out string SearchDataXml, out string AllDataXml, out string errMsg)
        {
            // The request goes to "ProjectTree" under the active interface name; the method name
            // string must match the server-side operation exactly.
            __Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "GetTreeDSByTableAndGUID");
            __Message.WriteAnsiString("searchGUID", searchGUID);
            __Message.WriteAnsiString("SearchField", SearchField);
            __Message.WriteAnsiString("SearchTableName", SearchTableName);
            // All parameters must be written before FinalizeMessage, and Dispatch blocks until the
            // reply is loaded into the same __Message object, so the reads below see the response
            // and not the request.
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Reply fields are read by name, so each name must match the server's output parameter
            // names; a false result usually comes with the reason in errMsg.
            bool result = __Message.ReadBoolean("Result");
            SearchDataXml = __Message.ReadAnsiString("SearchDataXml");
            AllDataXml = __Message.ReadAnsiString("AllDataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // The message object is reused by every call on this proxy, so it is cleared before
            // returning to leave it empty for the next request.
            __Message.Clear();
            return result;
        }

        public virtual bool GetAllTableData(string searchFields, string searchTableName, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "GetAllTableData");
            __Message.WriteAnsiString("searchFields", searchFields);
            __Message.WriteAnsiString("searchTableName", searchTableName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// This call and IsExistParentProjId send no parameters; the request holds only the routing
        /// names, and only the boolean Result is read back.
        /// </summary>
        public virtual bool IsExistParentContractId()
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "IsExistParentContractId");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        public virtual bool IsExistParentProjId()
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "IsExistParentProjId");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }
    }

    ///  <summary>
    ///  CoClass for service ProjectTreeService
    ///  </summary>
    ///  <remarks>
    ///  This class is used to create instances of ProjectTreeService on 
    ///  the client-side by using the Create()-function.
    ///  </remarks>
    public class CoProjectTreeService
    {
        /// <summary>
        /// Both overloads return a new proxy typed as the interface, so callers depend on
        /// IProjectTreeService rather than the concrete proxy class.
        /// </summary>
        public static IProjectTreeService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new ProjectTreeService_Proxy(aMessage, aClientChannel);
        }

        public static IProjectTreeService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new ProjectTreeService_Proxy(aRemoteService);
        }
    }
}

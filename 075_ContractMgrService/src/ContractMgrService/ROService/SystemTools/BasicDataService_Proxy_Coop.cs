/*
 * Client-side proxy for the remote BasicDataService, plus a small factory that builds it. Each
 * call writes its inputs into the shared __Message, finalizes it and sends it through
 * __ClientChannel. It then reads the Boolean "Result" and the out values back from that same
 * message object, and clears it for the next call. Every method returns the server's success flag
 * and passes error text back through an out string, rather than throwing for a failure the server
 * reports. Transport errors from Dispatch propagate as exceptions, and in that case Clear is not
 * reached.
 */
using System;
using System.Data.SqlClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// Implements IBasicDataService, so callers can hold the interface and need not know that each
    /// call is a network round trip.
    /// </summary>
    public class BasicDataService_Proxy : RemObjects.SDK.Proxy, ContractMgrService.ROService.SystemTools.IBasicDataService, RemObjects.SDK.IROService
    {
        public BasicDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The extra name is handed to the base Proxy, and request messages take the interface name
        /// from __GetActiveInterfaceName, so one proxy can address a differently registered
        /// interface.
        /// </summary>
        public BasicDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, System.String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public BasicDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        /// <summary>
        /// Same as the override constructor above, but it is built from an existing remote service
        /// instead of a message and channel pair.
        /// </summary>
        public BasicDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, System.String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default interface name, used when no override name was given.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "BasicDataService";
        }

        /// <summary>
        /// Request and response share __Message. The steps must run in this order: initialize,
        /// write parameters, finalize, dispatch, read results, clear. Reading before Dispatch or
        /// skipping Clear would leave stale request data in the next call. The out parameters are
        /// set only after a successful Dispatch.
        /// </summary>
        public virtual bool GetDataBaseList(System.String strLanguage, out System.String strDataXml, out System.String strErrMessage)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "GetDataBaseList");
            __Message.WriteAnsiString("strLanguage", strLanguage);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Fields are read by name, so "Result" and the out names must match what the server
            // writes.
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            strDataXml = __Message.ReadAnsiString("strDataXml");
            strErrMessage = __Message.ReadAnsiString("strErrMessage");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Same request pattern; strControlXml carries control-layout XML for the table named by
        /// strTable.
        /// </summary>
        public virtual bool GetBaseControlDataXml(System.String strTable, out System.String strControlXml, out System.String strErrMessage)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "GetBaseControlDataXml");
            __Message.WriteAnsiString("strTable", strTable);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            strControlXml = __Message.ReadAnsiString("strControlXml");
            strErrMessage = __Message.ReadAnsiString("strErrMessage");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Same pattern as GetBaseControlDataXml, but it returns the table's data as XML in
        /// strDataXml.
        /// </summary>
        public virtual bool GetBaseDataXml(System.String strTable, out System.String strDataXml, out System.String strErrMessage)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "GetBaseDataXml");
            __Message.WriteAnsiString("strTable", strTable);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            strDataXml = __Message.ReadAnsiString("strDataXml");
            strErrMessage = __Message.ReadAnsiString("strErrMessage");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Sends three strings identifying one row by table, key column and key value; only the
        /// success flag and error text come back.
        /// </summary>
        public virtual bool UnCheckedData(System.String strTableName, System.String strKeyField, System.String strKeyFieldVal, out System.String strErrMessage)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "UnCheckedData");
            __Message.WriteAnsiString("strTableName", strTableName);
            __Message.WriteAnsiString("strKeyField", strKeyField);
            __Message.WriteAnsiString("strKeyFieldVal", strKeyFieldVal);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            strErrMessage = __Message.ReadAnsiString("strErrMessage");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Looks up one row by table, key field and key value, and returns its content as XML in
        /// outXml.
        /// </summary>
        public virtual bool GetBaseDataContent(System.String tableName, System.String keyField, System.String keyValue, out System.String outXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "GetBaseDataContent");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("keyField", keyField);
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Sends a whole record as XML for the named table; there is no key argument, so the server
        /// must derive or assign it.
        /// </summary>
        public virtual bool AddSpecialBaseData(System.String tableName, System.String specialDataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "AddSpecialBaseData");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("specialDataXml", specialDataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Takes the key column and value that identify the row to change, along with the
        /// replacement XML.
        /// </summary>
        public virtual bool UpdateSpecialBaseData(System.String tableName, System.String keyFieldName, System.String keyValue, System.String specialDataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "UpdateSpecialBaseData");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("keyFieldName", keyFieldName);
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.WriteAnsiString("specialDataXml", specialDataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Delete counterpart of UpdateSpecialBaseData; the same three identifying strings are
        /// sent, with no XML body.
        /// </summary>
        public virtual bool DelSpecialBaseData(System.String tableName, System.String keyFieldName, System.String keyValue, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "DelSpecialBaseData");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("keyFieldName", keyFieldName);
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Sends XML for Tabname and returns only success and error text; the parameter name
        /// "Tabname" must match the server exactly.
        /// </summary>
        public virtual bool SaveFormBaseDataInputUIControl(System.String Tabname, System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BasicDataService", __GetActiveInterfaceName(), "SaveFormBaseDataInputUIControl");
            __Message.WriteAnsiString("Tabname", Tabname);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }
    }

    /// <summary>
    /// Static factory that returns the proxy typed as IBasicDataService, so call sites depend only
    /// on the interface.
    /// </summary>
    public class CoBasicDataService
    {
        public static ContractMgrService.ROService.SystemTools.IBasicDataService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new ContractMgrService.ROService.SystemTools.BasicDataService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Uses the base Proxy constructor that takes a remote service; the overriding
        /// interface-name variants are not exposed here.
        /// </summary>
        public static ContractMgrService.ROService.SystemTools.IBasicDataService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new ContractMgrService.ROService.SystemTools.BasicDataService_Proxy(aRemoteService);
        }
    }
}

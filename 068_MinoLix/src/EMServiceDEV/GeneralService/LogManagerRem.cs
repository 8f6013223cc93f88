/*
 * Client-side proxy for a remote log service that searches, describes and deletes log entries.
 * Each method starts a request on the shared __Message addressed to the service name "LogManager",
 * writes its inputs by name, finalizes the message and dispatches it over the client channel. It
 * then reads Result and any out strings back from the same message and clears it. The search and
 * schema calls return their data as an XML string in outXml, while the delete calls return only
 * the Result flag and ErrMsg. CoLogManagerRem wraps two of the proxy constructors so callers
 * receive the ILogManagerRem interface.
 */
using RemObjects.SDK;

namespace EMServiceDEV.GeneralService
{
  #region Interface

  /// <summary>
  /// Implements remote interface for Proxy/Dispatcher
  /// </summary>
  public partial interface ILogManagerRem
  {
    /// <summary>
    /// searchType and searchWay are passed through as plain strings, and the server decides which
    /// values it accepts.
    /// </summary>
    [RemoteMethod]
    bool GetLogByCategory(string searchType, string searchWay, out string outXml, out string ErrMsg);

    /// <summary>
    /// The period is sent as two DateTime values, and the server decides how the end date is
    /// treated.
    /// </summary>
    [RemoteMethod]
    bool GetLogByPeriod(string searchType, System.DateTime startDate, System.DateTime endDate, out string outXml, out string ErrMsg);

    [RemoteMethod]
    bool GetLogSchema(string searchType, out string outXml, out string ErrMsg);

    /// <summary>
    /// Removes one entry identified by ID, and the only reply data is the Result flag and ErrMsg.
    /// </summary>
    [RemoteMethod]
    bool DeleteSingleLog(string deleteType, string ID, out string ErrMsg);

    /// <summary>
    /// deleteCondition is sent as an ANSI string, and its meaning is left to the server.
    /// </summary>
    [RemoteMethod]
    bool DeleteSearchLog(string deleteType, string deleteCondition, out string ErrMsg);

    [RemoteMethod]
    bool DeleteLogByPeriod(string deleteType, System.DateTime startDate, System.DateTime endDate, out string ErrMsg);
  }
  #endregion Interface

  #region Proxy

  public class LogManagerRem_Proxy : Proxy, ILogManagerRem, IROService
  {
    public LogManagerRem_Proxy(IMessage aMessage, IClientChannel aClientChannel)
      : base(aMessage, aClientChannel)
    {
    }

    public LogManagerRem_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    public LogManagerRem_Proxy(IRemoteService aRemoteService)
      : base(aRemoteService)
    {
    }

    public LogManagerRem_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
      : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    protected override string __GetInterfaceName()
    {
      // This name differs from the service name "LogManager" that each request below is addressed
      // to.
      return "LogManagerRem";
    }

    public virtual bool GetLogByCategory(string searchType, string searchWay, out string outXml, out string ErrMsg)
    {
      // The writes fall between InitializeRequestMessage and FinalizeMessage, and the reads follow
      // Dispatch, which leaves the server's reply in __Message.
      __Message.InitializeRequestMessage(__ClientChannel, "LogManager", __GetActiveInterfaceName(), "GetLogByCategory");
      __Message.WriteAnsiString("searchType", searchType);
      __Message.WriteAnsiString("searchWay", searchWay);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Result is read first, then the out parameters by name.
      bool result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      // Clear empties the shared message so the next call on this proxy starts fresh.
      __Message.Clear();
      return result;
    }

    public virtual bool GetLogByPeriod(string searchType, System.DateTime startDate, System.DateTime endDate, out string outXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "LogManager", __GetActiveInterfaceName(), "GetLogByPeriod");
      __Message.WriteAnsiString("searchType", searchType);
      // Dates are written with WriteDateTime rather than as formatted strings.
      __Message.WriteDateTime("startDate", startDate);
      __Message.WriteDateTime("endDate", endDate);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return result;
    }

    public virtual bool GetLogSchema(string searchType, out string outXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "LogManager", __GetActiveInterfaceName(), "GetLogSchema");
      __Message.WriteAnsiString("searchType", searchType);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return result;
    }

    public virtual bool DeleteSingleLog(string deleteType, string ID, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "LogManager", __GetActiveInterfaceName(), "DeleteSingleLog");
      __Message.WriteAnsiString("deleteType", deleteType);
      __Message.WriteAnsiString("ID", ID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      // Delete calls read no data back, only the Result flag and ErrMsg.
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return result;
    }

    public virtual bool DeleteSearchLog(string deleteType, string deleteCondition, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "LogManager", __GetActiveInterfaceName(), "DeleteSearchLog");
      __Message.WriteAnsiString("deleteType", deleteType);
      __Message.WriteAnsiString("deleteCondition", deleteCondition);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return result;
    }

    /// <summary>
    /// Sends deleteType with the two dates, as GetLogByPeriod does, and returns only Result and
    /// ErrMsg.
    /// </summary>
    public virtual bool DeleteLogByPeriod(string deleteType, System.DateTime startDate, System.DateTime endDate, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "LogManager", __GetActiveInterfaceName(), "DeleteLogByPeriod");
      __Message.WriteAnsiString("deleteType", deleteType);
      __Message.WriteDateTime("startDate", startDate);
      __Message.WriteDateTime("endDate", endDate);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return result;
    }
  }

  public class CoLogManagerRem
  {
    /// <summary>
    /// The factory overloads return the interface so callers need not depend on
    /// LogManagerRem_Proxy.
    /// </summary>
    public static ILogManagerRem Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new LogManagerRem_Proxy(aMessage, aClientChannel);
    }

    public static ILogManagerRem Create(IRemoteService aRemoteService)
    {
      return new LogManagerRem_Proxy(aRemoteService);
    }
  }
  #endregion Proxy
}

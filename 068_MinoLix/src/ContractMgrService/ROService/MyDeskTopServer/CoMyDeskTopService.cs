using ContractMgrService.ROService.WorkFlowServer;
using EMSite.Model.AppSettings;
using MinoLix.DataBaseClient;
using MinoLix.EntityClass;
using MinoLix.EnumCenter;
using MinoLix.Sql;
using MinoLix.WebBase;
using EnitityClassCoop;
using EnitityClassCoop.Yenisei.Login;
using MinoLix.Util.DS;
using MinoLix.Util.Conv;
using NLog;
using Aspose.Words;
using System.Web;
using ContractMgrService.ROService.ContractServer;


namespace ContractMgrService.ROService.MyDeskTopServer
{
    #region/**********************类工厂**********************/
    /// <summary>
    /// Factory that hides the proxy type: callers get an IMyDeskTopService bound to either a
    /// message and channel pair or a remote service.
    /// </summary>
    public class CoMyDeskTopService
    {
        public static IMyDeskTopService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new MyDeskTopService_Proxy(aMessage, aClientChannel);
        }
        public static IMyDeskTopService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new MyDeskTopService_Proxy(aRemoteService);
        }
    }
    #endregion
}

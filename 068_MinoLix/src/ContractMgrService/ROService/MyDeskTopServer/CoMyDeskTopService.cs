/*
 * Static factory that hands out the desk-top service as its interface, building a
 * MyDeskTopService_Proxy from either a message plus a client channel or an existing remote service
 * object.
 */
using MinoLix.DataBaseClient;
using MinoLix.EntityClass;
using MinoLix.Util.DS;
using NLog;
using Aspose.Words;
using System.Web;


namespace ContractMgrService.ROService.MyDeskTopServer
{
    #region/**********************类工厂**********************/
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

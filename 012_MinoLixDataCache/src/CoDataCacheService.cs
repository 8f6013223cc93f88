/*
 * Builds a DataCacheService_Proxy and returns it as IDataCacheService, from a message and client
 * channel or from a remote service.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace MinoLix.DataCache
{
	public class CoDataCacheService 
	{

		public static IDataCacheService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			 return new DataCacheService_Proxy(aMessage, aClientChannel);
		}
		
		public static IDataCacheService Create(IRemoteService aRemoteService)
		{
			 return new DataCacheService_Proxy(aRemoteService);
		}
	}
}

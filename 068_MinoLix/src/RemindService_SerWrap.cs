using RemObjects.SDK;
using MinoLix.BL.ROService.RemindServer;
using MinoLix.BL.ROService;
/// <summary>
/// 工作提醒
/// </summary>
public class RemindService_SerWrap : AccessROServer
{
	public RemindService_SerWrap() : base()
	{
	}
	
	/// <summary>
	/// Each access builds a new proxy over the shared binary message and TCP channel, so every
	/// wrapper method creates its own proxy.
	/// </summary>
	private IRemindService Ser
	{
		get{return CoRemindService.Create(binMessageStand, ipTcpChannelStand);}
	}

	/// <summary>
	/// 获取提醒主界面数据
	/// </summary>
	/// <returns></returns>
	public bool GetRemindData(string userId, out string dataXml, out string errMsg)
	{
		// Results and error text are passed through unchanged; unlike the postal code wrapper,
		// these methods do not turn errMsg into exceptions.
		return Ser.GetRemindData(userId, out dataXml, out errMsg);
	}

	/// <summary>
	/// 获取综合管理提醒数据
	/// </summary>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetEMSynthesisRemind(out string dataXml,out string errMsg)
	{
	    return Ser.GetEMSynthesisRemind(out dataXml,out errMsg);
	}
	/// <summary>
	/// 根据条件获取综合办公数据
	/// </summary>
	/// <returns></returns>
	public bool GetRemindRegisterData(string userId, out string dataXml, out string errMsg)
	{
		return Ser.GetRemindRegisterData(userId, out dataXml, out errMsg);
	}
	
	/// <summary>
	/// 获取提醒登记详细数据
	/// </summary>
	/// <param name="code"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetRemindInfo(string code, out string dataXml, out string errMsg)
	{
		return Ser.GetRemindInfo(code, out dataXml, out errMsg);
	}
	
	/// <summary>
	/// 删除提醒信息
	/// </summary>
	/// <param name="code"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool DelRemindInfo(string code, out string errMsg)
	{
		return Ser.DelRemindInfo(code, out errMsg);
	}
	
	/// <summary>
	/// 获取工作提醒信息
	/// </summary>
	/// <param name="userId"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetWorkRemind(string userId, out string dataXml, out string errMsg)
	{
		return Ser.GetWorkRemind(userId, out dataXml, out errMsg);
	}
	
	/// <summary>
	/// 获取提醒登记信息（在消息列表正文中显示-替代原方法）
	/// </summary>
	/// <param name="userId"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetNotifyRemind(string userId, out string dataXml, out string errMsg)
	{
		return Ser.GetNotifyRemind(userId, out dataXml, out errMsg);
	}

	/// <summary>
	/// 分页获取工作提醒数据
	/// </summary>
	/// <param name="userId"></param>
	/// <param name="iReader"></param>
	/// <param name="currentPage"></param>
	/// <param name="pageCount"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string dataXml, out string errMsg)
	{
		// pageCount is reported by the service for this query, and currentPage is passed as given
		// with no range check.
		return Ser.GetRemindInfoByPageIndex(userId, iReader, currentPage, out pageCount, out dataXml, out errMsg);
	}
}

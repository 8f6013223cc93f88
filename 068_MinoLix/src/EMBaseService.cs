/*
 * A WCF service that exposes module metadata from an application-wide cache, search GUID creation,
 * column schemas of a module's view, and paged grid data. Every cache-based method goes through
 * getClientDataCache, which wraps HttpContext.Current.Application and loads everything when
 * SysModuleList is still null. The two private build methods turn cache entities into transfer
 * objects by copying same-named properties through reflection. The CreateGUID overloads funnel
 * into the six-argument version. The grid methods wrap EMPopedomSearchDataByGUID results in
 * EMGridPageData.
 */
using MinoLix.EMData;
using MinoLix.EMPopedomQuery;
using Mirono.DEO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using NLog;
using EMDataCache;
using MinoLix.ZalvoTra;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.CreateSearchDataXml;
using System.Reflection;
using MinoLix.LoginLogic;
using MinoLix.Util.Str;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Allowed leaves it to the host configuration whether ASP.NET compatibility is on.
/// getClientDataCache below reads HttpContext.Current, which needs it.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class EMBaseService : IEMBaseService
{
	/// <summary>
	/// 转换到模块摘要对象
	/// </summary>
	/// <param name="sysModInfo"></param>
	/// <returns></returns>
	private EMSysModuleSummary buildSysModSummary(SysModuleList sysModInfo)
	{
		// A null entity gives a null summary, so the list-building callers can end up with null
		// entries.
		if (sysModInfo == null)
			return null;

		var summary = new EMSysModuleSummary();
		// Properties are matched only by name, with no type check. Summary properties without a
		// same-named source property keep their defaults, and a type mismatch would make SetValue
		// throw.
		var summaryProps = summary.GetType().GetProperties();
		var sysInfoProps = sysModInfo.GetType().GetProperties();
		foreach (var prop in summaryProps)
		{
			// Only the first property with that name is used.
			var matchedProps = sysInfoProps.Where(p => p.Name == prop.Name).ToList();
			if (matchedProps.Count > 0)
				prop.SetValue(summary, matchedProps[0].GetValue(sysModInfo, null), null);
		}

		return summary;
	}
	/// <summary>
	/// 以UTF8字节传入查询条件生成查询GUID
	/// </summary>
	/// <param name="language"></param>
	/// <param name="findCondition"></param>
	/// <param name="orderByFieldList"></param>
	/// <param name="oldGuid"></param>
	/// <param name="linkFunCode"></param>
	/// <returns></returns>
	public string CreateGUIDWithBigXml(string language, byte[] findCondition, string orderByFieldList, string oldGuid, int linkFunCode)
	{
		// Lets large conditions arrive as bytes. They are decoded as UTF-8 and then handled like
		// the string overload.
		string findconXml = System.Text.Encoding.UTF8.GetString(findCondition);
		return this.CreateGUID(language, findconXml, orderByFieldList, oldGuid, linkFunCode);
	}
	/// <summary>
	/// 生成查询GUID
	/// </summary>
	/// <param name="language"></param>
	/// <param name="findCondition"></param>
	/// <param name="orderByFieldList"></param>
	/// <param name="oldGuid"></param>
	/// <param name="linkFunCode"></param>
	/// <returns></returns>
	public string CreateGUID(string language, string findCondition,
		string orderByFieldList, string oldGuid, int linkFunCode)
	{
		// A readRowNum of -1 leaves the search's default row count, because the full overload only
		// applies values above zero.
		return this.CreateGUID(language, findCondition, orderByFieldList, oldGuid, linkFunCode, -1);
	}
	/// <summary>
	/// 生成查询GUID
	/// </summary>
	/// <param name="language"></param>
	/// <param name="findCondition"></param>
	/// <param name="orderByFieldList"></param>
	/// <param name="oldGuid"></param>
	/// <param name="linkFunCode"></param>
	/// <param name="readRowNum"></param>
	/// <returns></returns>
	public string CreateGUID(string language, string findCondition,
		string orderByFieldList, string oldGuid, int linkFunCode, int readRowNum)
	{
		// A language that EMIsNullOrEmpty reports as empty falls back to "Chinese".
		language = language.EMIsNullOrEmpty() ? "Chinese" : language;
		//Cache
		EMClientDataCache cache = getClientDataCache();

		EMGetSearchDataXml gsd = new EMGetSearchDataXml();
		gsd.OrderByFieldXml = orderByFieldList;
		// A value of 0 or below keeps EMGetSearchDataXml's own ReadDataRow.
		if (readRowNum > 0)
		{
			gsd.ReadDataRow = readRowNum;
		}

		string guid = gsd.GetSearchXmlGuid(cache, "", language, oldGuid, linkFunCode, findCondition);
		return guid;
	}
	/// <summary>
	/// 获取从表系统模块主要参数
	/// </summary>
	/// <param name="masterModuleGNID"></param>
	/// <returns></returns>
	public List<EMSysModuleSummary> GetDetailSysModSummary(int masterModuleGNID)
	{
		EMClientDataCache cache = getClientDataCache();
		// Each detail table of the master module is resolved through GetSysModSummary. A detail
		// GNID with no module entry therefore adds null to the list.
		EMSysModuleDetailConfig[] configItems = cache.EMSysModuleDetailConfig.FindAll("MasterTableGNID", masterModuleGNID);
		List<EMSysModuleSummary> detailModInfoList = new List<EMSysModuleSummary>();
		foreach (EMSysModuleDetailConfig c in configItems)
		{
			EMSysModuleSummary summary = this.GetSysModSummary(c.DetailTableGNID);
			detailModInfoList.Add(summary);
		}
		return detailModInfoList;
	}
	/// <summary>
	/// 获取模块主要参数
	/// </summary>
	/// <param name="moduleGNID"></param>
	/// <returns></returns>
	public EMSysModuleSummary GetSysModSummary(int moduleGNID)
	{
		//Cache
		EMClientDataCache cache = getClientDataCache();
		// FindFirst returns null when no module has this FunctionID, and buildSysModSummary then
		// returns null.
		SysModuleList info = cache.SysModuleList.FindFirst("FunctionID", moduleGNID);
		return this.buildSysModSummary(info);
	}
	/// <summary>
	/// 查询所有模块信息
	/// </summary>
	/// <param name="propName"></param>
	/// <param name="propValue"></param>
	/// <returns></returns>
	public List<EMSysModuleSummary> FindSysModList(string propName, object propValue)
	{
		// A null or empty name becomes a null array, which makes the next method return every
		// module. A null value becomes a null values array.
		return this.FindSysModListByProps(propName == null || propName == "" ? null : new string[] { propName },
			propValue == null ? null : new object[] { propValue });
	}
	/// <summary>
	/// 根据属性多重查询所有模块信息
	/// </summary>
	/// <param name="propNames"></param>
	/// <param name="propValues"></param>
	/// <returns></returns>
	public List<EMSysModuleSummary> FindSysModListByProps(string[] propNames, object[] propValues)
	{
		List<EMSysModuleSummary> detailList = new List<EMSysModuleSummary>();

		EMClientDataCache cache = getClientDataCache();
		// When no names are given, propValues is ignored and all cached modules are returned.
		var infoItems = propNames == null ? cache.SysModuleList.Items :
			cache.SysModuleList.SelectEntitySet(propNames, propValues).Items;
		foreach (DataEntity entity in infoItems)
		{
			// An entity that is not a SysModuleList becomes null here and adds a null summary.
			SysModuleList info = entity as SysModuleList;

			EMSysModuleSummary detail = this.buildSysModSummary(info);
			detailList.Add(detail);
		}
		return detailList;
	}
	//获取数据缓存的公用方法
	private static EMClientDataCache getClientDataCache()
	{
		// A new wrapper is made on each call, but it is pointed at the application state. LoadAll
		// runs only while SysModuleList is null.
		EMClientDataCache cache = new EMClientDataCache();
        cache.DataCacheContainer = HttpContext.Current.Application;
		if (cache.SysModuleList == null)
			cache.LoadAll();

		return cache;
	}

	/// <summary>获取指定数据源的字段名与字段类型
	/// 
	/// </summary>
	/// <param name="gnid">功能ID</param>
	/// <param name="dataSourceType">0视图1表</param>
	/// <param name="isOutTextFields">是否包括文本类型字段</param>
	/// <returns>第一项为字段名，第二项为字段VS.net类型</returns>
	public Dictionary<string, string> GetFieldNameTypeDict(int gnid, int dataSourceType, bool isOutTextFields)
	{
		// An unknown gnid returns this empty dictionary.
		Dictionary<string, string> rt = new Dictionary<string, string>();
		string dataViewName = string.Empty;
		EMSysModuleSummary modInfo = this.GetSysModSummary(gnid);
		if (modInfo == null)
		{
			return rt;
		}
		if (dataSourceType > 0)
		{
			dataViewName = modInfo.DataViewName;
		}
		else
		{
			dataViewName = modInfo.DataViewName;
		}

		DAOBase daoBase = new DAOBase();
		// The condition 1<>1 matches no rows, so only the column schema comes back.
		string szSql = SqlUtil.GetSelSql("*", dataViewName, "1<>1");
		daoBase.ParamList.Clear();
		DataSet ds = daoBase.DaoService.GetDBDataSetWithSchema(szSql, null, System.Data.SchemaType.Source);
		if (ds != null && ds.Tables.Count > 0)
		{
			foreach (DataColumn item in ds.Tables[0].Columns)
			{
				// A column is kept if text fields are wanted, if it is not a string, or if it is a
				// string with a bounded MaxLength. Example: with isOutTextFields false, a string
				// column of length 50 is kept and one with MaxLength int.MaxValue is dropped.
				if (isOutTextFields==true || item.DataType != typeof(string) || item.MaxLength != int.MaxValue)
				{
					// The value is the short CLR type name, for example "Int32" or "String".
					rt.Add(item.ColumnName, item.DataType.Name);
				}
			}
		}
		return rt;
	}
	#region 表单页面视图查询配置项
	/// <summary>
	/// 根据功能编号查找查询配置项
	/// </summary>
	public List<SysBaseViewFindConfigSL> GetSysBaseViewFindConfig(int gnid)
	{
		//Cache
		EMClientDataCache cache = getClientDataCache();
        var entitySet = cache.SysBaseViewFindConfig.SelectEntitySet("GNID", gnid);
        var items = entitySet.Items;
		// Returns an empty list rather than null when the function has no find configuration.
		if (items == null || items.Count == 0)
			return new List<SysBaseViewFindConfigSL>();
		// An item that is not a SysBaseViewFindConfig is mapped to null.
		return items.Select(item=>buildSysBaseViewFindConfigSL(item as SysBaseViewFindConfig)).ToList();
	}
	/// <summary>
	/// 转换到传递类对象
	/// </summary>
	/// <param name="entityItem"></param>
	/// <returns></returns>
	private SysBaseViewFindConfigSL buildSysBaseViewFindConfigSL(SysBaseViewFindConfig entityItem)
	{
		if (entityItem == null)
			return null;

		SysBaseViewFindConfigSL sl = new SysBaseViewFindConfigSL();
		var slProps = sl.GetType().GetProperties();
		var entityProps = entityItem.GetType().GetProperties();
		foreach (var slprop in slProps)
		{
			// Copies by name, in the same way as buildSysModSummary; the first same-named entity
			// property wins.
			var matchedProps1 = entityProps.Where(p => p.Name == slprop.Name).ToList();
			if (matchedProps1.Count > 0)
				slprop.SetValue(sl, matchedProps1[0].GetValue(entityItem, null), null);
		}

		return sl;
	}
	#endregion 表单页面视图查询配置项
	#region 客户端动态制作GRID表格数据
	/// <summary>
	/// 回传所指定要显示的这一页数据
	/// </summary>
	/// <param name="strGUID">客户身份标识</param>		
	/// <param name="iCurrentPage">当前页码</param>		
	/// <returns>当前页、数据xml、总页数及错误信息</returns>
	public EMGridPageData GetGridData(string strGUID, int iCurrentPage)
	{
		// On failure only ErrMsg is filled, so CurrentPage, DataXml and TotalPage stay at their
		// defaults.
		EMGridPageData ret = new EMGridPageData();
		EMPopedomSearchDataByGUID popSearch = new EMPopedomSearchDataByGUID();
		int iPageCount;
		string strDataXml, strPkXml, strErrMsg;
		// The primary-key XML is fetched but not returned to the client.
		if (popSearch.GetGridDataByGUID(strGUID, iCurrentPage, out iPageCount, out strPkXml, out strDataXml, out strErrMsg))
		{
			ret.CurrentPage = iCurrentPage;
			ret.DataXml = strDataXml;
			ret.TotalPage = iPageCount;
			ret.ErrMsg = strErrMsg;
		}
		else
		{
			ret.ErrMsg = strErrMsg;
		}
		return ret;
	}
	/// <summary>
	/// 回传用于客户端创建只显示一页GRID数据
	/// </summary>
	/// <param name="strGUID">客户身份标识</param>		
	/// <param name="iCurrentPage">当前页码</param>		
	/// <returns>当前页、数据xml、总页数及错误信息</returns>
	public EMGridPageData GetOnePageGridData(string strGUID, int iCurrentPage)
	{
		EMGridPageData ret = new EMGridPageData();
		EMPopedomSearchDataByGUID popSearch = new EMPopedomSearchDataByGUID();
		string dataXml, strErrMsg;
		int pageCount;
		// This call takes the data XML before the page count, the opposite order to
		// GetGridDataByGUID.
		if (popSearch.GetOnePageGridDataByGUID(strGUID, iCurrentPage
			, out dataXml, out pageCount, out strErrMsg))
		{
			ret.CurrentPage = iCurrentPage;
			ret.DataXml = dataXml;
			ret.TotalPage = pageCount;
			ret.ErrMsg = strErrMsg;
		}
		else
		{
			ret.ErrMsg = strErrMsg;
		}
		return ret;
	}
	#endregion 客户端动态制作BusinessServiceGrid表格数据
}

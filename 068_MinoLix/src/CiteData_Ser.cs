using EMGlobalCoreLib;
using MinoLix.BL.ROService.CiteDataServer;
using MinoLix.CodingRule.Interface;
using MinoLix.ZalvoTra;
using MinoLix.EMGridPager;
using MinoLix.EMPopedomQuery.PageData;
using MinoLix.EMPopedomQueryBuilder;
using MinoLix.EMPopedomQueryBuilder.RowGridField;
using MinoLix.EMPopedomQueryBuilder.Util;
using MinoLix.EMServices;
using MinoLix.LoginLogic;
using MinoLix.LoginLogic.Customer;
using MinoLix.LoginLogic.RowCalculator;
using MinoLix.PopedomQueryLib;
using MinoLix.PopedomQueryLib.Datas;
using MinoLix.PopedomQueryLib.PopedomQueryModels.CitingInterface;
using MinoLix.PopedomQueryLib.SearchData;
using MinoLix.PopedomQueryLib.SearchStringParser;
using MinoLix.SO;
using MinoLix.Util.Xml;
using Yenisei.EPSvcClient;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.ServiceModel.Activation;
using MinoLix.BaseBusiness.IMidAccessObject;
using MinoLix.BaseBusiness.WorkFlow;
using Yenisei.Popedom.PopedomQueryBuilder.TreeData;
using Yenisei.GlobalCore;
using MinoLix.Util.Message;
using MinoLix.DataDictionaryTran;
using Yenisei.ServiceModel;
using MinoLix.SequenceEntityClass;
using EMGlobalCoreLib.fastJSON;
using EMGlobalCoreLib.LanguageCore;
using System.Web.Security;
using System.Web;
using MinoLix.BaseBusiness.SequenceCodingFunction;
using MinoLix.Workflow.Model;
using MinoLix.WorkflowProcess.Model;
using Yenisei.EPSvcClientService;
using MinoLix.BL.Services;
using MinoLix.Util.Language;
using System.Data.SqlClient;
using EMGridRow;
using EMGridPager.RowCellValue;
using EMGridPager.RowCellValue.Font;
using EMGridPager.RowCellValue.Background;
using MinoLix.EMAutoCodeFactory;

/// <summary>
/// CiteDataService 的摘要说明
/// </summary>
public class CiteData_Ser : AccessROServer
{
	public CiteData_Ser()
	{

	}
	/// <summary>
	/// Resolved on each access, so every call below asks the base class for the service again.
	/// </summary>
	private ICiteDataService citeSer { get { return this.CiteDataService(); } }
	/// <summary>单条数据引用接口
	/// 
	/// </summary>
	/// <param name="citeSourceFunId"></param>
	/// <param name="initiateFunId"></param>
	/// <param name="initiateFieldName"></param>
	/// <param name="keyValueXml"></param>
	/// <param name="extFieldList"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetSingleCiteData(int citeSourceFunId, int initiateFunId,
		string initiateFieldName, string keyValueXml, string extFieldList,
		out string dataXml, out string errMsg)
	{
		// The backend takes the field name before the initiating function ID, the reverse of this
		// method's own parameters.
		return this.citeSer.GetSingleCiteData(citeSourceFunId, initiateFieldName, initiateFunId,
			keyValueXml, extFieldList, out dataXml, out errMsg);
	}
	/// <summary>
	/// 批量选择引用
	/// </summary>
	/// <param name="citeSourceFunId"></param>
	/// <param name="initiateField"></param>
	/// <param name="initiateFunId"></param>
	/// <param name="keyValueXml"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetMoreCiteData(int citeSourceFunId, string initiateField, int initiateFunId,
		string keyValueXml, out string dataXml, out string errMsg)
	{
		return this.citeSer.GetMoreCiteData(citeSourceFunId, initiateField, initiateFunId,
			keyValueXml, out dataXml, out errMsg);
	}
	/// <summary>
	/// 取得所有部门数据
	/// </summary>
	/// <param name="isOpen"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetDeptData(bool isOpen, out string dataXml, out string errMsg)
	{
		return this.citeSer.GetDeptData(isOpen, out dataXml, out errMsg);
	}
	/// <summary>
	/// 取得所有职位数据
	/// </summary>
	/// <param name="isOpen"></param>
	/// <param name="dataXml"></param>
	/// <param name="errMsg"></param>
	/// <returns></returns>
	public bool GetPositionData(bool isOpen, out string dataXml, out string errMsg)
	{
		return this.citeSer.GetPositionData(isOpen, out dataXml, out errMsg);
	}
}

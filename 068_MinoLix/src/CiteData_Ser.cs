using MinoLix.BL.ROService.CiteDataServer;
using MinoLix.ZalvoTra;
using MinoLix.LoginLogic;
using MinoLix.Util.Xml;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.ServiceModel.Activation;
using System.Web.Security;
using System.Web;
using System.Data.SqlClient;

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

/*
 * Builds the search settings for a report page and saves them under a new GUID that later data
 * loading can look up by key. GetSearchGUID gathers the user's department and scope values. On
 * login they come from the first department row; otherwise they come from the XML text of the same
 * data set, and that path also sets UserID, AppID, Language, GridMode and the session id. It then
 * loads the module entry for FunCode and calls SaveSearch, which fills one XML document in a fixed
 * order: load settings, user scope, conditions, ordering. FindCondition, OrderByFieldList, FunCode
 * and LoadStyle are read during that call, so set them first.
 */
using System;
using System.Data;
using System.Xml;
using MinoLix.EMData;
using MinoLix.EMFastReportDataLib.DAL;
using MinoLix.Util.Xml;
using Mirono.DEO.Typed;

public class EMSessionCreatorFastReport
{
	#region 构造函数
	/// <summary>
	/// 初始化EMSession
	/// </summary>
	public EMSessionCreatorFastReport()
	{
		// UserID starts as "Admin". GetDeptInfo receives this value unless the caller sets UserID
		// before GetSearchGUID, and SaveSearch writes this field into the scope node.
		userID = "Admin";
	}
	#endregion

	#region 属性声明
	/// <summary>
	/// 打开的页面状态
	/// </summary>
	public string OpenPageMode;
	private string findCondition;
	/// <summary>
	/// 查询条件
	/// </summary>
	public string FindCondition
	{
		get { return findCondition; }
		set { findCondition = value; }
	}
	private string orderByFieldList;
	/// <summary>
	/// 排序条件字段
	/// </summary>
	public string OrderByFieldList
	{
		get { return orderByFieldList; }
		set { orderByFieldList = value; }
	}
	private string _searchFieldList;
	/// <summary>
	/// 检索条件字段
	/// </summary>
	public string SearchFieldList
	{
		get { return _searchFieldList; }
		set { _searchFieldList = value; }
	}
	private string oldGuid;
	/// <summary>
	/// 原GUID
	/// </summary>
	public string OldGUID
	{
		get { return oldGuid; }
		set { oldGuid = value; }
	}
	private int _FunCode;
	/// <summary>
	/// 功能编码
	/// </summary>
	public int FunCode
	{
		get { return _FunCode; }
		set { _FunCode = value; }
	}

	/// <summary>
	/// Backing field that SaveSearch reads directly. Inside GetSearchGUID a local of the same name
	/// hides it, so there the field is reached only through UserID.
	/// </summary>
	private string userID;
	/// <summary>
	/// 用户编码
	/// </summary>
	public string UserID
	{
		get { return userID; }
		set { userID = value; }
	}

	private string _GridMode;
	/// <summary>
	/// 显示模式
	/// </summary>
	public string GridMode
	{
		get { return _GridMode; }
		set { _GridMode = value; }
	}

	private string sessionID;
	/// <summary>
	/// sessionID
	/// </summary>
	public string SessionID
	{
		get { return sessionID; }
		set { sessionID = value; }
	}

	private string _language;
	/// <summary>
	/// 语言版本
	/// </summary>
	public string Language
	{
		get { return _language; }
		set { _language = value; }
	}

	private string _AppID;
	/// <summary>
	/// AppID
	/// </summary>
	public string AppID
	{
		get { return _AppID; }
		set { _AppID = value; }
	}

	private string loadStyle;

	public string LoadStyle
	{
		get { return loadStyle; }
		set { loadStyle = value; }
	}


	/// <summary>
	/// Module entry matched on FunCode and set by GetSearchGUID. When it is null, the view and key
	/// names are written empty and no default ordering is added.
	/// </summary>
	private SysModuleList _moduleList;

	public SysModuleList ModuleList
	{
		get { return _moduleList; }
		set { _moduleList = value; }
	}

	private int _ReadDataRow;

	public int ReadDataRow
	{
		get { return _ReadDataRow; }
		set { _ReadDataRow = value; }
	}
	#endregion

	#region 共有方法
	/// <summary>
	/// 生成查询参数并保存,用于获取数据
	/// </summary>
	/// <param name="oMode">执行模式:Login 或 OpenNewWin</param>
	/// <returns>GUID:全局唯一键 -> 表示参数在服务器中保存是一个键</returns>
	public string GetSearchGUID(ExecMode oMode)
	{
		// Every value starts empty. The login branch leaves popedomLevel empty, while the other
		// branch fills it from getPopedomLevel, which gives "A".
		string userID = "";
		string deptCode = "";
		string upDeptCode = "";
		string upUserCode = "";
		string popedomLevel = "";
		string strPostCode = "";
		string strAManageDeptCode = "";//行政部门管理
		XmlDocument oDoc = new XmlDocument();
		EMSessionDAL emSessionDataDAL = new EMSessionDAL();
		// The department data is fetched for the current UserID before the branch. UserID must
		// therefore be right on entry even for the non-login path, which replaces it afterwards.
		DataSet deptDs = emSessionDataDAL.GetDeptInfo(UserID);

		if (oMode == ExecMode.Login)
		{
			// Login needs at least one row in the first table, since Rows[0] throws otherwise. The
			// managing-centre code is read only when that column exists; otherwise it stays empty.
			DataRow deptRow = deptDs.Tables[0].Rows[0];
			deptCode = deptRow["部门编号"].ToString();
			upDeptCode = deptRow["上级部门编号"].ToString();
			upUserCode = deptRow["上级员工编号"].ToString();
			if (deptDs.Tables[0].Columns.Contains("所属中心编号"))
			{
				strAManageDeptCode = deptRow["所属中心编号"].ToString();
			}
			AppID = _AppID;
			Language = _language;

			// GetCurrentUserPost returns an empty string, so the post code is empty on login.
			strPostCode = GetCurrentUserPost();
		}
		else
		{
			// Every mode other than Login, Normal included, takes this path. The data set becomes
			// its XML text and values are read by element name: for example, CurrentUser becomes
			// UserID and SessionID fills sessionID. An empty XML text raises the exception below.
			string strProperty = deptDs.GetXml();
			if (!string.IsNullOrEmpty(strProperty))
			{
				oDoc = XmlOperator.Load(strProperty);

				userID = XmlOperator.GetInnerText(oDoc, "CurrentUser");
				deptCode = XmlOperator.GetInnerText(oDoc, "DeptCode");

				upDeptCode = XmlOperator.GetInnerText(oDoc, "UpDeptCode");
				upUserCode = XmlOperator.GetInnerText(oDoc, "UpUserCode");
				AppID = XmlOperator.GetInnerText(oDoc, "AppID");
				
				UserID = userID;
				sessionID = XmlOperator.GetInnerText(oDoc, "SessionID");

				popedomLevel = getPopedomLevel();
				strPostCode = XmlOperator.GetInnerText(oDoc, "PositionID");
				
				Language = XmlOperator.GetInnerText(oDoc, "Language");
				GridMode = XmlOperator.GetInnerText(oDoc, "GridMode");
				strAManageDeptCode = XmlOperator.GetInnerText(oDoc, "UserManagerialdepartID");
			}
			else
			{
				throw new Exception("出错");
			}
		}
		// Runs after both branches, so the lookup uses the final FunCode. SaveSearch reads the
		// result through AddModuleData and AddOrderXmlData.
		_moduleList = new EntitySet<SysModuleList>(emSessionDataDAL.GetSysModuleListData(FunCode)).FindFirst("FunctionID", FunCode);
		return SaveSearch(popedomLevel, deptCode, upDeptCode, upUserCode, strPostCode, strAManageDeptCode);
	}

	/// <summary>
	/// Builds the search settings of the user values given and of the properties set, and saves them under a
	/// new GUID, which it returns.
	/// </summary>
	protected string SaveSearch(string popedomLevel, string deptCode, string upDeptCode, string upUserCode, string strPostCode, string strAManageDeptCode)
	{
		//构造XML
		XmlDocument oDocTemp = new XmlDocument();
		// AddConditionData later appends to DocumentElement, so the root element must already
		// exist when it runs. This keeps the four Add steps in this order.
		XmlOperator.CreateUtf8XmlDeclaration(oDocTemp);
		//添加模块数据
		AddModuleData(oDocTemp);

		// Passes the userID field: "Admin", the caller's value, or the value read on the non-login
		// path.
		AddPopedomData(oDocTemp, popedomLevel, deptCode, this.userID, upDeptCode, upUserCode, strPostCode, strAManageDeptCode);
		AddConditionData(oDocTemp);
		AddOrderXmlData(oDocTemp);
		//Session编码
		string guidStr = Guid.NewGuid().ToString();
		//进行分布式的Session处理
		SaveSearchCondition(guidStr, oDocTemp.InnerXml);
		// The GUID is returned only after storage finishes; if SaveSearchCondition throws, no GUID
		// reaches the caller.
		return guidStr;
	}

	/// <summary>
	/// Stores the search settings under their GUID through the data access of this library.
	/// </summary>
	protected virtual void SaveSearchCondition(string guid, string searchXml)
	{
		// Virtual, so a derived class can store the settings elsewhere. A new data access object
		// is created on each call.
		new EMSessionDAL().SaveSearchCondition(guid, searchXml);
	}

	private void AddModuleData(XmlDocument oDoc)
	{
		string metadataid = "*";
		// The reader count comes from getReaderNum, which is fixed at 30. It goes into the
		// load-settings node together with metadata id "*" and the ModuleList names.
		int readerNum = getReaderNum();

		//先保存一个缺省的查询
		EMFRSessionXmlUtil.AddXMLLoadConditionNode(oDoc, FunCode.ToString(), readerNum.ToString(), ModuleList == null ? "" : ModuleList.DataViewName,
												ModuleList == null ? "" : ModuleList.KeyFieldName, metadataid, AppID, Language, LoadStyle, SessionID, _GridMode);
	}

	private void AddPopedomData(XmlDocument oDoc, string strPopedomLevel, string deptcode, string currentuserID, string Updeptcode, string upuserid, string strPostCode, string strAManageDeptCode)
	{
		EMFRSessionXmlUtil.AddXMLPopedomNode(oDoc, strPopedomLevel, deptcode, currentuserID, Updeptcode, upuserid, strPostCode, strAManageDeptCode);
	}

	private void AddConditionData(XmlDocument oDoc)
	{
		//查询条件处理
		XmlElement oFindConditionNode = oDoc.CreateElement("XmlConditionGroup");
		// The group element is appended even when there are no conditions, so the saved XML always
		// contains it.
		oDoc.DocumentElement.AppendChild(oFindConditionNode);
		if (!string.IsNullOrEmpty(FindCondition))
		{
			// Wrapping in <root> lets several condition fragments, which would otherwise be
			// sibling top-level elements, parse as one document.
			XmlDocument documentProperty = XmlOperator.Load("<root>" + FindCondition + "</root>");
			XmlNodeList XFieldNameNodeList = documentProperty.GetElementsByTagName("XFieldName");
			XmlNodeList XConditionValueNodeList = documentProperty.GetElementsByTagName("XConditionValue");
			XmlNodeList XLinkLogicNodeList = documentProperty.GetElementsByTagName("XLinkLogic");
			XmlNodeList XLeftParenthesisNodeList = documentProperty.GetElementsByTagName("XLeftParenthesis");
			XmlNodeList XRightParenthesisNodeList = documentProperty.GetElementsByTagName("XRightParenthesis");
			XmlNodeList XOperatorNodeList = documentProperty.GetElementsByTagName("XOperator");
			XmlNodeList XDataTypeNodeList = documentProperty.GetElementsByTagName("XDataType");//数据类型，前台需要转化数据
			// The tag lists are paired by index: entry i of each list forms condition i, so every
			// list needs at least as many entries as XFieldName. For example, two fragments that
			// each hold all the tags give two condition nodes.
			for (int i = 0; i < XFieldNameNodeList.Count; i++)
			{
				// isValue is used when XConditionType is absent or empty.
				string XConditionType = "isValue";
				// XConditionType is read from the same parent as this entry's XFieldName, so each
				// condition keeps its own type.
				XmlNode oConditionTypeNode = XFieldNameNodeList[i].ParentNode.SelectSingleNode("XConditionType");
				if (oConditionTypeNode != null && oConditionTypeNode.InnerText != "")
					XConditionType = oConditionTypeNode.InnerText;
				EMFRSessionXmlUtil.AddXMLConditionNode(oDoc, XFieldNameNodeList[i].InnerText, XOperatorNodeList[i].InnerText, XDataTypeNodeList[i].InnerText,
				                                       XConditionValueNodeList[i].InnerText, XLinkLogicNodeList[i].InnerText, XLeftParenthesisNodeList[i].InnerText,XConditionType,XRightParenthesisNodeList[i].InnerText);
			}
		}
		else
		{
			EMFRSessionXmlUtil.AddXMLConditionNode(oDoc, "1", "Equal", "int", "1", "and", "(", "isValue", ")");//没条件写1=1
		}
	}

	private void AddOrderXmlData(XmlDocument oDoc)
	{
		// Explicit ordering applies when OrderByFieldList has content other than the text "null".
		// XFieldName and XOrder are paired by index, like the condition tags.
		if ((!string.IsNullOrEmpty(OrderByFieldList)) && (OrderByFieldList != null) && OrderByFieldList != "null")
		{
			XmlDocument documentProperty = XmlOperator.Load(OrderByFieldList);
			XmlNodeList XFieldNameNodeList = XmlOperator.GetNodeList(documentProperty, "XFieldName");
			XmlNodeList XOrderNodeList = XmlOperator.GetNodeList(documentProperty, "XOrder");
			for (int i = 0; i < XFieldNameNodeList.Count; i++)
			{
				EMFRSessionXmlUtil.AddXMLOrderConditionNode(oDoc, XFieldNameNodeList[i].InnerText, XOrderNodeList[i].InnerText);
			}
		}
		else
		{
			// With no module entry, no order node is written. Otherwise the sort field is used,
			// descending only when OrderByMode is exactly "desc" ("DESC" gives asc). Without a
			// sort field, the key field is sorted ascending.
			if (ModuleList != null)
			{	
				if (string.IsNullOrEmpty(ModuleList.SortFieldName))
				{
					EMFRSessionXmlUtil.AddXMLOrderConditionNode(oDoc, ModuleList.KeyFieldName, "asc");
				}
				else
				{
					if (ModuleList.OrderByMode == "desc")
					{
						EMFRSessionXmlUtil.AddXMLOrderConditionNode(oDoc, ModuleList.SortFieldName, "desc");
					}
					else
					{
						EMFRSessionXmlUtil.AddXMLOrderConditionNode(oDoc, ModuleList.SortFieldName, "asc");
					}
				}
			}
		}
	}

	public enum ExecMode
	{
		Login,
		OpenNewWin,
		// the report design centre's (051) mode, numbered next
		Normal
	}
	#endregion

	#region 私有方法
	/// <summary>
	/// Fixed at 30 for every module.
	/// </summary>
	private int getReaderNum()
	{
		int readerNum = 30;
		return readerNum;
	}

	/// <summary>
	/// Returns the fixed level "A"; it is called only on the non-login path.
	/// </summary>
	protected string getPopedomLevel()
	{
		string popedomLevel = "A";
		return popedomLevel;
	}

	/// <summary>
	/// Always returns an empty string.
	/// </summary>
	private string GetCurrentUserPost()
	{
		return "";
	}

	#endregion
}

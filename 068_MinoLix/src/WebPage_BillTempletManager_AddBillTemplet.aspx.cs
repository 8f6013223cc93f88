/*
 * Builds the add/edit page for a bill template by generating HTML for the master template's
 * fields, adding one tab per detail table, and placing the detail data set in application state.
 * Page_Load drives every step on every request. CreatNewTable must run first because it fills
 * BaseDataTableConfigDs and ChildXml, which CreatChildControl and EditChildTable then read. With
 * type "add" the inputs start empty and empty detail tables are built from configuration. With any
 * other type, values come from the stored template row's XML columns. Each generated field input
 * carries name='contro' and a fieldName attribute naming the configured field.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using DevExpress.Web;
using EMDataCache;
using MinoLix.EMData;
using MinoLix.BeldeVex;
using MinoLix.Language;
using MinoLix.Util.Xml;
using Color = System.Drawing.Color;
using DataColumn = System.Data.DataColumn;
using DataRow = System.Data.DataRow;
using DataSet = System.Data.DataSet;
using DataTable = System.Data.DataTable;
using HtmlForm = System.Web.UI.HtmlControls.HtmlForm;
using HtmlGenericControl = System.Web.UI.HtmlControls.HtmlGenericControl;
using HtmlInputCheckBox = System.Web.UI.HtmlControls.HtmlInputCheckBox;
using HtmlInputHidden = System.Web.UI.HtmlControls.HtmlInputHidden;
using HtmlInputText = System.Web.UI.HtmlControls.HtmlInputText;
using HtmlTable = System.Web.UI.HtmlControls.HtmlTable;
using TableCell = System.Web.UI.WebControls.TableCell;
using XmlDocument = System.Xml.XmlDocument;

#endregion

public partial class WebPage_BillTempletManager_AddBillTemplet : EMSessionPage, IRequiresSessionState
{
	#region Define Variable

	/// <summary>
	/// Business-layer object created in each Page_Load; all database reads on this page go through
	/// it.
	/// </summary>
	private BillTempletBll bl;
	/// <summary>
	/// Function number; Page_Load overwrites it with the "Tables" parameter before any use.
	/// </summary>
	public string TableName = "104";
	/// <summary>
	/// "add" selects new-template mode; any other value is treated as editing the template whose ID
	/// is in TID.
	/// </summary>
	public string Types = "add";
	public string TID = "";
	public List<string> controles = new List<string> { "", "", "", "" };
	public string SelectControl = "";
	public string EditChildControl = "";
	public int nums = 4;
	/// <summary>
	/// Gets one empty DataTable per detail table, and only in add mode (see CreatChildControl);
	/// EditChildTable saves it.
	/// </summary>
	private DataSet ChildTable = new DataSet();
	/// <summary>
	/// Stays null unless an edited template has a non-empty detail description; EditChildTable uses
	/// null to decide which data set to store.
	/// </summary>
	private XmlDocument ChildXml = new XmlDocument();
	/// <summary>
	/// Created by EditChildTable, keyed by the GUID written to HidAppGuid.
	/// </summary>
	private ApplicationDataSetStore applictionQuestion;
	/// <summary>
	/// Field configuration rows for the template's function; CreatChildControl reads EMGNID from
	/// the first row, so it must not be empty.
	/// </summary>
	private DataSet BaseDataTableConfigDs = new DataSet();
	/// <summary>
	/// Page_Load points this cache at Application before CreatChildControl queries
	/// EMSysModuleDetailConfig.
	/// </summary>
	private EMClientDataCache clientCache = new EMClientDataCache();

	#endregion

	#region Define Control

	/// <summary>
	/// Receives the application-state key under which EditChildTable stored the detail data set.
	/// </summary>
	protected HtmlInputHidden HidAppGuid;
	protected HtmlInputHidden txtwidth;
	protected HtmlInputHidden txtheight;
	protected HtmlInputHidden txtGUID;
	protected HtmlInputHidden txtFunCode;
	protected HtmlInputHidden ThisType;
	protected HtmlInputHidden TGuid;
	protected HtmlInputHidden NowUser;
	protected HtmlInputHidden GuidHidd;
	/// <summary>
	/// Set to "hasdetail" by createControl once a detail tab exists; otherwise left as declared in
	/// markup.
	/// </summary>
	protected HtmlInputHidden Ifhasdetail;
	protected HtmlInputText Tname;
	protected HtmlInputText Ttitle;
	protected HtmlInputText Tnumb;
	protected HtmlInputCheckBox publish;
	protected HtmlInputText Writer;
	/// <summary>
	/// Parent template number: first taken from the FatherID parameter, then replaced by the stored
	/// value in edit mode.
	/// </summary>
	protected HtmlInputHidden UPnumb;
	protected HtmlGenericControl divWriteControl;
	protected HtmlGenericControl divBigText;
	protected HtmlGenericControl divReadControl;
	protected HtmlTable HasDetail;
	protected ASPxPageControl ASPxPageControl1;
	protected HtmlForm form1;

	#endregion

	#region Override Method

	/// <summary>
	/// Runs on postbacks too, so all markup and tabs are rebuilt and a new application key is
	/// issued on every request; only the message registration is limited to the first load.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		bl = new BillTempletBll();
		txtGUID.Value = GUID;
		clientCache.DataCacheContainer = Application;
		// Null means "no detail XML" until CreatNewTable loads one in edit mode.
		ChildXml = null;
		UPnumb.Value = XmlParam.GetParamValue("FatherID");
		TableName = XmlParam.GetParamValue("Tables");
		Types = XmlParam.GetParamValue("type");
		TID = XmlParam.GetParamValue("TID");
		GuidHidd.Value = GUID;
		ThisType.Value = Types;
		TGuid.Value = TID;
		if (!IsPostBack)
			LoadRemindInfo();
		NowUser.Value = EMSessionBaseInfo.CurrentUserID.ToString();
		// In add mode the current user becomes the writer and the Tables parameter the function
		// number; in edit mode CreatNewTable overwrites both from the stored row.
		if (Types == "add")
		{
			Writer.Value = EMSessionBaseInfo.CurrentUserID.ToString();
			Tnumb.Value = TableName;
		}
		// Order matters: CreatNewTable sets BaseDataTableConfigDs and ChildXml, which the next two
		// calls depend on.
		CreatNewTable(TableName);
		CreatChildControl();
		EditChildTable();
	}

	#endregion

	#region Define Method

	/// <summary>
	/// Builds three HTML tables: a two-fields-per-row grid for ordinary inputs, a separate table
	/// for large text fields, and a read table, then writes each into its div.
	/// </summary>
	private void CreatNewTable(string TableName)
	{
		int i = 1;
		// Starts at 2 so that AppendEndNode breaks the row after every second field: 2→3 no break,
		// 3→4 break, 4→5 no break.
		int num = 2;
		string type = Types;
		// Used as a column name: field captions come from the "chinese" column of the config and
		// combo-item rows.
		string languageChioce = "chinese";
		DataSet dsNewTableInfo = new DataSet();
		XmlDocument fieldDesXml = new XmlDocument();
		// Edit mode: fills the header inputs from the first row of the stored template; an empty
		// result makes Rows[0] throw.
		if (type != "add")
		{
			dsNewTableInfo = bl.GetBillByID(TID);
			Tname.Value = dsNewTableInfo.Tables[0].Rows[0]["模板名称"].ToString();
			Ttitle.Value = dsNewTableInfo.Tables[0].Rows[0]["模板使用标题"].ToString();
			Tnumb.Value = dsNewTableInfo.Tables[0].Rows[0]["功能编号"].ToString();
			Writer.Value = dsNewTableInfo.Tables[0].Rows[0]["录入人"].ToString();
			// Only the exact string "True" ticks the box; any other value leaves it as the markup
			// declares.
			if (dsNewTableInfo.Tables[0].Rows[0]["公开标志"].ToString() == "True")
			{
				publish.Checked = true;
			}
			UPnumb.Value = dsNewTableInfo.Tables[0].Rows[0]["上级模板编号"].ToString();
			// Holds each field's stored value as XML, looked up below by EMFieldName.
			fieldDesXml = XmlOperator.Load(dsNewTableInfo.Tables[0].Rows[0]["模板描述"].ToString());
			// In edit mode the configuration is fetched by the stored function number, not by the
			// Tables parameter.
			BaseDataTableConfigDs = bl.GetControlType(dsNewTableInfo.Tables[0].Rows[0]["功能编号"].ToString());
			if (dsNewTableInfo.Tables[0].Rows[0]["从表描述"].ToString() != "")
			{
				ChildXml = XmlOperator.Load(dsNewTableInfo.Tables[0].Rows[0]["从表描述"].ToString());
			}
		}
		else
		{
			BaseDataTableConfigDs = bl.GetControlType(TableName);
		}
		// Combo-item captions are looked up by the TableName argument in both modes.
		DataSet dsComBoItem = new BillTempletBll().EMComboItem(TableName);
		StringBuilder ContentHtml = new StringBuilder("<table id='opeartorContent' style=' margin-top:15px; margin-left:50px'><tr><td style='height:5px;' colspan='6'></td></tr><tr style='height:25px'>");
		StringBuilder ReadHtml = new StringBuilder("<table id='ReadContent' style='margin-top:15px;'><tr><td style='height:5px;' colspan='2'></td></tr>");
		StringBuilder BigTxtHtml = new StringBuilder("<table id='BigTxtContent' style='width:590px ; margin-top:15px;'><tr><td style='height:5px;' colspan='2'></td></tr>");
		foreach (DataRow dr in BaseDataTableConfigDs.Tables[0].Rows)
		{
			string ImputType = dr["EMImputType"].ToString();
			// A null read-only mark means editable; a non-null value that is not "True" or "False"
			// makes bool.Parse throw.
			string ReadOnly = dr["EMReadOnlyMark"] == DBNull.Value ? "" :
					  bool.Parse(dr["EMReadOnlyMark"].ToString()) ? "ReadOnly=true" : "";
			string val = "";
			// A null visibility flag counts as visible; hidden fields produce no markup at all.
			string FildVisib = dr["EMFieldVisible"] == DBNull.Value ? "block" :
					   bool.Parse(dr["EMFieldVisible"].ToString()) ? "block" : "none";
			// In add mode val stays empty, so every input starts blank except numeric ones.
			if (!type.Equals("add"))
			{
				val = XmlOperator.GetInnerText(fieldDesXml, dr["EMFieldName"].ToString()).ToString();
			}
			if (FildVisib != "none")
			{
				switch (ImputType)
				{
					case "26"://整数
					case "2"://数字
					case "3"://数字
						// Numeric inputs default to "0" when no stored value exists, e.g. every
						// numeric field in add mode.
						if (val == "") val = "0";
						ContentHtml.Append("<td class='tdtitle'>" + dr[languageChioce.ToString()].ToString() + "</td><td>");
						// The onchange handler resets any non-numeric entry to 0; key presses and
						// blur call the client functions WriteInt and CheckIntNum.
						ContentHtml.Append("<input name='contro' " + ReadOnly + " style='ime-mode:disabled;' onchange=\"if(isNaN(this.value)){alert('非法数字！');this.value='0';};\" fieldName='" + dr["EMFieldName"].ToString() + "' class='txtline' type='text' onkeypress='WriteInt(event);' onblur='CheckIntNum(this);' value='" + HttpUtility.HtmlEncode(val) + "' />");
						num = AppendEndNode(num, ContentHtml);
						break;
					case "18"://下拉框(数据字典)
					case "11"://引用配置
						ContentHtml.Append("<td  class='tdtitle'>" + dr[languageChioce.ToString()].ToString() + "</td><td>");
						ContentHtml.Append("<select id='sel" + i + "' "
							+ ReadOnly +
							" name='contro' fieldName='" + dr["EMFieldName"].ToString() + "'" +
							" style=' width:152px; border-bottom:#AABDE6 1px solid;'>");
						// The stored value is written as the first option so it shows by default;
						// both option loops below skip entries equal to val to avoid listing it
						// twice.
						ContentHtml.Append("<option value='" + HttpUtility.HtmlEncode(XmlOperator.GetInnerText(fieldDesXml, dr["EMFieldName"].ToString()).ToString()) + "'>" +
										   HttpUtility.HtmlEncode(XmlOperator.GetInnerText(fieldDesXml, dr["EMFieldName"].ToString()).ToString()) + "</option>");
						// Type 11 reads its options from a dictionary table: GteSelectTableName
						// returns, by EMDictID, the table name and key field, and each row's key
						// value becomes both value and text.
						if (ImputType == "11")
						{
							DataSet combox = new DataSet();
							DataSet selecttablename = new DataSet();
							selecttablename = bl.GteSelectTableName(int.Parse(dr["EMDictID"].ToString()));
							combox = bl.GetBillTempletData(selecttablename.Tables[0].Rows[0]["数据字典表名"].ToString());
							string keyname = selecttablename.Tables[0].Rows[0]["关键字段"].ToString();
							foreach (DataRow dc in combox.Tables[0].Rows)
							{
								if (dc[keyname].ToString() != val)
								{
									ContentHtml.Append("<option value='" + HttpUtility.HtmlEncode(dc[keyname].ToString()) + "'>" + HttpUtility.HtmlEncode(dc[keyname].ToString()) + "</option>");
								}
							}
						}
						else
						{
							// Type 18 takes values from the comma-separated EMComboItemsText and
							// captions from the matching combo-item row when one exists, otherwise
							// the values double as captions. Example: values "A,B" with captions
							// "x,y" give option A labelled x.
							DataRow[] Dr = dsComBoItem.Tables[0].Select("EMFieldName='" + dr["EMFieldName"].ToString() + "'");
							string[] value = dr["EMComboItemsText"].ToString().Split(',');
							string[] text = value;
							if (Dr.Length > 0)
							{
								text = Dr[0][languageChioce.ToString()].ToString().Split(',');
							}

							// j advances for skipped values too, so captions stay paired with
							// their values; a caption list shorter than the value list makes
							// text[j] throw.
							int j = 0;
							foreach (string itemvalue in value)
							{
								if (itemvalue != val)
								{
									ContentHtml.Append("<option value='" + itemvalue + "'>" + text[j] + "</option>");
								}
								j++;
							}
						}
						ContentHtml.Append("</select>");
						num = AppendEndNode(num, ContentHtml);
						break;
					case "5"://日期型
					case "6"://日期型
						ContentHtml.Append("<td  class='tdtitle'>" + dr[languageChioce.ToString()].ToString() + "</td><td>");
						// Date inputs pass their input type to the client function onThisPage on
						// focus.
						ContentHtml.Append("<input name='contro' " + ReadOnly + " fieldName='" + dr["EMFieldName"].ToString() + "' class='Wdate' type='text' onfocus=\"onThisPage('" + ImputType + "')\" value='" + HttpUtility.HtmlEncode(val) + "' />");
						num = AppendEndNode(num, ContentHtml);
						break;
					case "4"://选择框
						// Checkboxes get an empty title cell and their caption after the box; they
						// start ticked when val is "true" in any letter case.
						ContentHtml.Append("<td style='width:100px'></td><td>");
						if (val.ToLower() == "true")
						{
							ContentHtml.Append("<input name='contro' " + ReadOnly + " fieldName='" + dr["EMFieldName"].ToString() + "' type='checkbox' checked='checked'/>");
						}
						else
						{
							ContentHtml.Append("<input name='contro' " + ReadOnly + " fieldName='" + dr["EMFieldName"].ToString() + "' type='checkbox'/>");
						}
						ContentHtml.Append("&nbsp&nbsp" + dr[languageChioce.ToString()].ToString());
						num = AppendEndNode(num, ContentHtml);
						break;
					// Large text goes to its own table and skips AppendEndNode, so it does not
					// take a slot in the two-column grid.
					case "8"://大文本
						BigTxtHtml.Append("<tr  valign='top'><td  class='tdtitle'>" + dr[languageChioce.ToString()].ToString() + "</td><td>");
						BigTxtHtml.Append("<textarea name='contro' " + ReadOnly + " fieldName='" + dr["EMFieldName"].ToString() + "' style='height:100%;width:500px; border: #aabde6 1px solid;' rows='5'>");
						BigTxtHtml.Append(HttpUtility.HtmlEncode(val));
						BigTxtHtml.Append("</textarea>");
						break;
					case "10"://引用控件
					case "13"://引用文档
						ContentHtml.Append("<td  class='tdtitle'>" + dr[languageChioce.ToString()].ToString() + "</td><td>");
						// Reference fields get a read-only text box plus a button. Type 10 passes
						// EMciteGNID, the field name and SponsorTableReferenceField to
						// cmd_citeData, and type 13 passes only the field name to CiteData13.
						ContentHtml.Append("<input name='contro' value='" + HttpUtility.HtmlEncode(val) + "' fieldName='" + dr["EMFieldName"].ToString() + "' class='txtline' type='text' style='background-color:Scrollbar; width:125px;' readonly='readonly'/>");

						if (ImputType == "10")
						{
							ContentHtml.Append("<button id='importEmployeeCmd'  " + ReadOnly + " class='citebtn' type='button'runat='server' style='height: 20px; width: 25px;' onclick=\"cmd_citeData('" + dr["EMciteGNID"].ToString() + "','" + dr["EMFieldName"].ToString() + "','" + dr["SponsorTableReferenceField"].ToString() + "')\"> </button>");
						}
						else
						{
							ContentHtml.Append("<button id='importEmployeeCmd'  " + ReadOnly + " class='citebtn' type='button'runat='server' style='height: 20px; width: 25px;' onclick=\"CiteData13('" + dr["EMFieldName"].ToString() + "')\"> </button>");
						}
						ContentHtml.Append("</td>");
						num = AppendEndNode(num, ContentHtml);
						break;
					default:
						ContentHtml.Append("<td  class='tdtitle'>" + dr[languageChioce.ToString()].ToString() + "</td><td>");
						ContentHtml.Append("<input name='contro'  " + ReadOnly + " fieldName='" + dr["EMFieldName"].ToString() + "' type='text' value='" + HttpUtility.HtmlEncode(val) + "' class='txtline'/>");
						num = AppendEndNode(num, ContentHtml);
						break;
				}
				// Appended after every visible field, whatever its type, to all three builders.
				ContentHtml.Append("</td>");
				ReadHtml.Append("</td></tr>");
				BigTxtHtml.Append("</td></tr>");
			}
		}
		ContentHtml.Append("</table>");
		ReadHtml.Append("</table>");
		BigTxtHtml.Append("</table>");
		// The generated fragments replace the divs' contents on every request.
		divWriteControl.InnerHtml = ContentHtml.ToString();
		divReadControl.InnerHtml = ReadHtml.ToString();
		divBigText.InnerHtml = BigTxtHtml.ToString();
	}

	/// <summary>
	/// Increments the counter and closes the current grid row when the new value is even; callers
	/// must keep the returned value.
	/// </summary>
	private static int AppendEndNode(int i, StringBuilder ContentHtml)
	{
		i++;
		if (i % 2 == 0)
		{
			ContentHtml.Append("</tr><tr style='height:25px'>");
		}
		return i;
	}

	/// <summary>
	/// Uses EMGNID from the first config row as the function code and looks up detail-table
	/// configurations for it in the client cache. With none, the panes get 550px height, the detail
	/// area is hidden and the method returns. Otherwise the panes shrink to 220px to leave room for
	/// the tabs.
	/// </summary>
	private void CreatChildControl()
	{
		txtFunCode.Value = BaseDataTableConfigDs.Tables[0].Rows[0]["EMGNID"].ToString();
		EMSysModuleDetailConfig[] emSysModuleDetailConfig = clientCache.EMSysModuleDetailConfig.FindAll("MasterTableGNID",
			int.Parse(BaseDataTableConfigDs.Tables[0].Rows[0]["EMGNID"].ToString()));
		if (emSysModuleDetailConfig == null || emSysModuleDetailConfig.Length == 0)
		{
			divWriteControl.Style.Add("height", "550px");
			divBigText.Style.Add("height", "550px");
			divReadControl.Style.Add("height", "550px");
			HasDetail.Style.Add("display", "none");
			return;
		}
		else
		{
			divWriteControl.Style.Add("height", "220px");
			divBigText.Style.Add("height", "220px");
			divReadControl.Style.Add("height", "220px");
		}
		string type = Types;
		DataSet dsChildInfo = new DataSet();
		if (type != "add")
		{
			dsChildInfo = bl.GetBillByID(TID);
		}
		// For each detail table a tab is added; in add mode an empty DataTable with that table's
		// configured columns is also added to ChildTable.
		DataSet childTableIfCheck = bl.GetChlidTableControl(int.Parse(BaseDataTableConfigDs.Tables[0].Rows[0]["EMGNID"].ToString()));
		foreach (DataRow dr in childTableIfCheck.Tables[0].Rows)
		{
			if (type == "add")
				ChildTable.Tables.Add(CreatChildTable(Convert.ToInt32(dr["DetailTableGNID"]), dr["DetailTableName"].ToString()));
			createControl(dr);
		}
		// Shows the first detail tab when the page opens.
		ASPxPageControl1.ActiveTabIndex = 0;
	}

	/// <summary>
	/// Builds an empty DataTable named TableName with one untyped column per distinct EMFieldName;
	/// a repeated name is skipped because Columns.Add would throw on a duplicate.
	/// </summary>
	private DataTable CreatChildTable(string TableName)
	{
		DataSet dsChildTabelInfo = bl.GetDetailControlType(TableName);
		DataTable dtChild = new DataTable();
		dtChild.TableName = TableName;
		foreach (DataRow dr in dsChildTabelInfo.Tables[0].Rows)
		{
			DataColumn dc = new DataColumn();
			dc.ColumnName = dr["EMFieldName"].ToString();
			if (!dtChild.Columns.Contains(dc.ColumnName))
				dtChild.Columns.Add(dc);
		}
		return dtChild;
	}

	/// <summary>
	/// Same as the overload above, but the detail configuration is looked up by function ID and
	/// table name together.
	/// </summary>
	private DataTable CreatChildTable(int gnid, string tableName)
	{
		DataSet dsChildTabelInfo = bl.GetDetailControlType(gnid, tableName);
		DataTable dtChild = new DataTable();
		dtChild.TableName = tableName;
		foreach (DataRow dr in dsChildTabelInfo.Tables[0].Rows)
		{
			DataColumn dc = new DataColumn();
			dc.ColumnName = dr["EMFieldName"].ToString();
			if (!dtChild.Columns.Contains(dc.ColumnName))
				dtChild.Columns.Add(dc);
		}
		return dtChild;
	}

	/// <summary>
	/// Picks the detail data set: add mode or an edit without detail XML uses ChildTable, and an
	/// edit with XML uses the set parsed from that XML. It then saves the set in application state.
	/// In edit mode ChildTable holds no tables, because only add mode fills it.
	/// </summary>
	private void EditChildTable()
	{
		string resu = "";
		string type = Types;
		DataSet dsChildEdit = new DataSet();
		if (type == "add")
		{
			dsChildEdit = ChildTable;
		}
		else
		{
			if (ChildXml == null)
			{
				dsChildEdit = ChildTable;
			}
			else
			{
				dsChildEdit = DSXmlConvertor.GetDSFromXml(ChildXml.OuterXml);
			}
		}

		// A fresh GUID per request gives each page load its own application-state entry; the page
		// gets the key through HidAppGuid.
		string appGuid = Guid.NewGuid().ToString();
		HidAppGuid.Value = appGuid;
		this.applictionQuestion = new ApplicationDataSetStore(appGuid, Context.Application);
		applictionQuestion.Save(dsChildEdit, out resu);
	}

	/// <summary>
	/// Adds one tab per detail-table row, named and captioned by DetailTableName. Its iframe has id
	/// "iframe" plus that name and carries DetailTableGNID in a detailFunId attribute; no src is
	/// set here.
	/// </summary>
	private void createControl(DataRow dr)
	{
		var childDiv = new HtmlGenericControl("div");
		var tabPages = new TabPage();
		tabPages.Name = dr["DetailTableName"].ToString();
		tabPages.Text = dr["DetailTableName"].ToString();
		childDiv.InnerHtml = "<iframe frameborder=\"0\" scrolling=\"no\" name='ifrDetail' detailFunId='" + dr["DetailTableGNID"].ToString() + "' id=\"iframe" + tabPages.Name + "\" style=\"width:100%; height:260px;\"></iframe>";
		tabPages.Controls.Add(childDiv);
		ASPxPageControl1.TabPages.Add(tabPages);
		if (ASPxPageControl1.TabPages.Count > 0)
		{
			Ifhasdetail.Value = "hasdetail";
		}
	}

	/// <summary>
	/// Maps message and function constants to default Chinese texts and registers them as a client
	/// script block named "remind_Info". RegisterLanguageVariableOperator turns them into
	/// JavaScript variables for the current UI language.
	/// </summary>
	private void LoadRemindInfo()
	{
		var remindInfo = new LanguageBase();
		remindInfo.Add((int)LanguageConstInt.BILLTEMPLET_REMIND_SURE_WRITE, "系统提示：【$】必须填写！");
		remindInfo.Add((int)PublicTipInfo.PlesfulNum, "数量不能为空,请填写!");
		remindInfo.Add((int)PublicTipInfo.PlesfullPrice, "单价不能为空,请填写!");
		remindInfo.Add((int)PublicTipInfo.PlesfulsPrice, "原价不能为空,请填写!");
		remindInfo.Add((int)PublicTipInfo.PlesfulsTotallPrice, "金额不能为空,请填写!");
		remindInfo.Add((int)LanguageConstInt.CONTRACT_REMIND_SELECT_DELETE, "请选择要删除数据行！");
		remindInfo.Add((int)LanguageConstInt.CONTRACT_REMIND_SELECT_EDIT, "请选择编辑行!");
		remindInfo.Add((int)LanguageConstInt.PACKGE_FASTREPORT_NODATA, "数据不存在");
		remindInfo.Add((int)LanguageConstInt.BUSINESS_REMIND_COOPERATE, "是否业务协助完毕！");
		remindInfo.Add((int)LanguageConstInt.BUSINESS_REMIND_QBZT, "当前合同已经完成或已经结清!");
		remindInfo.Add((int)LanguageConstInt.BUSINESS_REMIND_DCSJ, "在补充状态下不能导入数据!");
		remindInfo.Add((int)LanguageConstInt.FORMAT_SPECIAL_CHAR, "包含特殊字符");
		remindInfo.Add((int)LanguageConstInt.WORKFLOW_RELATEDFUN, "关联功能");
		remindInfo.Add((int)LanguageConstInt.DATA_PHONE, "非法电话!");
		remindInfo.Add((int)LanguageConstInt.DATA_EMAIL, "非法邮件!");
		remindInfo.Add((int)LanguageConstInt.CITY_CHOICE_COUNTRY, "请选择国家!");
		remindInfo.Add((int)LanguageConstInt.CITY_CHOICE_PROVINCE, "清选择省份!");
		remindInfo.Add((int)LanguageConstInt.SYSTEN_INFOR_ADMIN, "不能删除系统管理员!");
		remindInfo.Add((int)LanguageConstInt.BILLTEMPLET_REMIND_REFER, "引用数据");
		remindInfo.Add((int)LanguageConstInt.BILLTEMPLET_REMIND_REFER_CITY, "引用国家省份城市");
		remindInfo.Add((int)LanguageConstInt.BILLTEMPLET_REMIND_FUN_FUN_NO, "请选择功能编号！");
		remindInfo.Add((int)LanguageConstInt.BUSINESS_REMIND_NOT_USE, "不能使用此功能！");
		remindInfo.Add((int)LanguageConstInt.FUN_REMIND_NO_FILE_BROWSE, "要浏览的文件为空！");
		remindInfo.Add((int)LanguageConstInt.FUN_REMIND_NO_FILE_OPERTE, "要操作的文件为空！");
		remindInfo.Add((int)LanguageConstInt.CLEAR_ALL, "您确定要清空吗?");
		remindInfo.Add((int)FuncListConstInt.CONTRACT_IMPORT_ROUGH_DRAFT, "导入合同草案");
		remindInfo.Add((int)FuncListConstInt.ARRANGEMENT_FOR_PAYINGMONEY, "批量结算安排");
		remindInfo.Add((int)MenCodeConstInt.ARCHIVE, "合同归档");
		remindInfo.Add((int)FuncListConstInt.IMPORT_HIS_BILL, "导入历史单据");
		remindInfo.Add((int)FuncListConstInt.UPDATE_FILE_TEXT, "上传文件");
		remindInfo.Add((int)FuncListConstInt.ARRANGEMENT_IMPORT_BASE_DATA, "导入基础数据");
		remindInfo.Add((int)PublicTipInfo.ImportArgot, "导入常用语");
		remindInfo.Add((int)LanguageConstInt.BUSINESS_REMIND_OVERSHARE, "业务传阅完毕!");
		remindInfo.Add((int)LanguageConstInt.PAGE_REMIND_CANOT_USE, "不能操作!");
		remindInfo.Add((int)PublicTipInfo.DefaultVal, "创建默认值");
		remindInfo.Add((int)PublicTipInfo.UpdateDefaultVal, "修改默认值");
		remindInfo.Add((int)FuncListConstInt.RELATE_FUNCTION, "配置关联功能");
		remindInfo.Add((int)FuncListConstInt.GRID_SHOW_FIELD, "配置网格显示字段");
		remindInfo.Add((int)FuncListConstInt.ISSUE_LOG, "修订日志");
		remindInfo.Add((int)FuncListConstInt.VERSION_HISTORY, "历史版本");
		remindInfo.Add((int)LanguageConstInt.BUSINESS_REMIND_CANNOT_COMMIT, "不能提交操作!");
		remindInfo.Add((int)LanguageConstInt.BUSINESS_REMIND_NO_CHECK, "没有审批记录!");
		remindInfo.Add((int)FuncListConstInt.TRANSFER_BUSINESS, "业务移交");
		remindInfo.Add((int)FuncListConstInt.TO_REPEAL_EXAMINE, "申请业务反审核");
		remindInfo.Add((int)PublicTipInfo.Ds_BT, "反审核成功!");
		remindInfo.Add((int)PublicTipInfo.Ds_BF, "反审核失败!");
		remindInfo.Add((int)FuncListConstInt.SHARE_BUSSTNESS, "业务共享");
		remindInfo.Add((int)FuncListConstInt.FUN_BCK_BUSSTNESS, "业务反馈");
		remindInfo.Add((int)FuncListConstInt.CHECK_BACK_FOR_BUSINESS, "审签反馈");
		remindInfo.Add((int)FuncListConstInt.EXAMINE_BUSSTNESS, "业务审核");
		remindInfo.Add((int)FuncListConstInt.DELETE_YC_AP_METTING, "申请删除异常审批会签");
		remindInfo.Add((int)FuncListConstInt.DELETE_AP_METTING, "删除异常审批会签");
		remindInfo.Add((int)FuncListConstInt.PASSING_YOUQUE, "业务传阅");
		remindInfo.Add((int)FuncListConstInt.ASSISTANT_BUSINESS, "业务协助");
		remindInfo.Add((int)FuncListConstInt.CONTRACT_URGE_IDEA, "业务催办");
		remindInfo.Add((int)FuncListConstInt.CREATE_NOTICE, "创建提醒");
		remindInfo.Add((int)PublicTipInfo.Ds_FSTH, "您不能提交反审核！");
		remindInfo.Add((int)FuncListConstInt.CONTRACT_SHARE_FAULT, "共享失败");
		remindInfo.Add((int)FuncListConstInt.CONTRACT_SHARE_SUCCESS, "共享成功");
		remindInfo.Add((int)LanguageConstInt.SHIFT_BUSINESS_FAILD, "业务移交失败！");
		remindInfo.Add((int)FuncListConstInt.NO_LOOK_DATE, "没有要查看的数据！");
		remindInfo.Add((int)FuncListConstInt.LOOK_RELETE_FIELD, "查看关联字段");
		remindInfo.Add((int)MenCodeConstInt.GENER_REPORT, "报表");
		remindInfo.Add((int)FuncListConstInt.DATA_BOOKMARK_MODEL, "书签模板");
		remindInfo.Add((int)PublicTipInfo.DS_CZcg, "操作成功！");
		remindInfo.Add((int)PublicTipInfo.DS_CZsb, "操作失败！");
		remindInfo.Add((int)FuncListConstInt.REJECT_FUNCTION, "驳回业务审核");
		remindInfo.Add((int)FuncListConstInt.FORMAT_CONTRACT_MODEL, "格式化合同模板");
		remindInfo.Add((int)PublicTipInfo.DTS_CG, "提醒发送成功！");
		remindInfo.Add((int)PublicTipInfo.DTS_UNFILLINGW, "未填写");
		remindInfo.Add((int)PublicTipInfo.DTS_YIFILLINGW, "已填写");

		ClientScriptBlockRegister("remind_Info", new RegisterLanguageVariableOperator(remindInfo, this.UILanguageEntity, Language).GetJsVarList());
	}
	#endregion
}

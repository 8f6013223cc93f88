/*
 * Handles relationship-configuration requests for modules: RelitionShipConfigS reads execMode from
 * an XML request and either builds an HTML fragment (function lists, field lists, relationship
 * grids) or adds, deletes or re-sorts relationships. Each call creates a new service object in
 * RSCS, which the private helpers then use, so they can run only after that assignment. Action
 * modes return "1" on success and the exception message on failure, while an unmatched mode
 * returns an empty string. Add and delete also refresh the client data cache, which must be set
 * through clientDataCache beforehand.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using System.Web;
using System.Data;
namespace RalroRiaV11CustomFunc
{
	/// <summary>
	/// 设置模块关联表公共方法
	/// </summary>
	public class RelationShipConfig
	{
		/// <summary>
		/// Replaced on each RelitionShipConfigS call; every wrapper method below delegates to it
		/// and fails if called before it is set.
		/// </summary>
		RemSysModuleAssociateConfigServiceOp RSCS;
		private EMDataCache.EMClientDataCache _clientDataCache;

		public RelationShipConfig()
		{
		}
		/// <summary>
		/// Writes at debug level through NLog's logger for the current class, and only the add
		/// branch uses it.
		/// </summary>
		private void WriteLog(string ErrMsg)
		{
			NLog.LogManager.GetCurrentClassLogger().Debug(ErrMsg);
		}

		/// <summary>
		/// 获得或设置客户端缓存
		/// </summary>
		public EMDataCache.EMClientDataCache clientDataCache
		{
			set
			{
				_clientDataCache = value;
			}
			get
			{
				return _clientDataCache;
			}
		}

		/// <summary>
		/// 调用RelitionShipConfigS方法生成数据视图界面
		/// </summary>
		/// <param name="oDoc">生成界面时需要的XML文档</param>
		/// <param name="Application">系统缓存对象</param>
		/// <returns>返回数据视图界面的HTML文本</returns>
		public string RelitionShipConfigS(XmlDocument oDoc, HttpApplicationState Application)
		{
			RSCS = new RemSysModuleAssociateConfigServiceOp(Application);
			string resultValue = "";

			// execMode selects the action, and importFieldName and importFieldName1 share one
			// branch.
			switch (MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "execMode"))
			{
				case "importFunName"://当关联模式选择之后，刷新关联功能选择下拉列表
					resultValue = CreateImportFuncNameList(Application, oDoc, resultValue);
					break;
				case "importFieldName"://当关联功能界面选项改变之后，重新获取关联字段的选择下拉列表
				case "importFieldName1":
					string Functionalstring=MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "funCode");
					string language=MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "langaue");
					BusinessPrimitive.SysModuleAssociateConfigHtmlGenerator HelperOne = new BusinessPrimitive.SysModuleAssociateConfigHtmlGenerator(language);
					// funCode must be numeric, since Convert.ToInt32 throws on other text and this
					// branch has no try.
					MinoLix.EMData.SysModuleList entity_SysModulel1 = GetSysModuleListEntity(Application, Convert.ToInt32(Functionalstring));
					// The field list is built from the schema of the module's data view.
					HelperOne.SourceDS = GetTableSchema(entity_SysModulel1.DataViewName);
					HelperOne.CreateRelationFieldName(Application, Functionalstring);
					resultValue = HelperOne.ResultHtml;
					break;
				case"add":
					try
					{

						//实例化执行模块
						BusinessPrimitive.Relationship relationship = new BusinessPrimitive.Relationship(Application);
						relationship.Add(oDoc);
						// "1" is set before the cache reload, so if LoadAll throws, for example
						// when clientDataCache was never set, the result becomes the error message
						// even though Add has already returned.
						resultValue = "1";
						clientDataCache.LoadAll();
					}
					catch (Exception err)
					{
						resultValue = err.Message;

						WriteLog(err.Message);
						resultValue = err.Message;
					}
					break;
				case "delete":
					try
					{
						BusinessPrimitive.Relationship relationship = new BusinessPrimitive.Relationship(Application);
						relationship.RelationshipID = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "relationshipID");
						relationship.Delete();

						// After a delete only the SysModuleAssociateConfig entries are reloaded,
						// whereas add reloads the whole cache.
						resultValue = "1";
						//更新缓存
						clientDataCache.Load<MinoLix.EMData.SysModuleAssociateConfig>();
					}
					catch (Exception Err)
					{
						resultValue = Err.Message;
					}
					break;
				case "sortSave":
					try
					{
						// The inner XML of sortContent is passed on unparsed, and this branch does
						// not refresh the client cache.
						RSCS.UpdateRelationSort(MinoLix.Util.Xml.XmlOperator.GetInnerXml(oDoc,"sortContent"));
						resultValue = "1";
					}
					catch (Exception UpdateErr)
					{
						resultValue = UpdateErr.Message;
					}
					break;
				case "getEMGridContentHTML":
					{
						string relationshipMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "relationshipMode");
						// FunID is converted outside any try, so a non-numeric value throws out of
						// the method instead of being returned as text.
						DataSet RelationContent = RSCS.GetRelationshipContent(Convert.ToInt32
							(MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "FunID"))
							, relationshipMode);
						MilaVan.EMGrid ContentGrid = new MilaVan.EMGrid();
						RelationSortEMGridOp Relationshipdd = new RelationSortEMGridOp();
						ContentGrid = Relationshipdd.GetRelationGrid(RelationContent);//获取关联界面列表内容
						resultValue = ContentGrid.GetContentTableHtml();
						break;
					}
				case "RelationShipSortGridContentHTML"://根据当前选择来更新已选择数据列表
					{
						// These values are parsed with int.Parse, which throws on empty or
						// non-numeric text.
						int RelationshipMode = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "MainPageRelationshipMode"));
						string relationOperator = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "relationOperator");
						int SearchValueType = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "SortIndex"));
						DataSet RelationContent = new DataSet();
						// Mode 1 passes relationOperator as text and mode 2 parses it as a number;
						// any other mode leaves the data set empty, and an empty grid is rendered.
						if (RelationshipMode == 1)
						{
							RelationContent = RSCS.GetRelationshipContentByRelationModel(Convert.ToInt32
								(MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "FunID"))
								, RelationshipMode, relationOperator);
						}
						if (RelationshipMode == 2)
						{
							RelationContent = RSCS.GetRelationshipContentByRelationOperator(Convert.ToInt32
								(MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "FunID"))
								, RelationshipMode, int.Parse(relationOperator));
						}
						MilaVan.EMGrid ContentGrid = new MilaVan.EMGrid();
						RelationSortEMGridOp Relationshipdd = new RelationSortEMGridOp();
						// SortIndex is passed to the grid builder along with the content.
						ContentGrid = Relationshipdd.GetRelationGrid(RelationContent, SearchValueType);//获取关联界面列表内容
						resultValue = ContentGrid.GetContentTableHtml();
						break;
					}
			}
			return resultValue;
		}


		/// <summary>
		/// 生成关联功能选择下拉列表
		/// </summary>
		/// <param name="application">系统缓存对象</param>
		/// <param name="Document">请求的XML文档</param>
		/// <param name="returnValue">返回的HTML文本</param>
		/// <returns>关联功能下拉列表的HTML文本</returns>
		private string CreateImportFuncNameList(System.Web.HttpApplicationState application, XmlDocument Document, string returnValue)
		{
			int operatorMode = Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "operatorMode"));
			int mainFunCode = Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "mainFunCode"));
			string RelationModel = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "RelationModel");
			string Languge = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "langaue");
			int mainMode = Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "mainMode"));
			DataSet RelationFuncNameSet = new DataSet();
			// A missing module matters only in the 明细关联 branch, which then returns an empty
			// string.
			MinoLix.EMData.SysModuleList entity_SysModulel = GetSysModuleListEntity(application, mainFunCode);
			// A null or unknown RelationModel falls through with an empty data set, and the
			// generator still runs on it.
			if (RelationModel != null)
			{
				switch (RelationModel)
				{
					case "明细关联":
						if (entity_SysModulel == null)
						{
							return "";
						}
						// Modules whose ExecuteMode is 管理中心 offer every function for the operator
						// mode, while others are narrowed to their configured detail tables.
						if (entity_SysModulel.ExecuteMode == "管理中心")
						{
							RelationFuncNameSet = GetRealtionshipFunName(operatorMode.ToString());
						}
						else
						{
							DataSet oFunCodeSet = GetEMSysModuleDetailConfig(Convert.ToInt32(mainFunCode));

							DataSet FuncNameSet = GetRealtionshipFunName(operatorMode.ToString());
							DataSet mDataSet = new DataSet();

							DataTable FilterResult = new DataTable();
							FilterResult.Columns.Add("功能名称");
							FilterResult.Columns.Add("功能编号");
							FilterResult.Columns.Add("菜单名称");
							FilterResult.Columns.Add("菜单项位置");

							// If either set is missing or empty, FilterResult keeps its four
							// columns but gets no rows.
							if (CheckDataSet(oFunCodeSet) && CheckDataSet(FuncNameSet))
							{
								foreach (DataRow dr in oFunCodeSet.Tables[0].Rows)
								{
									// 从col中筛选出方法 找到窗口ID（明细）
									string FuncCode = dr["DetailTableGNID"].ToString();
									// Each lookup filters by the unquoted GNID, e.g.
									// DetailTableGNID 1203 gives 功能编号=1203, and takes the first
									// match; a GNID absent from FuncNameSet makes [0] throw.
									string FuncName = FuncNameSet.Tables[0].Select("功能编号=" + FuncCode.ToString())[0]["功能名称"].ToString();
									string menuName = FuncNameSet.Tables[0].Select("功能编号=" + FuncCode.ToString())[0]["菜单名称"].ToString();
									string menuPostion = FuncNameSet.Tables[0].Select("功能编号=" + FuncCode.ToString())[0]["菜单项位置"].ToString();
									AddRowInFilterResult(FilterResult, FuncCode, FuncName, menuName, menuPostion);
								}
							}
							mDataSet.Tables.Clear();
							mDataSet.Tables.Add(FilterResult);
							RelationFuncNameSet = mDataSet;
						}
						break;
					case "内容关联":
						// A nonzero operator mode uses the add-function list, while mode 0 uses
						// the same list as the 管理中心 case above.
						if (operatorMode != 0)
						{
							RelationFuncNameSet = RSCS.GetRelationAddFunName();
						}
						else
						{
							RelationFuncNameSet = GetRealtionshipFunName(operatorMode.ToString());
						}
						break;
					default:
						break;
				}
			}
			BusinessPrimitive.SysModuleAssociateConfigHtmlGenerator HelperOne = new BusinessPrimitive.SysModuleAssociateConfigHtmlGenerator(Languge);
			HelperOne.SourceDS = RelationFuncNameSet;
			HelperOne.MenuDS = GetMenu();

			HelperOne.CreateRelationFunName(application);
			returnValue = HelperOne.ResultHtml;
			return returnValue;
		}

		private static bool CheckDataSet(DataSet SysmoduleDetailConfig)
		{
			// True only for a non-null set whose first table has at least one row.
			return SysmoduleDetailConfig != null && SysmoduleDetailConfig.Tables.Count > 0 && SysmoduleDetailConfig.Tables[0].Rows.Count > 0;
		}


		private void AddRowInFilterResult(DataTable FilterResult, string FuncCode, string FuncName, string menuName, string menuPostion)
		{
			DataRow Row = FilterResult.NewRow();
			Row["功能编号"] = FuncCode;
			Row["功能名称"] = FuncName;
			Row["菜单名称"] = menuName;
			Row["菜单项位置"] = menuPostion;
			FilterResult.Rows.Add(Row);
		}
		/// <summary>
		/// 获取关联功能名称
		/// </summary>
		/// <param name="operatorMode"></param>
		/// <returns></returns>
		private DataSet GetRealtionshipFunName(string operatorMode)
		{
			return RSCS.GetRealtionshipFunName(operatorMode);
		}
		/// <summary>
		/// 获取模块明细配置
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private DataSet GetEMSysModuleDetailConfig(int p)
		{
			return RSCS.GetEMSysModuleDetailConfig(p);
		}
		/// <summary>
		/// 获取数据视图的表结构
		/// </summary>
		/// <param name="DataViewName"></param>
		/// <returns></returns>
		private DataSet GetTableSchema(string DataViewName)
		{
			return RSCS.GetTableSchema(DataViewName);
		}
		/// <summary>
		/// 从缓存中取得系统模块清单
		/// </summary>
		/// <param name="application"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		private MinoLix.EMData.SysModuleList GetSysModuleListEntity(System.Web.HttpApplicationState application, int p)
		{
			return RSCS.GetSysModuleListEntity(application,p);
		}
		/// <summary>
		/// 更新系统
		/// </summary>
		private void RefreashSysModuleAssociateConfig()
		{
			RSCS.RefreashSysModuleAssociateConfig();
		}
		/// <summary>
		/// 获取菜单项
		/// </summary>
		/// <returns></returns>
		private DataSet GetMenu()
		{
			return RSCS.GetMenu();
		}
	}
}

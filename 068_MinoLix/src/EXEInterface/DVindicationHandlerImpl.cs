/*
 * Handles page callbacks for the data-entry form. DataVindication reads an ExecMode element from
 * the incoming XmlDocument and takes that mode's parameters from named elements. It then calls a
 * business, service or data-access object and returns one string, which may be plain text, XML,
 * JSON or Base64. CreateEditControl separately builds the edit form's controls and returns them as
 * JSON. Temporary grid and bookmark data live in application state under a key and are reached
 * through EMDetailGridOperator after the static DataStoreTypeManager settings are assigned.
 * Callers must set ClientCache, Application and EMRequest first, because the constructor leaves
 * them null and several paths read them.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Resources;
using Aspose.Words;
using Aspose.Words.Tables;
using MinoLix.ZalvoTra;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;
using MinoLix.Util;
using MinoLix.EMData;
using MinoLix.DetailDataVindication;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

using Mirono.DEO.Typed;
using MinoLix.CommonService;
using MinoLix.DataVindicationServer;
using MinoLix.CreateControl;
using MinoLix.frameworkCommon.DAL;
using MinoLix.UpLoadFile.DAL;
using MinoLix.Biz.EMBookMarkTemplate;
using EntityClass.CostNObjMgn;
using EMDataCache;
using ContractMgrService.ROService.Logic.Data.Calculate;
namespace EXEInterface
{
	/// <summary>
	/// 处理页面消息JS、VB、页面回传基类的类
	/// </summary>
	public class DVindicationHandlerImpl
	{


		/// <summary>
		/// Shared configuration cache. GetDataVindicatorXml, PageLoadControlValue, CreateButton,
		/// Excel, SaveData, SaveRelationBizDetail and GetDataXMLFromExcelFile all read it, so it
		/// must be assigned before any of those paths run.
		/// </summary>
		private EMClientDataCache _clientCache;

		public EMClientDataCache ClientCache
		{
			get { return _clientCache; }
			set { _clientCache = value; }
		}
		/// <summary>
		/// Application state that holds temporary grid data sets, bookmark caches and per-user
		/// login entities. The detail-grid cases, the bookmark helpers and SaveData all read from
		/// it.
		/// </summary>
		private System.Web.HttpApplicationState _Application;
		/// <summary>
		/// Current HTTP request. CreateEditControl reads its Browser, so it must be set before that
		/// call.
		/// </summary>
		private System.Web.HttpRequest _request;
		public HttpApplicationState Application
		{
			get { return _Application; }
			set { _Application = value; }
		}
		public HttpRequest EMRequest
		{
			get { return _request; }
			set { _request = value; }
		}

		
		/// <summary>
		/// Does no setup, so ClientCache, Application and EMRequest stay null until the host
		/// assigns them.
		/// </summary>
		public DVindicationHandlerImpl()
		{
		}
		#region 获取录入器的主表结构

		/// <summary>
		/// 获取录入器的主表结构
		/// </summary>
		private DataSet GetDataVindicatorXml(int funcode, string keyFieldValue, string openType, int relationFunCode, string RelationMode, string userId)
		{
			// Copies the call's parameters onto a new DVindicatorDataSet, which then builds the
			// form's data set from the client cache.
			DVindicatorDataSet d = new DVindicatorDataSet();


			d.FunCode = funcode;
			d.KeyFieldValue = keyFieldValue;
			d.OpenType = openType;
			d.RelationFunCode = relationFunCode;
			d.RelationMode = RelationMode;
			d.UserID = userId;

			// GetDVDataSet also returns a filter SQL string through its out parameter. It is
			// collected here and dropped; only the data set is returned.
			string tempFilterSql = "";
			return d.GetDVDataSet(this.ClientCache, out tempFilterSql);

		}
		#endregion

		#region 页面消息回传控件编辑事件
		/// <summary>
		/// 回传页面控件的编辑事件
		/// </summary>
		public string CreateEditControl(int iH, int funCode,string userID, string language, string sPostID)
		{
			// CreateTabSheetAndControls fills these three outputs, but they stay local. Only the
			// JSON string leaves this method.
			string outHTMLStr = "";
			string outJSStr = "";
			string outErrorMsgXml = "";

			// Configures the tab builder for detail-type controls in Edit mode. The data set comes
			// from GetDataVindicatorXml with an empty key value, relation code 0 and an empty
			// relation mode.
			DataVindicatorTab dataVindicatorTab = new DataVindicatorTab();
			dataVindicatorTab.FunCode = funCode;
			dataVindicatorTab.CreatePageControlType = DataVindicatorTab.CreateType.Detail;
			// Requires EMRequest; a null request throws here before any control is built.
			dataVindicatorTab.MsIE = _request.Browser;
            dataVindicatorTab.Language = language;
            dataVindicatorTab.OpenType = "Edit";
            dataVindicatorTab.PostId = sPostID;
			dataVindicatorTab.DVindicatorDataSet = GetDataVindicatorXml(funCode, "", "Edit", 0, "", userID);
			string resJson = "";
			int iHeitht = iH;
            // On any exception the caller receives the exception message in place of JSON, so the
            // client must tell the two apart by content.
            try
            {
                resJson = dataVindicatorTab.CreateTabSheetAndControls(iHeitht, out outHTMLStr, out outJSStr, out outErrorMsgXml);
            }
            catch (Exception ex)
            {
                resJson = ex.Message;
            }
			return resJson;
		}
		#endregion
		#region 数据录入器的数据保存
		/// <summary>
		/// 数据录入器的数据保存
		/// </summary>
		/// <param name="oDoc">传入的xmldoc，大大小小的自定义控件的数据全在里面</param>
		/// <returns></returns>
		public string DataVindication(XmlDocument oDoc)
		{
            // The reply defaults to empty text. Any mode that assigns nothing, and any unknown
            // ExecMode reaching the default branch, returns an empty string.
            string resStr = "";
            // This one EMDataVindicator instance, d, serves the lock, save, image, read-mark,
            // pinyin and contract-flag modes. Some other modes create their own instance instead.
            EMDataVindicator d = new EMDataVindicator();
            // ExecMode picks the case. Each case looks its elements up by the exact name written
            // there, so funcode and FunCode are different elements. An int.Parse or double.Parse
            // on a missing or non-numeric element throws out of this method.
            string execMode = XmlOperator.GetInnerText(oDoc, "ExecMode");
            switch (execMode)
            {
                #region 获取页面回传文本框数据
                case "GetOverTopMoney":
                    {
                        // CustomerID is the key value for the view lookup.
                        string sWhereKeyFieldVal = XmlOperator.GetInnerText(oDoc, "CustomerID");

                        string maskDataCacheXml;
                        string outHTML;
                 
                        // Asks CalnoTro for the view data of function code 205, keyed by the
                        // customer ID. A false return leaves the reply empty.
                        if (new MinoLix.CommonService.CalnoTro().GetViewDataXml(205, sWhereKeyFieldVal, out maskDataCacheXml ,out outHTML))
                        {
                            DataSet maskDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(maskDataCacheXml);

                            // A message is produced only when the view has rows, the over-invoice
                            // amount column exists and its first-row value parses above zero. For
                            // a value of 120.5 the reply is the label followed by 120.5; for 0 or
                            // a negative amount it stays empty.
                            if ((!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(maskDataSet)) && maskDataSet.Tables[0].Columns.Contains("已超开票金额"))
                            {
                                if (double.Parse(maskDataSet.Tables[0].Rows[0]["已超开票金额"].ToString()) > 0)
                                {
                                    resStr = "已超开票金额:" + maskDataSet.Tables[0].Rows[0]["已超开票金额"].ToString();
                                }
                            }
                        }
                    }
                    break;
                case "CheckOutFieldPopedom":
                    {
                        // The reply starts at 0 and becomes 1 only when the permission row
                        // explicitly allows file output.
                        resStr = "0";//默认不禁止
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string userID = XmlOperator.GetInnerText(oDoc, "UserID");
                        EMPopedomBiz popedomBiz = new EMPopedomBiz();
                        DataSet ds = popedomBiz.GetPopedomData(userID, iFunCode);

                        // Only the first permission row is consulted. It yields 1 only when the
                        // output-file column is non-null and bool.Parse reads it as true; a value
                        // bool.Parse cannot read throws.
                        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                        {
                            if (ds.Tables[0].Rows[0]["输出文件"] != System.DBNull.Value)
                            {
                                
                                if (bool.Parse(ds.Tables[0].Rows[0]["输出文件"].ToString()))
                                {
                                    resStr = "1";
                                }
                            }
                        }

                    }
                    break;
                case "ExecDetailAlteration":
                    {
                        // SchemaID must be an integer. Success returns fixed success text, and any
                        // exception from DoAlteration is turned into its message rather than
                        // rethrown.
                        string sourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
                        string schemaID = XmlOperator.GetInnerText(oDoc, "SchemaID");
                        ContractMgrService.DetailAlteration fm = new ContractMgrService.DetailAlteration(int.Parse(schemaID), sourceID);
                        try
                        {
                            fm.DoAlteration();
                            resStr = "变更成功！";
                        }
                        catch (System.Exception ex)
                        {
                            resStr = ex.Message;
                        }
                    }
                    break;
                case "ExecCalculateRelationMode":
                    {
                        // The service writes its result text into tempRes, which is returned
                        // unchanged whatever it holds.
                        string funCode = XmlOperator.GetInnerText(oDoc, "FunCode");
                        string KeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string userCode = XmlOperator.GetInnerText(oDoc, "UserID");
                        string tempRes = "";
                        MinoLix.DataVindicationServer.EMDataVindicatorSer tempEMDVindierSer = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                        tempEMDVindierSer.ExecCalclateFieldConfig(int.Parse(funCode), KeyFieldVal, userCode, out tempRes); ;
                        resStr = tempRes;

                    }
                    break;
                case "ExecProcedure":
                    {
                        string FunCode = XmlOperator.GetInnerText(oDoc, "funId");
                        string KeyFieldValue = XmlOperator.GetInnerText(oDoc, "SourceID");
                        string ProcedureName = XmlOperator.GetInnerText(oDoc, "ProcedureName");
                        // Success text is set first and replaced by the failure text only when
                        // ExecProcedure returns 0. Any nonzero return counts as success.
                        resStr = "执行成功！";
                        EMModuleExecProcedureBll moudule = new EMModuleExecProcedureBll();
                        int success = moudule.ExecProcedure(ProcedureName, int.Parse(FunCode), KeyFieldValue);
                        if (success == 0)
                        {
                            resStr = "执行失败!";
                        }
                    }
                    break;
                case "AfterWordTemplateSave":
                    {
                        // Updates the stored Word template for this function, GUID and key value.
                        // The reply is empty.
                        string FunCode = XmlOperator.GetInnerText(oDoc, "FunCode");
                        string KeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string GUID = XmlOperator.GetInnerText(oDoc, "GUID");
                        BMTemplateBLL templateBLL = new BMTemplateBLL();
                        templateBLL.UpdateWordTemplate(int.Parse(FunCode), GUID, KeyFieldVal);
                    }
                    break;
                case "ExecCalculateBtn":
                    {
                        string eMConfigID = XmlOperator.GetInnerText(oDoc, "ConfigID");
                        string eMFunCode = XmlOperator.GetInnerText(oDoc, "FunCode");
                        string KeyFieldName = XmlOperator.GetInnerText(oDoc, "KeyFieldName");
                        string KeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string strResult = "";
                        // A true return from Calculate gives fixed success text. A false return
                        // sends back the service's strResult message.
                        if (new AccessROServer().GetCalculateService().Calculate(eMConfigID, int.Parse(eMFunCode), KeyFieldName, KeyFieldVal, out strResult))
                            resStr = "执行成功！";
                        else resStr = strResult;
                    }
                    break;
                case "AddLockData":
                    {
                        // The lock modes use different element names. AddLockData reads funcode,
                        // KeyFieldValue, UserID and AppID, while DeleteLockData reads FunCode,
                        // KeyFieldValue and UserCode. The reply is empty in both.
                        string sFunCode = XmlOperator.GetInnerText(oDoc, "funcode");
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string sUserID = XmlOperator.GetInnerText(oDoc, "UserID");
                        string sGUID = XmlOperator.GetInnerText(oDoc, "AppID");
                        d.AddLockData(sFunCode, sKeyFieldValue, sUserID, sGUID);

                    }
                    break;
                case "CalculateFieldExpress":
                    {
                        string funCode = XmlOperator.GetInnerText(oDoc, "FunCode");
                        // The row data arrives Base64-encoded inside CalculateFieldXml and is
                        // decoded back to data set XML before parsing.
                        string mdataset = MinoLix.Util.Str.Encryptor.Base64deCode( XmlOperator.GetInnerXml(oDoc, "CalculateFieldXml"));
                        string calculateField = XmlOperator.GetInnerText(oDoc, "calculateResultField");
                        CalculateOperatorBll calc = new CalculateOperatorBll();
                        // Loads the expression definitions for the requested result field on the
                        // Main table of the function. TableCalculator evaluates them over ds, and
                        // the first row's value of that field is returned as text.
                        DataSet origDataSet = calc.GetExpressionCalculateData(int.Parse(funCode), "Main", calculateField);

                        DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(mdataset);
                        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                        {
                            calc.TableCalculator(ds, origDataSet);
                            resStr =  ds.Tables[0].Rows[0][calculateField].ToString();
                        }
                        else
                        {
                            // No rows in the posted data means nothing is calculated and the reply
                            // is empty.
                            resStr = "";
                        }

                        
                    }
                    break;
                #endregion
                #region 自定义事件配置 GetYiShenRen
                case "GetYiShenRen":
                    {
                        // The lookup uses the function code and key value. The reply is the
                        // first-review-person column of the first view row.
                        string masterKeyVal = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string keyName = XmlOperator.GetInnerText(oDoc, "UserID");
                        int funcode = int.Parse(XmlOperator.GetInnerText(oDoc, "funcode"));
                        string maskDataCacheXml;
                        string outHTML;

                        if (new MinoLix.CommonService.CalnoTro().GetViewDataXml(funcode, masterKeyVal, out maskDataCacheXml, out outHTML))
                        {
                            DataSet maskDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(maskDataCacheXml);

                            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(maskDataSet))
                            {
                                // The view must contain this column whenever it returns rows,
                                // because the row is indexed by column name.
                                resStr = maskDataSet.Tables[0].Rows[0]["一审人员"].ToString();
                            }
                        }
                    }
                    break;


                #endregion
                #region 当打开录入器的时候
                case "LoadDetailControls":
                    {
                        string funCode = XmlOperator.GetInnerText(oDoc, "DetailFunCode");
                        int iH = int.Parse(XmlOperator.GetInnerText(oDoc, "Height"));
                        string userID = XmlOperator.GetInnerText(oDoc, "UserID");
                        string language = XmlOperator.GetInnerText(oDoc, "Language");
                    }
                    break;

                #endregion
                #region 删除单据资源锁
                case "DeleteLockData":
                    {
                        // Releases the lock for the given function, key value and user code.
                        string sFunCode = XmlOperator.GetInnerText(oDoc, "FunCode");
                        string sKeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string sUserCode = XmlOperator.GetInnerText(oDoc, "UserCode");
                        d.DeleteLockData(sFunCode, sKeyFieldVal, sUserCode);
                    }
                    break;

                #endregion
                #region 根据单据GUID查找修改单或流程的临时附加数据
                case "PageLoadControlValue":
                    {
                     
                        // GNID becomes the loader's function code, RelationAdd its open type and
                        // ZrrAdmin its user ID.
                        string sGNID = XmlOperator.GetInnerText(oDoc, "GNID");
                        string sGUID = XmlOperator.GetInnerText(oDoc, "GUID");
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string sRelationFunCode = XmlOperator.GetInnerText(oDoc, "RelationFunCode");
                        EMDataVindicatorSer tempSer = new EMDataVindicatorSer();
                        string sRelationKeyField = XmlOperator.GetInnerText(oDoc, "RelationKeyField"); ;
                        string Relationadd = XmlOperator.GetInnerText(oDoc, "RelationAdd");
                        string sZrrAdmin = XmlOperator.GetInnerText(oDoc, "ZrrAdmin");
                        DVindicatorDataSet dVindicatorDataSet = new DVindicatorDataSet();
                        dVindicatorDataSet.FunCode = int.Parse(sGNID);
                        dVindicatorDataSet.KeyFieldValue = sKeyFieldValue;
                        dVindicatorDataSet.OpenType = Relationadd;
                        dVindicatorDataSet.UserID = sZrrAdmin;
                        dVindicatorDataSet.RelationMode = XmlOperator.GetInnerText(oDoc, "RelationOperatorMode");
                        // An empty RelationFunCode leaves the relation code at 0; a non-empty,
                        // non-numeric value throws.
                        int sRelationFunCodeInt = 0;

                        if(!string.IsNullOrEmpty(sRelationFunCode))
                        {
                            sRelationFunCodeInt = int.Parse(sRelationFunCode);
                        }

                        dVindicatorDataSet.RelationFunCode = sRelationFunCodeInt;
                        string outErrMsg ="";
                        DataSet uiDataSet = dVindicatorDataSet.GetDVDataSet(this.ClientCache, out outErrMsg);
                        string errorStr = "";
                        // Wraps the loaded data set XML in a Root envelope. DetailUIData and
                        // KeyFieldValue are empty, and ErrMsg carries errorStr, which stays empty.
                        resStr = "<Root><MasterUIData>" + uiDataSet.GetXml() + "</MasterUIData><DetailUIData></DetailUIData><ErrMsg>"+ errorStr +"</ErrMsg><KeyFieldValue></KeyFieldValue></Root>";
                    }
                    break;

                #endregion
                #region 获取当前主站行的数据
                case "GetDetailGridRowDataXml":
                    {
                        // XMLFileName is the application-state key of a temporary grid data set,
                        // and RowIndex picks one row of its first table.
                        string strDTXMLFileName = XmlOperator.GetInnerText(oDoc, "XMLFileName");
                        int iRowIndex = int.Parse(XmlOperator.GetInnerText(oDoc, "RowIndex"));
                        // The DataStoreTypeManager settings are static and therefore process-wide.
                        // They are assigned before each EMDetailGridOperator is created, the
                        // operator then gets the same store type and the Application container,
                        // and ApplicationKey must be set before Load.
                        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
                        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;
                        EMDetailGridOperator DetailGridMDSE = new EMDetailGridOperator();
                        DetailGridMDSE.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
                        DetailGridMDSE.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
                        DetailGridMDSE.ApplicationKey = strDTXMLFileName;
                        string errInfo;
                        DataSet masterEdit = DetailGridMDSE.TempDataStoreOp.Load(out errInfo);

                        // An index at or past the row count yields a prompt to choose a row
                        // instead of XML. With 3 rows, index 3 triggers it.
                        if (masterEdit.Tables[0].Rows.Count <= iRowIndex)
                        {
                            resStr = "请选择一行";
                            break;
                        }
                        StringBuilder sb = new StringBuilder();
                        sb.Append("<EditRow>");
                        // Builds one element per non-null cell, named by the column caption. Null
                        // cells produce no element at all, so the client must treat a missing
                        // element as empty.
                        for (int i = 0; i < masterEdit.Tables[0].Columns.Count; i++)
                        {
                            if (masterEdit.Tables[0].Rows[iRowIndex][i] != System.DBNull.Value)
                            {
                                sb.Append("<");
                                sb.Append(masterEdit.Tables[0].Columns[i].Caption);
                                sb.Append(">");
                                // DateTime columns are written as yyyy-MM-dd, which drops the time
                                // part. Other values are XML-escaped with SecurityElement.Escape.
                                if (masterEdit.Tables[0].Columns[i].DataType.Name.ToLower() == "datetime")
                                {
                                    sb.Append(DateTime.Parse(masterEdit.Tables[0].Rows[iRowIndex][i].ToString()).ToString("yyyy-MM-dd"));
                                }
                                else
                                {
                                    sb.Append(System.Security.SecurityElement.Escape(masterEdit.Tables[0].Rows[iRowIndex][i].ToString()));
                                }
                                sb.Append("</");
                                sb.Append(masterEdit.Tables[0].Columns[i].Caption);
                                sb.Append(">");
                            }
                        }
                        sb.Append("</EditRow>");
                        resStr = sb.ToString();
                    }
                    break;

                #endregion
                #region 获取明细表DataSet临时Xml数据
                case "GetDetailGridDataXml":
                    {
                        // Both elements are comma lists paired by position: the Nth file key is
                        // loaded and renamed to the Nth table name. The table-name list therefore
                        // needs at least as many entries as the file list.
                        string[] strDTXMLFileNameArray = XmlOperator.GetInnerText(oDoc, "XMLFileName").Split(',');
                        string[] strDTTableArray = XmlOperator.GetInnerText(oDoc, "DetailTableName").Split(',');

                        for (int iTabCount = 0; iTabCount < strDTXMLFileNameArray.Length; iTabCount++)
                        {
                            string sdTFileName = strDTXMLFileNameArray[iTabCount];
                            string sdTName = strDTTableArray[iTabCount];
                            MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
                            MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;
                            EMDetailGridOperator DetailGridMDSE = new EMDetailGridOperator();
                            DetailGridMDSE.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
                            DetailGridMDSE.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
                            DetailGridMDSE.ApplicationKey = sdTFileName;
                            string errInfo;
                            DataSet dSCommon = DetailGridMDSE.TempDataStoreOp.Load(out errInfo);
                            dSCommon.DataSetName = sdTName;
                            // Only data sets whose first table has rows contribute, and their XML
                            // is concatenated with no wrapper. For keys a,b where only b has rows
                            // the reply is b's XML alone; with no rows anywhere it is empty.
                            if (dSCommon.Tables[0].Rows.Count > 0)
                            {
                                resStr = resStr + dSCommon.GetXml();
                            }
                        }
                    }
                    break;
                #endregion

                #region  获取合同编号
                case "GetContractCode":
                    {
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");

                        string maskDataCacheXml;
                        string outHTML;

                        if (new MinoLix.CommonService.CalnoTro().GetViewDataXml(iFunCode, sKeyFieldValue, out maskDataCacheXml, out outHTML))
                        {
                            DataSet maskDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(maskDataCacheXml);

                            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(maskDataSet))
                            {
                                resStr = maskDataSet.Tables[0].Rows[0]["合同编号"].ToString();
                            }
                        }
                    }
                    break;
                #endregion
                #region 获取明细表Html数据
                case "GetDetailGridDataTableHtml":
                    {
                        // Despite the mode's name, the reply is JSON built from the temporary grid
                        // data stored under XMLFileName.
                        string strDTXMLFileName = XmlOperator.GetInnerText(oDoc, "XMLFileName");
                        int iDatafunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string sCode = XmlOperator.GetInnerText(oDoc, "PostCode");
                        string sCodeK = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string sPath = XmlOperator.GetInnerText(oDoc, "Language");

                        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
                        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;
                        EMDetailGridOperator DetailGridMDSE = new EMDetailGridOperator();
                        DetailGridMDSE.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
                        DetailGridMDSE.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
                        DetailGridMDSE.ApplicationKey = strDTXMLFileName;
                        string errInfo;
                        DataSet masterEdit = DetailGridMDSE.TempDataStoreOp.Load( out errInfo);
                      
                        DV_DetailEMGridOperator oGridOperat= new DV_DetailEMGridOperator();
                        // A separate EMClientDataCache is created here over the Application
                        // container, rather than using ClientCache.
                        EMClientDataCache dataCache = new EMClientDataCache();
                        dataCache.DataCacheContainer = this.Application;
                        EMSysModuleDetailConfig emsysModuleDetailConfig = null;
                        string keyFieldName = "";
                        if (dataCache.EMSysModuleDetailConfig != null)
                        {
                            emsysModuleDetailConfig = dataCache.EMSysModuleDetailConfig.FindFirst("DetailTableGNID", iDatafunCode);
                            if (emsysModuleDetailConfig != null)
                                keyFieldName = emsysModuleDetailConfig.MasterTableKeyFieldName;
                        }

                        StringBuilder sb = new StringBuilder();
                        // Builds a JSON object where total and records both equal the row count
                        // and page is fixed at 1. The rows field holds the first table serialized
                        // by Newtonsoft.Json; for 5 rows it begins
                        // {"total":5,"page":1,"records":5,"rows":[.
                        sb.Append("{\"total\":" + masterEdit.Tables[0].Rows.Count);
                        sb.Append(",\"page\":" + 1);
                        sb.Append(",\"records\":" + masterEdit.Tables[0].Rows.Count);
                        sb.Append(",\"rows\":");
                        sb.Append(Newtonsoft.Json.JsonConvert.SerializeObject(masterEdit.Tables[0]));
                        sb.Append("}");

                        resStr = sb.ToString();
                    }
                    break;
                #endregion
                #region 点击明细表增删改按钮触发Js事件
                case "CreateButton":
                    {
                        CreateButton btn = new CreateButton();
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string sUserCode = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string sKeyFiledName = XmlOperator.GetInnerText(oDoc, "KeyFieldName");
                        string sKeyFiledValue = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string sOpenMode = XmlOperator.GetInnerText(oDoc, "OpenMode");
                        string sSessionId = XmlOperator.GetInnerText(oDoc, "EMSessionID");

                        // The module must exist in SysModuleList for this function code, otherwise
                        // the case ends with an empty reply.
                        Mirono.DEO.Typed.EntitySet<SysModuleList> SysModeList = this._clientCache.SysModuleList;
                        SysModuleList moduleList = SysModeList.FindFirst("FunctionID", iFunCode);

                        if (moduleList == null)
                        {
                            break;
                        }
                        btn.FunCode = iFunCode;
                        btn.UserCode = sUserCode;
                        btn.KeyFieldName = sKeyFiledName;
                        btn.KeyFieldValue = sKeyFiledValue;
                        btn.ViewName = moduleList.DataViewName;

                        Mirono.DEO.Typed.EntitySet<PopedomOperate> popedomOperateList = null;
                        // Personal permission data is cached under the key Popedom followed by the
                        // EMSessionID element.
                        this._clientCache.LoadPersonalData<PopedomOperate>("Popedom" + sSessionId, out popedomOperateList);
                        PopedomOperate popedomOperate = popedomOperateList.FindFirst("FunctionID", iFunCode);
                        EntitySet<EMUILanguage> sLanguage = this._clientCache.EMUILanguage;
                    }
                    break;
                case "ClearImageField":
                    {
                        string strImgFieldname = XmlOperator.GetInnerText(oDoc, "ImgFieldname");
                        string sKeyField = XmlOperator.GetInnerText(oDoc, "KeyField");
                        string sKeyValue = XmlOperator.GetInnerText(oDoc, "txtKeyFieldVal");
                        string sFunCode = XmlOperator.GetInnerText(oDoc, "GNID");
                        // Passes null as the second argument. The key field name, key value and
                        // function code come from KeyField, txtKeyFieldVal and GNID.
                        resStr = d.ClearImageField(strImgFieldname, null, sKeyField, sKeyValue, sFunCode);
                    }
                    break;
                case "EditHTJieQingBiaoZhi":
                    {
                        string keyFieldValue = XmlOperator.GetInnerText(oDoc, "txtKeyFieldVal");
                        string outErrMsg = "";
                        // The service's boolean result goes back as lower-case text, true or
                        // false.
                        resStr = new MinoLix.DataVindicationServer.EMDataVindicatorSer().EditHTJieQingBiaoZhi(keyFieldValue, out outErrMsg).ToString().ToLower();
                    }

                    break;
                case "GetSelectDataXml":
                    {
                        string funCode = XmlOperator.GetInnerText(oDoc, "FunCode");
                        resStr = d.GetSelectDataXml(int.Parse(funCode));
                    }
                    break;
                //刷新拓展主表数据
                case "RefurbishExpandData":
                    {
                        int funCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string keyFieldValue = XmlOperator.GetInnerText(oDoc, "txtKeyFieldVal");
                        string outErrMsg = "";
                        // The boolean refresh result is returned as lower-case text, true or
                        // false.
                        resStr = new MinoLix.DataVindicationServer.EMDataVindicatorSer().RefurbishExpandData(funCode, keyFieldValue, out outErrMsg).ToString().ToLower();
                    }
                    break;
                case "CountProportion":
                    {/*课题付款申请计算用到方法*/
                        // CountProportion must parse as a double. The contract code and proportion
                        // go to a new EMDataVindicator rather than d.
                        double countProportion = double.Parse(XmlOperator.GetInnerText(oDoc, "CountProportion"));
                        string sContractCode = XmlOperator.GetInnerText(oDoc, "ContractCode");
                        resStr = new EMDataVindicator().GetProportionCountMoney(sContractCode, countProportion);
                    }
                    break;

                case "GetBalanceArrange":
                    {/*课题付款申请计算用到方法*/
                        // Same inputs as CountProportion, sent to GetGetBalanceArrange on a new
                        // EMDataVindicator.
                        double countProportion = double.Parse(XmlOperator.GetInnerText(oDoc, "CountProportion"));
                        string sContractCode = XmlOperator.GetInnerText(oDoc, "ContractCode");
                        resStr = new EMDataVindicator().GetGetBalanceArrange(sContractCode, countProportion);
                    }
                    break;
                    

                case "GetShareMan":
                    {
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string sKeyFieldVal = XmlOperator.GetInnerText(oDoc, "txtKeyFieldVal");
                        string sKeyFieldName = XmlOperator.GetInnerText(oDoc, "KeyFieldName");
                        string sMDataCacheXml;
                        string outHTML;
                        CalnoTro calnoTro = new CalnoTro()
;                       if (calnoTro.GetViewDataXml(iFunCode, sKeyFieldVal, out sMDataCacheXml, out outHTML))
                        {
                            // Returns the shared-person column of the first row. Both a column
                            // check and a row count guard it, so a missing column or an empty view
                            // leaves the reply empty.
                            DataSet ds = OperateDataSet.ToDataSet(sMDataCacheXml);
                            if (ds.Tables[0].Columns.Contains("共享人编号") && ds.Tables[0].Rows.Count > 0)
                            {
                                resStr = ds.Tables[0].Rows[0]["共享人编号"].ToString();
                            }
                        }
                    }
                    break;
                    #region GetDeptShareList

                case "GetDeptShareList":
                    {
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string sKeyFieldVal = XmlOperator.GetInnerText(oDoc, "txtKeyFieldVal");
                        string sKeyFieldName = XmlOperator.GetInnerText(oDoc, "KeyFieldName");
                        string sMDataCacheXml;
                        string outHTML;
                        CalnoTro calnoTro = new CalnoTro()
;                       if (calnoTro.GetViewDataXml(iFunCode, sKeyFieldVal, out sMDataCacheXml, out outHTML))
                        {
                            // Same pattern as GetShareMan, returning the shared-department column
                            // of the first row.
                            DataSet ds = OperateDataSet.ToDataSet(sMDataCacheXml);
                            if (ds.Tables[0].Columns.Contains("共享部门编号") && ds.Tables[0].Rows.Count > 0)
                            {
                                resStr = ds.Tables[0].Rows[0]["共享部门编号"].ToString();
                            }
                        }
                    }
                    break;
                #endregion
                case "SaveCiteValueList":
                    {
                        //<Table actid="100" ensid="1000"/><Table actid="400" ensid="1000"/>
                        string sReferenceValXml = "<NewDataSet>" + XmlOperator.GetInnerXml(oDoc, "Table") + "</NewDataSet>";
                        // Stores the wrapped XML under a newly generated GUID and returns that
                        // GUID as the key of the saved list.
                        Guid exportGUID = Guid.NewGuid();
                        string sFilename = exportGUID.ToString();
                        MinoLix.EMGeneral.DBInsert fm = new MinoLix.EMGeneral.DBInsert();
                        fm.SaveSearchConditionXml(sFilename, sReferenceValXml);
                        resStr = sFilename;
                    }
                    break;
                #region 导入Excel文件

                //导入Excel文件
                case "Excel":
                    {
                        //只处理临时文件夹TempFiles下的上传文件
                        string excelFilePath = Path.Combine(HttpContext.Current.Server.MapPath("~/TempFiles/"), Path.GetFileName(XmlOperator.GetInnerText(oDoc, "filepath")));
                        try
                        {
                            string EMSessionID = XmlOperator.GetInnerText(oDoc, "EMSessionID");//应用系统内NET的SessionID 

                            int DetailFunCode = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "detailfuncode"));
                            // The detail configuration is found by DetailTableGNID. Its table name
                            // and key field name drive the Excel read, so an unknown detail code
                            // fails here.
                            EMSysModuleDetailConfig detailconfig = ClientCache.EMSysModuleDetailConfig.FindFirst("DetailTableGNID", DetailFunCode);

                            resStr = GetDataXMLFromExcelFile(excelFilePath, DetailFunCode, detailconfig.DetailTableName, XmlOperator.GetInnerText(oDoc, "excelname"), detailconfig.DetailTableKeyFieldName);
                            // The XML, or the error text returned by GetDataXMLFromExcelFile, is
                            // Base64-encoded before it goes back.
                            resStr = MinoLix.Util.Str.Encryptor.Base64enCode(resStr);
                        }
                        catch (Exception ex)
                        {
                            // Rethrows as a new Exception that carries only the message of the
                            // original.
                            throw new Exception(ex.Message);
                        }
                        finally
                        {
                            // Deletes the uploaded file whether the import succeeded or threw.
                            File.Delete(excelFilePath);
                        }
                        
                    }
                    break;

                #endregion


                #endregion
                #region 保存详细数据

                //保存主表（包含明细表）
                case "SaveData":
                    {
                        // Reads the language, user code, function code, key field name and value,
                        // master and detail XML, and open type that the save needs.
                        string sLanguage = XmlOperator.GetInnerText(oDoc, "Language");
                        string userID = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string funID = XmlOperator.GetInnerText(oDoc, "FunCode");

                        string sFieldKeyName = XmlOperator.GetInnerText(oDoc, "KeyFieldName");
                        string sFieldKeyValue = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string strMasterXml = XmlOperator.GetInnerText(oDoc, "MasterDataXml");
                        string strDetailXml = XmlOperator.GetInnerText(oDoc, "DetailDataXml");
                        string strOpenType = XmlOperator.GetInnerText(oDoc, "OpenType");
                        // For a plain Add, the user's temporary data for this function is deleted
                        // before the open type is normalized below.
                        if (strOpenType == "Add")
                        {
                            DVCommonDao daoObj = new DVCommonDao();
                            daoObj.DelTemporaryData(userID, Int32.Parse(funID));
                        }
                        #region 转换保存方式
                        // Every add-like open type collapses to Add. For example, CopyAdd reaches
                        // d.SaveData as Add, while Edit and any other type passes through
                        // unchanged.
                        if (strOpenType == "Add" || strOpenType == "CopyAdd" || strOpenType == "MainAndDetialRelationAdd" || strOpenType == "ContentRelationAdd" || strOpenType == "RelationConfig" || strOpenType == "SuzerainConfig" || strOpenType == "RelationAdd")
                        {
                            strOpenType = "Add";
                        }
                        
                        #endregion

                        #region 关联字段自动赋值

                        // Responsible-person auto-fill runs only for adds whose function has a DV
                        // config entry with IsExistAutoAssociateConfig set.
                        if (strOpenType == "Add" || strOpenType == "RelationAdd")
                        {
                            EMModuleDVConfigManageCenter emModuleDVConfigManageCenter = null;
                            emModuleDVConfigManageCenter = this.ClientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", int.Parse(funID));
                            if (emModuleDVConfigManageCenter != null)
                            {
                                if (emModuleDVConfigManageCenter.IsExistAutoAssociateConfig)
                                {
                                    // The login entity is read from Application under the user ID
                                    // followed by Entity. AutoAssociateData may rewrite both XML
                                    // strings through ref before they are saved.
                                    LoginUserSummaryInfoEntity tempuserinfo = (LoginUserSummaryInfoEntity)Application.Get(userID + "Entity");
                                    AutoAssociateData(tempuserinfo, int.Parse(funID), ref strMasterXml, ref strDetailXml);
                                }
                            }

                        }
                        #endregion


                        // Saves the master and detail XML with an empty string as the fourth
                        // argument, and returns the save method's text as the reply.
                        resStr = d.SaveData(sLanguage, userID, int.Parse(funID), "", sFieldKeyName, sFieldKeyValue, strMasterXml, strDetailXml, strOpenType);
                        
                    }
                    break;

                #endregion
                #region 当关闭录入器的时候

                //当关闭录入器的时候
                case "ClosePageLog":
                    {
                        // Records the close of the form identified by FormGUID for this user. The
                        // reply is empty.
                        string formGUID = XmlOperator.GetInnerText(oDoc, "FormGUID");
                        string userId = XmlOperator.GetInnerText(oDoc, "UserID");
                        d.ClosePageLog(formGUID, userId);

                    }
                    break;

                #endregion
                case "ModifyAidance"://助力项目标成功
                    {
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string sGUID = XmlOperator.GetInnerText(oDoc, "GUID");
                        try
                        {
                            // Success leaves the reply empty. Any exception is logged at debug
                            // level and replaced by a fixed failure message.
                            d.ModifyAidance(sKeyFieldValue, sGUID);
                            resStr = "";

                        }
                        catch (Exception ex)
                        {
                            resStr = "标记失败！";
                            NLog.LogManager.GetCurrentClassLogger().Debug(ex);
                        }
                    }
                    break;
                case "AfaterSaveContractAppraise":
                    {
                        // Runs only when the translation version is LanneTix; otherwise the reply
                        // is empty. The contract code from HTCode goes to
                        // ModifyContractCompleteFlag.
                        if (MinoLix.Translate.TranslateVer.GetCodeTranslateVerControlls() == MinoLix.Translate.TranslateVer.EMCodeTranslateVerControlls.LanneTix)
                        {
                            string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                            string strHTCode = XmlOperator.GetInnerText(oDoc, "HTCode");
                            resStr = d.ModifyContractCompleteFlag(strHTCode);
                        }
                    }
                    break;
                case "ModifyReadData"://合同阅读标记成功
                    {
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                        string sGUID = XmlOperator.GetInnerText(oDoc, "GUID");
                        // The read-mark result is converted with ToString and returned as the
                        // reply.
                        resStr = d.ModifyReadData(sKeyFieldValue, sGUID).ToString();
                    }
                    break;
                case "ModifyHTMoney"://合同金额修改
                    {
                        string sKeyValue = XmlOperator.GetInnerText(oDoc, "KeyValue");
                        // Calls the same ModifyContractCompleteFlag as AfaterSaveContractAppraise,
                        // here passing the KeyValue element.
                        string resault = d.ModifyContractCompleteFlag(sKeyValue);
                        resStr = resault;
                    }
                    break;
                case "ModifyBeginChecked":
                    {
                        string iFunCode = XmlOperator.GetInnerText(oDoc, "iFunCode");
                        string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "strKeyFieldValue");
                        string strKeyFieldName = XmlOperator.GetInnerText(oDoc, "strKeyFieldName");
                        string strUserCode = XmlOperator.GetInnerText(oDoc, "strUserCode");
                        string strMode = XmlOperator.GetInnerText(oDoc, "strMode");
                        string Language = XmlOperator.GetInnerText(oDoc, "Language");
                        string OperatorMode = XmlOperator.GetInnerText(oDoc, "OperatorMode");
                        // iFunCode must be numeric. The function code, user code, language, key
                        // value and mode go to d.ModifyBeginChecked, whose text becomes the reply.
                        resStr = d.ModifyBeginChecked(int.Parse(iFunCode), strUserCode, Language, strKeyFieldValue, strMode);

                    }
                    break;
                case "GetPinYin":
                    {
                        string fieldName = XmlOperator.GetInnerText(oDoc, "FieldName");
                        // Returns d.GetPinYin for the field name unchanged.
                        resStr = d.GetPinYin(fieldName);


                    }
                    break;
                case "BeforeSaveContractBalanceChecked":
                    {
                        string strUserCode = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string KeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string HTCode = XmlOperator.GetInnerText(oDoc, "HTCode");

                        // An empty Money element counts as 0; anything else must pass
                        // decimal.Parse. A true result returns the output message and a false
                        // result the error message.
                        decimal Money = string.IsNullOrEmpty(XmlOperator.GetInnerText(oDoc, "Money")) ? 0 : decimal.Parse(XmlOperator.GetInnerText(oDoc, "Money"));
                        string strOpenMode = XmlOperator.GetInnerText(oDoc, "OpenType");
                        string sAPCode = XmlOperator.GetInnerText(oDoc, "APCode");
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        SaveContractBalanceCheckedBll bll = new SaveContractBalanceCheckedBll();
                        string strOutMsg;
                        string strErrMsg;

                        if (bll.BeforeSaveContractPayment(iFunCode, HTCode, KeyFieldVal, sAPCode, Money,out strOutMsg, out strErrMsg))
                        {
                            resStr = strOutMsg;
                        }
                        else
                        {
                            resStr = strErrMsg;
                        }
                    }
                    break;
                case "AfterSaveContractBalanceChecked":
                    {
                        string strUserCode = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string KeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string HTCode = XmlOperator.GetInnerText(oDoc, "HTCode");

                        // The amount comes from PlanMoney here, not Money as in the before-save
                        // check; empty again counts as 0.
                        decimal Money = string.IsNullOrEmpty(XmlOperator.GetInnerText(oDoc, "PlanMoney")) ? 0 : decimal.Parse(XmlOperator.GetInnerText(oDoc, "PlanMoney"));
                        string strOpenMode = XmlOperator.GetInnerText(oDoc, "OpenType");
                        string sAPCode = XmlOperator.GetInnerText(oDoc, "APCode");
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                        SaveContractBalanceCheckedBll bll = new SaveContractBalanceCheckedBll();
                        string strOutMsg;
                        string strErrMsg;
                        if (bll.AfterSaveContractPayment(iFunCode, HTCode, KeyFieldVal, sAPCode, Money,out strOutMsg, out strErrMsg))
                        {
                            resStr = strOutMsg;
                        }
                        else
                        {
                            resStr = strErrMsg;
                        }
                    }
                    break;
                case "SavePlanBeign":
                    {
                        
                        string strLanguage = XmlOperator.GetInnerText(oDoc, "Language");
                        string strUserID = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string strHTCode = XmlOperator.GetInnerText(oDoc, "HTCode");

                        // An empty PlanMoney counts as 0. The reply is the service's sMessage
                        // text.
                        decimal PlanMoney = string.IsNullOrEmpty(XmlOperator.GetInnerText(oDoc, "PlanMoney")) ? 0 : decimal.Parse(XmlOperator.GetInnerText(oDoc, "PlanMoney"));
                        string strOpenMode = XmlOperator.GetInnerText(oDoc, "OpenType");
                        string strPlanFangXiang = XmlOperator.GetInnerText(oDoc, "SFFangXiang");
                        
                        bool flag;
                        string sMessage;
                        string sOutMsg;
                        EMDataVindicatorSer sermath = new MinoLix.DataVindicationServer.EMDataVindicatorSer();

                        flag = sermath.BeforeBalancePlan(strHTCode, strKeyFieldValue, PlanMoney, strPlanFangXiang, strLanguage, out sMessage, out sOutMsg);

                        if (flag)
                        {
                            resStr = sOutMsg;
                        }

                        resStr = sMessage;

                    }
                    break;

                case "SaveBalanceBeign":
                    {
                        string strLanguage = XmlOperator.GetInnerText(oDoc, "Language");
                        string strUserID = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string strHTCode = XmlOperator.GetInnerText(oDoc, "HTCode");

                        // Same handling as SavePlanBeign, with APCode also passed to
                        // BeforeBalanceDetail. The reply is sMessage.
                        decimal PlanMoney = string.IsNullOrEmpty(XmlOperator.GetInnerText(oDoc, "PlanMoney")) ? 0 : decimal.Parse(XmlOperator.GetInnerText(oDoc, "PlanMoney"));

                        string strOpenMode = XmlOperator.GetInnerText(oDoc, "OpenType");
                        string strPlanFangXiang = XmlOperator.GetInnerText(oDoc, "SFFangXiang");
                        string strAPCode = XmlOperator.GetInnerText(oDoc, "APCode");
                        EMDataVindicatorSer sermath = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                        bool flag;
                        string sMessage;
                        string sOutMsg;
                        
                        flag = sermath.BeforeBalanceDetail(strHTCode, strKeyFieldValue, strAPCode, PlanMoney, strPlanFangXiang, strLanguage, out sMessage, out sOutMsg);
                        
                        if (flag)
                        {
                            resStr = sOutMsg;
                        }

                        resStr = sMessage;

                    }
                    break;
                case "AfaterSavePlan":
                    {
                        //计划的合同保存后回办
                        string strLanguage =  XmlOperator.GetInnerText(oDoc, "Language");
                        string strUserID = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string strHTCode = XmlOperator.GetInnerText(oDoc, "HTCode");
                        string strPlanMoney = XmlOperator.GetInnerText(oDoc, "PlanMoney");
                        
                        string strOpenMode = XmlOperator.GetInnerText(oDoc, "OpenType");
                        string strPlanFangXiang = XmlOperator.GetInnerText(oDoc, "SFFangXiang");
                        EMDataVindicatorSer sermath = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                        bool flag;
                        string sMessage;
                        string sOutMsg;
                        // The after-plan call takes the contract code, key value and language. The
                        // reply is sMessage.
                        flag = sermath.AfterBalancePlan(strHTCode, strKeyFieldValue, strLanguage, out sMessage, out sOutMsg);
                        if (flag)
                        {
                            resStr = sMessage;
                        }
                        
                        resStr = sMessage;
                    }
                    break;
  
               
                case "AfaterSaveBalance":
                    {
                        string strLanguage = XmlOperator.GetInnerText(oDoc, "Language");
                        string strUserID = XmlOperator.GetInnerText(oDoc, "UserCode");
                        string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                        string strHTCode = XmlOperator.GetInnerText(oDoc, "HTCode");
                        // An empty PlanMoney counts as 0. AfterBalanceDetail also receives APCode
                        // and the direction value, and the reply is sMessage.
                        decimal PlanMoney = string.IsNullOrEmpty(XmlOperator.GetInnerText(oDoc, "PlanMoney")) ? 0 : decimal.Parse(XmlOperator.GetInnerText(oDoc, "PlanMoney"));
                        string strOpenMode = XmlOperator.GetInnerText(oDoc, "OpenType");
                        string strPlanFangXiang = XmlOperator.GetInnerText(oDoc, "SFFangXiang");

                        string strAPCode = XmlOperator.GetInnerText(oDoc, "APCode");
                        EMDataVindicatorSer sermath = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                        bool flag;
                        string sMessage;
                        string sOutMsg;
                        flag = sermath.AfterBalanceDetail(strHTCode, strKeyFieldValue, strAPCode, PlanMoney, strPlanFangXiang, strLanguage, out sMessage, out sOutMsg);
                        if (flag)
                        {
                            resStr = sMessage;
                        }

                        resStr = sMessage;
                    }
                    break;
                case "ContractModify":
                    {
                        string strLanguage = XmlOperator.GetInnerText(oDoc, "Language");
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "funId"));
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyValue");
                        string sContractId = XmlOperator.GetInnerText(oDoc, "contractId");
                        // contractMoney must parse as a double. A true result gives fixed success
                        // text and a false one the service's error message.
                        double iContractMoney = double.Parse(XmlOperator.GetInnerText(oDoc, "contractMoney"));
                        string outErrMsg = "";
                        EMDataVindicatorSer serMath = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                        if (serMath.ModifyContractMoney(iFunCode, strLanguage, sKeyFieldValue, sContractId, iContractMoney, out outErrMsg))
                            resStr = "执行成功!";
                        else resStr = outErrMsg;
                    }
                    break;
                case "ContractExecMoney":
                    {
                        string strLanguage = XmlOperator.GetInnerText(oDoc, "Language");
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "funId"));
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyValue");
                        string sContractId = XmlOperator.GetInnerText(oDoc, "contractId");
                        string outErrMsg = "";
                        EMDataVindicatorSer serMath = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                        // Same reply rules as ContractModify, without an amount.
                        if (serMath.AddToContractMoney(iFunCode, strLanguage, sKeyFieldValue, sContractId, out outErrMsg))
                            resStr = "执行成功!";
                        else resStr = outErrMsg;
                    }
                    break;
                case "CheckedWorkTemplate":
                    {
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "funId"));
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyValue");
                        MinoLix.ClientCheckData.ClientCheckDataBLL morebll = new MinoLix.ClientCheckData.ClientCheckDataBLL();
                        // Returns 1 only when neither an HTML template nor a Word bookmark
                        // template exists for this function and key; otherwise 0.
                        if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(morebll.GetHTMLTemplate(iFunCode, sKeyFieldValue)) && MinoLix.Util.DS.DataSetUtil.IsEmptyRows(morebll.GetWordBookTemplate(iFunCode, sKeyFieldValue)))
                            resStr = "1";
                        else resStr = "0";
                    }
                    break;
                case "getWordTemplate":
                    {
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "funId"));
                        string sKeyFieldValue = XmlOperator.GetInnerText(oDoc, "KeyValue");
                        MinoLix.ClientCheckData.ClientCheckDataBLL morebll = new MinoLix.ClientCheckData.ClientCheckDataBLL();
                        DataSet ds1 = morebll.GetHTMLTemplate(iFunCode, sKeyFieldValue);
                        // Prefers the HTML template's FormatTemplateID. Without one it returns
                        // TemplateID from the first Word bookmark template row, so that row must
                        // exist.
                        if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds1))
                        {
                            DataSet ds2 = morebll.GetWordBookTemplate(iFunCode, sKeyFieldValue);
                            resStr = ds2.Tables[0].Rows[0]["TemplateID"].ToString();
                        }
                        else resStr = ds1.Tables[0].Rows[0]["FormatTemplateID"].ToString();
                    }
                    break;

                case "CreateProjectPayMoneyData":
                    {
                        
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "funId"));
                       
                        AccessROServer AccessServer = new AccessROServer();
                        string Year = XmlOperator.GetInnerText(oDoc, "Year");
                        string Month = XmlOperator.GetInnerText(oDoc, "Month");
                        string StartDate = XmlOperator.GetInnerText(oDoc, "StartDate");
                        string outStudioString = "";
                        string outErrMsg = "";
                        bool msgStatus = true;
                        // Only function codes 2632 and 2634 call the import service, and 2632 also
                        // passes UserId and StartDate. For any other code msgStatus stays true and
                        // the reply is empty.
                        if (iFunCode == 2632)
                        {
                            string UserID = XmlOperator.GetInnerText(oDoc, "UserId");

                            msgStatus = AccessServer.GetImportModMapDataService().GetPMonthPayPlanData(iFunCode, Year, Month, UserID, StartDate, out outStudioString, out outErrMsg);
                        }
                        if (iFunCode == 2634)
                        {
                            msgStatus = AccessServer.GetImportModMapDataService().GetMonthPayPlanData(iFunCode, Year, Month, out outStudioString, out outErrMsg);
                        }
                        // A failed call only logs the error message. The reply is still whatever
                        // output string the service set.
                        if (!msgStatus)
                        {
                            System.ErrLogger.Error(outErrMsg);

                        }
                        resStr = outStudioString;

                    }
                    break;
                case "BudgetControlled":
                    {
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "funId"));
                        string OpenType = XmlOperator.GetInnerText(oDoc, "OpenType");
                        string OperatorMode = XmlOperator.GetInnerText(oDoc, "OperatorMode");
                        // The master tab XML passes through StrOperator.ReplaceSpeStr before the
                        // check, and OperatorMode must be an integer. A passing check leaves the
                        // reply empty; a failing one returns the service's message.
                        string strMasterXml = MinoLix.Util.Str.StrOperator.ReplaceSpeStr(XmlOperator.GetInnerXml(oDoc, "MasterTabData"));
                        AccessROServer AccessServer = new AccessROServer();
                        string outErrMsg = "";
                        if (!AccessServer.GetEMBudgetService().CheckedBudgetControlled(iFunCode, strMasterXml, OpenType, int.Parse(OperatorMode), out outErrMsg))
                        {
                            resStr = outErrMsg;
                        }
                    }
                    break;
                case "CreateBugetData":
                    {
                        // Passes the Year element to GetDeptBudgetData and returns the resulting
                        // data set as XML.
                        string BudgetData = XmlOperator.GetInnerText(oDoc, "Year");
                        resStr = DSXmlConvertor.GetXmlFromDS(new DeptBudgetDataBLL().GetDeptBudgetData(BudgetData));
                    }
                    break;
                #region 保存关系业务表
                case "SaveRelationBizDetail":
                    {
                        string sXMLFileName = XmlOperator.GetInnerText(oDoc, "XMLFileName");//开单应用名称
                        string sMasterKeyFieldValue = XmlOperator.GetInnerText(oDoc, "masterKeyVal");//主表关键字值
                        int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "funID"));//明细表功能号
                        string openType = XmlOperator.GetInnerText(oDoc, "OpenType");

                        // Same static store setup as the other grid modes, so the operator loads
                        // the temporary rows kept under XMLFileName.
                        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
                        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;
                        EMDetailGridOperator DetailGridMDSE = new EMDetailGridOperator();
                        DetailGridMDSE.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
                        DetailGridMDSE.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
                        DetailGridMDSE.ApplicationKey = sXMLFileName;
                        string errInfo;
                        DataSet dtsInsertData = DetailGridMDSE.TempDataStoreOp.Load(out errInfo);
                        // The relation config is found by RelationDetailTableFunId. Its table name
                        // becomes the data set name, and its field name is the column set to the
                        // master key.
                        EMSysModuleRelationBizDetailConfig mod = this.ClientCache.EMSysModuleRelationBizDetailConfig.FindFirst("RelationDetailTableFunId", iFunCode);

                        dtsInsertData.DataSetName = mod.RelationDetailTableName;
                        RelationBizDetailBLL DvDal = new RelationBizDetailBLL();
                        // For Edit or Supply, rows already stored for this master key are deleted
                        // first. The loaded rows are then re-added into an emptied copy through
                        // AppendDataSet, so every row in ds is newly added rather than carrying
                        // its loaded state.
                        if (openType == "Edit" || openType == "Supply")
                        {
                            DvDal.DeleteRelationData(mod.RelationDetailTableName, mod.RelationDetailTableFieldName, sMasterKeyFieldValue);
                            DataSet ds = dtsInsertData.Copy();
                            // Clearing rows and accepting changes leaves a copy with the same
                            // columns and no rows, ready to receive appended rows.
                            ds.Tables[0].Rows.Clear();
                            ds.Tables[0].AcceptChanges();
                            AppendDataSet(ds, dtsInsertData);
                            foreach (DataRow dataRow in ds.Tables[0].Rows)
                            {
                                dataRow[mod.RelationDetailTableFieldName] = sMasterKeyFieldValue;
                            }
                            DvDal.InsertDataSetToDB(ds);
                        }
                        else
                        {
                            // Any other open type stamps the master key on the loaded rows and
                            // inserts them without deleting existing ones.
                            foreach (DataRow dataRow in dtsInsertData.Tables[0].Rows)
                            {
                                dataRow[mod.RelationDetailTableFieldName] = sMasterKeyFieldValue;
                            }
                            DvDal.InsertDataSetToDB(dtsInsertData);
                        }
                        
                    }
                    break;

                #endregion


                case "BeforeSaveMoneyApplyCheck":
                    {
                           // The reply is empty when the amount is allowed, or the over-limit
                           // message from BeforeSaveMoneyApplyCheck.
                           string MasterDataXml = XmlOperator.GetInnerText(oDoc, "MasterDataXml");
                           string QianYuKeTiID = XmlOperator.GetInnerText(oDoc, "QianYuKeTiID");

                           resStr = this.BeforeSaveMoneyApplyCheck(MasterDataXml, QianYuKeTiID);

                    }
                    break;
case "GetKeTiPersent":
                    {
                        // The reply combines the signed project's paid ratio with its available
                        // money, or gives a missing-data message.
                        string MasterDataXml = XmlOperator.GetInnerText(oDoc, "MasterDataXml");
                        string QianYuKeTiID = XmlOperator.GetInnerText(oDoc, "QianYuKeTiID");
                        resStr = this.GetKeTiPersent(MasterDataXml, QianYuKeTiID);

                    }
                    break;
                case "GetKeTiYuEr":
                    {
                        string MasterDataXml = XmlOperator.GetInnerText(oDoc, "MasterDataXml");
                        // Reports the available balance of the paying project named in the master
                        // XML.
                        resStr = this.GetKeTiYuEr(MasterDataXml);

                    }
                    break;
                case "SetPrintState":
                    {
                        // The reply is a fixed success or failure text from SetPrintState.
                        string keyFieldVal = XmlOperator.GetInnerText(oDoc, "keyFieldVal");
                        resStr = this.SetPrintState(keyFieldVal);
                    }
                    break;
                case "FillContractID4RJ":
                    {
                        // Stamps the contract number into the stored Word contract; the reply is a
                        // fixed success or failure text.
                        string contractID = XmlOperator.GetInnerText(oDoc, "contractID");
                        resStr = this.FillContractID4RJ(contractID);
                         
                    }
                    break;

                case "SaveBookMarkSourceDataCache":
                    {
                        // Merges master and detail XML and caches it under strGUID. The reply is
                        // empty or an exception message.
                        string strDetailDataXml = XmlOperator.GetInnerText(oDoc, "strDetailDataXml");
                        string strMasterDataXml = XmlOperator.GetInnerText(oDoc, "strMasterDataXml");
                        string strGUID = XmlOperator.GetInnerText(oDoc, "strGUID");
                        resStr = this.SaveBookMarkSourceDataCache(strGUID, strMasterDataXml, strDetailDataXml);
                         
                    }
                    break;

                case "DelBookMarkSourceDataCache":
                    {
                        // Removes the cache kept under strGUID. The reply is empty or an exception
                        // message.
                        string strGUID = XmlOperator.GetInnerText(oDoc, "strGUID");
                        resStr = this.DelBookMarkSourceDataCache(strGUID);
                    }
                    break;
                case "SaveDataCacheToDB":
                    {
                        // FunCode must be numeric. The reply is empty on success or a
                        // quote-stripped error message.
                        string UserCode = XmlOperator.GetInnerText(oDoc, "UserCode");
                        int FunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));

                        string MasterDataXml = XmlOperator.GetInnerText(oDoc, "MasterDataXml");
                        string DetailDataXml = XmlOperator.GetInnerText(oDoc, "DetailDataXml");

                        resStr = this.SaveDataCacheToDB(UserCode, FunCode, MasterDataXml, DetailDataXml);


                    }
                    break;
				case "GetKendoColumnsModel":
					{
						string dataSetName = XmlOperator.GetInnerText(oDoc, "ViewName");
						DataSet ds = new DataSet();
						EMModuleBasicDAL module = new EMModuleBasicDAL();
						// Reads the schema of the named view or table and passes its first table
						// to KendoGridHelper, returning the column model as JSON.
						module.RetrieveViewOrTableSchema(dataSetName, out ds);
						KendoGridHelper kendoGridHelper = new KendoGridHelper(ds.Tables[0],null,null);
						string columnsModelJson  =  kendoGridHelper.GetKendoGridColumnModels();
						resStr = columnsModelJson;
					}
					break;
                case "GetKeyFieldNameByGnid":
                    {
                        int iGNID = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "GNID"));
                        DBCommon djds = new DBCommon();
                        DataSet ds = djds.GetSysModule(iGNID);
                        // Returns the key-field-name column of the first module row for this GNID.
                        // A null or rowless result leaves the reply empty.
                        if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                        { resStr = ds.Tables[0].Rows[0]["关键字段名称"].ToString(); }
                    }
                    break;
                default:
                    break;
            }

           


            
            
            // Every mode ends here, so a case that assigns nothing returns the initial empty
            // string.
            return resStr;
           
           
        }
		#endregion


		/// <summary>
		/// 删除缓存对象
		/// </summary>
		private string DelBookMarkSourceDataCache(string strGUID)
		{
			// An empty GUID does nothing and returns empty. Otherwise an operator is pointed at
			// that key in Application and disposed. Any exception is logged and its message
			// returned.
			string resStr = "";
			try
			{
				if (!string.IsNullOrEmpty(strGUID))
				{
					MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
					MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;
					EMDetailGridOperator DetailGridMDSE = new EMDetailGridOperator();
					DetailGridMDSE.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
					DetailGridMDSE.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
					DetailGridMDSE.ApplicationKey = strGUID;
					DetailGridMDSE.Dispose();
				}
			}
			catch (Exception ex)
			{
				NLog.LogManager.GetCurrentClassLogger().Debug(ex);
				resStr = ex.Message;
			}
			return resStr;
		}

		/// <summary>
		/// 保存制作书签缓存到临时文件中
		/// </summary>
		private string SaveBookMarkSourceDataCache(string strGUID, string strMasterDataXml, string strDetailDataXml)
		{
			string resStr = "";
			try
			{
				// Nothing is cached when the master XML is empty, and the reply is still empty.
				if (!string.IsNullOrEmpty(strMasterDataXml))
				{

					DataSet dsMaster = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strMasterDataXml);

					if (!string.IsNullOrEmpty(strDetailDataXml))
					{
						DataSet dsDetail = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strDetailDataXml);
						if ((!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsDetail)) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsDetail))
						{
							// Each detail table whose name is not already in the master set is
							// copied in; a table with the same name is skipped, so the master's
							// version stays. Copy is needed because a DataTable can belong to only
							// one DataSet.
							foreach (DataTable detailTable in dsDetail.Tables)
							{
								if (!dsMaster.Tables.Contains(detailTable.TableName))
								{
									dsMaster.Tables.Add(detailTable.Copy());
								}
							}
						}

					}
					MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
					MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;
					EMDetailGridOperator DetailGridMDSE = new EMDetailGridOperator();
					DetailGridMDSE.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
					DetailGridMDSE.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
					DetailGridMDSE.ApplicationKey = strGUID;
					// Stores the merged set under the GUID key in the Application container.
					DetailGridMDSE.SaveDetailGridData(dsMaster);
				}
			}
			catch (Exception ex)
			{
				NLog.LogManager.GetCurrentClassLogger().Debug(ex);
				resStr = ex.Message;
			}
			return resStr;
		}

		private string SaveDataCacheToDB(string UserCode, int FunCode, string MasterDataXml, string DetailDataXml)
		{
			String resStr = "";
			try
			{
				DVCommonDao daoObj = new DVCommonDao();
				// Writes the user's temporary master and detail XML for the function to the
				// database; success leaves the reply empty.
				daoObj.SaveTemporaryDataToDB(UserCode, FunCode, MasterDataXml, DetailDataXml);
			}
			catch (Exception ex)
			{
				// Removes single and double quotes from the error message before returning it.
				resStr = ex.Message.Replace("'","").Replace("\"","");
			}
			return resStr;
		}

		/// <summary>
		/// 自动关联人员相关新建时候自动填充责任人
		/// </summary>
		private void AutoAssociateData(LoginUserSummaryInfoEntity tempuserinfo, int GNID, ref string MasterDataXml, ref string DetailDataXml)
		{
            // Loads this function's auto-associate rules; type 0 rules match a user, type 1 a post
            // and type 2 a department.
            DataSet dsAssociateConfig = new DVRelationCopyDataDAL().GetAutoAssociateDataConfigDS(GNID);

			//自动关联人员设置类型
			//0 个人
			//1 岗位
			//2 部门

			DataSet dsMasterXml = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MasterDataXml);
			DataSet dsDetailXml = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(DetailDataXml);


            // Three filters are tried in order: user ID as type 0, post code as type 1, department
            // code as type 2. Each value is escaped so it matches literally inside the configured
            // reference value.
            string[] filterExpress = new string[]{"AssociateReferenceType=0 and AssociateReferenceVal like '%"+ EscapeFilterValue(tempuserinfo.strUserID)+"%'"
				,"AssociateReferenceType=1 and AssociateReferenceVal like '%"+EscapeFilterValue(tempuserinfo.strPostCode)+"%'"
				
				,"AssociateReferenceType=2 and AssociateReferenceVal like '%"+EscapeFilterValue(tempuserinfo.strDeptCode)+"%'"
			};

            foreach (string expressStr in filterExpress)
			{
				// The first filter with a match wins. Its first row's AssociatePerson is written
				// into both XML strings and the method returns, so a personal rule beats a post
				// rule, which beats a department rule.
				DataRow[] rows = dsAssociateConfig.Tables[0].Select(expressStr);
				if (rows != null && rows.Length > 0)
				{
					//根据数据配置的结果去找对应的人    
					//然后判断关联类型 
					String strResponsiblePersonID = rows[0]["AssociatePerson"].ToString();
					MasterDataXml = UpdateDSPersonResponsible(MasterDataXml, strResponsiblePersonID);
					DetailDataXml = UpdateDSPersonResponsible(DetailDataXml, strResponsiblePersonID);
					return;
				}
			}

		}

		/// <summary>
		/// 转义筛选表达式中LIKE子句的取值
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			// Null or empty input becomes an empty string.
			if (string.IsNullOrEmpty(value))
			{
				return "";
			}
			StringBuilder sb = new StringBuilder();
			foreach (char ch in value)
			{
				// Single quotes are doubled for the expression's string literal, and *, %, [ and ]
				// are wrapped in brackets so LIKE treats them as plain characters. For example,
				// a'b% becomes a''b[%].
				if (ch == '\'')
					sb.Append("''");
				else if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
					sb.Append('[').Append(ch).Append(']');
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		/// <summary>
		/// 更新Master的关联人员
		/// </summary>
		private string UpdateDSPersonResponsible(string sourceXml, string strPersonResponsibleID)
		{
			string rsXml = sourceXml;
			// Blank or whitespace-only input is returned unchanged without being parsed.
			if (!string.IsNullOrWhiteSpace(sourceXml))
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, loading does not fetch external DTDs or entities.
				doc.XmlResolver = null;
				doc.LoadXml(sourceXml);
				// Only the first responsible-person element anywhere in the document is set. XML
				// without that element comes back reserialized but otherwise unchanged.
				if (doc.SelectSingleNode("//责任人") != null)
				{
					doc.SelectSingleNode("//责任人").InnerText = strPersonResponsibleID;
				}
				rsXml = doc.OuterXml;
			}
			return rsXml;
		}


		/// <summary>
		/// 在签订合同相关报表中,末尾添加合同编号
		/// </summary>
        private string FillContractID4RJ(string strContractID)
        {
            string contractID = strContractID;

            string resStr = "";
            try
            {
                //从服务器上下载对应的合同正本字符串、
                //然后添加行末合同编号
                //最后保存至DB
                byte[] filecontent = new DownLoadFileBLL().DownFileOutSream4RJ(contractID);
                // Downloads the contract file bytes and appends a right-aligned header holding the
                // contract ID. The stream is then copied back into an array and saved for the same
                // contract.
                MemoryStream tempmemStream = new MemoryStream(filecontent);
                tempmemStream = new WordHeadersAppender().AppendHeaders(tempmemStream, contractID, "Right", 0, null);
                byte[] bs = new byte[tempmemStream.Length];
                // The stream is rewound before reading, because its position after AppendHeaders
                // is not relied on.
                tempmemStream.Seek(0, SeekOrigin.Begin);
                tempmemStream.Read(bs, 0, bs.Length);
                new UpLoadFileDAO().SaveContractWord4RJ(bs,contractID);
                tempmemStream.Close();
                tempmemStream.Dispose();
                resStr = "生成成功";
            }
            catch (Exception ex)
            {
                // Any failure is logged as an error and reported with a fixed failure message
                // instead of being thrown.
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                resStr = "在Word合同中生成合同编号生成失败";
            }
            return resStr;
        }
        /// <summary>
        /// 设置打印标志
        /// </summary>
        private string SetPrintState(string keyFieldVal)
        {
            string jsonStr = "";
            try
            {
                DVPaymentApplyCheckedBLL bll = new DVPaymentApplyCheckedBLL();
                // Success returns a fixed marked text. An exception is logged at debug level and
                // returns a fixed failure text.
                bll.SetPrintState(keyFieldVal);
                jsonStr = "标记成功";
            }
            catch (Exception ex)
            {
                System.ErrLogger.CurrentLogger.Debug(ex.ToString());
                jsonStr = "标记失败";
            }
            return jsonStr;
        }
		private string GetKeTiYuEr(string MasterDataXml)
		{

			string resStr = "";


			// Reads the paying-project number from the first master row. An empty value gives a
			// fixed message without any lookup.
			string CHQKeTiID = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MasterDataXml).Tables[0].Rows[0]["出钱课题号"].ToString();
			if (!string.IsNullOrEmpty(CHQKeTiID))
			{

				DVPaymentApplyCheckedBLL bll = new DVPaymentApplyCheckedBLL();
                // Uses the by-balance mode with an empty contract code, passing the paying-project
                // number as both project arguments.
                decimal persent = bll.GetPaymentApplyAvailableMoneyForFENNEDEX("按余额", "", CHQKeTiID, CHQKeTiID);

				resStr = "当前出钱课题可用余额：" + persent.ToString();
			}
			else
			{

				resStr = "没有出钱课题号,无法计算";
			}

			return resStr;
		}

		/// <summary>
		/// 计算签订课题已经拨款比例 ，并得到可用金额
		/// </summary>
		private string GetKeTiPersent(string MasterDataXml, string QianYuKeTiID)
		{

			string resStr = "";


			System.Data.DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MasterDataXml);
		
			// Only the contract code is checked for emptiness. The reply combines the signed
			// project's paid ratio with the available money computed in the by-arrival-ratio mode.
			string CHQKeTiID = ds.Tables[0].Rows[0]["出钱课题号"].ToString();
            string HTCode = ds.Tables[0].Rows[0]["合同编号"].ToString();
			if (!string.IsNullOrEmpty(HTCode))
			{
                DVPaymentApplyCheckedBLL bll = new DVPaymentApplyCheckedBLL();
                decimal persent = bll.GetPaymentApplyAvailableMoneyForFENNEDEX("按到款比例", HTCode, CHQKeTiID, QianYuKeTiID);

                resStr = "当前签约课题已经拨款比例：" + bll.GetProjectPayPayPersent(QianYuKeTiID).ToString() + "，可用余额：" + persent.ToString();
			}
			else
			{

                resStr = "签约课题号或者合同号缺失,无法计算";
			}

			return resStr;
 

		
		}

		/// <summary>
		/// 保存前判断申请付款的钱是不是超过可申请值
		/// </summary>
		private string BeforeSaveMoneyApplyCheck(string MasterDataXml
            , string QianYuKeTiID)
		{
            String resStr = "";
            // The check runs only when the company code is RALNEMEX; for any other company the
            // reply is always empty.
            if (EMCommonConst.UserCompanyCode == "RALNEMEX")
            {
                System.Data.DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MasterDataXml);
                // The amount, control mode, contract code and paying project come from the first
                // master row. The control mode is passed as the first argument when computing the
                // available money.
                decimal ApplyMoney = decimal.Parse(ds.Tables[0].Rows[0]["申请付款金额"].ToString());
                string KongZhiFangShi = ds.Tables[0].Rows[0]["控制方式"].ToString();
                string HTCode = ds.Tables[0].Rows[0]["合同编号"].ToString();
                string CHQKeTiID = ds.Tables[0].Rows[0]["出钱课题号"].ToString();
                DVPaymentApplyCheckedBLL bll = new DVPaymentApplyCheckedBLL();
                decimal persent = bll.GetPaymentApplyAvailableMoneyForFENNEDEX(KongZhiFangShi, HTCode, CHQKeTiID, QianYuKeTiID);
                // Rejects only when the request strictly exceeds the available amount, so equal
                // amounts pass. For 100 against 100 the reply is empty; for 100.01 it is the
                // over-limit message.
                if (ApplyMoney > persent)
                {
                    resStr ="申请的金额大于可用的金额";
                }
             
            }


		   
			return resStr;
		}

		public static void AppendDataSet(DataSet destination, DataSet source)
		{
			// Returns without change when either set is empty by DataSetUtil.IsEmpty. Otherwise
			// each row of the source's first table becomes a new row added to the destination's
			// first table.
			if (MinoLix.Util.DS.DataSetUtil.IsEmpty(source) || MinoLix.Util.DS.DataSetUtil.IsEmpty(destination))
			{
				return;
			}
			for (int i = 0; i <= source.Tables[0].Rows.Count - 1; i++)
			{
				DataRow rows = destination.Tables[0].NewRow();
				CopyDataRow(destination.Tables[0].Columns, source.Tables[0].Columns, rows, source.Tables[0].Rows[i]);
				destination.Tables[0].Rows.Add(rows);
			}
		}

		public static void CopyDataRow(DataColumnCollection targetColumns, DataColumnCollection sourceColumns, DataRow targetDataRow, DataRow sourceDataRow)
		{
			// Target columns are looked up in the source by caption. Target columns absent from
			// the source keep the new row's default value.
			for (int i = 0; i <= targetColumns.Count - 1; i++)
			{
				if (sourceColumns.Contains(targetColumns[i].Caption))
				{
					// The copy is skipped only when the target cell already holds a byte array and
					// the source value is DBNull, so stored binary data is not overwritten with
					// null. In every other case the source value is copied.
					if (!(targetDataRow[i] is byte[]) || targetDataRow[i].Equals(DBNull.Value) || !sourceDataRow[targetColumns[i].Caption].Equals(DBNull.Value))
					{
						targetDataRow[i] = sourceDataRow[targetColumns[i].Caption];
					}
				}
			}
		}
       
        #region 把Excel文件转换成DataSet的Xml

        /// <summary>
        /// 把Excel文件转换成DataSet的Xml
        /// </summary>
        /// <param name="filepath">路径</param>
        /// <returns>DataSet的Xml</returns>
        private string GetDataXMLFromExcelFile(string filepath, int DetailFunCode, string DetailTableName, string ExcelName,string KeyField)
		{
			try
			{
				// ExcelDocument reads the file using the detail table, sheet name, key field and
				// client cache, and its ExcelDataSet is returned as XML.
				MinoLix.EMExcel.ExcelDocument ed = new MinoLix.EMExcel.ExcelDocument(DetailFunCode);
                ed.ReadExcel(DetailFunCode, filepath, DetailTableName, ExcelName, KeyField, this._clientCache);

				string strXml = DSXmlConvertor.GetXmlFromDS(ed.ExcelDataSet);
				return strXml;
			}
			catch (Exception ex)
			{
				// Any exception becomes text starting with the error-information prefix instead of
				// being thrown.
				return "错误信息：" + ex.Message;
			}
		}

		#endregion
	}
}

/*
 * Turns an XML request into related-record operations and builds a grid of related records.
 * ExecRelateRecord reads "ExecMode" from the request and, through RelatedRecordServer, runs a
 * modification check, a save or a delete, or builds a search for a linked module. The RelationFun
 * branch reads module association settings from ClientDataCache, so that property must be set
 * before the call. GetContractEMGrid uses the funCode, sourceID and lang given to the constructor
 * to fetch related records, translate their captions and build a read-only grid.
 */
using System;
using System.Data;
using MilaVan;
using MinoLix.EMData;
using System.Xml;
using System.Configuration;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.CreateSearchDataXml;


namespace MinoLix.RelatedRecord
{
    public class EMRelateRecord
    {
        private string _Language;
        private int _funCode;
        private string _sourceID;
        /// <summary>
        /// The constructor does not set this, so it stays null until ClientDataCache is assigned,
        /// and the RelationFun branch of ExecRelateRecord reads it.
        /// </summary>
        private EMDataCache.EMClientDataCache _clientDataCache;
        
        //使用单据关键字 (int funCode, string sourceID, string lang)
        public EMRelateRecord(int funCode, string sourceID, string lang)
        {
            this.funCode = funCode;
            this.sourceID = sourceID;
            this.lang = lang;

        }

        #region  属性
        /// <summary>
        /// 功能：相关记录配置，获得相关记录
        /// </summary>
        public string lang
        {
            set
            {
                _Language = value;
            }
            get
            {
                return _Language;
            }

        }
        public int funCode
        {
            set
            {
                _funCode = value;
            }
            get
            {
                return _funCode;
            }

        }
        public string sourceID
        {
            set
            {
                _sourceID = value;
            }
            get
            {
                return _sourceID;
            }

        }
        public EMDataCache.EMClientDataCache ClientDataCache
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
        #endregion

        #region 方法

        /// <summary>
        /// Returns an empty string when ExecMode is missing or unknown. Numeric request fields go
        /// through int.Parse, so a missing or non-numeric value throws instead of returning a
        /// result.
        /// </summary>
        public string ExecRelateRecord(XmlDocument oDoc)
        {
            string strResult = "";
            RelatedRecordServer relateRecordServer = new RelatedRecordServer();
            string execMode = XmlOperator.GetInnerText(oDoc, "ExecMode");
            switch (execMode)
            {
                //判断是否开始修改该数据，在新增/修改/删除操作，只有执行了此方法，保存时才可以保存
                case "IsCheckedData":
                    string userID = XmlOperator.GetInnerText(oDoc, "UserID");
                    string vLanguage = XmlOperator.GetInnerText(oDoc, "Language");
                    string iFunCode = XmlOperator.GetInnerText(oDoc, "iFunCode");
                    string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "strKeyFieldValue");
                    string strMode = XmlOperator.GetInnerText(oDoc, "strMode");
                    string strMsg;
                    // The message from the check is not passed back. The result is bool.ToString,
                    // so it is "True" or "False" with a capital letter, unlike the lowercase
                    // results of SaveData and DeleteData.
                    bool isSuggess = relateRecordServer.IsCheckDataModification(int.Parse(iFunCode), userID, vLanguage, strKeyFieldValue, strMode, out strMsg);
                    strResult = isSuggess.ToString();
                    break;
                //获得关联model数据
                case "RelationFun":
                    int mainFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "MainFunCode"));
                    string mainKeyField = XmlOperator.GetInnerText(oDoc, "KeyFieldName");
                    string mainKeyValues = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                    int viceFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "LikeFunCode"));
                    string relationMode = XmlOperator.GetInnerText(oDoc, "RelationMode");
                    string operaterMode = XmlOperator.GetInnerText(oDoc, "OperaterMode");
                    string guid = XmlOperator.GetInnerText(oDoc, "GUID");

                    //根据主模块的功能号,判断传入值字段
                    SysModuleList m1 = _clientDataCache.SysModuleList.FindFirst("FunctionID", mainFunCode);

                    // Matches the association on all four columns: main function, linked function,
                    // mode and operation. The operation must parse as an int, and c is null when
                    // no row matches.
                    SysModuleAssociateConfig c = _clientDataCache.SysModuleAssociateConfig.FindFirst(new string[] { "MainFunctionID", 
                        "AssociateFunctionID", "AssociateMode", "AssociateOper" }, new object[] { mainFunCode, viceFunCode, relationMode, int.Parse(operaterMode) });
                    //根据主模块的功能号,找到对应的传入值
                    CommonService.CalnoTro proxy = new CommonService.CalnoTro();
                    string strData = "";
                    string errMsg;
                    // The error message is ignored, so on failure an empty or partial strData
                    // reaches ToDataSet.
                    proxy.GetViewDataXml(mainFunCode, mainKeyValues, out strData, out errMsg);
                    DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strData);

                    XmlDocument docResult = new XmlDocument();
                    XmlOperator.CreateUtf8XmlDeclaration(docResult);
                    // Assumes the view data has a first table. Only its first row supplies the
                    // linking value. With no row or no association, the else branch adds the
                    // condition 1 = 2, which can never match, so the linked module loads empty.
                    if (ds.Tables[0].Rows.Count > 0 && c != null)
                    {
                        //根据关联字段生成检索条件
                        string strFieldItem = c.AsscoiateFieldName;
                        string strFuncFieldValue = ds.Tables[0].Rows[0][c.MainAsscoiateFieldName].ToString();
                        // Builds a condition "linked field Equal main record's value", typed by
                        // the main column's .NET type name. For example, an Int32 key column with
                        // value 57 gives the condition AsscoiateFieldName = 57 of type "Int32".
                        SessionXmlUtil.AddConditionToXml(docResult, strFieldItem, "Equal", ds.Tables[0].Columns[c.MainAsscoiateFieldName].DataType.Name, strFuncFieldValue, "and", "", "isvalue", "");
                    }
                    else
                    {
                        //无传入数据时，加载无数据
                        SessionXmlUtil.AddConditionToXml(docResult, "1", "Equal", "int", "2", "and", "", "isvalue", "");
                    }

                    EMGetSearchDataXml getSearchDataXmlBll = new EMGetSearchDataXml();
                    // Passes only the inner XML of the condition document, not its root element,
                    // along with the GUID and the linked function code. The result becomes the
                    // method's return value.
                    string xmlField = getSearchDataXmlBll.GetSearchXmlGuid(_clientDataCache, "", "", guid, viceFunCode, docResult.DocumentElement.InnerXml);
                    strResult = xmlField;

                    break;
                //保存数据
                case "SaveData":
                    string keyValue = XmlOperator.GetInnerText(oDoc, "keyValue");
                    int tabCode = int.Parse(XmlOperator.GetInnerText(oDoc, "iFunCode"));
                    string sourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
                    int returnFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "returnFunCode"));
                    // The tab's function code, source ID, return function code and key value all
                    // come from the request, not from this object's properties.
                    bool sucess = relateRecordServer.Save(tabCode, sourceID, returnFunCode, keyValue);
                    strResult = sucess.ToString().ToLower();
                    break;
                //删除数据
                case "DeleteData":
                    string ids = XmlOperator.GetInnerText(oDoc, "keyValue");
                    // keyValue is handed to Delete as one string, which may name several ids. The
                    // result is lowercased to "true" or "false".
                    strResult = relateRecordServer.Delete(ids).ToString().ToLower();
                    break;
                default:
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 根据生成相关记录的Grid
        /// </summary>
        /// <returns></returns>
        public MilaVan.EMGrid GetContractEMGrid(int width, int height)
        {
            RelatedRecordServer relatedRecordObj = new RelatedRecordServer();
            // Uses the sourceID and funCode set in the constructor, and the records come back as
            // XML.
            string relateRecord = relatedRecordObj.ObtainRelatedRecord(sourceID, funCode);

            //生成Dataset对象
            DataSet dsRelateRecord = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(relateRecord);

            //语言
            global::EMAssistanceServer proxy = new global::EMAssistanceServer();

            //语言代码，字段描述
            string gridFieldCaption = "", strMessage = "";
            // Fetches field captions for the "EMModuleInteractionData" grid in the current
            // language. The translation step that follows renames the record columns using these
            // captions.
            proxy.GetGridFieldCaption("EMModuleInteractionData", lang, out gridFieldCaption, out strMessage);
            DataSet GridFieldCaption = DSXmlConvertor.GetDSFromXml(gridFieldCaption);

            //语言转换
            TranslateDataSet.ModifyDataSetCaption_Language(dsRelateRecord, GridFieldCaption);

            //Grid生成

            EMGrid grid = new EMGrid();

            #region UI Setting

            grid.ID = "RelatedRecord";
            grid.SourceData = dsRelateRecord;
            grid.Width = width;
            grid.ContentHeight = height;
            //是否增加数据编辑功能
            grid.IsEditGrid = false;
            //设置ClientInstanceName，在Grid里面要用到这个对象
            grid.ClientInstanceName = "RelatedRecord";
            //设置前台网格主键值字段名
            grid.KeyFieldName = "Id";
            //设置是否允许滚轮双击附件显示
            grid.IsAppendDbClick = true;
            //是否开启斑马线
            grid.ZebraCrossing = true;
            // Hides the Id column while it stays the key field. This assumes the record data has a
            // column named "Id".
            grid.ControlHeadStyleSet["Id"].Visible = false;

            //编辑数据是否提示信息
            grid.IsEditGrid = false;
            // Create is called after all settings so that the grid is built with them.
            grid.Create();

            #endregion

            return grid;

        }



        #endregion


    }
}

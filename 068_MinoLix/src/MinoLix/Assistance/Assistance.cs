/*
 * Server-side helper for business cooperation records. It routes XML requests to an
 * EMAssistanceServer and builds a read-only grid of a record's cooperation history. It also
 * obtains a search GUID for choosing internal employees. The constructor stores the GUID, source
 * ID and language that GetContractEMGrid later reads, while ExecAssistance takes everything it
 * needs from the request XML. Results come back as strings (flags, the server's button string, a
 * responsible person) or as an EMGrid on which Create has already been called.
 */
namespace MinoLix.Assistance
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.Data;
    using MinoLix.Util.Xml;
    using MilaVan;
    using MinoLix.Assistance;
    using MinoLix.CommonService;
    using MinoLix.Util.XmlCondition;
    using MinoLix.Util;
    using EMDataCache;
    using System.Web;

    public class Assistance
    {
        private string _Language;
        private string _GUID;
        private string _sourceID;
        /// <summary>
        /// Created once in the constructor and shared by ExecAssistance and GetContractEMGrid.
        /// </summary>
        EMAssistanceServer AssSer;
        MinoLix.CommonService.CalnoTro EMcs;
        /// <summary>
        /// 语言类型
        /// </summary>
        public string lang
        {
            get { return _Language; }
            set { _Language = value; }
        }
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }
        /// <summary>
        /// 来源ID
        /// </summary>
        public string sourceID
        {
            get { return _sourceID; }
            set { _sourceID = value; }
        }
        /// <summary>
        /// Constructer
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="sourceID"></param>
        /// <param name="lang"></param>
        public Assistance(string GUID, string sourceID, string lang)
        {
            // Both server objects are built before the properties are set.
            AssSer = new EMAssistanceServer();
            EMcs = new MinoLix.CommonService.CalnoTro();
            this.GUID = GUID;
            this.sourceID = sourceID;
            this.lang = lang;
        }
        /// <summary>
        /// 业务协作接口【修改权限、申请协作单位、生成按钮、删除指定记录、判断是否协作过、查询责任人】
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        public string ExecAssistance(XmlDocument oDoc)
        {
            string retVal = "";
            // ExecMode selects the branch; a missing or unknown mode matches no case, and the
            // method returns an empty string.
            string execMode = XmlOperator.GetInnerText(oDoc, "ExecMode");
            switch (execMode)
            {
                case "ModifyPeopdom":
                    // int.Parse throws when FunCode is not an integer string, so this mode needs a
                    // numeric FunCode in the request.
                    int FunCode_ModifyPeopdom = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
                    string SourceID_ModifyPeopdom = XmlOperator.GetInnerText(oDoc, "sourceID");
                    string UnderTakerID = XmlOperator.GetInnerText(oDoc, "UnderTakerID");
                    string peopdom = XmlOperator.GetInnerText(oDoc, "peopdom");
                    bool isSave = AssSer.ModifyPeopdom(SourceID_ModifyPeopdom, FunCode_ModifyPeopdom, UnderTakerID, peopdom);
                    // Lower-cased, so callers receive true or false; HasCooperated below returns
                    // True or False capitalized instead.
                    retVal = isSave.ToString().ToLower();
                    break;
                case "Assistance":
                    // The whole request XML and the mode name are passed on, and the server's
                    // result is turned into a string.
                    retVal = AssSer.ApplyForCooperation(oDoc.OuterXml, execMode).ToString();
                    break;
                case "GenerateButton":
                    // The record's GUID is sent as the key field value for the button lookup.
                    string KeyFieldVal_Button = XmlOperator.GetInnerText(oDoc, "GUID");
                    string sourceID_Button = XmlOperator.GetInnerText(oDoc, "SourceID");
                    retVal = AssSer.GenerateButton(sourceID_Button, KeyFieldVal_Button);
                    break;
                case "DeleteRecord":
                    string sourceID_Delete = XmlOperator.GetInnerText(oDoc, "SourceID");
                    string GUID_Delete = XmlOperator.GetInnerText(oDoc, "GUID");
                    string KeyFieldVal_Delete = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                    bool isDelete = AssSer.DeleteRecord(sourceID_Delete, GUID_Delete, KeyFieldVal_Delete);
                    retVal = isDelete.ToString().ToLower();
                    break;
                case "HasCooperated":
                    string KeyFieldVal_HasCooperated = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                    bool isOrNot = AssSer.HasCooperated(KeyFieldVal_HasCooperated);
                    // bool.ToString without lowering gives True or False.
                    retVal = isOrNot.ToString();
                    break;
                case "Search":
                    string sourceID_ml = XmlOperator.GetInnerText(oDoc, "sourceID");
                    string GUID_ml = XmlOperator.GetInnerText(oDoc, "GUID");
                    string ID_ml = XmlOperator.GetInnerText(oDoc, "ID");
                    string uuid = AssSer.ObtainCooperationHistory(sourceID_ml, GUID_ml);
                    DataSet ml = DSXmlConvertor.GetDSFromXml(uuid);
                    // Filters column 编号 with any single quote doubled: ID A'1 gives 编号='A''1', and
                    // a null ID gives 编号=''. It returns the first matching row's 责任人 value;
                    // indexing [0] throws when no row matches.
                    retVal = ml.Tables[0].Select("编号='" + (ID_ml ?? string.Empty).Replace("'", "''") + "'")[0]["责任人"].ToString();
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// 返回相关协作记录
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public EMGrid GetContractEMGrid(int width, int height)
        {
            //返回设定数据
            string uuid = AssSer.ObtainCooperationHistory(sourceID, GUID);
            // History XML becomes a DataSet so its column captions can be translated and the data
            // bound to the grid.
            DataSet cooperationHistory = DSXmlConvertor.GetDSFromXml(uuid);
            EMAssistanceServer captionServer = new EMAssistanceServer();
            string GridFieldCaptionXml;
            string GridControlNameFlagXml;
            // A separate server instance supplies the captions for table 业务协助表 in the current
            // language.
            captionServer.GetGridFieldCaption("业务协助表", lang, out GridFieldCaptionXml, out GridControlNameFlagXml);
            DataSet GridFieldCaption = DSXmlConvertor.GetDSFromXml(GridFieldCaptionXml);
            // Renames the history columns in place using the caption DataSet, so the grid shows
            // translated headers.
            TranslateDataSet.ModifyDataSetCaption_Language(cooperationHistory, GridFieldCaption);
            #region 调取数据
            //根据需要隐藏指定字段
            EMGrid myGrd = new EMGrid();
            myGrd.ID = "Assistance";
            myGrd.SourceData = cooperationHistory;
            myGrd.Width = width;
            myGrd.ContentHeight = height;
            myGrd.IsEditGrid = false;
            myGrd.ClientInstanceName = "Assistance";
            // 编号 is the row key; it is hidden in the column style set before Create builds the
            // grid.
            myGrd.KeyFieldName = "编号";
            myGrd.ZebraCrossing = true;
            myGrd.ControlHeadStyleSet["编号"].Visible = false;
            myGrd.IsEditGrid = false;
            myGrd.Create();//创建GRID
            #endregion
            return myGrd;
        }

        /// <summary>
        /// 客户基础数据调用选择内部员工的查询方法
        /// </summary>
        /// <param name="Document"></param>
        /// <returns></returns>
        public string GetCiteEmpConditionGUID(XmlDocument Document,HttpContext context)
        {
            string UserID = XmlOperator.GetInnerText(Document, "UserID");
            string oldGUID = XmlOperator.GetInnerText(Document, "GUID");
            string ZRRID = XmlOperator.GetInnerText(Document, "ZRRID");

            XmlConditionBuilder builder = new XmlConditionBuilder();
            // Two conditions on 员工编号 joined by OR, so the search matches either the calling user
            // or the person given in ZRRID.
            builder.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, UserID, 1, EnumLinkLogic.OR);
            builder.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, ZRRID, 1, EnumLinkLogic.OR);

            string findCon = builder.GetXmlCondition();
            #region
            EMSessionCreator EMsc = new EMSessionCreator();
            EMsc.FunCode = 104;
            EMClientDataCache cache = new EMClientDataCache();
            // The cache is backed by the application state of the current HTTP context, which all
            // requests to that application share.
            cache.DataCacheContainer = context.Application;
            EMsc.ClientCache = cache;

            XmlDocument ayDoc = new XmlDocument();
            ayDoc.LoadXml(findCon);
            // The builder's XML is reparsed so that only the inner XML of XmlConditionGroup
            // becomes the find condition.
            EMsc.FindCondition = XmlOperator.GetInnerXml(ayDoc, "XmlConditionGroup");
            // The request's previous GUID and the user ID accompany the condition to the session
            // creator.
            EMsc.OldGUID = oldGUID;
            EMsc.OrderByFieldList = string.Empty;
            EMsc.UserID = UserID;//这里比较严密,由于安全的考虑,需要穿UserID
            // This local GUID shadows the GUID property; the value returned is the new search's
            // GUID for the open-new-window mode, not the instance's GUID.
            string GUID = EMsc.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            #endregion
            return GUID;
        }

    }
}

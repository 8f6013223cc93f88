/*
 * Wraps a TalbeVikServer for one record identified by GUID and sourceID in a given language.
 * ExecHasten reads an ExecMode element from a posted XML document, makes one matching server call
 * and returns its result as a string. GetContractEMGrid loads the history for the stored sourceID
 * and GUID, applies language-specific captions from the "业务催办表" definition, and builds a read-only
 * grid. GetCiteEmpConditionGUID builds an employee-number equality condition from the request and
 * asks a session creator for a search GUID.
 */
using System;
using System.Xml;
using System.Web;
using MinoLix.Util.Xml;
using MinoLix.TalbeVik;
using MinoLix.Util.DS;
using MilaVan;
using System.Data;
using MinoLix.Util.XmlCondition;
namespace MinoLix.Hasten
{
    public class TalbeVik
    {

        private string _Language;
        public string lang
        {
            get { return _Language; }
            set { _Language = value; }
        }
        private string _GUID;
        public  string GUID
        {
            get { return this._GUID ;}
            set { this._GUID = value ; }
        }
 
        private string _sourceID;
        public  string sourceID
        {
            get { return _sourceID; }
            set { _sourceID = value; }
        }

         private TalbeVikServer  HasSer  ;
         /// <summary>
         /// Each instance gets its own server object; GUID and sourceID stay writable, and
         /// GetContractEMGrid reads them at call time rather than at construction.
         /// </summary>
         public TalbeVik(string GUID,string sourceID ,string lang)
        {
            HasSer = new TalbeVikServer();
            this.GUID = GUID;
            this.sourceID = sourceID;
           _Language = lang;
        }


        #region 客户段公布方法
        /// <summary>
        /// 执行催办的操作
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
         public string ExecHasten(XmlDocument oDoc)
         {
             string sRet = "";
             // An ExecMode that matches none of the cases below leaves sRet as the empty string.
             string ReqType = XmlOperator.GetInnerText(oDoc, "ExecMode");
             switch (ReqType)
             {
                 case "ApplyForCooperation"://发起催办请求
                     // The whole request document is forwarded unchanged, and the bool result
                     // comes back as "True" or "False".
                     bool tag = HasSer.ApplyForCooperation(oDoc.OuterXml);
                     sRet = tag.ToString();
                     break;
                 case "ValidatQualification":
                     //验证合法性
                     string GUID = XmlOperator.GetInnerText(oDoc, "GUID");
                     // Validation reads GUID, SourceID, HastenType and "员工编号" from the request
                     // document, not from the instance fields; note that the server takes SourceID
                     // before GUID.
                     string SourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
                     string HastenType = XmlOperator.GetInnerText(oDoc, "HastenType");
                     string EmpID = XmlOperator.GetInnerText(oDoc, "员工编号");
                     sRet = HasSer.ValidatQualification(SourceID, GUID, EmpID, HastenType).ToString();
                     break;
                 case "GenerateButton"://refresh 
                     string GID = XmlOperator.GetInnerText(oDoc, "GUID");
                     string SourceID_ = XmlOperator.GetInnerText(oDoc, "SourceID");
                     // The server's string is returned unchanged.
                     sRet = HasSer.SetButton(SourceID_, GID);
                     break;
                 case "DeleteRecord":
                    //删除记录 
                     string SourceID_delete = XmlOperator.GetInnerText(oDoc, "SourceID");
                     // Deletion also uses the request's own SourceID and GUID together with
                     // KeyFieldVal, and it returns "True" or "False".
                     string GUID_delete = XmlOperator.GetInnerText(oDoc, "GUID");
                     string KeyFieldVal_delete = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                     bool Tag = HasSer.DeleteRecord(SourceID_delete, GUID_delete, KeyFieldVal_delete);
                     sRet = Tag.ToString();
                     break;
                 case "HasCooperated":
                     string KeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                     // Only KeyFieldVal is read for this mode.
                     sRet = HasSer.HasCooperated(KeyFieldVal).ToString();
                     break;
             }
             return sRet;
         }
        /// <summary>
        /// 显示Grid部分
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
         public EMGrid GetContractEMGrid(int width, int height)
         {
             //显示界面
            
             string sXML = HasSer.ObtainCooperationHistory(this.sourceID, GUID);
             // The history XML is fetched for the instance's stored sourceID and GUID and then
             // converted into a data set for the grid.
             DataSet SD = DSXmlConvertor.GetDSFromXml(sXML);

             EMAssistanceServer EMSer = new EMAssistanceServer();
             string CG, GF;
             // Caption definitions for the table name are fetched in the instance language, and CG
             // is parsed and handed with SD to the caption translator before binding.
             EMSer.GetGridFieldCaption("业务催办表", this._Language, out CG, out GF);
             DataSet _GridFieldSet = DSXmlConvertor.GetDSFromXml(CG);
             TranslateDataSet.ModifyDataSetCaption_Language(SD, _GridFieldSet);
             EMGrid ConGrid = new EMGrid();
             ConGrid.ID = "Hasten";
             ConGrid.SourceData = SD;
             ConGrid.Width = width;
             ConGrid.ContentHeight = height;
             ConGrid.IsEditGrid = false;
             ConGrid.ClientInstanceName = "Hasten";
             ConGrid.KeyFieldName = "编号";
             ConGrid.ZebraCrossing = true;
             // The grid is keyed on "编号" but that column is hidden; Create is called last, after
             // every property has been set.
             ConGrid.ControlHeadStyleSet["编号"].Visible = false;
             ConGrid.IsEditGrid = false;
             ConGrid.Create();
             return ConGrid;
         }

         public string GetCiteEmpConditionGUID(XmlDocument Document, HttpContext context)
         {


             // Both values come from the request document, and userId is used both as the
             // condition value and as the creator's UserID.
             string userId = XmlOperator.GetInnerText(Document, "UserID");
             string oldGUID = XmlOperator.GetInnerText(Document, "GUID");
             XmlConditionBuilder builder = new XmlConditionBuilder();
             // Builds a single condition requiring "员工编号" to equal userId, compared as a string
             // value.
             builder.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, userId, 1, EnumLinkLogic.AND);
             string conditionXml = builder.GetXmlCondition();

             EMSessionCreator creator = new EMSessionCreator();
             creator.FunCode = 104;
             creator.ClientCache = new EMDataCache.EMClientDataCache();
             // The client cache is backed by the application state of the passed context.
             creator.ClientCache.DataCacheContainer = context.Application;
             XmlDocument conditionDoc = new XmlDocument();
             // A null resolver means LoadXml resolves no external DTDs or entities.
             conditionDoc.XmlResolver = null;
             conditionDoc.LoadXml(conditionXml);
             // Only the inner XML of the XmlConditionGroup element is handed to the creator as its
             // find condition.
             creator.FindCondition = XmlOperator.GetInnerXml(conditionDoc, "XmlConditionGroup");

             creator.OldGUID = oldGUID;
             creator.OrderByFieldList = String.Empty;
             creator.UserID = userId;
             // The previous GUID is passed along with an empty ordering, and the returned GUID is
             // for the OpenNewWin mode.
             return creator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
         }
         
        #endregion
    }
}

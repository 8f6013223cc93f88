/*
 * Handles the 传阅 (circulation) actions for one document identified by GUID and source ID.
 * ExecTransferRead dispatches on the ExecMode element to EMTransferReadServer and returns a text
 * result. GetContractEMGrid builds a read-only grid from the cooperation history, with its
 * captions replaced by translated ones for the requested language. GetCiteEmpConditionGUID builds
 * a one-condition search on 员工编号 and asks EMSessionCreator for a search GUID.
 */
using System;
using System.Data;
using System.Web;
using System.Xml;
using DevExpress.Web.ASPxTreeList;
using MilaVan;
using EMDataCache;
using MinoLix.BL.BusinessRevert;
using MinoLix.DataModel;
using MinoLix.Util.Xml;
using MinoLix.Util.XmlCondition;



namespace MinoLix.TransferRead
{
    /// <summary>
    /// The GUID and source ID passed to the constructor are used only by GetContractEMGrid;
    /// ExecTransferRead reads its IDs from the posted XML instead.
    /// </summary>
    public class TransferRead
    {
        private string _GUID;

        private string _sourceID;

        public string GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                _GUID = value;
            }
        }
        
        public string sourceID
        {
            get
            {
                return _sourceID;
            }
            set
            {
                _sourceID = value;
            }
        }

        public TransferRead(string GUID, string sourceID)
        {
            this.GUID = GUID;
            this.sourceID = sourceID;

        }

        public string ExecTransferRead(XmlDocument oDoc)
        {
            string retval = "";
            
            string execMode = XmlOperator.GetInnerText(oDoc, "ExecMode");
            EMTransferReadServer transferReadServer = new EMTransferReadServer();
            // A missing or unknown ExecMode returns an empty string, and so does DeleteRecord.
            switch (execMode)
            { 
                case "HasReaded":
                    string KeyFieldVal = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                    // The result's text is lower-cased, so a Boolean comes back as "true" or
                    // "false".
                    retval = transferReadServer.HasReaded(KeyFieldVal).ToString().ToLower();
                    break;
                case "DeleteRecord":
                    string KeyFieldVall = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");
                    string sourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
                    string GUID = XmlOperator.GetInnerText(oDoc, "GUID");
                    transferReadServer.DeleteRecord(sourceID,GUID,KeyFieldVall);
                    break;
                case "GetOperateButton":
                    string sourceIDD = XmlOperator.GetInnerText(oDoc, "SourceID");
                    string GUIDD = XmlOperator.GetInnerText(oDoc, "GUID");
                    
                    retval = transferReadServer.SetButton(sourceIDD, GUIDD);  
                    break;
                case "ApplyForCooperation":
                    string SourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
                    string GUIDInf = XmlOperator.GetInnerText(oDoc, "GUID");
                    string userId = XmlOperator.GetInnerText(oDoc, "员工编号");
                    string userName = XmlOperator.GetInnerText(oDoc, "承办人姓名");
                    string Subject = XmlOperator.GetInnerText(oDoc, "Subject");
                    retval = transferReadServer.ApplyForCooperation(SourceID, GUIDInf, userId, userName, Subject).ToString();
                    break;
            }
            return retval;
        }

        public MilaVan.EMGrid GetContractEMGrid(int width, int height,string Tranlanguage)
        {
            EMTransferReadServer transferReadServer = new EMTransferReadServer();
            EMAssistanceServer assistanceServer = new EMAssistanceServer();
            string cooperationHistoryXml = transferReadServer.ObtainCooperationHistory(this.sourceID, GUID);
            //添加翻译
            DataSet cooperationHistoryDataSet = DSXmlConvertor.GetDSFromXml(cooperationHistoryXml);
            //翻译字段
            string filedData, filedCaption;
            // Fetches caption data for 业务传阅表 in the given language through out parameters;
            // filedData is then turned into a DataSet that supplies the new captions for the
            // history columns.
            assistanceServer.GetGridFieldCaption("业务传阅表", Tranlanguage, out filedData, out filedCaption);
            DataSet cooperationDataSet = DSXmlConvertor.GetDSFromXml(filedData);
            TranslateDataSet.ModifyDataSetCaption_Language(cooperationHistoryDataSet, cooperationDataSet);
            EMGrid emGrid = new EMGrid();
            emGrid.ID = "TransferRead";
            emGrid.SourceData = cooperationHistoryDataSet;
            emGrid.Width = width;
            emGrid.ContentHeight = height;
            emGrid.IsEditGrid = false;
            emGrid.ClientInstanceName = "TransferRead";
            emGrid.KeyFieldName = "编号";
            emGrid.ZebraCrossing = true;
            // The key column stays in the data for KeyFieldName but is hidden from view.
            emGrid.ControlHeadStyleSet["编号"].Visible = false;
           
            emGrid.IsEditGrid = false;
            // Create runs after all properties are set.
            emGrid.Create();
            return emGrid;
        }

        public string GetCiteEmpConditionGUID(XmlDocument Document, HttpContext context)
        {
            string Userid = XmlOperator.GetInnerText(Document, "UserID");
            string GUID = XmlOperator.GetInnerText(Document, "GUID");
            
            XmlConditionBuilder xmlConditionBuilder = new XmlConditionBuilder();

            // The only condition is 员工编号 equal to the posted UserID.
            xmlConditionBuilder.AppendSelCondition(1, "员工编号",
                EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, Userid,
                1, EnumLinkLogic.AND);

            string Xml = xmlConditionBuilder.GetXmlCondition();

            EMSessionCreator dto = new EMSessionCreator();
            dto.FunCode = 104;
            EMDataCache.EMClientDataCache emClientCache = new EMDataCache.EMClientDataCache();
            emClientCache.DataCacheContainer = context.Application;
            dto.ClientCache = emClientCache;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Xml);
            // Only the inner XML of the XmlConditionGroup element is passed as the find condition.
            dto.FindCondition = XmlOperator.GetInnerXml(doc, "XmlConditionGroup");
            dto.OldGUID = GUID;
            dto.OrderByFieldList = string.Empty;
            dto.UserID = Userid;
            // The search GUID is requested in OpenNewWin mode, with OldGUID set to the posted
            // GUID.
            string guid = dto.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            return guid;
        }
    }
}

/*
 * Serves a contract's shared partner feedback. It builds a read-only grid of the feedback history,
 * returns one history row as small XML, dispatches partner actions, and creates a search GUID that
 * selects an employee by id. History comes from EMFeedBackServer.ObtainCooperationHistory by
 * source id and GUID. The grid uses the values given to the constructor, while SelectFBInfo uses
 * the ones in the posted document.
 */
using System.Linq;
using System.Text;
using System.Web;
using MinoLix.EMData;
using MilaVan;
using System.Data;
using MinoLix.Util.Xml;
using System.Xml;

namespace MinoLix.FeedBack
{
    /// <summary>
    /// 客商共享反馈查看类
    /// </summary>
    public class EMFeedBack
    {
        /// <summary>
        /// 语言
        /// </summary>
        private string _Language;

        /// <summary>
        /// 合同GUID
        /// </summary>
        private string _GUID;
        /// <summary>
        /// 合同ID
        /// </summary>
		private string _sourceID;

        /// <summary>
        /// 服务操作类
        /// </summary>
        EMFeedBackServer dbSer;

        #region 属性
        /// <summary>
        /// 请求的语言
        /// </summary>
        public string lang
        {
            get
            {
                return _Language;
            }
            set
            {
                _Language = value;
            }
        }
        /// <summary>
        /// 合同GUID
        /// </summary>
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }
        /// <summary>
        ///  合同ID
        /// </summary>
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
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="GUID">合同GUID</param>
        /// <param name="sourceID">合同ID</param>
        /// <param name="lang">语言</param>
        public EMFeedBack(string GUID, string sourceID, string lang)
        {
            // dbSer serves the grid and row lookups, while ExecFeedBack creates its own server
            // instance.
            dbSer = new EMFeedBackServer();
            this.GUID = GUID;
            this.sourceID = sourceID;
            _Language = lang;
        }

        /// <summary>
        /// 统一执行入口
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        public string ExecFeedBack(XmlDocument oDoc)
        {
            string returnStr = "";

            string execMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "ExecMode");
            EMFeedBackServer svr = new EMFeedBackServer();
            // Only "ApplyForCooperation" is handled, and it receives the whole request document as
            // XML text. Any other ExecMode returns an empty string.
            switch (execMode)
            {
                case "ApplyForCooperation"://客商申请合作
                    returnStr = svr.ApplyForCooperation(oDoc.OuterXml).ToString();
                    break;
            }
            return returnStr;
        }

        /// <summary>
        /// 初始化客商反馈Gird控件
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns></returns>
        public EMGrid GetContractEMGrid(int width, int height)
        {
            //获取wcf的数据
            string invoiceinfo = dbSer.ObtainCooperationHistory(sourceID, GUID);
            //存储获取的数据
            DataSet invoicedtset = DSXmlConvertor.GetDSFromXml(invoiceinfo);

            //更改列明
            EMAssistanceServer ass = new EMAssistanceServer();
            string cetxml = "";
            string paraXml = "";
            // Gets caption XML for the feedback record table in the constructor's language. It is
            // converted and applied to rename the history columns before the grid receives the
            // data.
            ass.GetGridFieldCaption("共享反馈记录表", _Language, out cetxml, out paraXml);

            DataSet dsCaption = DSXmlConvertor.GetDSFromXml(cetxml);

            TranslateDataSet.ModifyDataSetCaption_Language(invoicedtset, dsCaption);

            EMGrid InvoiceEMGrid = new EMGrid();

            InvoiceEMGrid.ID = "FeedBack";
            InvoiceEMGrid.SourceData = invoicedtset;
            InvoiceEMGrid.Width = width;
            InvoiceEMGrid.ContentHeight = height;
            InvoiceEMGrid.IsEditGrid = false;
            InvoiceEMGrid.ClientInstanceName = "FeedBack";
            // The grid is keyed by the "编号" column, which is then hidden from view. Both settings
            // rely on that name still being present after the captions were applied.
            InvoiceEMGrid.KeyFieldName = "编号";
            InvoiceEMGrid.ZebraCrossing = true;
            InvoiceEMGrid.ControlHeadStyleSet["编号"].Visible = false;
            InvoiceEMGrid.IsEditGrid = false;
            InvoiceEMGrid.IsAppendDbClick = true;
            // Create runs last so the control is built from every property set above.
            InvoiceEMGrid.Create();
            return InvoiceEMGrid;
        }
        /// <summary>
        /// 查看明细
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns>xml</returns>
        public string SelectFBInfo(XmlDocument oDoc)
        {
            string FocusRowID = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "FocusRowID");
            string SourceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "SourceID");
            // These locals come from the document and shadow the instance's GUID and sourceID, so
            // this method does not depend on the constructor's values.
            string GUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "GUID");
            string returnStr = dbSer.ObtainCooperationHistory(SourceID, GUID);
            //存储获取的数据
            DataSet invoicedtset = DSXmlConvertor.GetDSFromXml(returnStr);
            string s = "";
            StringBuilder strNew = new StringBuilder();
            // Only the first table is scanned. Column 0 is compared as text against FocusRowID,
            // and the first match ends the loop, so no match returns an empty string.
            foreach (DataRow currRow in invoicedtset.Tables[0].Rows)
            {
                if (currRow[0].ToString() == FocusRowID)
                {
                    // SecurityElement.Escape replaces <, >, &, quotes and apostrophes, so a
                    // summary such as "A&B" is written as "A&amp;B" and the result stays
                    // well-formed XML. Columns 1 to 5 map in order to person, category, summary,
                    // time and opinion.
                    strNew.Append("<root><责任人姓名>" + System.Security.SecurityElement.Escape(currRow[1].ToString()) + "</责任人姓名>");
                    strNew.Append("<反馈类别>" + System.Security.SecurityElement.Escape(currRow[2].ToString()) + "</反馈类别>");
                    strNew.Append("<反馈摘要>" + System.Security.SecurityElement.Escape(currRow[3].ToString()) + "</反馈摘要>");
                    strNew.Append("<反馈时间>" + System.Security.SecurityElement.Escape(currRow[4].ToString()) + "</反馈时间>");
                    strNew.Append("<反馈意见>" + System.Security.SecurityElement.Escape(currRow[5].ToString()) + "</反馈意见></root>");
                    s = strNew.ToString();
                    break;
                }
            }
            return s;
        }

        /// <summary>
        /// 实现选人GUID的生成
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public string GetCiteEmpConditionGUID(XmlDocument Document, HttpContext context)
        {
            string UserID = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "UserID");
            string GUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "GUID");
            MinoLix.Util.XmlCondition.XmlConditionBuilder xmlCtn = new MinoLix.Util.XmlCondition.XmlConditionBuilder();
            // Builds a single equality condition on the 员工编号 field with the caller's UserID,
            // joined by AND.
            xmlCtn.AppendSelCondition(1, "员工编号", MinoLix.Util.XmlCondition.EnumOperator.Equal, MinoLix.Util.XmlCondition.EnumFieldDataType.String, MinoLix.Util.XmlCondition.EnumConditionType.Value, UserID, 1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
            string orderFieldXml = xmlCtn.GetXmlCondition();

            EMSessionCreator sessioncreate = new EMSessionCreator();
            sessioncreate.FunCode = 104;
            EMDataCache.EMClientDataCache chache = new EMDataCache.EMClientDataCache();
            // The cache reads shared application state from the current context.
            chache.DataCacheContainer = context.Application;
            sessioncreate.ClientCache = chache;
            XmlDocument searchdataxml = new XmlDocument();
            // The generated condition text is parsed so that only the inner XML of its
            // XmlConditionGroup node becomes the find condition.
            searchdataxml.LoadXml(orderFieldXml);

            sessioncreate.FindCondition = MinoLix.Util.Xml.XmlOperator.GetInnerXml(searchdataxml, "XmlConditionGroup");
            sessioncreate.OldGUID = GUID;
            // OldGUID is the GUID from the document, and the order-by list is left empty.
            sessioncreate.OrderByFieldList = string.Empty;
            sessioncreate.UserID = UserID;
            string selectempGUID = sessioncreate.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            return selectempGUID;
        }
    }
}

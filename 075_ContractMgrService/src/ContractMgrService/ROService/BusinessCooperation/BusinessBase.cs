/*
 * Abstract base for business cooperation handlers. It parses an incoming XML request, resolves the
 * session and module behind it, and offers shared lookups and button markup to derived classes.
 * The constructor reads SourceID, CompanyCode and GUID from the request, then loads the EMSession
 * XML stored under that GUID to get FunCode, CurrentUser and Language. It also creates the data
 * access object and parameter list that later queries share. Most helpers look up the
 * sysModuleList row whose 功能编号 equals funCode to get table, view or key names, then query by
 * sourceID. Derived classes implement the permission, apply, reply, delete and record-fetch
 * operations and build buttons through TranslateUI and GenerateSingleButton.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ContractMgrService.ROService.Common;
using MinoLix.DataBaseClient;
using MinoLix.DataCache;
using MinoLix.EMData;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using Mirono.DEO;

namespace ContractMgrService.ROService.BusinessCooperation
{
    public abstract class BusinessBase
    {
        #region 变量定义
        protected string sourceID;
        protected string GUID;
        protected int funCode;
        protected string language;
        protected string receivedXML;
        protected string currentUserID;
        protected string emSessionXML;
        protected XmlDocument xmlDocument;
        /// <summary>
        /// Filled once in the constructor by the derived GetCooperationRecord override.
        /// </summary>
        protected DataSet cooperationHistory;
        protected DataSet emUILanguageDs;
        protected IEMDataAccess tempinf;
        /// <summary>
        /// Shared by GetOriginalRecord and derived classes, so each user clears it before adding
        /// parameters.
        /// </summary>
        protected EMParameterList tempParamList;
        protected string strUserCompanyCode;
        /// <summary>
        /// Assigned last in the constructor, so TranslateUI cannot be used from code that runs
        /// during construction.
        /// </summary>
        DataCacheFactory dataCache;
        #endregion

        #region 抽象方法
        /// <summary>
        /// 判断用户的操作权限，是否可以点击协同或回复功能
        /// </summary>
        public abstract int PeopdomToClick();
        /// <summary>
        /// 判断当前用户是否是执行人
        /// </summary>
        public abstract bool CurrentIsExecutor();
        /// <summary>
        /// 执行协作
        /// </summary>
        public abstract bool ApplyForCooperation();
        /// <summary>
        /// 回复
        /// </summary>
        public abstract bool ResponseCooperation();
        /// <summary>
        /// 生成出始化需求的按钮
        /// </summary>
        public abstract string GenerateButton();
        /// <summary>
        /// 删除协同记录
        /// </summary>
        public abstract bool DeleteCooperationRecord();
        /// <summary>
        /// 获取历史协作记录
        /// </summary>
        public abstract DataSet GetCooperationRecord();
        /// <summary>
        /// 获取协同记录用于显示
        /// </summary>
        public abstract DataSet GetCooperationRecordToDisplay();
        #endregion

        #region 构造初始化函数
        public BusinessBase(string receivedXML)
        {
            DBUlity dBUlity = new DBUlity();
            this.receivedXML = receivedXML;
            xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(receivedXML);
            sourceID = XmlOperator.GetInnerText(xmlDocument, "SourceID");
            // If reading CompanyCode throws, the exception is ignored and strUserCompanyCode stays
            // null.
            try
            {
                strUserCompanyCode = XmlOperator.GetInnerText(xmlDocument, "CompanyCode");
            }
            catch (Exception)
            {
            }


            GUID = XmlOperator.GetInnerText(xmlDocument, "GUID");
            // The request itself carries no user or function; they come from the session XML
            // stored in the EMSession row whose GUID matches the request.
            emSessionXML = dBUlity.GetFieldAccordId<string, string>("GUID", GUID, "EMSession", "EMSessionXML");
            XmlDocument document = XmlOperator.Load(emSessionXML);
            // int.Parse throws if FunCode is missing or not an integer, which aborts construction.
            funCode = int.Parse(XmlOperator.GetInnerText(document, "FunCode"));
            currentUserID = XmlOperator.GetInnerText(document, "CurrentUser");

            // These must exist before the GetCooperationRecord call below, which may use them.
            tempinf = DataAccessCreator.Create();
            tempParamList = new EMParameterList();

            //获取协同记录
            cooperationHistory = GetCooperationRecord();

            //获取语言
            language = XmlOperator.GetInnerText(document, "Language");
            dataCache = new DataCacheFactory();
        }
        #endregion

        #region 协同相关
        /// <summary>
        /// 判断当前用户是否是负责人
        /// </summary>
        public bool CurrentUserIsPrincipal()
        {
            bool isPrincipal = false;
            string principal = GetPrincipal();
            // When GetPrincipal finds no module row it returns an empty string, so the result is
            // false unless currentUserID is also empty.
            if (currentUserID.Equals(principal))
            {
                isPrincipal = true;
            }

            return isPrincipal;
        }
        /// <summary>
        /// 获取跨合同模块的负责人
        /// </summary>
        /// <returns></returns>
        public string GetPrincipal()
        {
            string strPrincipal = string.Empty;
            DBUlity utility = new DBUlity();
            // Two lookups: first the module row for funCode gives the data view and its key
            // column, then the 责任人 column is read from that view where the key equals sourceID.
            DataSet information = utility.GetDsAccordPrimaryKey<int>("功能编号", funCode, "数据视图名称,关键字段名称", "sysModuleList");
            if (information != null && information.Tables[0].Rows.Count != 0)
            {
                string viewName = information.Tables[0].Rows[0]["数据视图名称"].ToString();
                string primaryField = information.Tables[0].Rows[0]["关键字段名称"].ToString();
                strPrincipal = utility.GetFieldAccordId<string, string>(primaryField, sourceID, viewName, "责任人");
            }
            return strPrincipal;
        }
        /// <summary>
        ///  根据功能ID来获取表名，和关键字段名
        /// </summary>
        public void GetTableNameAndPrimaryKeyName(out string tableName, out string primayKeyName)
        {
            DBUlity dBUlity = new DBUlity();
            // Unlike GetPrincipal, this does not check for an empty result, so it requires a
            // sysModuleList row for funCode; otherwise Rows[0] throws.
            DataSet ds = dBUlity.GetDsAccordPrimaryKey<int>("功能编号", funCode, "数据表名称,关键字段名称", "sysModuleList");
            tableName = ds.Tables[0].Rows[0]["数据表名称"].ToString();
            primayKeyName = ds.Tables[0].Rows[0]["关键字段名称"].ToString();
        }
        /// <summary>
        /// 获取原始记录
        /// </summary>
        public DataSet GetOriginalRecord()
        {

            string priamryKeyName = string.Empty;
            string tableName = string.Empty;
            string mainKey = string.Empty;
            GetPrimaryKeyNameAndTableName(out priamryKeyName, out tableName, out mainKey);
            tempParamList.Clear();
            // The parameter name is built from the key column name, matching the placeholder in
            // the WHERE clause built on the next line.
            tempParamList.Add("@" + priamryKeyName, sourceID);
            string strSql = SqlUtil.GetSelSql("*", tableName, priamryKeyName + "=@" + priamryKeyName);


            return tempinf.GetDBDataSet(strSql, tempParamList);
        }
        /// <summary>
        /// 获取主键名称、表名和主体字段名
        /// </summary>
        protected void GetPrimaryKeyNameAndTableName(out string priamryKeyName, out string tableName, out string mainKey)
        {
            priamryKeyName = string.Empty;
            tableName = string.Empty;
            mainKey = string.Empty;
            // Uses a local parameter list rather than tempParamList, so calling this from
            // GetOriginalRecord does not disturb that method's parameters.
            EMParameterList parameterList = new EMParameterList();
            parameterList.Add("@功能编号", funCode);
            string sql = SqlUtil.GetSelSql("数据表名称,关键字段名称,主体字段名称", "sysModuleList", "功能编号=@功能编号");
            DataSet infor = tempinf.GetDBDataSet(sql, parameterList);
            // All three outputs stay empty when the query returns null or no row.
            if (infor != null)
            {
                if (infor.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                priamryKeyName = infor.Tables[0].Rows[0]["关键字段名称"].ToString();
                tableName = infor.Tables[0].Rows[0]["数据表名称"].ToString();
                mainKey = infor.Tables[0].Rows[0]["主体字段名称"].ToString();
            }
        }
        /// <summary>
        /// 将语言有关的翻译成相应的语言
        /// </summary>
        /// <param name="code">需要取出的语言字段的ID</param>
        /// <param name="caption">说明</param>
        /// <param name="title">标题</param>
        protected void TranslateUI(int code, out string caption, out string title)
        {
            // Reads the cached row with this ID; the column names come from language, so a
            // language value L reads columns L and L_Title.
            EMUILanguage emUILanguageRow = dataCache.EMDataCache.EMUILanguage.FindFirst("ID", code);
            caption = ((DataEntity)emUILanguageRow)[language].ToString();
            title = ((DataEntity)emUILanguageRow)[language + "_Title"].ToString();
        }
        /// <summary>
        /// 生成按钮,生成的按钮是属于按钮栏中的按钮
        /// </summary>
        /// <param name="id">按钮的ID</param>
        /// <param name="functionName">按钮的执行函数</param>
        /// <param name="caption">按钮的说明</param>
        /// <param name="title">按钮的标题</param>
        /// <param name="imagePath">按钮的图片路径</param>
        /// <param name="enabled">按钮是否有效</param>
        /// <returns>返回按钮，以字符串方式</returns>
        protected string GenerateSingleButton(string id, string functionName, string caption, string title, string imagePath, bool enabled = true)
        {
            StringBuilder sb = new StringBuilder();
            string enabledStr = string.Empty;
            // When enabled is false, the bare disabled attribute is inserted into the opening tag;
            // otherwise an empty string leaves the button active.
            if (!enabled)
            {
                enabledStr = "disabled";
            }
            sb.Append("<button " + enabledStr + " type='button' class='em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only' id='" + id + "' title='" + title + "' onclick='" + functionName + "' style=\"height:30px; width:80px;\" >");
            sb.Append("<table border='0' cellpadding='0' cellspacing='0'>");
            // imagePath is used as the CSS class of the icon cell, not as an image source.
            sb.Append("<tr><td align='center' valign='middle' class=\"" + imagePath + "\"></td>");
            sb.Append("<td align='center' valign='middle'>" + caption + "</td></tr></table>");
            sb.Append("</button>");
            return sb.ToString();
        }
        #endregion
    }
}

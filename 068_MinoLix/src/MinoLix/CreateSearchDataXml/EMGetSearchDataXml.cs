using Newtonsoft.Json;
using System.Web;
using System.Xml.XPath;
using System.Web.Configuration;

namespace MinoLix.CreateSearchDataXml
{
    /// <summary>
    /// 生成查询数据
    /// </summary>
    public class EMGetSearchDataXml
    {
        /// <summary>
        /// 操作方式
        /// </summary>
        public string OperatorMode;
        /// <summary>
        /// 排序字段XML
        /// </summary>
        private string _orderByFieldXml;

        /// <summary>
        /// SessionID
        /// </summary>
        private string sessionID;
        /// <summary>
        /// 语言
        /// </summary>
        private string _language;

        /// <summary>
        /// AppID
        /// </summary>
        private string _AppID;
        /// <summary>
        /// 加载类型
        /// </summary>
        private string loadStyle;
        /// <summary>
        /// 生成方式
        /// </summary>
        private string _GridMode;
        /// <summary>
        /// UserID
        /// </summary>
        private string _userID;

        /// <summary>
        /// 选择的字段
        /// </summary>
        private string _SearchOutFieldList;

        /// <summary>
        /// 读取的记录条数
        /// </summary>
        private int _ReadDataRow;

        /// <summary>
        /// Read only on the login path of GetSearchConditionNewGUID.
        /// </summary>
        private LoginUserSummaryInfoEntity _CurrentUserInfoEntity;

        #region  属性的定义

        /// <summary>
        /// OrderByField属性
        /// </summary>
        public string OrderByFieldXml
        {
            get
            {
                return this._orderByFieldXml;
            }

            set
            {
                this._orderByFieldXml = value;
            }

        }

        /// <summary>
        /// SessionID
        /// </summary>
        public string SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }

        /// <summary>
        /// 语言设置属性
        /// </summary>
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }


        /// <summary>
        /// AppID属性
        /// </summary>
        public string AppID
        {
            get
            {
                return _AppID;
            }
            set { _AppID = value; }
        }


        /// <summary>
        /// 加载类型.
        /// </summary>
        public string LoadStyle
        {
            get { return loadStyle; }
            set { loadStyle = value; }
        }


        /// <summary>
        /// 操作类型
        /// </summary>
        public string GridMode
        {
            get { return _GridMode; }
            set { _GridMode = value; }
        }


        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        /// <summary>
        /// 输出的条件字段
        /// </summary>
        public string SearchOutFieldList
        {
            get { return _SearchOutFieldList; }
            set { _SearchOutFieldList = value; }
        }


        /// <summary>
        /// 读取的数据行
        /// </summary>
        public int ReadDataRow
        {
            // ReadDataRow is an int, so it reaches the creator as 0 unless set.
            get { return _ReadDataRow; }
            set { _ReadDataRow = value; }
        }

        public LoginUserSummaryInfoEntity CurrentUserInfoEntity
        {
            get { return _CurrentUserInfoEntity; }
            set { _CurrentUserInfoEntity = value; }
        }

        #endregion

        /// <summary>
        /// 获取GUID
        /// </summary>
        /// <param name="ClentCache"></param>
        /// <param name="OpenPageMode"></param>
        /// <param name="sLanguage"></param>
        /// <param name="sGUID"></param>
        /// <param name="iLikeFunCode"></param>
        /// <param name="strSearchDataXml"></param>
        /// <param name="strPopedomLevel"></param>
        /// <param name="strOperator"></param>
        /// <param name="strLinkLogic"></param>
        /// <returns></returns>
        public string GetSearchXmlGuid(EMDataCache.EMClientDataCache ClentCache, string OpenPageMode, string sLanguage, string sGUID, int iLikeFunCode, string strSearchDataXml, string strPopedomLevel, string strOperator, string strLinkLogic)
        {
            // Same as GetSearchAllFieldGUID except that "Yes" is passed as strMode.
            return GetSearchConditionNewGUID(ClentCache, OpenPageMode, sLanguage, sGUID, iLikeFunCode, strSearchDataXml, strPopedomLevel, strOperator, strLinkLogic, "Yes");
        }


        /// <summary>
        /// 获取GUID
        /// </summary>
        /// <param name="ClentCache"></param>
        /// <param name="OpenPageMode"></param>
        /// <param name="sLanguage"></param>
        /// <param name="sGUID"></param>
        /// <param name="iLikeFunCode"></param>
        /// <param name="strSearchDataXml"></param>
        /// <returns></returns>
        public string GetSearchXmlGuid(EMDataCache.EMClientDataCache ClentCache, string OpenPageMode, string sLanguage, string sGUID, int iLikeFunCode, string strSearchDataXml)
        {
            // Short form: the permission, operator and link-logic arguments are passed as empty
            // strings, with "Yes" as strMode.
            return GetSearchConditionNewGUID(ClentCache, OpenPageMode, sLanguage, sGUID, iLikeFunCode, strSearchDataXml, "", "", "", "Yes"); //取条件中写的值
        }

        /// <summary>
        /// 查询数据GUID生成方法
        /// </summary>
        /// <param name="ClentCache">缓存</param>
        /// <param name="OpenPageMode">方式</param>
        /// <param name="sLanguage">语言</param>
        /// <param name="sGUID">GUID</param>
        /// <param name="iLikeFunCode">功能代码</param>
        /// <param name="strSearchDataXml">搜索的XML代码</param>
        /// <param name="strPopedomLevel">权限</param>
        /// <param name="strOperator">表达式组XML</param>
        /// <param name="strLinkLogic">连接逻辑XML</param>
        /// <returns>GUID</returns>
        public string GetSearchAllFieldGUID(EMDataCache.EMClientDataCache ClentCache, string OpenPageMode, string sLanguage, string sGUID, int iLikeFunCode, string strSearchDataXml, string strPopedomLevel, string strOperator, string strLinkLogic)
        {
            return GetSearchConditionNewGUID(ClentCache, OpenPageMode, sLanguage, sGUID, iLikeFunCode, strSearchDataXml, strPopedomLevel, strOperator, strLinkLogic, "");
        }

        /// <summary>
        /// 查询数据GUID生成方法
        /// </summary>
        /// <param name="clientCache">缓存</param>
        /// <param name="OpenPageMode">方式</param>
        /// <param name="sLanguage">语言</param>
        /// <param name="sGUID">GUID</param>
        /// <param name="iLikeFunCode">功能代码</param>
        /// <param name="strSearchDataXml">搜索的XML代码</param>
        /// <param name="strPopedomLevel">权限</param>
        /// <param name="strOperator">表达式组XML</param>
        /// <param name="strLinkLogic">连接逻辑XML</param>
        /// <param name="strMode">查询模式</param>
        /// <returns>GUID</returns>
        public string GetSearchConditionNewGUID(EMDataCache.EMClientDataCache clientCache, string OpenPageMode, string sLanguage, string sGUID, int iLikeFunCode, string strSearchDataXml, string strPopedomLevel, string strOperator, string strLinkLogic, string strMode)
        {
            // Every call builds a fresh EMSessionCreator from the properties set on this object,
            // so set them before calling. Language comes from the Language property rather than
            // sLanguage. The empty start value is always replaced by one of the two calls below.
            string strReturnStr = "";
            EMSessionCreator sessionCreator = new EMSessionCreator();
            sessionCreator.Language = _language;
            sessionCreator.AppID = _AppID;
            sessionCreator.SessionID = sessionID;
            sessionCreator.OldGUID = sGUID;//原GUID
            sessionCreator.FunCode = iLikeFunCode;//功能代码
            sessionCreator.FindCondition = strSearchDataXml;//查询条件
            sessionCreator.ClientCache = clientCache;//调用基类的的属性
            // OrderByFieldXml goes over as it stands, so it stays null when it was never set.
            sessionCreator.OrderByFieldList = this._orderByFieldXml;//排序XML
            sessionCreator.UserID = _userID;
            sessionCreator.GridMode = _GridMode;//操作方式
            // The creator's OpenPageMode takes the public OperatorMode field. The OpenPageMode
            // parameter only picks the exec mode below.
            sessionCreator.OpenPageMode = OperatorMode;
            sessionCreator.SearchFieldList = _SearchOutFieldList;//搜索字段名称
            sessionCreator.ReadDataRow = _ReadDataRow;//读取的记录数

            // Only the exact text "登录" takes the login path, and only that path hands over
            // CurrentUserInfoEntity. Any other value, null included, opens a new window.
            if (OpenPageMode == "登录")//OpenPageMode方式
            {
                //OpenPageMode方式
                sessionCreator.CurrentUserInfoEntity = CurrentUserInfoEntity;
                strReturnStr = sessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.Login);
            }
            else
            {
                strReturnStr = sessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            }

            return strReturnStr;
        }
    }
}

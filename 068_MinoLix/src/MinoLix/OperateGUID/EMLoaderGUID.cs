/*
 * Rebuilds session state objects from a GUID. A caller sets GUID and then calls LoadGUID. LoadGUID
 * fetches the session XML through EMGeneralSer.ReadEMSessionXML and parses it into module,
 * permission and base-info objects. It also parses search-condition and order-condition objects,
 * but only when the matching nodes exist in the document. The properties are plain field
 * accessors, so the loaded objects are read from them after LoadGUID returns.
 */
using System;
using System.Xml;
using System.Web;
using MinoLix.DA;
using MinoLix.EMSession;
using MinoLix.OperateGUID;
using MinoLix.EMGeneral;
using System.Web.SessionState;
namespace MinoLix.OperateGUID
{
    /// <summary>
    /// 根据GUID加载EM会话状态对象
    /// </summary>
    public class EMLoaderGUID
    {
        #region 事件
        #endregion

        #region 变量
        /// <summary>
        /// Must be set through the GUID property before LoadGUID, which throws when it is null or
        /// empty.
        /// </summary>
        private string _GUID;

        private PopedomInfo emPopedomInfo;

        private ModuleInfo emModuelInfo;

        /// <summary>
        /// Stays null, or keeps its earlier value, when the session XML has no XmlConditionGroup
        /// node.
        /// </summary>
        private SearchConditionInfo emSearchCondition;

        /// <summary>
        /// Stays null, or keeps its earlier value, when the session XML has no
        /// XMLOrderConditionGroup node.
        /// </summary>
        private OrderConditionInfo emOrderCondition;

        private EMSessionBaseInfo emsessionbaseinfo;

        private XmlDocument _SessionXml;
        #endregion

        #region 属性
        /// <summary>
        /// GUID标识
        /// </summary>
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }
        /// <summary>
        /// 权限操作对象
        /// </summary>
        public PopedomInfo EMPopedomInfo
        {
            get { return emPopedomInfo; }
            set { emPopedomInfo = value; }

        }

        /// <summary>
        /// 模块信息操作对象
        /// </summary>
        public ModuleInfo EMModuleInfo
        {
            get { return emModuelInfo; }
            set { emModuelInfo = value; }
        }

        /// <summary>
        /// 查询条件操作对象
        /// </summary>
        public SearchConditionInfo EMSearchCondition
        {
            get { return emSearchCondition; }
            set { emSearchCondition = value; }
        }

        /// <summary>
        /// 排序条件操作对象
        /// </summary>
        public OrderConditionInfo EMOrderCondition
        {
            get { return emOrderCondition; }
            set { emOrderCondition = value; }
        }

        /// <summary>
        /// EM基本信息对象
        /// </summary>
        public EMSessionBaseInfo EMSessionBaseInfo
        {
            get { return emsessionbaseinfo; }
            set { emsessionbaseinfo = value; }
        }
        /// <summary>
        /// 会话XML文档
        /// </summary>
        public XmlDocument SessionXml
        {
            get { return _SessionXml; }
            set { _SessionXml = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public EMLoaderGUID()
        {
           
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 加载GUID并提取EM会话信息
        /// </summary>
        public void LoadGUID()
        {
            // A null or empty GUID throws here, before any remote read is attempted.
            if (string.IsNullOrEmpty(this._GUID))
            { throw new Exception("没有传GUID"); }
            ObtainEMSession(this._GUID);
        }
        #region 根据会话获取EM会话状态对象
        /// <summary>
        /// 根据会话获取EM会话状态对象
        /// </summary>
        private void ObtainEMSession(string GUID)
        {           
            EMGeneralSer ems = new EMGeneralSer();
            string finalResult = string.Empty;
            string xml = string.Empty;
            // The finalResult output is the text that gets parsed into the session objects.
            ems.ReadEMSessionXML(GUID, out xml, out finalResult);
            EMSessionMessage(finalResult);
        }
        #endregion

        #region 根据指定的XML信息生成EM会话对象

        /// <summary>
        /// 根据指定的XML信息生成EM会话对象
        /// </summary>
        /// <param name="emSessionXml">XML信息</param>
        private void EMSessionMessage(string emSessionXml)
        {
            // Only an exact empty string returns early. In that case every property keeps the
            // value it had before the call.
            if (emSessionXml == "")
            {
                return;
            }
            string mess = string.Empty;
            XmlDocument xmlDocument = new XmlDocument();
            // Malformed XML throws here, before any property is assigned.
            xmlDocument.LoadXml(emSessionXml);
            SessionXml = xmlDocument;
            // Each constructor receives the whole document, not a single node.
            EMModuleInfo = new ModuleInfo(xmlDocument);
            EMPopedomInfo = new PopedomInfo(xmlDocument);
            EMSessionBaseInfo = new EMSessionBaseInfo(xmlDocument);

            // The "//" path matches the node at any depth in the document.
            XmlNode xmlSearch = xmlDocument.SelectSingleNode("//XmlConditionGroup");
            if (xmlSearch != null)
            {
                EMSearchCondition = new SearchConditionInfo(xmlDocument);
            }

            XmlNode xmlOrder = xmlDocument.SelectSingleNode("//XMLOrderConditionGroup");

            if (xmlOrder != null)
            {
                EMOrderCondition = new OrderConditionInfo(xmlDocument);
            }

        }
        #endregion
        #endregion
    }
}

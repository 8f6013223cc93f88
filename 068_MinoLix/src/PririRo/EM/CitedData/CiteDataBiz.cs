/*
 * Builds the search behind a cited-data picker and pages the results back. It combines three parts
 * into one XML condition: a pre-condition taken from the sponsor record's reference value, a
 * configured append condition, and, in AfterPageLoad mode, a tool-created condition. It registers
 * that condition as a search GUID, then returns result pages by that GUID. The tool constructor
 * sets up state in order: it attaches the client cache to the application state, looks up the cite
 * condition config, builds the conditions, and loads the cite layout that sets FieldList,
 * ConfigFildList, GridLayOut and KeyFieldName. GetSearchGUID reads that state, and the GetGridData
 * family turns the list service's XML into DataSets, throwing with the service's error text on
 * failure.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

namespace PririRo.EM.CitedData
{
    /// <summary>
    /// Every constructor creates its own client cache, but only the constructors that receive an
    /// HttpApplicationState give it a container, and the two-integer constructor does not create
    /// the list data service that the grid-data methods call.
    /// </summary>
    public class CiteDataBiz : AccessROServer
    {
        #region  类公开属性
        /// <summary>
        /// 引用数据类型用以区分处理被重载方法
        /// </summary>
        private SearchConditionCreateType _citeCondtionCreateType;
        /// <summary>
        /// 源表编码
        /// </summary>
        private int _sourceGNID;
        /// <summary>
        /// 引用发起方编码
        /// </summary>
        private int _sponsorGNID;
        /// <summary>
        /// 引用发起方字段名称
        /// </summary>
        private string _sponsorFieldName;
        /// <summary>
        /// 引用总是发起有约束力的搜索
        /// </summary>
        private bool _alwaysReferenceSearch;
        /// <summary>
        /// 引用数据搜索条件设定
        /// </summary>
        private MinoLix.EMData.EMCiteDataSearchConditionConfig _emCiteDataSearchConditionConfig;

        /// <summary>
        /// 预搜索条件
        /// </summary>
        private string _preSearchCondition;

        /// <summary>
        /// 附加搜索条件
        /// </summary>
        private string _appendSearchConditon;

        /// <summary>
        /// 引用发起方表参照字段的值
        /// </summary>
        private string _sponsorTableReferenceFieldValue;

        /// <summary>
        /// 引用工具创建的搜索条件XmlCondition
        /// </summary>
        private string _toolCreatedSearchCondtion;

        /// <summary>
        /// 引用工具创建的搜索条件XmlCondition的GUID
        /// </summary>
        private string _ToolCreatedSearchCondtionGUID;
        /// <summary>
        /// 当前用户名
        /// </summary>
        private string _UserId;

         /// <summary>
        /// 搜索结果数据表的LayOut数据描述
        /// </summary>
        private System.Data.DataTable _gridLayOut;

        /// <summary>
        /// 搜索结果数据表显示的字段
        /// </summary>
        private string _fieldList;
        /// <summary>
        /// 对应数据表配置的显示字段
        /// </summary>
        public string ConfigFildList;
        /// <summary>
        /// 显示字段中的键字段
        /// </summary>
        private string KeyFieldName;
        /// <summary>
        /// 是否设置LayOut
        /// </summary>
        public bool isConfig = false;

        /// <summary>
        /// 客户端数据缓存
        /// </summary>
        private EMDataCache.EMClientDataCache clientcache;

        /// <summary>
        /// 列表数据服务
        /// </summary>
        private ContractMgrService.ROService.DataRevelationServer.IGridAndRelationDataService IGridDataSer;

        /// <summary>
        /// 当前用户名
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }


        /// <summary>
        /// 引用数据类型用以区分处理被重载方法
        /// </summary>
        public SearchConditionCreateType CiteCondtionCreateType
        {
            get { return _citeCondtionCreateType; }
            set { _citeCondtionCreateType = value; }
        }

        /// <summary>
        /// 源表编码
        /// </summary>
        public int SourceGNID
        {
            get { return _sourceGNID; }
            set { _sourceGNID = value; }
        }

        /// <summary>
        /// 引用发起方编码
        /// </summary>
        public int SponsorGNID
        {
            get { return _sponsorGNID; }
            set { _sponsorGNID = value; }
        }

        /// <summary>
        /// 引用发起方字段名称
        /// </summary>
        public string SponsorFieldName
        {
            get { return _sponsorFieldName; }
            set { _sponsorFieldName = value; }
        }

        /// <summary>
        /// 引用总是发起有约束力的搜索
        /// </summary>
        public bool AlwaysReferenceSearch
        {
            get { return _alwaysReferenceSearch; }
            set { _alwaysReferenceSearch = value; }
        }
        

        /// <summary>
        /// 引用数据搜索条件设定
        /// </summary>
        public MinoLix.EMData.EMCiteDataSearchConditionConfig EMCiteDataSearchConditionConfig
        {
            get { return _emCiteDataSearchConditionConfig; }
            set { _emCiteDataSearchConditionConfig = value; }
        }

        /// <summary>
        /// 预搜索条件
        /// </summary>
        public string PreSearchCondition
        {
            get { return _preSearchCondition; }
            set { _preSearchCondition = value; }
        }

        /// <summary>
        /// 附加搜索条件
        /// </summary>
        public string AppendSearchConditon
        {
            get { return _appendSearchConditon; }
            set { _appendSearchConditon = value; }
        }

        /// <summary>
        /// 引用发起方表参照字段的值
        /// </summary>
        public string SponsorTableReferenceFieldValue
        {
            get { return _sponsorTableReferenceFieldValue; }
            set { _sponsorTableReferenceFieldValue = value; }
        }

        /// <summary>
        /// 引用工具创建的搜索条件XmlCondition
        /// </summary>
        public string ToolCreatedSearchCondtion
        {
            get { return _toolCreatedSearchCondtion; }
            set { _toolCreatedSearchCondtion = value; }
        }

        /// <summary>
        /// 引用工具创建的搜索条件XmlCondition的GUID
        /// </summary>
        public string ToolCreatedSearchCondtionGUID
        {
            get { return _ToolCreatedSearchCondtionGUID; }
            set 
            { 
                //提取出来并包装
                _ToolCreatedSearchCondtionGUID = value;
                // The field is assigned first because the session lookup reads it back through the
                // property getter. Only the inner XML of the XmlConditionGroup element is kept,
                // and GetCondtion later wraps it in its own root. Setting the GUID therefore also
                // replaces ToolCreatedSearchCondtion.
                _toolCreatedSearchCondtion = MinoLix.Util.Xml.XmlOperator.GetInnerXml(MinoLix.Util.Xml.XmlOperator.Load(GetSessionXml(ToolCreatedSearchCondtionGUID)), 
                    "XmlConditionGroup"); 
            }
        }

        /// <summary>
        /// 工具使用的列表布局
        /// </summary>
        public System.Data.DataTable GridLayOut
        {
            get { return _gridLayOut; }
            set { _gridLayOut = value; }
        }

        /// <summary>
        /// 工具使用的列表布局显示的字段List
        /// </summary>
        public string FieldList
        {
            get { return _fieldList; }
            set { _fieldList = value; }
        }

        #endregion
        
        #region  方法
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sponsorgnid"></param>
        /// <param name="sourcegnid"></param>
        public CiteDataBiz(int sponsorgnid, int sourcegnid)
        {
            // No data service or cache container is set up here, so the GetGridData family cannot
            // be used on an instance built this way.
            clientcache = new EMDataCache.EMClientDataCache();
            this.SponsorGNID = sponsorgnid;
            this.SourceGNID = sourcegnid;
        }
        /// <summary>
        /// 引用数据用以配置的HttpApplicationState
        /// </summary>
        private System.Web.HttpApplicationState _Application;

        /// <summary>
        /// 引用数据用以配置的HttpApplicationState
        /// </summary>
        public System.Web.HttpApplicationState Application
        {
            get { return _Application; }
            set { _Application = value; }
        }

        /// <summary>
        /// 供列表弹出卡片的初始化使用
        /// </summary>
        public CiteDataBiz(string userId, int sponsorgnid, int sourcegnid, System.Web.HttpApplicationState application)
        {
            // This constructor loads no condition config or layout, so FieldList stays null until
            // the caller sets it, and GetSearchGUID needs it set because it splits that list.
            clientcache = new EMDataCache.EMClientDataCache();
            IGridDataSer = GetIGridAndRelationDataService();
            this.SponsorGNID = sponsorgnid;
            this.SourceGNID = sourcegnid;
            this.Application = application;
            this._UserId = userId;
            // The container is assigned after Application so that the cache uses the state passed
            // in.
            clientcache.DataCacheContainer = Application;
        }

        public CiteDataBiz()
        {
            clientcache = new EMDataCache.EMClientDataCache();
            IGridDataSer = GetIGridAndRelationDataService();
            // Application is still null at this point, and later assignments to Application only
            // store the field, so they do not reach clientcache.DataCacheContainer.
            clientcache.DataCacheContainer = Application;
        }

        /// <summary>
        /// 工具使用构造函数
        /// </summary>
        public CiteDataBiz(int sourcegnid, int destgnid, string sponsorfieldname, string guid, SearchConditionCreateType condtionmodel, string sponsortablereferencefieldvalue, System.Web.HttpApplicationState application, string userId, string language)
        {
            clientcache = new EMDataCache.EMClientDataCache();
            IGridDataSer = GetIGridAndRelationDataService();
            this.Application = application;
            this._UserId = userId;
            // The cache container is set before GetEMCiteDataSearchConditionConfig and
            // InitGridLayOut run, because both read through clientcache.
            clientcache.DataCacheContainer = Application;
            //附值
            _sourceGNID = sourcegnid;
            // The destgnid argument becomes the sponsor GNID. These values and the sponsor field
            // name are the lookup keys for the config, so they must be assigned before it is
            // fetched.
            _sponsorGNID = destgnid;
            _sponsorFieldName = sponsorfieldname;
            CiteCondtionCreateType = condtionmodel;
            // When this lookup yields null, InitPreSearchConditionConfig leaves both the
            // pre-condition and the append condition unset.
            EMCiteDataSearchConditionConfig = GetEMCiteDataSearchConditionConfig();
            // This must be set before InitPreSearchConditionConfig, whose GetPreCondtion builds
            // its equality test from this value.
            this.SponsorTableReferenceFieldValue = sponsortablereferencefieldvalue;
            //完成预初始化
            InitPreSearchConditionConfig();
            //完成配置版结果表格式初始化
            InitGridLayOut(language);
        }

        /// <summary>
        /// 初始化配置版结果表格式
        /// </summary>
        private void InitGridLayOut(string language)
        {
            EMGridLoayOutSer_Wrap wra = new EMGridLoayOutSer_Wrap();
            string DisplayFieldList;string CiteLayOutXml;
            // FieldList and ConfigFildList start as "*", meaning all fields, and stay so when no
            // cite layout is returned or it has no rows. When reading it fails, the catch below
            // puts both back to "*".
            FieldList = "*";
            ConfigFildList = "*";
            // The layout is requested for SourceGNID and UserId. When the call returns false,
            // isConfig stays false and GridLayOut is left untouched.
            if (wra.GetCiteLayout(_sourceGNID, UserId,out DisplayFieldList, out CiteLayOutXml))
            {
                try
                {
                    // The local DisplayFieldList holds the XML returned by the service. The first
                    // row of its first table carries the configured list, the key field and
                    // optional layout XML.
                    using (System.Data.DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(DisplayFieldList))
                    {
                        // With no rows, isConfig stays false. A result with no table at all throws
                        // and lands in the catch.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            System.Data.DataRow nrow = ds.Tables[0].Rows[0];
                            FieldList = nrow["DisplayFieldList"].ToString();
                            // ConfigFildList keeps the configured list even when FieldList is
                            // later rebuilt from the layout rows.
                            ConfigFildList = FieldList;
                            // GetSearchGUID may later replace this key with the one from the
                            // module list.
                            KeyFieldName = nrow["keyFieldName"].ToString();
                            // Layout XML is optional; when it is null or empty, the configured
                            // list is used as it stands.
                            if (nrow["CiteLayOut"] != System.DBNull.Value && nrow["CiteLayOut"].ToString() != string.Empty)
                            {
                                using (System.Data.DataSet CiteLayOutds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(nrow["CiteLayOut"].ToString()))
                                {
                                    if (CiteLayOutds.Tables.Count > 0)
                                    {
                                        // The table becomes GridLayOut before captions are added,
                                        // so if a later step throws, GridLayOut keeps this partly
                                        // filled table while the catch resets the lists.
                                        GridLayOut = CiteLayOutds.Tables[0];
                                        // These are the alias rows for the source GNID. Captions
                                        // come from their column named by the language argument,
                                        // so a language with no such column throws and sends
                                        // control to the catch.
                                        System.Data.DataTable fieldAlias = this.clientcache.SysBaseViewFindConfig.FindAllToDataSet("GNID", SourceGNID).Tables[0];
                                        System.Text.StringBuilder liststring = new StringBuilder();
                                        //新增字段标题列
                                        GridLayOut.Columns.Add("FieldCaption", typeof(string));
                                        foreach (System.Data.DataRow row in GridLayOut.Rows)
                                        {
                                            //根据字段名称获得字段别名
                                            System.Data.DataRow[] temprows = fieldAlias.Select("字段名称='" + row["FieldName"].ToString() + "'");
                                            // Only the first alias match is used. When none
                                            // matches, the field name doubles as its caption.
                                            if (temprows.Length > 0)
                                            {
                                                row.BeginEdit();
                                                row["FieldCaption"] = temprows[0][language];
                                                row.EndEdit();
                                            }
                                            else
                                            {
                                                row.BeginEdit();
                                                row["FieldCaption"] = row["FieldName"];
                                                row.EndEdit();
                                            }

                                            // Every layout row adds its field name in layout
                                            // order, whether or not it has an alias.
                                            liststring.Append(row["FieldName"].ToString() + ",");
                                        }
                                        // For example, layout rows A, B and C build "A,B,C," and
                                        // trimming gives "A,B,C". A layout table with no rows
                                        // yields an empty string.
                                        FieldList = liststring.ToString().TrimEnd(',');
                                    }
                                }
                            }
                            // This is set last, once the first row has been read, so it stays
                            // false if anything above throws, and it is true whether or not a
                            // layout was present.
                            this.isConfig = true;
                        }
                    }
                }
                catch
                {
                    // Besides resetting the lists, the catch leaves KeyFieldName and GridLayOut as
                    // they were when the failure happened.
                    FieldList = "*";
                    ConfigFildList = "*";
                }
            }
        }

        /// <summary>
        /// 初始化引用发起源产生的预搜索条件
        /// </summary>
        private void InitPreSearchConditionConfig()
        {
            // Without a config, both conditions keep their earlier values (null by default), and
            // GetPageLoadFindCondtion then returns null.
            if (EMCiteDataSearchConditionConfig != null)
            {
                //初始化附加条件
                this._appendSearchConditon = GetConditionWidthoutRoot(EMCiteDataSearchConditionConfig.AppendSearchCondition);
                // The append condition is always taken from the config. In AfterPageLoad mode the
                // pre-condition is built only when AlwaysReferenceSearch is true; in PageLoad mode
                // it is built every time.
                if (CiteCondtionCreateType == SearchConditionCreateType.AfterPageLoad)
                {
                    // The config is fetched from the cache again with the same three keys rather
                    // than read from the property.
                    _alwaysReferenceSearch = GetEMCiteDataSearchConditionConfig().AlwaysReferenceSearch;
                    if (!_alwaysReferenceSearch)
                        return;
                }
                //初始化预搜索条件
                this._preSearchCondition = GetPreCondtion();
            }
        }

        /// <summary>
        /// 获得引用数据最终需要的搜索条件
        /// 条件非空则使用这个条件进行引用数据搜索
        /// 否则检查职位范围内引用
        /// </summary>
        /// <returns></returns>
        private string GetFindCondition()
        {
            string result = "";
            // AfterPageLoad always includes the tool condition. PageLoad may return null when
            // neither the pre-condition nor the append condition exists. Any other value of the
            // type leaves the empty string.
            switch (CiteCondtionCreateType)
            {
                case SearchConditionCreateType.AfterPageLoad:
                    result = GetHidPageCreateFundCondition();
                    break;
                case SearchConditionCreateType.PageLoad:
                    result = GetPageLoadFindCondtion();
                    break;
            }
            return result;
        }

        /// <summary>
        /// 用来获得页面加载时创建的引用条件
        /// </summary>
        /// <returns></returns>
        private string GetPageLoadFindCondtion()
        {
            if (string.IsNullOrEmpty(PreSearchCondition) && string.IsNullOrEmpty(AppendSearchConditon))
            {
                return null;
            }
            else
            {
                // The tool-created condition is left out in this mode.
                return GetCondtion(false);
            }
        }

        /// <summary>
        /// Each non-empty part goes into one builder: the pre-condition as given, and the append
        /// condition in its own root so it forms a separate group. When requested, the tool
        /// condition is added the same way even if it is empty, because concatenating a null string
        /// gives "&lt;root&gt;&lt;/root&gt;".
        /// </summary>
        private string GetCondtion(bool AppendToolCondition)
        {
            MinoLix.Util.XmlCondition.XmlConditionBuilder builder = new MinoLix.Util.XmlCondition.XmlConditionBuilder();//创建条件
            if (!string.IsNullOrEmpty(PreSearchCondition))
            {
                builder.AppendSelCondition(PreSearchCondition);
            }
            if (!string.IsNullOrEmpty(AppendSearchConditon))
            {
                builder.AppendSelCondition("<root>" + AppendSearchConditon + "</root>");//独立生成条件组
            }
            if (AppendToolCondition)
            {
                builder.AppendSelCondition("<root>" + ToolCreatedSearchCondtion + "</root>");//独立生成条件组
            }
            System.Xml.XmlDocument RootDoc = new XmlDocument();//需要加一个根
            // LoadXml throws XmlException when the builder's text is not well-formed, and nothing
            // up to GetSearchGUID catches it.
            RootDoc.LoadXml(builder.GetXmlCondition());
            // The builder's root element is nested in an extra root; for example, builder output
            // <X>…</X> becomes <root><X>…</X></root>.
            string Condtion = "<root>" + RootDoc.DocumentElement.OuterXml + "</root>";
            return Condtion;
        }

        /// <summary>
        /// 用来获得弹出创建完毕的引用条件
        /// </summary>
        /// <returns></returns>
        private string GetHidPageCreateFundCondition()
        {
            string Condtion = GetCondtion(true);
            return Condtion;
        }

        /// <summary>
        /// 生成预定义约束
        /// </summary>
        /// <returns>非空则为下一次修正检查</returns>
        private string GetPreCondtion()
        {
            string Condtion = "";
            // Both early exits return the empty string, not null. GetCondtion tests with
            // IsNullOrEmpty, so either way there is no pre-condition.
            if (string.IsNullOrEmpty(SponsorTableReferenceFieldValue))
            {
                return "";
            }
            else
            {
                // The config is non-null here because the only caller invokes this method inside
                // its null check.
                string desField = this.EMCiteDataSearchConditionConfig.SourceTableLinkReferenceValueField;
                if (string.IsNullOrEmpty(desField))
                {
                    return "";
                }

                MinoLix.Util.XmlCondition.XmlConditionBuilder builder = new MinoLix.Util.XmlCondition.XmlConditionBuilder();//先填入引用表绑定字段的值
                // This builds a single condition in which the link field equals the sponsor value,
                // compared as a string with AND linkage. For example, link field F with value 42
                // gives the one test F = "42".
                builder.AppendSelCondition(0, desField, MinoLix.Util.XmlCondition.EnumOperator.Equal, MinoLix.Util.XmlCondition.EnumFieldDataType.String,
                    MinoLix.Util.XmlCondition.EnumConditionType.Value, SponsorTableReferenceFieldValue, 0, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
                // The root is stripped so that the text can later be handed back to a builder as
                // part of a larger group.
                Condtion = GetConditionWidthoutRoot(builder.GetXmlCondition());
                return Condtion;
            }
        }

        /// <summary>
        /// 获取去除根节点后的条件组内容
        /// </summary>
        /// <param name="CondtionGroup"></param>
        /// <returns></returns>
        private string GetConditionWidthoutRoot(string CondtionGroup)
        {
            // Null or empty input yields the empty string. Otherwise only the inner XML of the
            // element named XmlConditionGroup is returned.
            if (!string.IsNullOrEmpty(CondtionGroup))
            {
                return MinoLix.Util.Xml.XmlOperator.GetInnerXml(MinoLix.Util.Xml.XmlOperator.Load(CondtionGroup), "XmlConditionGroup");
            }
            return "";
        }


        /// <summary>
        /// 检查引用数据搜索配置合法性
        /// </summary>
        /// <returns></returns>
        public bool CiteDataValid()
        {
            bool VaildRight = false;
            return VaildRight;
        }


        private MinoLix.EMData.EMCiteDataSearchConditionConfig GetEMCiteDataSearchConditionConfig()
        {
            // Names and values are passed as two arrays in matching order, so a reordering must
            // change both.
            return this.clientcache.EMCiteDataSearchConditionConfig.
                FindFirst(new
                string[] { "SponsorFieldName", "SponsorGNID", "CiteSourceGNID" }, 
                new object[] { SponsorFieldName, SponsorGNID, SourceGNID });
        }

        /// <summary>
        /// 引用数据用以搜索引用数据的GUID
        /// </summary>
        /// <param name="SponsorGUID">绑定引用的主表的guid</param>
        /// <param name="clientCache">客户端缓存句柄</param>
        /// <param name="userid">客户端用户编号</param>
        /// <param name="sourceFuncCode">引用目标</param>
        /// <returns></returns>
        public string GetSearchGUID(string SponsorGUID, System.Web.Caching.Cache clientCache,
            string userid, int sourceFuncCode, string sessionid)
        {
            // The session creator is built on this instance's cache and filled from the state the
            // constructor set up. The GUID it returns is what the GetGridData methods take.
            global::EMSessionCreator esc =GetEMSessionCreatorIns();
            esc.OldGUID =SponsorGUID;
            esc.FunCode = sourceFuncCode;
            esc.ModuleList = clientcache.SysModuleList.FindFirst("FunctionID", esc.FunCode);
            // The key from the module list, looked up by function ID, replaces any key
            // InitGridLayOut set.
            KeyFieldName = esc.ModuleList.KeyFieldName;

            //获取与初始化查询条件
            esc.FindCondition = GetFindCondition();

            // The key field is appended so that returned rows can be identified. "*" already
            // includes it. The list is split on commas, so only an exact field name match
            // counts as already listed.
            if (!(FieldList.Split(',').ToList()).Contains(KeyFieldName) && FieldList != "*")
            {
                // For example, FieldList "A,B" with key ID gives "A,B,ID", while "A,ID" is left as
                // it is.
                esc.SearchFieldList = FieldList + "," + KeyFieldName;
            }
            else
            {
                esc.SearchFieldList = FieldList;
            }
            //一些特殊模块提取字段生成方法
            #region GetMoreField
            string NeededField = "";
            // Two module codes each need one extra field; every other code adds nothing.
            switch (sourceFuncCode)
            {
                //客户联系人是否离职
                case 104:
                    NeededField += "在职标志";
                    break;
                //员工是否在编
                case 105:
                    NeededField += "在编标志";
                    break;
            }
            // A "*" list already includes every field, so nothing is appended to it. For example,
            // "A,ID" with code 105 gains that code's field after a comma.
            if (!string.IsNullOrEmpty(NeededField) && esc.SearchFieldList != "*")
            {
                if (!(esc.SearchFieldList.Split(',').ToList()).Contains(NeededField))
                {
                    esc.SearchFieldList += "," + NeededField;
                }
            }
            #endregion

            // The GUID returned here identifies this search for the later GetGridData and
            // GetTopGridData calls.
            string guid = esc.GetSearchGUID(global::EMSessionCreator.ExecMode.OpenNewWin);
            return guid;//此guid只作为查询数据引用的GUID
        }


        private global::EMSessionCreator GetEMSessionCreatorIns()
        {
            global::EMSessionCreator esc = new global::EMSessionCreator();
            esc.ClientCache = clientcache;
            return esc;
        }

        /// <summary>
        /// 获得数据搜索的传递条件
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public string GetSessionXml(string guid)
        {
            string result="";
            string errstring="";
            MinoLix.EMGeneral.EMGeneralSer EMGService=new MinoLix.EMGeneral.EMGeneralSer();
            // The service's error text goes to errstring, which is not passed on, so callers see
            // only the result string, which starts empty.
            EMGService.ReadEMSessionXML(guid,out errstring,out result);
            return result;
        }

        /// <summary>
        /// 引用数据专用方法
        /// 使用GUID得到数据的Data
        /// 级联版 - 获取第一页数据
        /// </summary>
        /// <param name="CitedDataSearchGUID"></param>
        /// <returns>查询结果数据</returns>
        public DataSet GetGridData(string CitedDataSearchGUID)
        {
            DataSet result = null;
            int PageCount = 0;
            string DataGrid = "";
            string strXml,
                sErr;
            // This overload always asks for page 1 and discards the page count and grid
            // description. A false result is raised as an Exception carrying the service's
            // message.
            bool RS = IGridDataSer.GetGridData(CitedDataSearchGUID, 1, out PageCount, out DataGrid, out strXml, out sErr);
            if (RS)
            {
                result =MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            }
            else
            {
                throw new Exception(sErr);
            }
            return result;
        }


        /// <summary>
        /// 引用数据专用方法
        /// 使用GUID得到数据的Data
        /// 级联版 - 获取顶层数据
        /// </summary>
        /// <param name="CitedDataSearchGUID"></param>
        /// <returns>顶层数据</returns>
        public DataSet GetTopGridData(string CitedDataSearchGUID)
        {
            DataSet result = null;
            string DataGrid = "";
            string strXml,
                sErr;
            // The top-data call is given 0, while the paged overloads start at 1.
            bool RS = IGridDataSer.GetTopDataByGUID(CitedDataSearchGUID, 0, out DataGrid, out strXml, out sErr);
            if (RS)
            {
                result = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            }
            else
            {
                throw new Exception(sErr);
            }
            return result;
        }
        /// <summary>
        /// 引用数据专用方法
        /// 使用GUID得到数据的Data
        /// 级联版 - 获取第一页数据及页数
        /// </summary>
        /// <param name="CitedDataSearchGUID"></param>
        /// <returns>查询结果数据</returns>
        public DataSet GetGridData(string CitedDataSearchGUID, out int PageCount)
        {
            DataSet result = null;
            PageCount = 0;
            string DataGrid = "";
            string strXml,
                sErr;
            // This makes the same request as the single-argument overload but passes the page
            // count back.
            bool RS = IGridDataSer.GetGridData(CitedDataSearchGUID, 1, out PageCount, out DataGrid, out strXml, out sErr);
            if (RS)
            {
                result = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            }
            else
            {
                throw new Exception(sErr);
            }
            return result;
        }
        /// <summary>
        /// 引用数据专用方法
        /// 使用GUID得到数据的Data
        /// 级联版 - 根据当前行获得数据以及页数
        /// </summary>
        /// <param name="CitedDataSearchGUID"></param>
        /// <param name="CurrentRowIdx">不要传0</param>
        /// <returns>查询结果数据</returns>
        public DataSet GetGridData(string CitedDataSearchGUID, int CurrentRowIdx, out int iPageCount)
        {
            DataSet result = null;
            iPageCount = 0;
            string DataGrid = "";
            string strXml,
                sErr;
            // The row index goes into the same service argument that the other overloads fill with
            // 1 or a page number.
            bool RS = IGridDataSer.GetGridData(CitedDataSearchGUID, CurrentRowIdx, out iPageCount, out DataGrid, out strXml, out sErr);
            if (RS)
            {
                result = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            }
            else
            {
                throw new Exception(sErr);
            }
            return result;
        }
        /// <summary>
        /// 引用数据专用方法
        /// 使用GUID得到数据的Data
        /// 级联版 - 根据当前行获得数据以及数据总数
        /// </summary>
        /// <param name="CitedDataSearchGUID"></param>
        /// <param name="CurrentRowIdx">不要传0</param>
        /// <returns>查询结果数据</returns>
        public DataSet GetGridDataWithDataCount(string CitedDataSearchGUID, int CurrentRowIdx, out int iDataCount)
        {
            DataSet result = null;
            int iPageCount = 0;
            iDataCount = 0;
            string DataGrid = "";
            string strXml,
                sErr;
            // This uses the service's count variant; the page count is dropped and the total
            // record count is returned.
            bool RS = IGridDataSer.GetDataWithDataCount(CitedDataSearchGUID, CurrentRowIdx, out iPageCount, out iDataCount, out DataGrid, out strXml, out sErr);
            if (RS)
            {
                result = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            }
            else
            {
                throw new Exception(sErr);
            }
            return result;
        }

        /// <summary>
        /// 引用数据专用方法
        /// 使用Xml得到数据的Page表,实现分页需要
        /// 级联版 -- 获取指定页的数据
        /// </summary>
        /// <param name="CitedDataSearchGUID"></param>
        /// <param name="page">页码</param>
        /// <returns>是否成功</returns>
        public bool GetGridData(string CitedDataSearchGUID, int page, out string strXml, out DataSet result, out string sErr)
        {
            int PageCount = 0;
            string DataGrid = "";
            // Because a false result throws, this method returns true whenever it returns at all.
            // The raw strXml is also passed back.
            bool RS = IGridDataSer.GetGridData(CitedDataSearchGUID, page, out PageCount, out DataGrid, out strXml, out sErr);
            if (RS)
            {
                result = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            }
            else
            {
                throw new Exception(sErr);
            }
            return RS;
        }


        /// <summary>
        /// 返回已经初始化、创建好行数据的Grid，向新创建的Grid中加载数据
        /// </summary>
        /// <returns></returns>
        public MilaVan.EMGrid GetCitedDataEMGridIns(System.Web.UI.ClientScriptManager csm, System.Data.DataSet ds, string KeyFieldName)
        {
            // Both overloads set the same fixed ID, client instance name, size, read-only mode and
            // double-click handling. This one also attaches the ClientScriptManager.
            MilaVan.EMGrid EMCitedDataGrid = new MilaVan.EMGrid();
            EMCitedDataGrid.ClientScript = csm;
            EMCitedDataGrid.ID = "MultiCitedDataGrid";
            EMCitedDataGrid.SourceData = ds;
            EMCitedDataGrid.Width = 367;
            EMCitedDataGrid.ContentHeight = 200;
            EMCitedDataGrid.IsEditGrid = false;
            EMCitedDataGrid.KeyFieldName = KeyFieldName;
            EMCitedDataGrid.ClientInstanceName = "MultiCitedDataGrid";
            EMCitedDataGrid.IsAppendDbClick = true;
            return EMCitedDataGrid;
        }

        /// <summary>
        /// 返回已经初始化、创建好行数据的Grid，向新创建的Grid中加载数据
        /// </summary>
        /// <returns></returns>
        public MilaVan.EMGrid GetCitedDataEMGridIns(System.Data.DataSet ds, string KeyFieldName)
        {
            // Same grid as the other overload, but no ClientScript is set here.
            MilaVan.EMGrid EMCitedDataGrid = new MilaVan.EMGrid();
            EMCitedDataGrid.ID = "MultiCitedDataGrid";
            EMCitedDataGrid.SourceData = ds;
            EMCitedDataGrid.Width = 367;
            EMCitedDataGrid.ContentHeight = 200;
            EMCitedDataGrid.IsEditGrid = false;
            EMCitedDataGrid.KeyFieldName = KeyFieldName;
            EMCitedDataGrid.ClientInstanceName = "MultiCitedDataGrid";
            EMCitedDataGrid.IsAppendDbClick = true;
            return EMCitedDataGrid;
        }

        /// <summary>
        /// 创建依据给定结果集的Grid
        /// </summary>
        /// <param name="csm"></param>
        /// <param name="ds"></param>
        /// <param name="KeyFieldName"></param>
        /// <returns></returns>
        public System.Web.UI.HtmlControls.HtmlGenericControl GetCitedGrid(System.Web.UI.ClientScriptManager csm, System.Data.DataSet ds, string KeyFieldName)
        {
            MilaVan.EMGrid CitedGrid = GetCitedDataEMGridIns(csm, ds, KeyFieldName);
            // The grid script is registered under a fresh GUID key, so each call adds its own
            // block instead of being skipped as a duplicate. It is registered before Create builds
            // the grid.
            csm.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), CitedGrid.GetEMGridJs(), true);
            CitedGrid.Create();
            CitedGrid.RegScrollJs();
            // Only the grid's outer container is returned, for the caller to place on the page.
            return CitedGrid.FatherDiv;
        }

        /// <summary>
        /// 获取指定编码对应实体的初始数据
        /// </summary>
        /// <param name="funcCode">实体对应序号</param>
        /// <param name="keyfieldvalue">实体序号</param>
        /// <returns>对应记录数据集</returns>
        public System.Data.DataSet GetSpecifyData(int funcCode, string keyfieldvalue)
        {
            string SpecifyDataXml = ""; string sErr = "";
            System.Data.DataSet viewResultDataSet = null;
            // The key value is passed as a string with the function code. A false result throws
            // with the service's message, so failures surface as exceptions.
            if (!this.CommonService().GetViewDataXml(funcCode, keyfieldvalue, out SpecifyDataXml, out sErr))
            {
                throw new Exception(sErr);
            }
            viewResultDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(SpecifyDataXml);
            return viewResultDataSet;
        }

        #endregion
    }
}

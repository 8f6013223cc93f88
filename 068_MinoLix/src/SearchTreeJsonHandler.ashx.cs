/*
 * Answers tree-expansion requests with a JSON array of JTreeNode objects, built from request
 * parameters root, FunCode, TableName, GUID and SearchType. The basic-category and year searches
 * go through ProcessTreeNodeData. At the root it lists the configured subtrees, and for a
 * comma-packed id it hands off to BuildQueryNode. Every other search type goes to BuildQueryNode
 * directly. That method picks a data source, filters rows by parent value and writes the nodes.
 * BuildQueryNode sets the KeyField, ShowField and SuperiorField fields that SearchNodeChild reads,
 * and the helpers read the cache that ProcessRequest creates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using MinoLix.Handler;
using MinoLix.OperateGUID;
using MinoLix.EMDBDControl;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using MinoLix.CreateSearchDataXml;
using MinoLix.Util.DS;
using Newtonsoft.Json;

/// <summary>
/// Each ProcessRequest call stores per-request values in instance fields, and later steps of that
/// same call read them.
/// </summary>
public class SearchTreeJsonHandler : HandlerBaseClass
{
    /// <summary>
    /// Set by BuildQueryNode, from the tree configuration or from fixed column names for quick
    /// queries, before any row filtering happens.
    /// </summary>
    string SuperiorField;   //子级关联的父ID字段
    string KeyField;   //当前节点主键字段
    string ShowField;  //当前节点展示的字段
    /// <summary>
    /// Page GUID from the request; it loads the session user for quick queries and seeds the
    /// permission-scoped query.
    /// </summary>
    private string _PageGUID;
    /// <summary>
    /// Bound to Application state in ProcessRequest; GetAdvFastSearchData, BuildQueryNode and
    /// GetsearchTreeList dereference it, so it must be set first.
    /// </summary>
    private EMDataCache.EMClientDataCache clientCache;
   
    /// <summary>
    /// Stays empty unless the quick-query branch loads it from the page session.
    /// </summary>
    string str_userID; //当前用户ID
    public SearchTreeJsonHandler()
    {
        //构造函数
        str_userID = "";
    }

    public override void ProcessRequest(HttpContext context)
    {
        string parentValue = context.Request["root"];          // 上一级返回的值，初始值都为 source
        // int.Parse throws when FunCode is absent or not an integer, so such a request fails
        // before anything is written.
        int funCode = int.Parse(context.Request["FunCode"]);//功能号
        string tableName = context.Request["TableName"];  //用户列表表名

        _PageGUID = context.Request["GUID"];
        string SearchType = context.Request["SearchType"]; //树形结点类型（1基础分类，2其他项）
        clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = context.Application;

        // These two types pass config keys ("othertop", "YearSearch") that GetsearchTreeList maps
        // back to Chinese search names; the returns keep a second JSON array from being written.
        if (SearchType == "基础分类查询")
        {
            ProcessTreeNodeData(context, parentValue, funCode, "othertop");
            return;
        }
        else if (SearchType == "年度查询")
        {
            ProcessTreeNodeData(context, parentValue, funCode, "YearSearch");
            return;
        }
        // All remaining types, including quick query, build nodes directly from the requested
        // table.
        BuildQueryNode(funCode, tableName, parentValue, context, SearchType);
    }

    //获取当前页面数据权限范围方法
    private DataSet GetQueryPopedomData(string oldGuid, int linkfunId, HttpContext context, string SearchOutFieldList)
    {
        HttpApplicationState Application = context.Application;
        // A local cache is built here, separate from the field, over the same Application state.
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = Application;
        EMGetSearchDataXml searchXml = new EMGetSearchDataXml();
        searchXml.OrderByFieldXml = "";
        searchXml.SearchOutFieldList = SearchOutFieldList;
        searchXml.ReadDataRow = 500;
        // The search XML is derived from the old page GUID and the linked function id, so the data
        // follows that page's permission scope.
        string search = searchXml.GetSearchXmlGuid(clientCache, "", "", oldGuid, linkfunId, "");
        MinoLix.EMDBDControl.EMDBOperateDController dbcontrol = new MinoLix.EMDBDControl.EMDBOperateDController();

        int outcount;
        string DataSourceHelper = "";
        string recordInfo = "";
        string errMsg;
        Boolean result = dbcontrol.getGridData(search, -100, out outcount, out recordInfo, out DataSourceHelper, out errMsg);
        DataSet ds = new DataSet();
        // On failure the caller gets an empty DataSet with no tables rather than null.
        if (result == true)
        {
            //转化为DataSet
            ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(DataSourceHelper);
        }
        return ds;
    }
    private DataSet GetTableDataByNotPopedomData(int funCode, string tableName, string parentValue, HttpContext context)
    {

        //处理无权限情况下的查询数据
        //处理树形数据  section  取出非常用的数据 
        string ds = "";
        string searchXml = "";
        MinoLix.EMDBDControl.EMDBOperateDController dbcontrol = new MinoLix.EMDBDControl.EMDBOperateDController();
        DataSet ds_getdata = new DataSet();
        bool searchResult = dbcontrol.getSearchTreeData(funCode, tableName, "@All", out ds, out searchXml);
        if (searchResult)
        {
            ds_getdata = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(ds);
        }
        return ds_getdata;
    }

    /// <summary>
    /// 快速查询数据初始化
    /// </summary>
    private DataSet GetAdvFastSearchData(string str_userID, int funId)
    {
        AdvanceSearch_Ser advSer = new AdvanceSearch_Ser();
        string viewName = "";

        //在缓存view对象中获取databasename对应datatable ，并且不创建command对象。
        MinoLix.EMData.SysModuleList viewObj = clientCache.SysModuleList.FindFirst("FunctionID", funId);
        // With no matching module row, viewName stays "" and is still passed to GetExistMethod.
        if (viewObj != null)
        {
            viewName = viewObj.DataViewName;
        }

        DataSet reDataset;
        string DataSourceHelper;
        string errMsg;
        bool rl = advSer.GetExistMethod(str_userID, viewName, out DataSourceHelper, out errMsg);
        reDataset = new DataSet();
        // Only a successful lookup is converted; otherwise an empty DataSet is returned.
        if (rl)
        {
            reDataset = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(DataSourceHelper);
        }
        return reDataset;
    }

    /// <summary>
    /// 生成直接查询树
    /// </summary>
    private void BuildQueryNode(int funCode, string tableName, string parentValue, HttpContext context, string SearchType)
    {
        // Stays null when there is no data, so the node loops are skipped and "[]" is written.
        DataRow[] rows = null;
        List<JTreeNode> _list = new List<JTreeNode>();
        DataSet ds = new DataSet();

        // Never set in the quick-query branch, so those nodes get the class "querynode " with a
        // trailing space.
        string RelatingField = "";//关联字段

        //搜索树形缓存配置表
        MinoLix.EMData.SysSearchTreeConfig tree = clientCache.SysSearchTreeConfig.FindFirst(new string[] { "FunctionID", "SortTableName" }, new object[] { funCode, tableName });

        switch (SearchType)
        {
            case "快速查询":
                // The page GUID resolves to its session so the current user's saved search schemes
                // can be read.
                EMLoaderGUID loader = new EMLoaderGUID();
                loader.GUID = _PageGUID;
                loader.LoadGUID();
                str_userID = loader.EMSessionBaseInfo.CurrentUserID; //当前登录用户ID，取自页面GUID对应的会话
                ds = GetAdvFastSearchData(str_userID, funCode);
                if (!DataSetUtil.IsEmptyRows(ds)) //存在行
                {
                    // Only schemes flagged 常用标志=1 become nodes.
                    rows = ds.Tables[0].Select("常用标志=1");
                }

                // Fixed columns; because KeyField equals SuperiorField, these nodes are all flat
                // leaves.
                ShowField = "方案名称";
                KeyField = "编号";
                SuperiorField = "编号";
                if (rows != null)
                {
                    foreach (DataRow dr in rows)
                    {
                        JTreeNode node = new JTreeNode();
                        node.text = dr.EMGet<string>(ShowField);
                        node.id = dr[KeyField].ToString();
                        node.classes = "querynode " + RelatingField;
                        node.hasChildren = false;
                        _list.Add(node);
                    }
                }
                break;
            default:
                // Without a configuration row nothing is written, leaving the response body empty
                // instead of "[]".
                if (tree == null)
                {
                    return;
                }
                SuperiorField = tree.SuperiorField;
                KeyField = tree.KeyField;
                ShowField = tree.ShowField;
                RelatingField = tree.RelatingField;

                if (SearchType == "业务模块数据查询")
                {
                    string SearchOutFieldList = KeyField + "," + ShowField;
                    // The parent column is added only when it is distinct and non-empty, e.g. Key
                    // "ID", Show "Name", Superior "ParentID" gives "ID,Name,ParentID"; Superior
                    // "ID" gives "ID,Name".
                    if (!(KeyField == SuperiorField) && !(ShowField == SuperiorField) && !string.IsNullOrEmpty(SuperiorField))
                    {
                        SearchOutFieldList = SearchOutFieldList + "," + SuperiorField;
                    }
                    ds = GetQueryPopedomData(_PageGUID, tree.RelationFunId, context, SearchOutFieldList);
                }
                else if (SearchType == "时间段查询")
                {
                    EMSysSearchTreeConfigBLL bll = new EMSysSearchTreeConfigBLL();
                    ds = bll.GetBaseData("查找时间段名称表");
                }
                else if (SearchType == "结算月查询")
                {
                    EMSysSearchTreeConfigBLL bll = new EMSysSearchTreeConfigBLL();
                    ds = bll.GetBaseData("月份表");
                }
                else
                {
                    // Basic-category and year requests arriving through ProcessTreeNodeData end up
                    // here.
                    ds = GetTableDataByNotPopedomData(funCode, tableName, parentValue, context);
                }

                if (!DataSetUtil.IsEmptyRows(ds)) //存在行
                {
                    // "source" marks the first expansion of the tree.
                    if (parentValue == "source")
                    {
                        // The same key and parent column means no hierarchy, so every row is a
                        // top-level node.
                        if (SuperiorField == KeyField)
                        {
                            rows = ds.Tables[0].Select();
                        }
                        else
                        {
                            rows = ds.Tables[0].Select(string.Format("{0}='' or {0} is null or {0}='-1'", SuperiorField));  //解决表中上级ID为空值，否则找不到第一级节点名称
                        }
                    }
                    else
                    {
                        // Single quotes are doubled for the DataTable filter syntax, e.g. parent
                        // O'Brien becomes ParentID='O''Brien'; a null parent matches ''.
                        rows = ds.Tables[0].Select(SuperiorField + "='" + (parentValue ?? "").Replace("'", "''") + "'");  //搜索第二级的所有子节点并返回列表，
                    }

                    if (rows != null)
                    {
                        foreach (DataRow dr in rows)
                        {
                            JTreeNode node = new JTreeNode();
                            node.text = dr.EMGet<string>(ShowField);
                            node.id = dr.EMGet<string>(KeyField);
                            node.classes = "querynode " + RelatingField;
                            // hasChildren is set only when child rows exist, so leaves carry no
                            // hasChildren key after serialization.
                            SearchNodeChild(node, dr, ds); //检查是否有子节点
                            _list.Add(node);

                        }
                    }
                }
                break;
        }

        // Null properties (expanded, children, tag, unset hasChildren) are omitted from the JSON.
        var serializerSettings = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        string jsonStr = JsonConvert.SerializeObject(_list, Formatting.Indented, serializerSettings);
        context.Response.Write(jsonStr);
    }

    private MinoLix.EMData.SysSearchTreeConfig[] GetsearchTreeList(string SearchType, int funId)
    {
        MinoLix.EMData.SysSearchTreeConfig[] searchTreeList = null;
        // "othertop" maps to 基础分类查询, "SettleAccoountsMonth" to 结算月查询, and any other value,
        // "YearSearch" included, to 年度查询.
        if (SearchType == "othertop")
        {
            SearchType = "基础分类查询";
        }
        else if (SearchType == "SettleAccoountsMonth")
        {
            SearchType = "结算月查询";
        }
        else
        {
            SearchType = "年度查询";
        }

        // Every config row for this function and search name becomes one subtree.
        searchTreeList = clientCache.SysSearchTreeConfig.FindAll(new string[] { "FunctionID", "SearchType" }, new object[] { funId, SearchType });
        return searchTreeList;
    }

    //parentValue 为上一级返回的值
    private void ProcessTreeNodeData(HttpContext context, string parentValue, int funCode, string SearchType)
    {
        List<JTreeNode> _list = new List<JTreeNode>();
        // At the root, each configured subtree becomes an expandable node whose id packs
        // FunctionID, SortTableName and RelatingField, e.g. "12,TypeTable,TypeID".
        if (parentValue == "source")
        {
            MinoLix.EMData.SysSearchTreeConfig[] tree = GetsearchTreeList(SearchType, funCode);
            if (tree != null && tree.Length > 0)
            {
                foreach (MinoLix.EMData.SysSearchTreeConfig row in tree)
                {
                    JTreeNode node = new JTreeNode();
                    node.text = row.Chinese;
                    node.id = row.FunctionID.ToString() + "," + row.SortTableName + "," + row.RelatingField;
                    node.classes = SearchType;
                    // Set to true without checking data, so expansion always sends the packed id
                    // back.
                    node.hasChildren = true;
                    _list.Add(node);
                }
            }
        }
        else if (parentValue.Contains(","))
        {
            // Only the function id and table name are used; the call passes "source" so the
            // subtree's first-level rows are listed.
            string[] arr = parentValue.Split(',');
            int searchFunId = int.Parse(arr[0]);
            string TableName = arr[1];
            BuildQueryNode(searchFunId, TableName, "source", context, SearchType);
            return;//防止遍历两次重复输出
        }
        // A parentValue that is neither "source" nor comma-packed yields "[]".
        var serializerSettings = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore
        };
        string jsonStr = JsonConvert.SerializeObject(_list, Formatting.Indented, serializerSettings);
        context.Response.Write(jsonStr);
    }

    /// <summary>
    /// 检查是否有子节点
    /// </summary>
    /// <param name="node">当前节点</param>
    /// <param name="dr">当前节点对应的数据行</param>
    /// <param name="ds">树形数据</param>
    private void SearchNodeChild(JTreeNode node, DataRow dr, DataSet ds)
    {
        if (KeyField == SuperiorField) //说明当前节点为父组件
        {
            // When the key and parent columns match, no row can be another's child, so hasChildren
            // stays unset.
            return;
        }
        string id = dr.EMGet<string>(KeyField);
        // Counts rows whose parent column equals this node's key; e.g. key "5" with any row
        // ParentID='5' marks the node expandable.
        if (ds.Tables[0].Select(SuperiorField + "='" + (id ?? "").Replace("'", "''") + "'").Count() > 0)
        {
            node.hasChildren = true;
        }
    }
}

/// <summary>
/// Node shape serialized by Json.NET; the lowercase property names become the JSON keys.
/// </summary>
public class JTreeNode
{
    public string text { get; set; }
    /// <summary>
    /// Nullable so that, with null values ignored, an unset value leaves the key out of the output.
    /// </summary>
    public bool? expanded { get; set; }
    public string classes { get; set; }
    public string id { get; set; }
    /// <summary>
    /// Never filled by this handler; children are loaded by later requests using the node id.
    /// </summary>
    public List<JTreeNode> children { get; set; }
    public bool? hasChildren { get; set; }

    public string tag { get; set; }
}

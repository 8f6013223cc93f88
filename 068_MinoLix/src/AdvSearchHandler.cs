/*
 * Handles every AJAX request from the advanced-search page: it reads the XML posted in the request
 * body, finds the user from the session behind the page's OldGuid, and dispatches on the
 * SchemeVindMode element. The two SearchGrid instances hold the temporary search-condition and
 * sort-order rows in the Application object, under a key built from FunId, UserId and the grid
 * type, so every helper sets ApplicationKey and UserId before it reads or writes a grid. The
 * operations cover saved schemes (add, edit, delete, browse, brief), parenthesis checks on the
 * condition rows, grid refreshes and callbacks, and turning the stored conditions into a search
 * GUID. Errors thrown inside the dispatch are caught, and only their message is written back as
 * the response.
 */
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Xml;
using System.Data;
using MinoLix.Util.Xml;
using EMDataCache;
using MinoLix.CreateSearchDataXml;                 
using MilaVan;
using ContractMgrService.Search;
using EMPro.Search.Method;
using MinoLix.OperateGUID;

public class AdvSearchHandler : MinoLix.Handler.HandlerBaseClass
{
    #region 字段

    /// <summary>
    /// Scheme persistence helper, created again for every request in ProcessRequest and shared by
    /// the scheme-related cases and LoadStoreForScheme.
    /// </summary>
    private AdvSearchSchemeVindHelper advSearchSchemeVindHelper;
    /// <summary>
    /// The order grid and the search grid are both built by SearchGridFactory per request; their
    /// rows live in context.Application, so they carry state between requests only through
    /// ApplicationKey.
    /// </summary>
    private SearchGrid OrderGridIns;
    private SearchGrid SearchGridIns;
    #endregion

    #region 属性

    private int _funid;

    /// <summary>
    /// Parsed from the FunId element on each request and used as the first part of every grid
    /// ApplicationKey and as the function code for GUID creation.
    /// </summary>
    public int FunId 
    {
        get { return _funid; }
        set { _funid = value; }
    }

    private string _userid;
    /// <summary>
    /// Filled from the session loaded through the request's OldGuid, so the grid keys belong to the
    /// logged-in user and not to a value the page sends directly.
    /// </summary>
    public string UserId
    {
        get { return _userid; }
        set { _userid = value; }
    }
    #endregion

    #region 构造函数
    public AdvSearchHandler() { }
    #endregion

    #region 方法

    /// <summary>
    /// 处理html页面的所有ajax请求
    /// </summary>
    /// <param name="context"></param>
    public override void ProcessRequest(HttpContext context)
    {
        //每次进入Handler执行后台操作时进行store检查，判断Application是不是还存在
        ValidStoreOp VSO = new ValidStoreOp(context.Application, context.Cache);
        // Runs before the grids are bound to context.Application, so any check or rebuild of the
        // Application store happens first.
        VSO.ValidStore();

        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        advSearchSchemeVindHelper = new AdvSearchSchemeVindHelper();
        OrderGridIns = SearchGridFactory.Create("Order");               
        SearchGridIns = SearchGridFactory.Create("Search");
        // Binding both grids to the Application object is what lets a later request with the same
        // FunId and UserId see rows saved by an earlier one.
        OrderGridIns.ContainerObject = context.Application;
        SearchGridIns.ContainerObject = context.Application;
        //得到包含了所有发送的xml信息
        System.IO.StreamReader ReqStreamReader = new StreamReader(Request.InputStream);
        // The whole body is one XML document; the raw string is kept because EditScheme and
        // AddScheme pass it on unparsed.
        String xmlString = ReqStreamReader.ReadToEnd();
        ReqStreamReader.Close();
        // XmlDocument 类的对象表示了一个 XML 文档，是一个基于 XML 设计的对象模型.
        System.Xml.XmlDocument dom = new System.Xml.XmlDocument();
        dom.LoadXml(xmlString);
        // These steps run outside the try block, so bad XML, a non-numeric FunId or an unknown
        // OldGuid escapes this method instead of being written back as a message.
        FunId = int.Parse(XmlOperator.GetInnerText(dom, "FunId"));
        EMLoaderGUID loader = new EMLoaderGUID();
        loader.GUID = XmlOperator.GetInnerText(dom, "OldGuid");
        loader.LoadGUID();
        UserId = loader.EMSessionBaseInfo.CurrentUserID; //当前登录用户，取自页面GUID对应的会话
        try
        {
            string SchemeVindMode = XmlOperator.GetInnerText(dom, "SchemeVindMode");
            // A mode that matches no case writes nothing and returns an empty response.
            switch (SchemeVindMode)
            {
                case "EditScheme":
                    advSearchSchemeVindHelper.Update(xmlString);
                    break;

                case "SaveEMSort":
                    // TempID and EMSort are paired by position: the i-th TempID gets the i-th
                    // EMSort value, and each pair is written separately, so rows updated before a
                    // failure stay updated.
                    string strTempID, strEMSort;
                    string strTabName = XmlOperator.GetInnerText(dom, "TabName");
                    XmlNodeList tempIDList = XmlOperator.GetNodeList(dom, "TempID");
                    XmlNodeList sortList = XmlOperator.GetNodeList(dom, "EMSort");
                    int i = 0;
                    foreach (XmlNode node in tempIDList)
                    {
                        strTempID = node.InnerText;
                        // If there are fewer EMSort nodes than TempID nodes, the indexer yields
                        // null, the InnerText access throws, and the catch below writes the
                        // exception message.
                        strEMSort = sortList[i].InnerText;

                        //更新关键表的排序字段的值
                        EMPublicClassBLL EmPublicClassBLL = new EMPublicClassBLL();
                        EmPublicClassBLL.UpdateSortData(strTabName, strTempID, int.Parse(strEMSort));
                        i++;
                    }
                    break;

                case "DeleteScheme":
                    string SchemeId = XmlOperator.GetInnerText(dom, "SchemeId");
                    advSearchSchemeVindHelper.Del(SchemeId);

                    break;

                case "BrowseScheme":
                    GetSpecifyScheme(context, XmlOperator.GetInnerText(dom, "SchemeId"));
                    break;

                case "AddScheme":
                    // The full request XML is passed along with the view name, so the new scheme
                    // is built from the same document the page posted.
                    advSearchSchemeVindHelper.AddRow(FunId, UserId, xmlString, XmlOperator.GetInnerText(dom, "ViewName"));
                    break;

                case "CheckSearchConditionBeforeSave":
                    Response.Write(CheckSearchConditionBeforeSave(context.Request, context.Response, dom));
                    break;

                case "CheckParenthesis":
                    // Writes the lowercase strings "true" or "false" for the client script to
                    // compare.
                    Response.Write(CheckParenthesis().ToString().ToLower());
                    break;

                case "CheckSearchCondition":
                    //以html格式显示错误信息
                    Response.ContentType = "text/html";
                    CheckSearchCondition(Response);
                    break;

                case "GetOrderXml":
                    GetOrderXml(Response);
                    break;

                case "GetSchemeBrief":
                    Response.Write(advSearchSchemeVindHelper.GetSchemeBriefXML(XmlOperator.GetInnerText(dom, "AdvSearchSchemeId")));
                    break;

                case "GetSearchXml":
                    GetSearchXml(Response);
                    break;

                case "GetCreatedConditonGUID":
                    Response.Write(GetCreatedConditonGUID(context, dom));
                    break;

                case "GetCreatedConditonGUIDBySchemeId":
                    //根据方案id来生成一个searchconditonguid
                    Response.Write(GetCreatedConditonGUID(context, dom));
                    break;

                case "CheckField":
                    CheckOrderField(Response, dom);
                    break;

                case "GetCreatedConditonGUIDBySchemeGUID":
                    GetCreatedConditonGUIDBySchemeGUID(context, dom);
                    break;

                case "PerformCallback":
                    string errorMsg = "";
                    // The parenthesis check runs first; only an empty result lets the grid
                    // callback run, otherwise the error code such as "r_102031" is sent back in
                    // its place.
                    string result = CheckSearchConditionBeforeSave(context.Request, context.Response, dom);
                    string strGridType = XmlOperator.GetInnerText(dom, "GridType");//Order或者Search

                    if (result == string.Empty)
                    {
                        errorMsg = GridCallBack(strGridType, dom);
                    }
                    else
                    {
                        errorMsg = result;
                    }
                    Response.Write(errorMsg);

                    break;

                case "ReFreshGrid":
                    AdvGridHelper gridhelper = new AdvGridHelper();
                    string GridType = XmlOperator.GetInnerText(dom, "GridType");
                    EMGrid gridView = new EMGrid();
                    // Width and Height must be integers; a missing or non-numeric value throws and
                    // the exception message becomes the response.
                    int width = int.Parse(XmlOperator.GetInnerText(dom, "Width"));
                    int height = int.Parse(XmlOperator.GetInnerText(dom, "Height"));
                    if (GridType == "Search")
                    {
                        // FunId is an int, so + concatenates it as text: FunId 12 and UserId "u7"
                        // give the key "12u7Search", and the Order branch gives "12u7Order".
                        SearchGridIns.ApplicationKey = FunId + UserId + "Search";
                        SearchGridIns.ViewName = XmlOperator.GetInnerText(dom, "ViewName");
                        SearchGridIns.UserId = UserId;
                        gridView = gridhelper.GetEmGrid(GridType, SearchGridIns, width, height);
                    }
                    else
                    {
                        OrderGridIns.ApplicationKey = FunId + UserId + "Order";
                        OrderGridIns.ViewName = XmlOperator.GetInnerText(dom, "ViewName");
                        OrderGridIns.UserId = UserId;
                        gridView = gridhelper.GetEmGrid(GridType, OrderGridIns, width, height);
                    }
                    Response.Write(gridView.GetContentTableHtml());
                    break;

                case "ReFreshScheme":

                    // Reads the saved-scheme list through SchemeVindHelperBase instead of the
                    // temporary grid stores, using the scheme type and key field name the page
                    // posts.
                    SchemeVindHelperBase schemehelper = new SchemeVindHelperBase();
                    string viewname = XmlOperator.GetInnerText(dom, "ViewName");
                    string schemetype = XmlOperator.GetInnerText(dom, "SchemeType");
                    string keyfieldname = XmlOperator.GetInnerText(dom, "KeyFieldName");
                    gridView = schemehelper.GetEMGrid(UserId, viewname, schemetype, keyfieldname);
                    Response.Write(gridView.GetContentTableHtml());
                    break;
            }
        }
        catch (Exception ex)
        {
            // Only the message text is returned, with no status code, so the client gets the error
            // in the same way as a normal reply.
            Response.Write(ex.Message);
        }
    }

    /// <summary>
    /// 获取GridView
    /// </summary>
    /// <param name="GridType"></param>
    /// <param name="dom"></param>
    /// <returns></returns>
    private string GridCallBack(string GridType, XmlDocument dom)
    {
        // Any GridType other than "Search" goes to the order grid, so the key, view name and user
        // are set on that grid before AdvGridHelper.GridViewCallBack uses it.
        if (GridType == "Search")
        {
            SearchGridIns.ApplicationKey = FunId + UserId + "Search";
            SearchGridIns.ViewName = XmlOperator.GetInnerText(dom, "ViewName");
            SearchGridIns.UserId = UserId;
            return  AdvGridHelper.GridViewCallBack(SearchGridIns, GridType, dom);
        }
        else
        {
            OrderGridIns.ApplicationKey = FunId + UserId + "Order";
            OrderGridIns.ViewName = XmlOperator.GetInnerText(dom, "ViewName");
            OrderGridIns.UserId = UserId;
            return AdvGridHelper.GridViewCallBack(OrderGridIns, GridType, dom);
        }
    }

    /// <summary>
    /// 检查同一字段，不能重复实现不同的操作，比如不能同时实现升序降序操作
    /// </summary>
    /// <param name="Response"></param>
    /// <param name="dom"></param>
    private void CheckOrderField(HttpResponse Response, XmlDocument dom)
    {
        // Reports "true" when the field name is already used in the order grid; when it is free,
        // it runs the order grid callback and writes that output instead.
        bool result = false;
        string EditType = XmlOperator.GetInnerText(dom, "EditType");
        string FieldName = XmlOperator.GetInnerText(dom, "FieldName");
        // Doubling single quotes keeps a name such as O'Brien from ending the quoted literal in
        // the DataTable.Select filter below.
        string FilterValue = (FieldName ?? string.Empty).Replace("'", "''");
        //为add的情况
        if (!EditType.Equals("Edit"))
        {
            // Any EditType other than "Edit" counts as adding a row, so one existing row with the
            // same name is already a duplicate.
            result = GetOrderTypeInStore().Tables[0].Select("字段名称='" + FilterValue + "'").Length > 0;
        }
        //为edit的情况
        else
        {
            int RowIndex = int.Parse(XmlOperator.GetInnerText(dom, "RowIndex"));
            DataSet ds = GetOrderTypeInStore();
            // The edited row first takes the new name, so it matches itself once, and only a count
            // above one means another row already holds that name.
            ds.Tables[0].Rows[RowIndex]["字段名称"] = FieldName;
            result = ds.Tables[0].Select("字段名称='" + FilterValue + "'").Length > 1;
        }
        // result is false when the name is unique; the callback output then goes to the client,
        // and when the name is a duplicate the client gets "true".
        if (!result)
        {            
            Response.Write(GridCallBack("Order", dom));
        }
        else
        {            
            Response.Write(result.ToString().ToLower());
        }
    }

    /// <summary>
    /// 根据方案guid来获取查询条件及排序条件，并生成一个关键表guid
    /// </summary>
    /// <param name="context"></param>
    /// <param name="dom"></param>
    /// <returns></returns>
    private void GetCreatedConditonGUIDBySchemeGUID(HttpContext context, XmlDocument dom)
    {
        try
        {
            // Unlike GetCreatedConditonGUID, the conditions come from a saved scheme found by
            // SchemeGUID, not from the temporary grid stores.
            string OldGuid = XmlOperator.GetInnerText(dom, "OldGuid");
            string language = XmlOperator.GetInnerText(dom, "Language");
            string SessionID = XmlOperator.GetInnerText(dom, "SessionID");
            string SchemeGUID = XmlOperator.GetInnerText(dom, "SchemeGUID");
            //根据方案guid获取方案对应的查询条件及排序字段的设置
            string SearchXML = "";
            string OrderXml = "";
            // When no scheme matches the GUID nothing is written, so the client gets an empty
            // response.
            if (advSearchSchemeVindHelper.GetAdvSearchScheme(SchemeGUID, out SearchXML, out OrderXml))
            {
                EMSessionCreator sessionCreator = new EMSessionCreator();
                EMClientDataCache clientCache = new EMClientDataCache();
                clientCache.DataCacheContainer = context.Application;
                sessionCreator.Language = language;
                sessionCreator.SessionID = SessionID;
                sessionCreator.OldGUID = OldGuid;
                sessionCreator.FunCode = FunId;
                sessionCreator.FindCondition = SearchXML;
                sessionCreator.ClientCache = clientCache;
                sessionCreator.OrderByFieldList = OrderXml;
                sessionCreator.UserID = UserId;
                // OpenNewWin mode is passed so the session creator returns the search GUID that
                // the client then writes out.
                string ResultGUID = sessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
                context.Response.Write(ResultGUID);
            }
        }
        catch (Exception ex)
        { 
            // Errors carry an "error:" prefix so the client can tell them from a GUID.
            context.Response.Write("error:" + ex.Message);
        }
    }

    /// <summary>
    /// 改成利用程序存储的形式来获取查询条件xml
    /// </summary>
    /// <param name="context"></param>
    /// <param name="dom"></param>
    /// <returns></returns>
    private string GetCreatedConditonGUID(HttpContext context, XmlDocument dom)
    {
        try
        {
            EMClientDataCache clientCache = new EMClientDataCache();
            clientCache.DataCacheContainer = context.Application;
            string OldGuid = XmlOperator.GetInnerText(dom, "OldGuid");
            string language = XmlOperator.GetInnerText(dom, "Language");
            EMGetSearchDataXml dataSearchXml = new EMGetSearchDataXml();
            string SessionID = XmlOperator.GetInnerText(dom, "SessionID");
            // The order XML is read from the order grid store before the search conditions; both
            // come from the stores under this user's keys.
            dataSearchXml.OrderByFieldXml = GetOrderXmlInStore();
            dataSearchXml.SessionID = SessionID; 
            LoadCacheSearchData("Search");
            // LoadCacheSearchData only points SearchGridIns at the "Search" key; the condition XML
            // is then read from the store under that key.
            string FindCondition = SearchGridIns.GetSearchConditionXml();
            string ResultGUID = dataSearchXml.GetSearchXmlGuid(clientCache, "", language, OldGuid, FunId, FindCondition);
            return ResultGUID;
        }
        catch (Exception ex)
        {
            // On failure the bare exception message is returned in the same place as the GUID.
            return ex.Message;
        }
    }

    /// <summary>
    /// 根据方案Id来生成一个查询guid，以用于传递数据给关键表
    /// </summary>
    /// <param name="context"></param>
    /// <param name="dom"></param>
    /// <returns></returns>
    private string GetCreatedConditonGUIDBySchemeID(HttpContext context, XmlDocument dom)
    {
        try
        {
            EMClientDataCache clientCache = new EMClientDataCache();
            clientCache.DataCacheContainer = context.Application;
            string OldGuid = XmlOperator.GetInnerText(dom, "OldGuid");
            string language = XmlOperator.GetInnerText(dom, "Language");
            EMGetSearchDataXml dataSearchXml = new EMGetSearchDataXml();
            string SessionID = XmlOperator.GetInnerText(dom, "SessionID");
            dataSearchXml.OrderByFieldXml = GetOrderXmlInStore();
            dataSearchXml.SessionID = SessionID; 
            // Same steps as GetCreatedConditonGUID, except the find condition comes from
            // GetSearchXmlInStore and not from GetSearchConditionXml.
            string ResultGUID = dataSearchXml.GetSearchXmlGuid(clientCache, "", language, OldGuid, FunId, GetSearchXmlInStore());
            return ResultGUID;
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>
    /// 获取查询数据的xml内容
    /// </summary>
    /// <param name="Response"></param>
    private void GetSearchXml(HttpResponse Response)
    {
        //从临时endo表中获取数据
        string type = "Search";
        // Writes the condition XML of the current search store, the same text GetSearchXmlInStore
        // returns.
        LoadCacheSearchData(type);
        SearchGridIns.GetConditionXml();
        Response.Write(GetSearchXmlInStore());
    }

    private string GetSearchXmlInStore()
    {
        //从临时endo表中获取数据
        string type = "Search";
        LoadCacheSearchData(type);
        return SearchGridIns.GetConditionXml();
    }

    /// <summary>
    /// Loads no data itself; it only sets the key and user so the next grid call reads the right
    /// Application entry, and callers must call it before any search grid read.
    /// </summary>
    private void LoadCacheSearchData(string type)
    {             
        SearchGridIns.ApplicationKey = FunId + UserId + type;
        SearchGridIns.UserId = UserId;
    }

    /// <summary>
    /// 从Application中获取查询条件页临时re表数据
    /// </summary>
    /// <returns></returns>
    private DataSet GetAdvTempStroeData()
    {
        // Returns the stored condition rows whose 左括号 and 右括号 columns are read by every
        // parenthesis check.
        LoadCacheSearchData("Search");
        return SearchGridIns.LoadTempDs();
    }

    /// <summary>
    /// 获取排序xml
    /// </summary>
    /// <param name="Response"></param>
    private void GetOrderXml(HttpResponse Response)
    {
       // Order-grid counterpart of LoadCacheSearchData, set inline before the XML is read.
       OrderGridIns.ApplicationKey = FunId + UserId + "Order";
       OrderGridIns.UserId = UserId;
       OrderGridIns.GetConditionXml();
       Response.Write(GetOrderXmlInStore());
    }

    /// <summary>
    /// CheckOrderField uses this DataSet for its name lookups, so the key must point at the order
    /// store and not the search store.
    /// </summary>
    private DataSet GetOrderTypeInStore()
    {
        OrderGridIns.ApplicationKey = FunId + UserId + "Order";
        OrderGridIns.UserId = UserId;
        return OrderGridIns.LoadTempDs();
    }

    private string GetOrderXmlInStore()
    {
        OrderGridIns.ApplicationKey = FunId + UserId + "Order";
        OrderGridIns.UserId = UserId;
        return OrderGridIns.GetConditionXml();
    }

    /// <summary>
    /// 查询条件时，所有左括号数和右括号数是否相等
    /// </summary>
    /// <returns></returns>
    private bool CheckParenthesis()
    {
        string strResult = string.Empty;
        string strTemp = string.Empty;
        // The check adds up the text lengths of the two columns over all rows, not the count of
        // rows holding a parenthesis.
        foreach (DataRow TheDr in GetAdvTempStroeData().Tables[0].Rows)
        {
            strResult += TheDr["右括号"].ToString();
            strTemp += TheDr["左括号"].ToString();
        }

        // Example: rows with left "((" and "", and right "" and "))", give lengths 2 and 2, so the
        // result is true; the order of the parentheses is not checked here.
        if (strResult.Length != strTemp.Length)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 保存查询条件时，如果左边括号数目小于右边括号数目，则返回“r_102031”：右括号超过了
    /// </summary>
    /// <param name="Request"></param>
    /// <param name="Response"></param>
    /// <param name="dom"></param>
    /// <returns></returns>
    private string CheckSearchConditionBeforeSave(HttpRequest Request, HttpResponse Response, XmlDocument dom)
    {
        string strResult = string.Empty;
        string strTemp = string.Empty;
        string strErrcode = string.Empty;
        string TempRowIndex;
        // EditType decides whether the posted parentheses replace a stored row (Edit) or come on
        // top of all stored rows (Add).
        string EditType = XmlOperator.GetInnerText(dom, "EditType");
        DataSet Ds = GetAdvTempStroeData();
        XmlNodeList XLeftParenthesis = XmlOperator.GetNodeList(dom, "XLeftParenthesis");
        XmlNodeList XRightParenthesis = XmlOperator.GetNodeList(dom, "XRightParenthesis");
        switch (EditType)
        {
            case "Edit":
                // RowIndex is the zero-based position in the stored table of the row being edited;
                // it is compared as text against each loop index.
                int RowIndex = int.Parse(XmlOperator.GetInnerText(dom, "RowIndex"));
                //左括号数目
                int j = 0;
                // XRightParenthesis is read with the same index as XLeftParenthesis, so the
                // request must send at least as many right nodes as left nodes.
                while (j < XLeftParenthesis.Count)
                {
                    strTemp += XLeftParenthesis[j].InnerText;
                    strResult += XRightParenthesis[j].InnerText;
                    j++;
                }
                //拿所有的右括号数和左括号数作比较
                for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
                {
                    TempRowIndex = i.ToString();
                    DataRow TheDr = Ds.Tables[0].Rows[i];
                    // The stored version of the edited row is skipped, because its new parentheses
                    // were already added from the request above.
                    if (TempRowIndex != RowIndex.ToString())
                    {
                        strResult += TheDr["右括号"].ToString();
                        strTemp += TheDr["左括号"].ToString();
                    }
                }
                //如果左边括号数目小于右边括号数目，则返回“r_102031”：右括号超过了
                if (strTemp.Length < strResult.Length)
                {
                    // Example: stored left "((" and right ")", plus posted right "))", give left 2
                    // against right 3, so the code is set; an equal count or a left surplus gives
                    // an empty string.
                    strErrcode = "r_102031";
                }
                break;
            case "Add":
                // Add: the posted parentheses are counted along with every stored row, since the
                // new row is not in the table yet.
                int i1 = 0;
                while (i1 < XLeftParenthesis.Count)
                {
                    strTemp += XLeftParenthesis[i1].InnerText;
                    strResult += XRightParenthesis[i1].InnerText;
                    i1++;
                }
                for (int m = 0; m < Ds.Tables[0].Rows.Count; m++)
                {
                    DataRow TheDr = Ds.Tables[0].Rows[m];
                    strResult += TheDr["右括号"].ToString();
                    strTemp += TheDr["左括号"].ToString();
                }
                if (strTemp.Length < strResult.Length)
                {
                    strErrcode = "r_102031";
                }
                break;
            // Any other EditType returns an empty string, which PerformCallback treats as a passed
            // check.
            default:
                break;
        }
        return strErrcode;
    }

    /// <summary>
    ///  当getordersql前先检查查询条件是否正确输入
    /// </summary>
    /// <param name="Response"></param>
    private void CheckSearchCondition(HttpResponse Response)
    {
        DataSet Ds = GetAdvTempStroeData();
        // An empty condition table is rejected first with its own message.
        if (Ds.Tables[0].Rows.Count == 0)
        {
            Response.Write("请先输入查询条件!");
            return;
        }
        string strRight = string.Empty;
        string strLeft = string.Empty;
        // Running totals are checked after each row, so a right parenthesis that shows up before
        // its left one fails early: a first row with right ")" and no left gives 0 < 1.
        foreach (DataRow TheDr in Ds.Tables[0].Rows)
        {
            strRight += TheDr["右括号"].ToString();
            strLeft += TheDr["左括号"].ToString();
            //如果右括号超过了左括号
            if (strLeft.Length < strRight.Length)
            {
                Response.Write("括号数量不合法!");
                return;
            }
        }
        // After the loop, left is at least right, so any remaining difference means unclosed left
        // parentheses.
        if (strLeft.Length != strRight.Length)
        {
            Response.Write("左括号和右括号数量不相同!");
            return;
        }
        else
        {
            // An empty body signals to the client that the conditions are valid.
            Response.Write(string.Empty);
        }
    }

    /// <summary>
    /// 返回选定方案时的方案需求的字符串
    /// </summary>
    /// <param name="context"></param>
    /// <param name="SchemeId"></param>
    private void GetSpecifyScheme(HttpContext context, string SchemeId)
    {
        // The response is the scheme's 说明 text, and loading it also fills both grid stores as a
        // side effect.
        context.Response.Write(LoadStoreForScheme(SchemeId));
    }
    
    /// <summary>
    /// 选定某一方案，根据方案内容初始化查询条件与排序方式的grid
    /// </summary>
    /// <param name="SchemeId"></param>
    private string LoadStoreForScheme(string SchemeId)
    {
        // The scheme row supplies the search XML, the order XML, the view name and the 说明 text
        // used below.
        DataRow dr = advSearchSchemeVindHelper.GetAdvSearchScheme(SchemeId);
        string SearchXml = dr["xml查询条件"].ToString();
        string OrderXml = dr["xml排序设置"].ToString();
        //将查询条件加载进内存
        if (!string.IsNullOrEmpty(SearchXml))
        {
            XmlDocument domSearch = new XmlDocument();
            domSearch.LoadXml(SearchXml);
            // Each XMLCondition element becomes one row in the search grid, added in document
            // order.
            XmlNodeList allConditionNodeList = domSearch.GetElementsByTagName("XMLCondition");
            // The search store is reset only when the scheme has search XML; with empty search XML
            // this step does not run.
            InitStore(dr);
            for (int i = 0; i < allConditionNodeList.Count; i++)
            {
                SearchGridIns.AddRow(allConditionNodeList[i].OuterXml);
            }
        }
        //将排序条件加载进内存
        if (!string.IsNullOrEmpty(OrderXml))
        {
            XmlDocument domOrder = new XmlDocument();
            domOrder.LoadXml(OrderXml);
            XmlNodeList allConditionNodeList = domOrder.GetElementsByTagName("XMLOrderCondition");
            // Mirrors InitStore for the order grid: key, view name and user are set, and the grid
            // is initialised before the XMLOrderCondition rows are added.
            OrderGridIns.ApplicationKey = FunId + UserId + "Order";
            OrderGridIns.ViewName = dr["执行表或视图名称"].ToString();
            OrderGridIns.UserId = UserId;
            OrderGridIns.InitilizeGrid();
            for (int i = 0; i < allConditionNodeList.Count; i++)
            {
                OrderGridIns.AddRow(allConditionNodeList[i].OuterXml);
            }
        }
        // The 说明 text is returned even when both XML columns are empty and neither store was
        // loaded.
        return dr["说明"].ToString();
    }

    /// <summary>
    /// Points the search grid at this user's "Search" key with the scheme's view name and then
    /// initialises it, so the rows added after it start from a new store.
    /// </summary>
    private void InitStore(DataRow dr)
    {
        SearchGridIns.ApplicationKey = FunId + UserId + "Search";
        SearchGridIns.ViewName = dr["执行表或视图名称"].ToString();
        SearchGridIns.UserId = UserId;
        SearchGridIns.InitilizeGrid();
    }

    #endregion
}

/*
 * Builds and maintains the grids for advanced search conditions ("Search") and sort order
 * ("Order"). GetEmGrid(type, funCode, user, view, …) first creates a SearchGrid through
 * SearchGridFactory, keyed by function code, user and grid type, and initializes it. It then opens
 * a temporary data store under the same key and renders the grid. The rendering overload loads the
 * grid's temporary DataSet, optionally localizes column captions through GetEMLanguage, hides
 * internal columns, sets column widths and calls Create on a new EMGrid. The static
 * GridViewCallBack applies client edits (add, edit, delete, clear) to a SearchGrid; for "Search"
 * grids it first Base64-decodes the XConditionValue node. Language and UILanguageEntity must be
 * set before a grid is built for its captions to be localized.
 */
using System;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MilaVan;
using ContractMgrService.Search;

namespace EMPro.Search.Method
{
    /// <summary>
    ///     高级搜索辅助类
    /// </summary>
    public class AdvGridHelper
    {
        /// <summary>
        /// When this set is null, caption localization is skipped and GetEMLanguage returns empty
        /// strings.
        /// </summary>
        private EntitySet<EMUILanguage> _uiLanguageEntitySet;
        public EntitySet<EMUILanguage> UILanguageEntity { get { return _uiLanguageEntitySet; } set { _uiLanguageEntitySet = value; } }
        private string _Language { get; set; }

        public string Language { get { return _Language; } set { _Language = value; } }
        /// <summary>
        /// Assigned only by InitalDataSetOperate, which the function-code overload of GetEmGrid
        /// calls. The overload that takes an existing SearchGrid leaves it unchanged.
        /// </summary>
        private MinoLix.BeldeVex.ITempDataSetStore DSStore;
        /// <summary>
        ///     构造函数
        /// </summary>
        public AdvGridHelper()
        {
        }

        #region "回传数据存储方法"

        /// <summary>
        ///     回传数据存储方法
        /// </summary>
        /// <param name="grid">当前的控制对象</param>
        /// <param name="OpenType">当前操作类型</param>
        /// <param name="dom">返回的信息</param>
        public static string GridViewCallBack(SearchGrid grid, string OpenType, XmlDocument dom)
        {
            // Dispatches on the EditType text. "Show" and any unrecognized value change nothing,
            // and every path returns an empty string.
            switch (XmlOperator.GetInnerText(dom, "EditType"))
            {
                case "Show":
                    break;
                case "Add":
                    string strAddXml = dom.OuterXml;
                    if (OpenType.Equals("Search"))
                    {
                        // On search grids the condition value arrives Base64-encoded and is
                        // decoded before the row XML is stored. Other open types pass the XML
                        // through unchanged.
                        strAddXml = XmlNodeBase64DeCode(strAddXml, new string[] { "XConditionValue" });
                    }
                    grid.AddRow(strAddXml);
                    break;
                case "Delete":
                    // RowIndex is read from the original document. Text that Convert.ToInt32
                    // cannot parse throws a FormatException back to the caller.
                    int deleteRowIndex = Convert.ToInt32(XmlOperator.GetInnerText(dom, "RowIndex"));
                    grid.DeleteRow(deleteRowIndex);
                    break;
                case "ClearAll":
                    // ClearAll resets the grid through the same InitilizeGrid call used when the
                    // grid is first created.
                    grid.InitilizeGrid();
                    break;

                case "Edit":
                    string strEditXml = dom.OuterXml;
                    if (OpenType.Equals("Search"))
                    {
                        strEditXml = XmlNodeBase64DeCode(strEditXml, new string[] { "XConditionValue" });
                    }
                    int editRowIndex = Convert.ToInt32(XmlOperator.GetInnerText(dom, "RowIndex"));
                    grid.EditRow(editRowIndex, strEditXml);
                    break;
            }
            return "";
        }

        /// <summary>
        ///     初始SearchGrid
        /// </summary>
        /// <param name="GridType">gird类型</param>
        /// <param name="FunCode">功能</param>
        /// <param name="UserID">用户Id</param>
        /// <param name="ViewName">视图的名称</param>
        /// <returns>搜索高级搜索对象</returns>
        private SearchGrid InitSearchGrid(string GridType, int FunCode, string UserID, string ViewName)
        {
            // The key concatenates the pieces with no separator. For example, FunCode 12, UserID
            // "u1" and GridType "Search" give "12u1Search"; the same key later names the temporary
            // data store.
            SearchGrid sgrid = SearchGridFactory.Create(GridType);
            sgrid.ApplicationKey = FunCode.ToString() + UserID + GridType;
            sgrid.ViewName = ViewName;
            sgrid.UserId = UserID;
            // For "Method" grids the ViewName argument is replaced by the view of the first
            // SysBaseViewFindConfig entry whose FunctionCode matches.
            if (GridType == "Method")
            {
                EMDataCache.EMClientDataCache emClientDataCache = new EMDataCache.EMClientDataCache();
                sgrid.ViewName = emClientDataCache.SysBaseViewFindConfig.FindFirst("FunctionCode", FunCode).ViewName;
            }
            // Initialization runs only after the key, view and user are set, because those are the
            // only properties configured before it.
            sgrid.InitilizeGrid();
            return sgrid;
        }

        /// <summary>
        ///     获取Grid
        /// </summary>
        /// <param name="GridType">Grid类型</param>
        /// <param name="FunCode">功能编码</param>
        /// <param name="UserID">用户编码</param>
        /// <param name="ViewName">视图名称</param>
        /// <param name="Width">grid的宽度</param>
        /// <param name="Height">gird的高度</param>
        /// <returns>返回EMGird</returns>
        public EMGrid GetEmGrid(string GridType, int FunCode, string UserID, string ViewName, int Width, int Height)
        {
            SearchGrid sgrid = InitSearchGrid(GridType, FunCode, UserID, ViewName);
            // The store is opened with the grid's own ApplicationKey, so grid and store share one
            // key.
            InitalDataSetOperate(sgrid.ApplicationKey);
            return GetEmGrid(GridType, sgrid, Width, Height);
        }
        /// <summary>
        ///     获取Grid
        /// </summary>
        /// <param name="GridType">Grid类型</param>
        /// <param name="grid">搜索对象</param>
        /// <param name="Width">grid的宽度</param>
        /// <param name="Height">gird的高度</param>
        /// <returns>返回EMGird</returns>
        public EMGrid GetEmGrid(string GridType, SearchGrid grid, int Width, int Height)
        {
            // Only the first table of the temporary DataSet is used. It must contain every column
            // named below; DataColumnCollection returns null for an unknown name, so setting
            // Caption would throw.
            System.Data.DataSet dsSearch = grid.LoadTempDs();
            EMGrid Grid = new EMGrid();
            Grid.KeyFieldName = grid.KeyFieldName;
            Grid.IsEditGrid = false;

            // Only "Search" and "Order" are rendered. Any other type returns an EMGrid with no
            // SourceData on which Create was never called.
            switch (GridType)
            {
                case "Search":
                    if (UILanguageEntity != null)
                    {
                        string strcaptionTemp1;
                        string strtitletemp1;
                        // Each numeric id is passed to GetEMLanguage; only the caption output is
                        // applied to the column, and the title output is ignored.
                        GetEMLanguage(418, out strcaptionTemp1, out strtitletemp1);
                        dsSearch.Tables[0].Columns["左括号"].Caption = strcaptionTemp1;
                        string strcaptionTemp2;
                        string strtitletemp2;
                        GetEMLanguage(413, out strcaptionTemp2, out strtitletemp2);
                        dsSearch.Tables[0].Columns["右括号"].Caption = strcaptionTemp2;
                        string strcaptionTemp3;
                        string strtitletemp3;
                        GetEMLanguage(412, out strcaptionTemp3, out strtitletemp3);
                        dsSearch.Tables[0].Columns["连接逻辑"].Caption = strcaptionTemp3;
                        string strcaptionTemp4;
                        string strtitletemp4;
                        GetEMLanguage(415, out strcaptionTemp4, out strtitletemp4);
                        dsSearch.Tables[0].Columns["条件值类型标题"].Caption = strcaptionTemp4;
                        string strcaptionTemp5;
                        string strtitletemp5;
                        GetEMLanguage(417, out strcaptionTemp5, out strtitletemp5);
                        dsSearch.Tables[0].Columns["运算符号"].Caption = strcaptionTemp5;
                    }
                    Grid.SourceData = dsSearch;
                    Grid.ID = "SearchGrid";
                    Grid.ClientInstanceName = "SearchGrid";
                    Grid.Width = Width;
                    Grid.ContentHeight = Height;
                    // These columns stay in the data but are hidden in the grid. The localized
                    // caption columns then get fixed widths.
                    Grid.ControlHeadStyleSet["编号"].Visible = false;
                    Grid.ControlHeadStyleSet["字段类型"].Visible = false;
                    Grid.ControlHeadStyleSet["运算符号值"].Visible = false;
                    Grid.ControlHeadStyleSet["连接逻辑值"].Visible = false;
                    Grid.ControlHeadStyleSet["字段名称"].Visible = false;
                    Grid.ControlHeadStyleSet["参与字段名称"].Visible = false;
                    Grid.ControlHeadStyleSet["参与字段标题"].Visible = false;
                    Grid.ControlHeadStyleSet["参与运算符号"].Visible = false;
                    Grid.ControlHeadStyleSet["参与运算值"].Visible = false;
                    Grid.ControlHeadStyleSet["条件值类型"].Visible = false;
                    Grid.ControlHeadStyleSet["左括号"].Width = 50;
                    Grid.ControlHeadStyleSet["右括号"].Width = 50;
                    Grid.ControlHeadStyleSet["连接逻辑"].Width = 60;
                    Grid.ControlHeadStyleSet["条件值类型标题"].Width = 80;
                    Grid.ControlHeadStyleSet["运算符号"].Width = 60;
                    Grid.Create();
                    break;
                case "Order":
                    if (UILanguageEntity != null)
                    {
                        string strcaptionTemp1;
                        string strtitletemp1;
                        // The Order grid localizes two columns and hides its number, sort-value
                        // and field-name columns in the same way.
                        GetEMLanguage(102002, out strcaptionTemp1, out strtitletemp1);
                        dsSearch.Tables[0].Columns["字段显示名称"].Caption = strcaptionTemp1;
                        string strcaptionTemp2;
                        string strtitletemp2;
                        GetEMLanguage(375, out strcaptionTemp2, out strtitletemp2);
                        dsSearch.Tables[0].Columns["排序方式"].Caption = strcaptionTemp2;
                    }
                    Grid.SourceData = dsSearch;
                    Grid.Width = Width;
                    Grid.ContentHeight = Height;
                    Grid.ID = "OrderGrid";
                    Grid.ClientInstanceName = "OrderGrid";
                    Grid.SourceData = dsSearch;
                    Grid.ControlHeadStyleSet["编号"].Visible = false;
                    Grid.ControlHeadStyleSet["排序方式值"].Visible = false;
                    Grid.ControlHeadStyleSet["字段名称"].Visible = false;
                    Grid.Create();
                    break;
            }
            return Grid;
        }
        #endregion

        /// <summary>
        ///     初始化临时数据存取类
        /// </summary>
        /// <param name="ApplicationKey">应用的键值</param>
        private void InitalDataSetOperate(string ApplicationKey)
        {
            // A new factory creates the store for every call, using the advanced-search store type
            // and container together with the given key.
            MinoLix.BeldeVex.DataSetStoreFactory dsFactory = new MinoLix.BeldeVex.DataSetStoreFactory();
            DSStore = dsFactory.Instance(MinoLix.BeldeVex.DataStoreTypeManager.AdvancedSearchStoreType, ApplicationKey,
                                          MinoLix.BeldeVex.DataStoreTypeManager.AdvancedSearchContainer);

        }

        /// <summary>
        ///     将xml指定字段的InnerXml内容，进行Base64解码
        /// </summary>
        /// <param name="SourceXml">源Xml</param>
        /// <param name="NodeNameList">要解码的节点列表</param>
        /// <returns>解码后的Xml</returns>
        public static string XmlNodeBase64DeCode(string SourceXml, string[] NodeNameList)
        {
            XmlDocument dom = new XmlDocument();
            // Clearing XmlResolver stops LoadXml from fetching external DTDs or entities
            // referenced by the source text.
            dom.XmlResolver = null;
            dom.LoadXml(SourceXml);
            foreach (var item in NodeNameList)
            {
                string strInnerXml = XmlOperator.GetInnerXml(dom, item);
                // Only the first node with each name is decoded, and the decoded text is assigned
                // as InnerXml, so it must parse as XML markup. For example, "PGI+MTwvYj4=" becomes
                // <b>1</b> inside that node.
                XmlOperator.GetNodeList(dom, item)[0].InnerXml = Encryptor.Base64deCode(strInnerXml);
            }
            // The returned string is the whole reparsed document, including any XML declaration,
            // not just the decoded nodes.
            return dom.InnerXml;
        }


        /// <summary>
        ///     获取语言
        /// </summary>
        /// <param name="iID">语言编码</param>
        /// <param name="strCaption">标题</param>
        /// <param name="strTitle">属性</param>
        public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
        {
            // A new EMLanguageManage is built for each lookup from the current Language and
            // language set. Without a language set, both outputs are empty strings rather than
            // null.
            if (UILanguageEntity != null)
            {
                var EMLanguageManage = new EMLanguageManage(Language, this.UILanguageEntity);
                EMLanguageManage.getLanguage(iID, out strCaption, out strTitle);
            }
            else
            {
                strTitle = "";
                strCaption = "";
            }
        }
    }
}

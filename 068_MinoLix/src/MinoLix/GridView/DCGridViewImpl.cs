/*
 * Shows one page of a saved search in a DevExpress ASPxGridView and styles its rows and cells by
 * rule. BindGridData fetches the page by SearchGUID and CurrentPage, builds typed columns on the
 * first bind only, and binds a DataView of the first table. The row and cell prepared handlers
 * evaluate RPN expressions from RowStyleDs and CellStyleDs against the current row's values, and
 * each applies the style of the first rule that yields true. GridViewCount loads a summary config
 * and adds matching total and group summaries, and SetGridViewLayout restores a stored client
 * layout. Callers must set Grid, ClientCache, SearchGUID, ViewName and the style data before
 * binding, and BindGridData must run before GridCaption or the row handler, since only it sets
 * GridDataSet.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using DevExpress.Web;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using System.Xml;
using DevExpress.Data;
using Valrevel.Expressions;
using MinoLix.EMDBDControl;
using MinoLix.EMData;



using MinoLix.EMPopedomQuery;
using Mirono.DEO.Typed;


namespace MinoLix.GridView
{
    public class DCGridViewImpl : IDCGridView
    {
        private ASPxGridView grid;
        private int ifuncode;
        private string userid;
        private string _MasterKeyFieldVal;
        private XmlDocument conditionXml;
        private string keyFieldName;
        private string viewName;
        private EMDataCache.EMClientDataCache _clientCache;
        private string searchGUID;
        /// <summary>
        /// Page number passed to the retrieval, starting at 1. After each fetch the retrieval
        /// overwrites _PageCount and _keyFieldVal through out parameters.
        /// </summary>
        private int _icurrentPage;
        private int _PageCount;
        private string _keyFieldVal;
        private string _language;
        private SysModuleList _module;
        private DataSet _detailDs;
        /// <summary>
        /// Number of decimal places, 2 by default and reloaded from the global config on every
        /// BindGridData. It sets the "n" format of spin columns and of the numeric summaries.
        /// </summary>
        private int DecimalAccuracy;
        /// <summary>
        /// Holds "." followed by DecimalAccuracy zeros, for example ".00" for 2. It is rebuilt
        /// whenever the accuracy is reloaded.
        /// </summary>
        private string IntDisplayFormatString;
        private DataSet _rowstyleds;
        private DataSet _CellStyleDs;
        /// <summary>
        /// Names the columns that get per-cell styling. GridHtmlDataCellPrepared calls Contains on
        /// it, so it must be set before cell events fire.
        /// </summary>
        private List<string> _StyleFieldList;
        /// <summary>
        /// The dataset from the last successful BindGridData, and null before that. The row style
        /// handler and GridCaption read its first table's columns.
        /// </summary>
        private DataSet GridDataSet;
        public DCGridViewImpl()
        {
            this._icurrentPage = 1;
            this._PageCount = 1;
            this.DecimalAccuracy = 2;
            this.IntDisplayFormatString = ".00";
        }
        public ASPxGridView Grid
        {
            get
            {
                return grid;
            }
            set
            {
                grid = value;
            }
        }
        public int iFunCode
        {
            get
            {
                return ifuncode;
            }
            set
            {
                ifuncode = value;
            }
        }
        public string sUserID
        {
            get
            {
                return userid;
            }
            set
            {
                userid = value;
            }
        }
        public string MasterKeyFieldValue
        {
            get
            {
                return _MasterKeyFieldVal;
            }
            set
            {
                _MasterKeyFieldVal = value;
            }
        }

        public XmlDocument ConditionXml
        {
            get
            {
                return conditionXml;
            }
            set
            {
                conditionXml = value;
            }
        }


        public string KeyFieldName
        {
            get
            {
                return keyFieldName;
            }
            set
            {
                keyFieldName = value;
            }
        }

        public string ViewName
        {
            get
            {
                return viewName;
            }
            set
            {
                viewName = value;
            }
        }


        public EMDataCache.EMClientDataCache ClientCache
        {
            get
            {
                return _clientCache;
            }
            set
            {
                _clientCache = value;
            }
        }

        public string SearchGUID
        {
            get
            {
                return searchGUID;
            }
            set
            {
                searchGUID = value;
            }
        }


        public int CurrentPage
        {
            get
            {
                return _icurrentPage;
            }
            set
            {
                _icurrentPage = value;
            }
        }

        public int PageCount
        {
            get
            {
                return _PageCount;
            }
            set
            {
                _PageCount = value;
            }
        }


        public string KeyFieldValue
        {
            get
            {
                return _keyFieldVal;
            }
            set
            {
                _keyFieldVal = value;
            }
        }


        public string Language
        {
            get
            {
                return _language;
            }
            set
            {
                _language = value;
            }
        }

        public SysModuleList module
        {
            get
            {
                return _module;
            }
            set
            {
                _module = value;
            }
        }

        public DataSet DetailDataSet
        {
            get
            {
                return _detailDs;
            }
            set
            {
                _detailDs = value;
            }
        }


        public DataSet RowStyleDs
        {
            get
            {
                return _rowstyleds;
            }
            set
            {
                _rowstyleds = value;
            }
        }

        public DataSet CellStyleDs
        {
            get
            {
                return _CellStyleDs;
            }
            set
            {
                _CellStyleDs = value;
            }
        }


        public List<string> StyleFieldList
        {
            get
            {
                return _StyleFieldList;
            }
            set
            {
                _StyleFieldList = value;
            }
        }

        #region GridPrepard
        /// <summary>
        /// Rules are tried in table order, and the first whose expression evaluates to true wins.
        /// Each rule's FieldValMap XML maps expression variable names (the "key" attribute) to grid
        /// column names (the element text), and only columns present in GridDataSet are mapped. For
        /// example, a FieldMap with key "a" and text "Qty" puts this row's Qty value under "a" for
        /// the expression. Every Style element in StyleConfig becomes a CSS property on the row.
        /// </summary>
        public void GridHtmlRowPrepared(ASPxGridViewTableRowEventArgs e)
        {
            // Header, footer, group and other non-data rows are never styled.
            if (e.RowType != GridViewRowType.Data)
            {
                return;
            }
            if (DataSetUtil.IsEmptyRows(RowStyleDs))
            {
                return;
            }

            foreach (DataRow dr in RowStyleDs.Tables[0].Rows)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(dr["FieldValMap"].ToString());
                XmlNodeList nd = XmlOperator.GetNodeList(doc, "FieldMap");
                Hashtable hashtable = new Hashtable();
                foreach (XmlNode xn in nd)
                {
                    if (GridDataSet.Tables.Count > 0)
                    {
                        if (GridDataSet.Tables[0].Columns.Contains(xn.InnerText))
                        {
                            // Hashtable.Add throws if two FieldMap elements in one rule share the
                            // same key attribute.
                            hashtable.Add(xn.Attributes["key"].Value, e.GetValue(xn.InnerText));
                        }
                    }
                }
                // A rule with no mapped columns that exist in the data is skipped and never
                // evaluated.
                if (hashtable.Count > 0)
                {
                    RpnParser rpnParser = new RpnParser();
                    // GetValue is passed as the resolver the parser calls to look up a variable's
                    // value by name.
                    object o = rpnParser.Evaluate(dr["Expression"].ToString(), hashtable, GetValue);
                    bool b = false;
                    // TryParse accepts only "True" or "False", ignoring case. Any other result
                    // text leaves b false, so the rule counts as not matched.
                    Boolean.TryParse(o.ToString(), out b);
                    if (b)
                    {
                        XmlDocument doc2 = new XmlDocument();
                        doc2.LoadXml(dr["StyleConfig"].ToString());
                        XmlNodeList nd2 = doc2.SelectNodes("//Style");
                        foreach (XmlNode xn in nd2)
                        {
                            e.Row.Style.Add(xn.Attributes["key"].Value, xn.InnerText);
                        }
                        // Stops after the first matching rule, so later rules never add or
                        // override styles on this row.
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Resolves an expression variable from the hashtable built by the prepared handlers. A
        /// name that is absent from the map returns null, as the Hashtable indexer does.
        /// </summary>
        public object GetValue(object sender, string name)
        {
            Hashtable hashtable = (Hashtable)sender;
            return hashtable[name];
        }

        /// <summary>
        /// Only cells in columns named in StyleFieldList are styled. The rules for that column come
        /// from CellStyleDs filtered by FieldName and use the same evaluation as the row handler.
        /// Each Style element of the first true rule goes onto the cell.
        /// </summary>
        public void GridHtmlDataCellPrepared(ASPxGridViewTableDataCellEventArgs e)
        {
            if (StyleFieldList.Contains(e.DataColumn.FieldName))
            {
                if (DataSetUtil.IsEmptyRows(CellStyleDs))
                {
                    return;
                }
                // Single quotes are doubled so that the name is a valid DataTable.Select literal,
                // for example O'Brien becomes 'O''Brien'. A null field name filters on an empty
                // string.
                DataRow[] drs = CellStyleDs.Tables[0].Select("FieldName='" + (e.DataColumn.FieldName ?? "").Replace("'", "''") + "'");
                if (drs == null)
                {
                    return;
                }
                // Select returns an empty array when nothing matches, and then no style is
                // applied.
                foreach (DataRow dr in drs)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(dr["FieldValMap"].ToString());
                    // The selection "//FieldMap" matches every element of that name at any depth.
                    // Unlike the row handler, there is no check that the mapped column exists here.
                    XmlNodeList nd = doc.SelectNodes("//FieldMap");
                    Hashtable hashtable = new Hashtable();
                    foreach (XmlNode xn in nd)
                    {
                        hashtable.Add(xn.Attributes["key"].Value, e.GetValue(xn.InnerText));
                    }

                    RpnParser rpnParser = new RpnParser();
                    object o = rpnParser.Evaluate(dr["Expression"].ToString(), hashtable, GetValue);
                    bool b = false;
                    Boolean.TryParse(o.ToString(), out b);
                    if (b)
                    {
                        XmlDocument doc2 = new XmlDocument();
                        doc2.LoadXml(dr["StyleConfig"].ToString());
                        XmlNodeList nd2 = doc2.SelectNodes("//Style");
                        foreach (XmlNode xn in nd2)
                        {
                            e.Cell.Style.Add(xn.Attributes["key"].Value, xn.InnerText);
                        }
                        // As in the row handler, only the first matching rule's styles are applied
                        // to the cell.
                        break;
                    }

                }
            }
        }
        #endregion
        public void SetGridPageSize(string SessionID)
        {

        }
        /// <summary>
        /// The accuracy is reloaded before anything else because the spin column formats built
        /// below depend on it. A null dataset clears the grid and throws a plain Exception carrying
        /// the retrieval message. When data comes back with a non-empty message, the grid is still
        /// bound and shows the rows before EMBusinessRuleException is thrown.
        /// </summary>
        public void BindGridData()
        {
            GetLoadDisplayFormatStringNum();
            grid.AutoGenerateColumns = false;
            string sErrMsg;
            DataSet ds = new EMPopedomSearchDataByGUID().RetrieveGridDataByGUID(searchGUID, _icurrentPage, out _PageCount, out _keyFieldVal, out sErrMsg);

            if (ds == null)
            {
                Grid.DataSource = null;
                Grid.DataBind();
                throw new Exception(sErrMsg);
            }

            
            new OperatorDataSetCaption();
            // Columns are built only when the grid has none, so later pages and rebinds keep the
            // existing columns and captions.
            BindDveGridData(ds, ClientCache.SysBaseViewFindConfig);
            // Kept so that the row style handler and GridCaption can check which column names the
            // current data contains.
            GridDataSet = ds;
            DataView dv = new DataView(ds.Tables[0]);
            // Sets the grid's key column from the configured KeyFieldName, not from the key value
            // returned by the retrieval.
            Grid.KeyFieldName = keyFieldName;
            Grid.DataSource = dv;
            Grid.DataBind();
            if (!string.IsNullOrWhiteSpace(sErrMsg))
            {
                throw new EMBusinessRuleException(sErrMsg);
            }
        }
        /// <summary>
        /// Returns true when the value has a time-of-day part. A value at exactly midnight gives
        /// false, and 08:30 gives true.
        /// </summary>
        private bool ToDateString(DateTime d)
        {
            bool result = false;
            try
            {
                if ((d.Hour > 0) || (d.Minute > 0) || (d.Second > 0))
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Takes the accuracy from the first entry of the global config when that list is not null,
        /// then rebuilds the format string from it.
        /// </summary>
        private void GetLoadDisplayFormatStringNum()
        {

            if (ClientCache.SysEMGlobalConfig != null)
            {
                DecimalAccuracy = ClientCache.SysEMGlobalConfig[0].DecimalAccuracy;
            }

            IntDisplayFormatStringNum();
        }
        /// <summary>
        /// Appends one "0" per decimal place. An accuracy of 3 gives ".000", and 0 gives ".".
        /// </summary>
        private void IntDisplayFormatStringNum()
        {
            string str = "";
            for (int i = 0; i < DecimalAccuracy; i++)
            {
                str = str + "0";
            }
            IntDisplayFormatString = "." + str;
        }

        /// <summary>
        /// Each source column gets a caption from the SysBaseViewFindConfig entry matching this
        /// view and column name, falling back to the column name. The caption is also written back
        /// to the DataColumn. The grid column kind follows the lower-cased .NET type name: boolean
        /// becomes a check column, datetime a time edit column, decimal and double a spin column,
        /// and anything else a text column.
        /// </summary>
        private void BindDveGridData(DataSet ds, EntitySet<SysBaseViewFindConfig> BaseViewList)
        {

            if (grid.Columns.Count > 0)
            {
                return;
            }
            SysBaseViewFindConfig SingleConfig = null;
            string strCaption = "";
            foreach (DataColumn dc1 in ds.Tables[0].Columns)
            {
                // The lookup pairs "ViewName" with the viewName field and "FieleName" with the
                // column name, so both must match for a config entry to be used.
                SingleConfig = BaseViewList.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { viewName, dc1.ColumnName });
                strCaption = dc1.ColumnName;
                if (SingleConfig != null)
                {
                    strCaption = gridCaption(SingleConfig, _language);
                }
                ds.Tables[0].Columns[dc1.ColumnName].Caption = strCaption;

                string typename = dc1.DataType.Name.ToString().ToLower();
                switch (typename)
                {
                    case "boolean":
                        GridViewDataCheckColumn dcckeck = new GridViewDataCheckColumn();
                        dcckeck.Caption = strCaption;
                        dcckeck.FieldName = dc1.ColumnName;
                        dcckeck.Width = 60;
                        grid.Columns.Add(dcckeck);
                        break;
                        #region date
                    case "datetime":
                        int iWidth = 150;
                        string displayFormatString = "yyyy-MM-dd";
                        // Only the first row decides the format for the whole column. If that
                        // value has a time part, every cell shows hours and minutes at width 180;
                        // an empty table or a DBNull first value keeps the date-only format at
                        // 150.
                        if (!DataSetUtil.IsEmptyRows(ds) && ds.Tables[0].Rows[0][dc1.ColumnName] != DBNull.Value && this.ToDateString(DateTime.Parse(ds.Tables[0].Rows[0][dc1.ColumnName].ToString())))
                        {
                            iWidth = 180;
                            displayFormatString = "yyyy-MM-dd  HH:mm";
                        }
                        GridViewDataTimeEditColumn dc = new GridViewDataTimeEditColumn();
                        dc.PropertiesEdit.DisplayFormatString = displayFormatString;
                        dc.Width = new System.Web.UI.WebControls.Unit(iWidth);
                        dc.Caption = strCaption;
                        dc.FieldName = dc1.ColumnName;
                        grid.Columns.Add(dc);
                        break;
                    #endregion
                    #region decimal
                    case "decimal":
                    case "double":
                        GridViewDataSpinEditColumn tdc = new GridViewDataSpinEditColumn();
                        // With DecimalAccuracy 2 this gives "n2", so 1234.5 shows as 1,234.50 with
                        // group separators.
                        tdc.PropertiesEdit.DisplayFormatString = "n" + DecimalAccuracy;
                        tdc.Width = new System.Web.UI.WebControls.Unit(150);
                        tdc.Caption = strCaption;
                        tdc.FieldName = dc1.ColumnName;
                        grid.Columns.Add(tdc);
                        break;
                    #endregion
                    # region default
                    default:
                        GridViewDataTextColumn textColumn = new GridViewDataTextColumn();
                        // MaxLength is -1 for non-string or unlimited columns, which therefore get
                        // width 150.
                        if (dc1.MaxLength > 200)
                        {
                            textColumn.Width = new System.Web.UI.WebControls.Unit(200);
                        }
                        else
                        {
                            textColumn.Width = new System.Web.UI.WebControls.Unit(150);
                        }
                        textColumn.Caption = strCaption;
                        textColumn.FieldName = dc1.ColumnName;
                        grid.Columns.Add(textColumn);
                        break;
                        #endregion
                }

            }
        }
        /// <summary>
        /// Picks the caption by language name: "English" and "FanTi" select their own fields, and
        /// any other value, including null, falls back to the Chinese caption.
        /// </summary>
        private string gridCaption(SysBaseViewFindConfig oBase, string _language)
        {
            string strcap = "";
            switch (_language)
            {
                case "English":
                    strcap = oBase.English;
                    break;
                case "FanTi":
                    strcap = oBase.FanTi;
                    break;
                default:
                    strcap = oBase.Chinese;
                    break;
            }
            return strcap;
        }
        /// <summary>
        /// Resizes existing grid columns by looking them up under each data column's name, so every
        /// data column must have a grid column of that name. Columns with MaxLength over 200 get
        /// 200. Those under 100, which includes -1 for non-string types, get 60 if boolean, 80 if
        /// datetime and 150 otherwise. Columns between 100 and 200 keep their width.
        /// </summary>
        public void GridCaption()
        {
            for (int i = 0; i < this.GridDataSet.Tables[0].Columns.Count; i++)
            {
                
                if (GridDataSet.Tables[0].Columns[i].MaxLength > 200)
                {
                    this.Grid.Columns[GridDataSet.Tables[0].Columns[i].ColumnName].Width = new System.Web.UI.WebControls.Unit(200);
                }

                if (GridDataSet.Tables[0].Columns[i].MaxLength < 100)
                {
                    string strDataType = GridDataSet.Tables[0].Columns[i].DataType.Name.ToLower();
                    if (strDataType == "boolean")
                    {
                        this.Grid.Columns[GridDataSet.Tables[0].Columns[i].ColumnName].Width = new System.Web.UI.WebControls.Unit(60);
                    }
                    else if (strDataType == "datetime")
                    {
                        this.Grid.Columns[GridDataSet.Tables[0].Columns[i].ColumnName].Width = new System.Web.UI.WebControls.Unit(80);
                    }
                    else
                    {
                        this.Grid.Columns[GridDataSet.Tables[0].Columns[i].ColumnName].Width = new System.Web.UI.WebControls.Unit(150);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the summary config path for "Dataset" plus MainFunCode, "DataControllerForm" plus
        /// funcode and the user, and throws with the returned message if that fails. FieldName and
        /// OperationType elements are paired by index, so there must be at least as many
        /// OperationType elements as FieldName elements.
        /// </summary>
        public void GridViewCount(int MainFunCode, int funcode, string strUserCode)
        {
            EMDBOperateDController serverProxy = new EMDBOperateDController();

            string summaryFullPath = "";
            string sErrMsg = "";
            
            bool bIsSummary = serverProxy.GetGridSummaryFieldList("Dataset" + MainFunCode, "DataControllerForm" + funcode
                , strUserCode, out summaryFullPath, out sErrMsg);
            
            if (!bIsSummary)
                throw new Exception(sErrMsg);
            XmlDocument xmlDoc = XmlOperator.Load(summaryFullPath);
            
            XmlNodeList nodeListFieldName = xmlDoc.GetElementsByTagName("FieldName");
            XmlNodeList nodeListOperationType = xmlDoc.GetElementsByTagName("OperationType");

            // With no summary fields the footer is hidden, and any summaries already on the grid
            // are left in place.
            if (nodeListFieldName.Count == 0)
            {
                Grid.Settings.ShowFooter = false;
                return;
            }
            // Clearing both collections first keeps repeated calls from adding duplicate
            // summaries.
            Grid.TotalSummary.Clear();
            Grid.GroupSummary.Clear();

            ASPxSummaryItem item = null;
            for (int i = 0; i < nodeListFieldName.Count; i++)
            {
                item = new ASPxSummaryItem();
                item.FieldName = nodeListFieldName[i].InnerText;
                // Each of the five operation labels selects Sum, Max, Min, Average or Count. An
                // unrecognised label leaves the item with its default summary type and no display
                // format.
                switch (nodeListOperationType[i].InnerText)
                {
                    case "总计":
                        // The prefix is the grid column converted to a string, followed by the
                        // label and a number format. With accuracy 2 a sum shows as, for example,
                        // 总计=1,234.50, while the count format uses {0} with no decimals.
                        item.DisplayFormat = grid.Columns[nodeListFieldName[i].InnerText] + "总计={0:n" + DecimalAccuracy + "}";
                        item.SummaryType = SummaryItemType.Sum;
                        break;
                    case "最大":
                        item.DisplayFormat = grid.Columns[nodeListFieldName[i].InnerText] + "最大={0:n" + DecimalAccuracy + "}";
                        item.SummaryType = SummaryItemType.Max;
                        break;
                    case "最小":
                        item.DisplayFormat = grid.Columns[nodeListFieldName[i].InnerText] + "最小={0:n" + DecimalAccuracy + "}";
                        item.SummaryType = SummaryItemType.Min;
                        break;
                    case "平均":
                        item.DisplayFormat = grid.Columns[nodeListFieldName[i].InnerText] + "平均={0:n" + DecimalAccuracy + "}";
                        item.SummaryType = SummaryItemType.Average;
                        break;
                    case "数目":
                        item.DisplayFormat = grid.Columns[nodeListFieldName[i].InnerText] + "数目={0}";
                        item.SummaryType = SummaryItemType.Count;
                        break;
                }
                Grid.TotalSummary.Add(item);
                // A separate item with the same settings goes into the group summaries instead of
                // adding the same instance to both collections.
                ASPxSummaryItem item2 = new ASPxSummaryItem();
                item2.DisplayFormat = item.DisplayFormat;
                item2.FieldName = item.FieldName;
                item2.SummaryType = item.SummaryType;
                Grid.GroupSummary.Add(item2);
            }
        }
        /// <summary>
        /// Loads the layout stored for this user and function code for the DevExpress grid type,
        /// then applies it to the grid.
        /// </summary>
        public void SetGridViewLayout()
        {
            EMWebGridLayoutConfig eMWebGridLayoutConfig = new EMWebGridLayoutConfig();
            this.grid.LoadClientLayout(eMWebGridLayoutConfig.GetWebGridLayout(this.userid, this.ifuncode, WebGridType.DevGrid));
        }
    }
}

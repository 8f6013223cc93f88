/*
 * Shows and edits, in a DevExpress grid, the detail rows related to one key value, using the
 * relation settings found for the FunId in the query string. On the first request the page loads
 * those rows and stores them through an EMDetailGridOperator in Application state, under a fresh
 * GUID kept in a hidden field. It then builds one grid column per data column from per-field UI
 * settings and emits client arrays that map field names to editor instance names. On postbacks the
 * same hidden GUID lets the update, insert and delete handlers reload the stored data set, change
 * it in memory, save it back and rebind the grid, cancelling the grid's own data operation each
 * time. Page_Load must run InitData before any grid event, so that the operator and relation
 * settings exist.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using MinoLix.DetailDataVindication;
using DevExpress.Data;
using DevExpress.Web.Data;
using DevExpress.Web;
using MinoLix.BeldeVex;
using MinoLix.CommonService;
using MinoLix.EMData;
using System.Text;
using EMDataCache;

public partial class WebPage_DVindication_DetailVindicator_RelationBizDetailDataGrid :
    EMSessionNotCheckUserPage
{
    /// <summary>
    /// Receives a new GUID on the first request. Its posted value becomes the ApplicationKey under
    /// which the operator stores the detail data set, so every postback from this page finds the
    /// same stored copy.
    /// </summary>
    protected HtmlInputHidden XMLFileName;
    protected HtmlInputHidden txtFunId;

    /// <summary>
    /// These hidden fields are filled from the relation settings only on the first request and
    /// travel with the form, giving client script the browse function id, open type, relation field
    /// name and master function id.
    /// </summary>
    protected HtmlInputHidden txtBrowseFunid;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtOpenType;
    protected HtmlInputHidden txtDetailRelationFieldName;
    protected HtmlInputHidden txtMasterFunId;
    protected ASPxGridView ASPxGridView1;
    protected HtmlForm form1;

    //控件数据缓存
    EMClientDataCache clientCache = new EMClientDataCache();

    //操作方案
    EMDetailGridOperator DetailVindicator = null;
    //业务变更配置信息
    EMSysModuleRelationBizDetailConfig moduleRelationBiz = null;

    /// <summary>
    /// Display format for the spin-edit columns of codes 2 and 3. With no digit placeholder before
    /// the point, it shows 5 as "5.00" and 0.5 as ".50".
    /// </summary>
    string IntDisplayFormatString = ".00";

    #region 初始数据
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The cache must point at Application state before InitData looks up the relation settings
        // through it.
        clientCache.DataCacheContainer = this.Application;
        // A missing or non-numeric FunId makes int.Parse throw before any settings are read.
        int funId = int.Parse(Request.QueryString["FunId"]);

        string OpenType = Request.QueryString["OpenType"];
        string KeyValue = Request.QueryString["KeyValue"];

        txtGUID.Value = this.GUID;
        txtFunId.Value = funId.ToString();

        // KeyValue from the query string becomes the relation field value used to select the
        // detail rows on the first request.
        InitData(funId, OpenType, KeyValue);
    }

    private void InitData(int funId, string OpenType,string keyFieldVal)
    {
        // Settings are matched on the detail table's function id; a null result means no settings
        // exist for this FunId.
        moduleRelationBiz = clientCache.EMSysModuleRelationBizDetailConfig.FindFirst("RelationDetailTableFunId", funId);
        if (moduleRelationBiz != null)
        {
            // Written only on the first request. On postbacks the hidden inputs keep their posted
            // values, so the GUID key in XMLFileName stays stable across the page's lifetime.
            if (!Page.IsPostBack)
            {
                txtDetailRelationFieldName.Value=moduleRelationBiz.RelationBrowseFieldName;
                txtBrowseFunid.Value = moduleRelationBiz.RelationBrowseFunID.ToString(); 
                txtOpenType.Value = OpenType;
                XMLFileName.Value = System.Guid.NewGuid().ToString();
                txtMasterFunId.Value = moduleRelationBiz.MasterTableFunId.ToString();
            }
        }
        else
        {
            // Without settings the page writes a message and returns before the operator is
            // created, so nothing is loaded or bound.
            Response.Write("没有配置信息");
            return;
        }


        DetailVindicator = new EMDetailGridOperator();
        // These values are set on the DataStoreTypeManager type itself and then copied to the
        // operator, which keeps its data in the Application collection.
        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;

        DetailVindicator.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
        DetailVindicator.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
        // Keying by the per-page GUID keeps separately opened pages from sharing one stored data
        // set.
        DetailVindicator.ApplicationKey = XMLFileName.Value;
        MinoLix.CommonService.CalnoTro word = new MinoLix.CommonService.CalnoTro();
        // Data is fetched and stored only on the first request; later requests work on the stored
        // copy through the grid event handlers.
        if (!Page.IsPostBack)
        {
            RelationBizDetailBLL relationBizBll = new RelationBizDetailBLL();
            // Fetches the rows of the related detail table whose relation field equals the
            // KeyValue from the query string.
            DataSet ds = relationBizBll.GetRelationDataSet(moduleRelationBiz.RelationDetailTableName,
            moduleRelationBiz.RelationDetailTableFieldName, keyFieldVal);
            // Saved before the grid is built, so the edit handlers can later reload it by
            // ApplicationKey.
            DetailVindicator.SaveDetailGridData(ds);
            GetDetailGridData(moduleRelationBiz, ds);
        }
    }
    #endregion




    #region 模块单据获得数据
    /// <summary>
    /// 获取明细视图的主表数据
    /// </summary>
    private void GetDetailGridData(EMSysModuleRelationBizDetailConfig moduleRelationBiz,DataSet ds)
    {
        // Builds the grid's columns from the data set's columns and the field UI settings of the
        // detail function, registers the client arrays, then binds the data set's first table.
        int FunId = moduleRelationBiz.RelationDetailTableFunId;
        string CurrentUserLoginName = EMSessionBaseInfo.CurrentUserID;
        EMClientDataCache _clientCache = new EMClientDataCache();
        _clientCache.DataCacheContainer = this.Application;
        DV_DetailEMGridOperator masterData = new DV_DetailEMGridOperator();
        if (!IsPostBack)
        {
            FormDetailUIControlBLL ds2ViewModel = new FormDetailUIControlBLL();
            // Columns are cleared so the built set replaces any columns declared in markup.
            ASPxGridView1.Columns.Clear();
            DataSet ds3 = ds2ViewModel.GetFromDetailGridUIControlData(FunId);
            // Grid column Index starts at 2 and rises by one per data column, so the first data
            // column gets Index 2, the second 3, and so on.
            int index = 2;
            StringBuilder jsStrFristLoad = new StringBuilder();
            // Script arrays sent to the client. arrControlId pairs every column name with its
            // editor instance name, arrFieldMark holds the required fields, and arrCiteField10
            // holds the button-edit fields.
            jsStrFristLoad.Append("var arrControlId = new Array();var arrFieldMark= new Array();var arrCiteField10 = new Array();");
            // i counts every data column, j only required fields and k only button-edit fields, so
            // each array stays densely indexed from zero.
            int i = 0;
            int j = 0;
            int k = 0;
            foreach (DataColumn col in ds.Tables[0].Columns)
            {
                // Example: a third column named Qty gives arrControlId[2] = ['Qty','txt_2'], and
                // whatever editor is built for it gets client instance name txt_2.
                jsStrFristLoad.Append("arrControlId[" + i + "] = ['" + col.ColumnName + "','txt_" + i + "'];");
                // The settings row for this column is found by EMFieldName, with the column name
                // placed inside single quotes in the filter.
                DataRow[] rowByFieldName = ds3.Tables[0].Select("EMFieldName='" + col.ColumnName + "'");
                if (rowByFieldName.Length > 0)
                {
                    // Read-only and required default to false, and visible defaults to true, when
                    // the setting is null. A non-null value must parse as a Boolean.
                    bool flagReadOnly = rowByFieldName[0]["EMReadOnlyMark"] != DBNull.Value && bool.Parse(rowByFieldName[0]["EMReadOnlyMark"].ToString());
                    bool flagVisible = rowByFieldName[0]["EMFieldVisible"] != DBNull.Value ? bool.Parse(rowByFieldName[0]["EMFieldVisible"].ToString()) : true;
                    bool flagFillMark = (rowByFieldName[0]["EMMustFillMark"] != DBNull.Value && bool.Parse(rowByFieldName[0]["EMMustFillMark"].ToString()));
                    if (flagFillMark)
                    {
                        jsStrFristLoad.Append("arrFieldMark[" + j + "] = ['" + col.ColumnName + "','txt_" + i + "'];");
                        j++;
                    }
                    // EMImputType selects the column kind, and any code not listed falls through
                    // to a text column. The Chinese column of the settings row supplies the
                    // caption.
                    string typeString = rowByFieldName[0]["EMImputType"].ToString();
                    string chineseName = rowByFieldName[0]["Chinese"].ToString();
                    switch (typeString)
                    {
                        
                        // Codes 2, 3 and 26 all produce spin editors; only 2 and 3 also use the
                        // two-decimal display format.
                        case "2":
                            GridViewDataSpinEditColumn int32Column = new GridViewDataSpinEditColumn();
                            int32Column.PropertiesEdit.ClientInstanceName = "txt_" + i;
                            int32Column.ReadOnly = flagReadOnly;
                            int32Column.Visible = flagVisible;
                            int32Column.PropertiesEdit.DisplayFormatString = IntDisplayFormatString;
                            // Read-only editors are shaded gray in this and every other branch
                            // below.
                            if (flagReadOnly)
                            {
                                int32Column.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            int32Column.Caption = chineseName;
                            int32Column.FieldName = col.ColumnName;
                            int32Column.Index = index;
                            ASPxGridView1.Columns.Add(int32Column);
                            break;
                        case "3":
                            GridViewDataSpinEditColumn decimal32Column = new GridViewDataSpinEditColumn();
                            decimal32Column.PropertiesEdit.ClientInstanceName = "txt_" + i;
                            decimal32Column.ReadOnly = flagReadOnly;
                            decimal32Column.Visible = flagVisible;
                            decimal32Column.PropertiesEdit.DisplayFormatString = IntDisplayFormatString;
                            if (flagReadOnly)
                            {
                                decimal32Column.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            decimal32Column.Caption = chineseName;
                            decimal32Column.FieldName = col.ColumnName;
                            decimal32Column.Index = index;
                            ASPxGridView1.Columns.Add(decimal32Column);
                            break;
                        case "4":
                            GridViewDataCheckColumn boolenaColumn = new GridViewDataCheckColumn();
                            boolenaColumn.PropertiesCheckEdit.ClientInstanceName = "txt_" + i;
                            boolenaColumn.ReadOnly = flagReadOnly;
                            boolenaColumn.Visible = flagVisible;
                            boolenaColumn.Caption = chineseName;
                            boolenaColumn.FieldName = col.ColumnName;
                            boolenaColumn.Width = Unit.Pixel(60);
                            boolenaColumn.Index = index;
                            if (flagReadOnly)
                            {
                                boolenaColumn.PropertiesCheckEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            ASPxGridView1.Columns.Add(boolenaColumn);
                            break;
                        // Code 5 displays dates only. Code 6 displays and edits date plus hours
                        // and minutes, and is made wider.
                        case "5":
                            GridViewDataDateColumn dateTimeColumn = new GridViewDataDateColumn();
                            dateTimeColumn.ReadOnly = flagReadOnly;
                            dateTimeColumn.Visible = flagVisible;
                            dateTimeColumn.PropertiesDateEdit.ClientInstanceName = "txt_" + i;
                            dateTimeColumn.PropertiesEdit.DisplayFormatString = "yyyy-MM-dd";
                            dateTimeColumn.Caption = chineseName;
                            if (flagReadOnly)
                            {
                                dateTimeColumn.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            dateTimeColumn.FieldName = col.ColumnName;
                            dateTimeColumn.Index = index;
                            ASPxGridView1.Columns.Add(dateTimeColumn);
                            break;
                        case "6":
                            GridViewDataDateColumn datetime32Column = new GridViewDataDateColumn();
                            datetime32Column.PropertiesEdit.ClientInstanceName = "txt_" + i;
                            datetime32Column.ReadOnly = flagReadOnly;
                            datetime32Column.Visible = flagVisible;
                            if (flagReadOnly)
                            {
                                datetime32Column.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            datetime32Column.PropertiesEdit.DisplayFormatString = "yyyy-MM-dd HH:mm";
                            datetime32Column.PropertiesDateEdit.EditFormat = EditFormat.DateTime;
                            datetime32Column.PropertiesDateEdit.EditFormatString = "yyyy-MM-dd HH:mm";
                            datetime32Column.Caption = chineseName;
                            datetime32Column.FieldName = col.ColumnName;
                            datetime32Column.Index = index;
                            datetime32Column.Width = Unit.Pixel(180); 
                            ASPxGridView1.Columns.Add(datetime32Column);
                            break;
                        case "8":
                            GridViewDataMemoColumn memoColumn = new GridViewDataMemoColumn();
                            memoColumn.PropertiesEdit.ClientInstanceName = "txt_" + i;
                            memoColumn.ReadOnly = flagReadOnly;
                            memoColumn.Visible = flagVisible;
                            memoColumn.Caption = chineseName;
                            memoColumn.Width = Unit.Pixel(200);
                            memoColumn.FieldName = col.ColumnName;
                            if (flagReadOnly)
                            {
                                memoColumn.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            memoColumn.Index = index;
                            ASPxGridView1.Columns.Add(memoColumn);
                            break;
                        // Items come from the dictionary table named in the settings row, with
                        // display text and saved value read from the two columns that same row
                        // names.
                        case "11":
                            GridViewDataComboBoxColumn comboBoxColumn = new GridViewDataComboBoxColumn();
                            comboBoxColumn.PropertiesComboBox.ClientInstanceName = "txt_" + i;
                            comboBoxColumn.ReadOnly = flagReadOnly;
                            comboBoxColumn.Visible = flagVisible;
                            if (flagReadOnly)
                            {
                                comboBoxColumn.PropertiesComboBox.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            foreach (DataRow dr in ds2ViewModel.GetDataBase(rowByFieldName[0]["数据字典表名"].ToString()).Tables[0].Rows)
                            {
                                comboBoxColumn.PropertiesComboBox.Items.Add(dr[rowByFieldName[0]["显示字段"].ToString()].ToString(), dr[rowByFieldName[0]["保存字段"].ToString()].ToString());
                            }
                            comboBoxColumn.Caption = chineseName;
                            comboBoxColumn.FieldName = col.ColumnName;
                            comboBoxColumn.Index = index;
                            ASPxGridView1.Columns.Add(comboBoxColumn);
                            break;
                        case "18":
                            GridViewDataComboBoxColumn comboBoxColumn1 = new GridViewDataComboBoxColumn();
                            comboBoxColumn1.PropertiesComboBox.ClientInstanceName = "txt_" + i;
                            comboBoxColumn1.ReadOnly = flagReadOnly;
                            comboBoxColumn1.Visible = flagVisible;
                            if (flagReadOnly)
                            {
                                comboBoxColumn1.PropertiesComboBox.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            // Items are the comma-separated entries of EMComboItemsText. Each
                            // item's display text comes from the lookup row whose EMFieldName
                            // matches it, read from the column named by the session language.
                            DataSet dsTableItem = ds2ViewModel.GetEMComboDataBase(int.Parse(rowByFieldName[0]["EMGNID"].ToString()));
                            string[] comboxitems = rowByFieldName[0]["EMComboItemsText"].ToString().Split(',');
                            int n = 0;
                            foreach (string item in comboxitems)
                            {
                                DataRow[] rowTableItem = dsTableItem.Tables[0].Select("EMFieldName='" + item + "'");
                                if (rowTableItem.Length > 0)
                                {
                                    // The language value is itself comma-separated, and the item's
                                    // position n picks the entry, so that value needs at least n+1
                                    // entries. Example: for items "A,B" where B's row holds "x,y",
                                    // B is shown as "y"; an item with no row is shown as itself.
                                    string[] showValues = rowTableItem[0][EMSessionBaseInfo.Language].ToString().Split(',');
                                    comboBoxColumn1.PropertiesComboBox.Items.Add(showValues[n], item);
                                }
                                else
                                {
                                    comboBoxColumn1.PropertiesComboBox.Items.Add(item, item);
                                }
                                // n rises for every item, matched or not, so it always equals the
                                // item's position in the list.
                                n++;
                            }
                            comboBoxColumn1.Caption = chineseName;
                            comboBoxColumn1.FieldName = col.ColumnName;
                            comboBoxColumn1.Index = index;
                            ASPxGridView1.Columns.Add(comboBoxColumn1);
                            break;
                        // These codes give a text box with a "..." button whose click calls a
                        // client function; their fields are also recorded in arrCiteField10.
                        case "10":
                        case "13":
                        case "20":
                        case "22":
                        case "24":
                        case "25":
                        case "27":
                        case "29":
                            jsStrFristLoad.Append("arrCiteField10[" + k + "] = ['" + col.ColumnName + "','txt_" + i + "'];");
                            k++;
                            GridViewDataButtonEditColumn buttonEditColumn = new GridViewDataButtonEditColumn();
                            buttonEditColumn.PropertiesButtonEdit.ClientInstanceName = "txt_" + i;
                            EditButton btn = new EditButton();
                            btn.Text = "...";
                            // The button's Enabled follows the configured read-only flag. The
                            // column's own ReadOnly is set from the flag and then overwritten with
                            // true, so the column ends up read-only either way.
                            btn.Enabled = (!flagReadOnly);
                            buttonEditColumn.ReadOnly = flagReadOnly;
                            buttonEditColumn.Width = Unit.Pixel(180);
                            buttonEditColumn.PropertiesButtonEdit.Buttons.Add(btn);
                            buttonEditColumn.ReadOnly = true;
                            buttonEditColumn.Visible = flagVisible;
                            // Each code picks a client function and passes values from the
                            // settings row as quoted literals. For example, codes 10 and 13 call
                            // cmd_citeData10 with the cite function id, field name and reference
                            // field.
                            if (typeString == "10" || typeString == "13")
                            {
                                buttonEditColumn.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {cmd_citeData10(s,e,'" + rowByFieldName[0]["EMciteGNID"].ToString() + "','" + rowByFieldName[0]["EMFieldName"].ToString() + "','" + rowByFieldName[0]["SponsorTableReferenceField"].ToString() + "');}";

                            }
                            if (typeString == "20")
                            {
                                buttonEditColumn.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {CiteMoreData('" + rowByFieldName[0]["EMFieldName"].ToString() + "','" + rowByFieldName[0]["EMciteGNID"].ToString() + "','" + rowByFieldName[0]["SponsorTableReferenceField"].ToString() + "','" + rowByFieldName[0]["EMLinkKeyField"].ToString() + "');}";
                            }
                            if (typeString == "22")
                            {
                                buttonEditColumn.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {ImportDataBase(s,'" + rowByFieldName[0]["EMDictID"].ToString() + "','single','" + rowByFieldName[0]["EMFieldName"].ToString() + "');}";
                            }
                            if (typeString == "24" || typeString == "25")
                            {
                                buttonEditColumn.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {ImportUserLanguage(s,'" + rowByFieldName[0]["EMGNID"].ToString() + "','single','" + rowByFieldName[0]["EMFieldName"].ToString() + "');}";
                            }
                            if (typeString == "27")
                            {
                                buttonEditColumn.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {CiteData29('" + rowByFieldName[0]["EMciteGNID"].ToString() + "','" + rowByFieldName[0]["SponsorCiteFunFieldName"].ToString() + "','" + rowByFieldName[0]["CiteType"].ToString() + "','" + rowByFieldName[0]["EMFieldName"].ToString() + "','" + rowByFieldName[0]["SponsorTableReferenceField"].ToString() + "');}";

                            }
                            // Keeps the display format applied while the row is in edit mode.
                            buttonEditColumn.PropertiesButtonEdit.DisplayFormatInEditMode = true;
                            buttonEditColumn.Caption = chineseName;
                            buttonEditColumn.FieldName = col.ColumnName;
                            buttonEditColumn.Index = index;
                            if (flagReadOnly)
                            {
                                buttonEditColumn.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            ASPxGridView1.Columns.Add(buttonEditColumn);
                            break;
                        case "26":
                            GridViewDataSpinEditColumn tinyIntColumn = new GridViewDataSpinEditColumn();
                            tinyIntColumn.PropertiesEdit.ClientInstanceName = "txt_" + i;
                            tinyIntColumn.ReadOnly = flagReadOnly;
                            tinyIntColumn.Visible = flagVisible;
                            tinyIntColumn.Caption = chineseName;
                            tinyIntColumn.FieldName = col.ColumnName;
                            tinyIntColumn.Index = index;
                            if (flagReadOnly)
                            {
                                tinyIntColumn.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            ASPxGridView1.Columns.Add(tinyIntColumn);
                            break;


                        default:
                            GridViewDataTextColumn textColumn = new GridViewDataTextColumn();
                            textColumn.ReadOnly = flagReadOnly;
                            textColumn.Visible = flagVisible;
                            textColumn.Width = Unit.Pixel(180);
                            textColumn.PropertiesTextEdit.ClientInstanceName = "txt_" + i;
                            textColumn.Caption = chineseName;
                            textColumn.FieldName = col.ColumnName;
                            if (flagReadOnly)
                            {
                                textColumn.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                            }
                            textColumn.Index = index;
                            ASPxGridView1.Columns.Add(textColumn);
                            break;

                    }
                }
                else
                {
                    // Columns without settings get a plain column; DataColumn.Caption falls back
                    // to the column name when no caption was set.
                    GridViewDataColumn normalcolumn = new GridViewDataColumn();
                    normalcolumn.Caption = col.Caption;
                    normalcolumn.FieldName = col.ColumnName;
                    normalcolumn.Index = index;
                    ASPxGridView1.Columns.Add(normalcolumn);
                }
                // Both counters also rise for unconfigured columns, keeping txt_i aligned with the
                // column's position in the table.
                index++;
               i++;
            }
             // A new GUID as the key keeps this registration from colliding with any other script
             // key; true wraps the text in script tags.
             ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), jsStrFristLoad.ToString(), true);
        } 
            // The key field name lets the grid hand each row's key to the update and delete
            // handlers through e.Keys.
            ASPxGridView1.DataSource = ds.Tables[0];
            ASPxGridView1.KeyFieldName = moduleRelationBiz.RelationDetailTableKeyFieldName;
            ASPxGridView1.DataBind(); 
            // Fixes the grid at 140 pixels high with both scroll bars, and sizes its width to fill
            // the container.
            ASPxGridView1.Settings.VerticalScrollableHeight =140;
            ASPxGridView1.Settings.ShowVerticalScrollBar = true;
            ASPxGridView1.Settings.ShowHorizontalScrollBar = true;
            ASPxGridView1.Width = Unit.Parse("100%");
         
        
    }
    #endregion


    #region
    /// <summary>
    /// When an existing row, not a new one, starts editing, the grid is rebound and its row
    /// validation is run.
    /// </summary>
    protected void Grid_StartRowEditing(object sender, ASPxStartRowEditingEventArgs e)
    {
        if (!ASPxGridView1.IsNewRowEditing)
        {
            DataSet ds = new DataSet();
            ds = (DataSet)ASPxGridView1.DataSource;
            ASPxGridView1.DataBind();
            ASPxGridView1.DoRowValidation();
        }
    }
    #endregion
    #region 编辑Grid
    #region

    protected void settingGrid_RowUpdating(object sender, ASPxDataUpdatingEventArgs e)
    {
        // The stored copy, not the grid's DataSource, is the working data. It is reloaded by
        // ApplicationKey and passed to InitalTempOperatorData before any change.
        DataSet ds = DetailVindicator.LoadHistoryDetailGridData();
        DetailVindicator.InitalTempOperatorData(ds);

        string gridrowname = e.Keys[moduleRelationBiz.RelationDetailTableKeyFieldName].ToString();
        // The row is found by key through a quoted filter; indexing [0] requires that key to exist
        // in the stored copy.
        DataRow updatedRow = ds.Tables[0].Select(moduleRelationBiz.RelationDetailTableKeyFieldName + "='" + gridrowname + "'")[0];
        foreach (DataColumn column in ds.Tables[0].Columns)
        {
            // Only non-null values are copied, so a null new value leaves the row's previous value
            // in place.
            if (e.NewValues[column.ColumnName] != DBNull.Value && e.NewValues[column.ColumnName] != null)
            {
                updatedRow[column.ColumnName] = e.NewValues[column.ColumnName];
            }
        }
        // Closing the edit form and setting e.Cancel stop the grid from running its own update,
        // since the change is already made in the data set.
        ASPxGridView1.CancelEdit();
        e.Cancel = true;
        ASPxGridView1.KeyFieldName = moduleRelationBiz.RelationDetailTableKeyFieldName;

        // Saved back under the same key before rebinding, so the next postback sees this change.
        DetailVindicator.SaveDetailGridData(ds);

        ASPxGridView1.DataSource = ds;
        ASPxGridView1.DataBind();


    }

    protected void ASPxGridView1_StartRowEditing(object sender, ASPxStartRowEditingEventArgs e)
    {
    }

    protected void ASPxGridView1_RowInserting(object sender, ASPxDataInsertingEventArgs e)
    {

        // Like the update handler, this works on the reloaded stored copy and saves it back before
        // rebinding.
        DataSet ds = DetailVindicator.LoadHistoryDetailGridData();
        DetailVindicator.InitalTempOperatorData(ds);

        DataRow insertRow = ds.Tables[0].NewRow();
        foreach (DataColumn column in ds.Tables[0].Columns)
        {
            if (e.NewValues[column.ColumnName] != DBNull.Value && e.NewValues[column.ColumnName] != null)
            {
                insertRow[column.ColumnName] = e.NewValues[column.ColumnName];
            }
        }
        // The key is always set to a new GUID string, overwriting any key value entered in the
        // form, so the key column must accept a string.
        insertRow[moduleRelationBiz.RelationDetailTableKeyFieldName] = Guid.NewGuid().ToString();
        ds.Tables[0].Rows.Add(insertRow);

        ASPxGridView1.CancelEdit();
        e.Cancel = true;
        DetailVindicator.SaveDetailGridData(ds);

        ASPxGridView1.KeyFieldName = moduleRelationBiz.RelationDetailTableKeyFieldName;
        ASPxGridView1.DataSource = ds;


        ASPxGridView1.DataBind();
    }

    protected void ASPxGridView1_RowDeleting(object sender, ASPxDataDeletingEventArgs e)
    {
        // The stored copy is reloaded so the deletion applies to the same data the other handlers
        // saved.
        DataSet ds = DetailVindicator.LoadHistoryDetailGridData();
        DetailVindicator.InitalTempOperatorData(ds);

        string gridrowname = e.Keys[moduleRelationBiz.RelationDetailTableKeyFieldName].ToString();
        DataRow deleteRow = ds.Tables[0].Select(moduleRelationBiz.RelationDetailTableKeyFieldName + "='" + gridrowname + "'")[0];
        // Rows.Remove takes the row out of the table rather than marking it deleted, and
        // AcceptChanges then marks every remaining row unchanged in the stored copy.
        ds.Tables[0].Rows.Remove(deleteRow);
        ds.AcceptChanges();
        ASPxGridView1.CancelEdit();
        // Cancelling stops the grid from attempting its own delete after the row has already been
        // removed here.
        e.Cancel = true;

        DetailVindicator.SaveDetailGridData(ds);

        ASPxGridView1.KeyFieldName = moduleRelationBiz.RelationDetailTableKeyFieldName;
        ASPxGridView1.DataSource = ds;

        ASPxGridView1.DataBind();

    }
    #endregion

    #endregion

    public WebPage_DVindication_DetailVindicator_RelationBizDetailDataGrid()
    {

    }
}

/*
 * Lets the user pick rows from a base-data table described by a data dictionary entry: one row, or
 * in multi mode several rows collected in a side list. Page_Load reads CiteMode and EMDictID and
 * looks up the dictionary row to learn the table name and key field. It then fetches that table
 * through BasicDataBiz, binds it to MainGridData and lays out the page for the chosen mode. The
 * key, table name, sizes and row count go into hidden fields for the client script. Any failure is
 * logged, shown as an alert and closes the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Javascript;
using MinoLix.Language;
using DevExpress.Web;
using LanguageInfo = Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage>;

public partial class ImportBaseDataPage : EMSessionPage
{
    /// <summary>
    /// Lowercased from CiteMode. Only "multi" switches on the two-list layout; every other value
    /// gets the single-grid layout.
    /// </summary>
    string ImportMode = "";
    string DataDictionaryID = "";

    BasicDataBiz bdServWarp;
    ComUseSentence_Ser comUseSentence_Ser;

    private string strImportBaseData;
    private string strImport;
    private string strClose;
    private string strAdd;
    private string strAddAll;
    private string strRemove;
    private string strRemoveAll;

    /// <summary>
    /// Loads the localized texts for the title and the import, close, add, add-all, remove and
    /// remove-all buttons, each set both as tooltip and as cell text.
    /// </summary>
    private void InitRemindTitle()
    {
        LanguageInfo uiandb = this.UILanguageEntity;

        GetEMLanguage(140017, out strImportBaseData, out strImportBaseData);
        GetEMLanguage(407, out strImport, out strImport);
        GetEMLanguage(124, out strClose, out strClose);
        GetEMLanguage(642, out strAdd, out strAdd);
        GetEMLanguage(643, out strAddAll, out strAddAll);
        GetEMLanguage(644, out strRemove, out strRemove);
        GetEMLanguage(140018, out strRemoveAll, out strRemoveAll);

        spTitle.InnerText = strImportBaseData;
        importCmd.Attributes["title"] = strImport;
        tdImport.InnerText = strImport;
        closeCmd.Attributes["title"] = strClose;
        tdClose.InnerText = strClose;
        addCmd.Attributes["title"] = strAdd;
        tdAdd.InnerText = strAdd;
        addAllCmd.Attributes["title"] = strAddAll;
        tdAddAll.InnerText = strAddAll;
        removeCmd.Attributes["title"] = strRemove;
        tdRemove.InnerText = strRemove;
        removeAllCmd.Attributes["title"] = strRemoveAll;
        tdRemoveAll.InnerText = strRemoveAll;
    }

    /// <summary>
    /// Registers client script variables for messages 108001 and 139006 in the page language,
    /// passing the given Chinese texts along with their ids.
    /// </summary>
    public void InitalJsVar()
    {
        LanguageBase langbase = new LanguageBase();
        langbase.Add(108001, "请选择要移除的数据!");
        langbase.Add(139006, "该数据已被引用!");        

        RegisterLanguageVariableOperator lvoConstructor = new RegisterLanguageVariableOperator(langbase, this.UILanguageEntity, this.Language);
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), lvoConstructor.GetJsVarList());
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Base setup also runs inside the try, so any failure here ends in the alert-and-close
            // path below.
            base.Page_Load(sender, e);
            InitRemindTitle();
            InitalJsVar();

            bdServWarp = new BasicDataBiz();
            comUseSentence_Ser = new ComUseSentence_Ser();

            // ToLower throws on a missing CiteMode, which also lands in the catch.
            ImportMode = XmlParam.GetParamValue("CiteMode").ToLower();
            DataDictionaryID = XmlParam.GetParamValue("EMDictID");

            this.importModeHidd.Value = ImportMode;

            // The dictionary row supplies the key column (关键字段) and the table to load (数据字典表名).
            DataRow drDataDrctionary = GetDataDrctionary(DataDictionaryID);
            String key = drDataDrctionary["关键字段"].ToString();
            this.Hidkey.Value = key;

            DataSet ds = GetBaseData(drDataDrctionary["数据字典表名"].ToString());
            this.HidSearchFiled.Value = key;

            CiteBaseDataEMGridOp citeBaseDataGridOp = new CiteBaseDataEMGridOp();
            this.MainGridData.KeyFieldName = key;
            this.MainGridData.DataSource = ds;
            this.MainGridData.DataBind();
            // Puts focus on the first row after binding.
            this.MainGridData.FocusedRowIndex = 0;
            this.MainGridData.Settings.VerticalScrollableHeight = PageHeight - 130;

            // Multi mode narrows the grid to leave room for the buttons and selection list. With
            // PageWidth 1000 the grid is 745 px and its cell 742 px; with PageHeight 600 the
            // selection list is 525 px high and the button column 470 px.
            if (this.ImportMode == "multi")
            {
                this.MainGridData.Width = System.Web.UI.WebControls.Unit.Parse((this.PageWidth - 255).ToString() + "px");
                this.AllTab.Height = this.PageHeight + "px";
                int gridHeight = this.PageHeight;
                int selHeight = gridHeight - 130;
                this.MultiSelTab.Style["height"] = selHeight + "px";
                this.controlButtonDiv.Style["height"] = selHeight + "px";
                this.importListDiv.Style["height"] = gridHeight + "px";
                int bsGridWidth = this.PageWidth - 258;
                this.tdBSGrid.Style["width"] = (bsGridWidth).ToString() + "px";

                int sel_RiFItemListHeight = this.PageHeight - 75;
                this.sel_RightItemList.Style["height"] = sel_RiFItemListHeight + "px";
                this.sel_RightItemList.Style["width"] = "150px";
                this.HidGridWidth.Value = (this.PageWidth - 255).ToString();
            }
            else
            {
                // Single mode uses nearly the full width (PageWidth - 15) and hides the list and
                // button areas.
                this.MainGridData.Width = System.Web.UI.WebControls.Unit.Parse((this.PageWidth - 15).ToString() + "px");
                int bsGridWidth = this.PageWidth - 18;
                this.tdBSGrid.Style["width"] = (bsGridWidth).ToString() + "px";
                this.importListDiv.Style["display"] = "none";
                this.controlButtonDiv.Style["display"] = "none";
                this.HidGridWidth.Value = (this.PageWidth - 15).ToString();
            }

            // Handed to the client as the grid height: PageHeight 600 gives 480.
            this.HidGridHeight.Value = (this.PageHeight - 120).ToString();

            this.txtGUID.Value = GUID;

            this.keyHidd.Value = key;
            this.dataCountHidd.Value = ds.Tables[0].Rows.Count.ToString();

            this.MainGridData.Columns["EMSort"].Visible = false;
            this.MainGridData.Columns["代号"].Visible = false;
        }
        catch (Exception ex)
        {
            // Logs the error, alerts its message through the response and registers a script that
            // calls Close(). A bad parameter or a service error therefore closes the page.
            this.Logger.Debug(ex);
            JavaScriptAdapter jsTo = JavaScriptAdapter.UniqueInstance;
            jsTo.Initiator = Response;

            jsTo.Alert(ex.Message);
            ClientScript.RegisterClientScriptBlock(this.GetType(), "close", "Close()", true);
        }
    }

    /// <summary>
    /// Records the table name in HidSearchTable before loading. If the service call reports
    /// failure, its error text is thrown for Page_Load to show.
    /// </summary>
    private DataSet GetBaseData(string tableName)
    {
        HidSearchTable.Value = tableName;
        DataSet ds = new DataSet();
        string strResult = "", strErrInfo = "";
        if (bdServWarp.GetSpecialTableInfo(tableName, out strResult, out strErrInfo))
        {
            ds = DSXmlConvertor.GetDSFromXml(strResult);
        }
        else
        {
            throw new Exception(strErrInfo);
        }
        return ds;
    }

    /// <summary>
    /// Fetches the dictionary entry for the id. An empty result throws 该基础数据未配置！, and when several
    /// rows come back only the first is used.
    /// </summary>
    private DataRow GetDataDrctionary(string DataDictionaryID)
    {
        DataRow ddrow = null;

        string strResult = "";
        string strErrInfo = "";

        if (comUseSentence_Ser.GetBaseDataDict(DataDictionaryID, out strResult, out strErrInfo))
        {
            DataSet retDS = DSXmlConvertor.GetDSFromXml(strResult);
            if (DataSetUtil.IsEmptyRows(retDS))
            {
                throw new Exception("该基础数据未配置！");
            }

            ddrow = retDS.Tables[0].Rows[0];
        }
        else
        {
            throw new Exception(strErrInfo);
        }
        return ddrow;
    }
}

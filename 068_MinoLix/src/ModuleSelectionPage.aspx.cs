/*
 * Shows a selection dialog listing the related-data modules available to the current user. On the
 * first request it fetches the module list as XML from RelatedRecordServer, converts it to a
 * DataSet and renders it as a fixed-size, read-only, striped grid keyed on the function number
 * column. It also replaces the OK, Close and page-title defaults with localized text. The public
 * caption fields are filled by reference in LoadLanguageInfo, so they hold localized text only on
 * the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.RelatedRecord;
using MilaVan;
using MinoLix.Util;
using MinoLix.Util.Xml;
using System.IO;

/// <summary>
/// 方法功能：相关数据模块选择
/// </summary>
public partial class AlviNo_OtherModule_RelatedRecord_ModuleSelectionPage : EMSessionPage
{
    private RelatedRecordServer recordser = new RelatedRecordServer();
    public int funCode;
    public string okCaption = "确定";
    public string okTitle;
    public string closeCaption = "关闭";
    public string closeTitle;
    public string pageTitle = "相关数据";
    public string title;

    /// <summary>
    /// 方法功能：选择相关数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        GUID = GUID;
        string language = EMSessionBaseInfo.Language;
        funCode = EMModuleInfo.FunCode;
        string userID = EMSessionBaseInfo.CurrentUserID;
        // The grid and texts are built only on the first request; on postbacks nothing is added to
        // div_FatherControl.
        if (!this.Page.IsPostBack)
        {
            string moduleDS = recordser.ObtainRelatedModule(userID);
            FunctionEMGrid(DSXmlConvertor.GetDSFromXml(moduleDS));
            LoadLanguageInfo(language);
            // The title is set after LoadLanguageInfo, so it takes the localized pageTitle.
            this.Page.Title = pageTitle;
        }
    }

    private void FunctionEMGrid(DataSet ds)
    {
        EMGrid emGrid = GetContractEMGrid(ds);
        emGrid.ClientScript = this.ClientScript;
        emGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        div_FatherControl.Controls.Add(emGrid.FatherDiv);
    }

    /// <summary>
    /// 方法名：GetContractEMGrid
    /// 方法功能：选择窗口表格
    /// </summary>
    /// <param name="ds">DataSet</param>
    /// <returns>服务器构建的表格</returns>
    public EMGrid GetContractEMGrid(DataSet ds)
    {
        EMGrid grid = new EMGrid();
        grid.ID = "ModuleSelection";
        grid.SourceData = ds;
        // The dialog grid has a fixed size of 598 by 372 pixels rather than one taken from the
        // query string.
        grid.Width = 598;
        grid.ContentHeight = 372;
        grid.IsEditGrid = false;
        grid.ClientInstanceName = "ModuleSelection";
        // Rows are keyed on the function number column, and double-click handling is appended.
        grid.KeyFieldName = "功能编号";
        grid.ControlHeadStyleSet["功能编号"].CellAlign = "center";
        grid.ZebraCrossing = true;
        grid.IsAppendDbClick = true;
        grid.IsEditGrid = false;
        grid.ClientScript = this.ClientScript;
        grid.Create();
        return grid;
    }

    private void LoadLanguageInfo(string language)
    {
        this.GetEMLanguageRef(100, ref okCaption, ref okTitle);
        this.GetEMLanguageRef(124, ref closeCaption, ref closeTitle);
        // Each lookup writes a caption and a title into separate fields; for example, id 100 fills
        // okCaption and okTitle.
        this.GetEMLanguageRef(897, ref pageTitle, ref title);
    }
}

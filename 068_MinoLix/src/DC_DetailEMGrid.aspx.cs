/*
 * Shows the detail records of the current function in a custom EM grid control, behind a button
 * bar and a context menu. Page_Load points the client cache at the Application store, copies user,
 * language, function code, key field and GUID into hidden fields for client script, and finds the
 * function's module entry. On the first request only, it checks the user's rights on that function
 * and builds the buttons and menu. BindGridData runs on every request, postbacks included: it
 * fetches the data set and page count through DCGridViewImpl_EMGrid and passes them, with the page
 * size, to EM_DetailGrid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using global::MinoLix.EMData;
using global::MinoLix.Util.Xml;
using MinoLix.DBQuery;
using System.Xml;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Mirono.DEO;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using DevExpress.Web;

public partial class WebPage_DController_DC_DetailEMGrid : EMSessionPage
{
    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    private int iPageH; //页面高度
    private int iPageW; //页面宽度

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        int iFunCode = EMModuleInfo.FunCode;

        // The cache reads from the Application store, so this must be set before the SysModuleList
        // lookup below.
        clientCache.DataCacheContainer = Application;

        // The grid gets the page height less 60; for example, a 800 page height gives a 740 grid
        // height.
        iPageH = this.PageHeight - 60;
        iPageW = this.PageWidth;

        string sUserID = UserID;
        txtUserCode.Value = sUserID;
        string language = Language;
        txtLanguage.Value = language;
        txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        txtKeyFieldName.Value = EMModuleInfo.KeyField;
        string sGUID = GUID;
        txtGUID.Value = sGUID;
        EMSessionID = EMSessionID;

        MinoLix.EMData.SysModuleList  module = clientCache.SysModuleList.FindFirst("FunctionID", iFunCode);
        // If no module matches the function code, nothing can be bound, so the user is redirected
        // to the error page.
        if (module == null)
        {
            Response.Redirect(strErrPageUrl);
            return;
        }

        if (!Page.IsPostBack)
        {
            EMPopedomBiz oEMPopedomBiz = new EMPopedomBiz();
            EntitySet<PopedomOperate> oPopeDom = new EntitySet<PopedomOperate>(oEMPopedomBiz.GetPopedomData(this.EMSessionBaseInfo.CurrentUserID, iFunCode));
            PopedomOperate currentUserPopedomOperate = oPopeDom.FindFirst("FunctionID", module.FunctionID);
            // A user with no rights entry for this module is sent to the error page before any
            // buttons are built.
            if (currentUserPopedomOperate == null)
            {
                Response.Redirect(strErrPageUrl);
                return;
            }

            EMDController oEMDController = new EMDController();
            div_button.InnerHtml = oEMDController.CreateDetailButton(language, this.UILanguageEntity, currentUserPopedomOperate, module);
            oEMDController.LoadDetailContextMenuList(oPopeDom, div_contextMenu, true, module, language, this.UILanguageEntity, EMModuleInfo.FunCode);
        }
        // Runs on postbacks too, so the grid is filled again on each round trip.
        BindGridData(iFunCode,module, sUserID, this.SessionXml, sGUID);
    }

    private void BindGridData(int iFunCode ,MinoLix.EMData.SysModuleList module, string strUserID, XmlDocument ConditionXml, string sGUID)
    {
        try
        {
            DCGridViewImpl_EMGrid oDCGridView = new DCGridViewImpl_EMGrid();
            oDCGridView.iFunCode = iFunCode;
            oDCGridView.KeyFieldName = module.KeyFieldName;
            oDCGridView.sUserID = strUserID;
            oDCGridView.ViewName = module.DataViewName;
            oDCGridView.ConditionXml = ConditionXml;
            oDCGridView.SearchGUID = sGUID;
            oDCGridView.Language = Language;
            oDCGridView.ClientCache = clientCache;
            int tmppageCount = 1;
            // The page count comes back through the out parameter and is given to the grid; -100
            // is passed as the page argument as it stands.
            DataSet dsResult = oDCGridView.GetGridData(-100, out tmppageCount);
            EM_DetailGrid.PageCount = tmppageCount;
            EM_DetailGrid.EMGridID = "DC_DetailgridData";
            EM_DetailGrid.ClientInstanceName = "DC_DetailgridData";
            EM_DetailGrid.GridWidth = iPageW;
            EM_DetailGrid.GridHeight = iPageH;
            EM_DetailGrid.EMGridDataSet = dsResult;
            EM_DetailGrid.KeyFieldName = module.KeyFieldName;
            EM_DetailGrid.FunCode = iFunCode;
            EM_DetailGrid.UserID = strUserID;
            EM_DetailGrid.ClientScript = ClientScript;
        }
        catch (Exception ex)
        {
            this.Logger.Debug(ex.Message);
        }
    }
}

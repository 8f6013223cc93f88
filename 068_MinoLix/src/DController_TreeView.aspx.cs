/*
 * Shows the rows of the dataset named by the session GUID as a DevExpress tree list. Page_Load
 * points the client cache at Application, fetches grid XML through EMDBOperateDController, and
 * binds it using the parent field name from XmlParam and the key field returned with the data.
 * After binding, ASPxGridViewColumnCaption hides columns listed by GetPopedomControlsFieldList for
 * the function code and position. It also sets localized captions from the cached
 * SysBaseViewFindConfig through gridCaption.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using MinoLix.EMDBDControl;
using MinoLix.EMData;
using MinoLix.Translate;
using System.Data;
using Mirono.DEO.Typed;

/// <summary>
/// 当前页面说明：计划项目下拉框
/// </summary>
public partial class WebPage_DController_TreeView :  EMSessionPage
{
    /// <summary>
    /// The cache has no container until Page_Load assigns Application, so its lookups must come
    /// after that line.
    /// </summary>
    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    protected DevExpress.Web.ASPxTreeList.ASPxTreeList gridTree;
    protected System.Web.UI.HtmlControls.HtmlGenericControl treecontent;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 页面事件

    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Must run before ASPxGridViewColumnCaption, which reads SysBaseViewFindConfig,
        // SysModuleList and the access-limit sets from this cache.
        clientCache.DataCacheContainer = Application;

        string strGUID = GUID;

        MinoLix.EMDBDControl.EMDBOperateDController dBDController = new MinoLix.EMDBDControl.EMDBOperateDController();

        string parentFieldName = XmlParam.GetParamValue("ParentFieldName");
        int iResult;
        string strKeyFieldName;
        string strXML;
        string strXMLData;
        // On failure strXMLData is logged and the page returns with the tree left unbound; iResult
        // is not read afterwards.
        bool isSucc = dBDController.getGridData(strGUID, -100, out iResult, out strKeyFieldName, out strXML, out strXMLData);
        if (!isSucc)
        {
            Logger.Debug(strXMLData);
            return;
        }

        // The Height parameter is used as a plain number with "px" appended, e.g. "300" gives
        // "300px".
        treecontent.Style.Add("height", XmlParam.GetParamValue("Height") + "px");

        // Only the first table of the dataset parsed from strXML is shown.
        DataView dv = new DataView(MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strXML).Tables[0]);
        
        gridTree.DataSource = dv;
        // The key field reported by getGridData is used both as DataMember and as KeyFieldName;
        // ParentFieldName comes from the caller's parameters.
        gridTree.DataMember = strKeyFieldName;
        gridTree.ParentFieldName = parentFieldName;
        gridTree.KeyFieldName = strKeyFieldName;
        this.gridTree.DataBind();
        // Runs after DataBind so it works on the columns the tree holds once bound.
        ASPxGridViewColumnCaption();
    }

    #endregion
/// <summary>
    /// 设置grid列的标题
    /// </summary>
    protected void ASPxGridViewColumnCaption()
    {
        EntitySet<SysBaseViewFindConfig> esSysBaseViewFindConfig = this.clientCache.SysBaseViewFindConfig;
        // Comma-separated field names to hide; an empty result leaves strArray null and hides
        // nothing.
        string strHiddenColumns = GetPopedomControlsFieldList(EMModuleInfo.FunCode, EMSessionBaseInfo.PositionID);
        string[] strArray = null;
        if (!string.IsNullOrEmpty(strHiddenColumns))
        {
            strArray = strHiddenColumns.Split(new char[] { ',' });
        }
        for (int i = 0; i < this.gridTree.Columns.Count; i++)
        {
            if (strArray != null)
            {
                for (int j = 0; j < strArray.Length; j++)
                {
                    // Names must match the column text exactly: entries are not trimmed, so in "A,
                    // B" the second entry " B" does not match a column "B".
                    if (this.gridTree.Columns[i].ToString() == strArray[j].ToString())
                    {
                        this.gridTree.Columns[i].Visible = false;
                    }
                }
            }

            if (esSysBaseViewFindConfig != null)
            {
                // The lookup is keyed by the module view name and the column name under the field
                // "FieleName"; columns without an entry keep their caption and wrapping.
                SysBaseViewFindConfig oBase = esSysBaseViewFindConfig.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { EMModuleInfo.ViewName, this.gridTree.Columns[i].ToString() });
                if (oBase != null)
                {
                    this.gridTree.Columns[i].Caption = this.gridCaption(oBase);
                    this.gridTree.Columns[i].CellStyle.Wrap = DevExpress.Utils.DefaultBoolean.False;
                }
            }
        }
    }
    /// <summary>
    /// 取得字段权限中字段列表
    /// </summary>
    /// <param name="strPostID"></param>
    /// <param name="iGNID"></param>
    /// <returns></returns>
    private string GetPopedomControlsFieldList(int iGNID, string strPostID)
    {
        // Stays empty, meaning nothing is hidden, unless a matching access-limit row is found
        // below.
        string strHiddenColumns = string.Empty;
        MinoLix.Translate.TranslateVer.EMTranslateVer oEMTranslateVer = MinoLix.Translate.TranslateVer.GetCurrentTranslateVer();
        // Only these two translate versions consult the access-limit tables; any other version
        // returns an empty list.
        if (oEMTranslateVer == TranslateVer.EMTranslateVer.EMV11Base || oEMTranslateVer == TranslateVer.EMTranslateVer.EMV10BSCoopNoFixedWF)//基础版工作流也取消
        {
            EntitySet<SysModuleList> esSysModuleList = this.clientCache.SysModuleList;
            SysModuleList oSysModuleList = esSysModuleList.FindFirst("FunctionID", iGNID);

            if (oSysModuleList != null)
            {
                // ExecuteMode "统计数据" selects the detail-table config keyed by PostID and
                // DetailTableGNID; any other mode uses the master config keyed by PostID and
                // EMGNID.
                if (oSysModuleList.ExecuteMode == "统计数据")
                {
                    //附表管控
                    EntitySet<EMSysDetailFieldAccessLimitConfig> esEMSysDetailFieldAccessLimitConfig = this.clientCache.EMSysDetailFieldAccessLimitConfig;
                    if (esEMSysDetailFieldAccessLimitConfig != null)
                    {
                        EMSysDetailFieldAccessLimitConfig oSysDetailFieldAccessLimitConfig = esEMSysDetailFieldAccessLimitConfig.FindFirst(new string[] { "PostID", "DetailTableGNID" }, new object[] { strPostID, iGNID });
                        if (oSysDetailFieldAccessLimitConfig != null)
                        {
                            strHiddenColumns = oSysDetailFieldAccessLimitConfig.NoVisibleFieldList;
                        }
                    }
                }
                else
                {
                    //主表管控
                    EntitySet<EMSysMasterFieldAccessLimitConfig> esEMSysMasterFieldsAccessLimitConfig = this.clientCache.EMSysMasterFieldAccessLimitConfig;
                    if (esEMSysMasterFieldsAccessLimitConfig != null)
                    {
                        EMSysMasterFieldAccessLimitConfig oSysMasterFieldAccessLimitConfig = esEMSysMasterFieldsAccessLimitConfig.FindFirst(new string[] { "PostID", "EMGNID" }, new object[] { strPostID, iGNID });
                        if (oSysMasterFieldAccessLimitConfig != null)
                        {
                            strHiddenColumns = oSysMasterFieldAccessLimitConfig.NoVisibleFieldList;
                        }
                    }
                }
            }
        }
        return strHiddenColumns;
    }
    /// <summary>
    /// 依据客户端数据
    /// 获得基础级列头
    /// </summary>
    /// <param name="oBase"></param>
    /// <returns></returns>
    private string gridCaption(SysBaseViewFindConfig oBase)
    {
        string strCaption = "";
        // "English" picks the English column, "FanTi" the FanTi column, and every other language
        // value falls back to Chinese.
        switch (this.Language)
        {
            case "English":
                strCaption = oBase.English;
                break;
            case "FanTi":
                strCaption = oBase.FanTi;
                break;
            default:
                strCaption = oBase.Chinese;
                break;
        }
        return strCaption;
    }
}

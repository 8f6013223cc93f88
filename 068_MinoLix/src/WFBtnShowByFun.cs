/*
 * Builds an editable EMGrid listing function modules for the workflow approve-button
 * configuration. The configuration XML for a function type and user is fetched and converted to a
 * DataSet, then bound to the grid. The grid then gets fixed sizes, header widths and alignment,
 * hidden id and category columns, and a read-only function-name column. Create is called only
 * after all of these settings are applied.
 */
using MilaVan;
using MinoLix.Util.Xml;
using System.Data;

public class WFBtnShowByFun
{
    public WFBtnShowByFun()
    {
    }
    /// <summary>
    /// 获得按钮显示的所有功能模块
    /// </summary>
    /// <returns></returns>
    public EMGrid GetFunList(string funType, string userID)
    {
        WorkFlowApproveBtnConfig_SerWrap WFC = new WorkFlowApproveBtnConfig_SerWrap();
        string xmlout = "";
        string errorMsg = "";
        // Neither the return value nor errorMsg is checked; whatever xmlout holds is converted to
        // the data set.
        WFC.GeConfigWFBtnShow(funType, userID, out xmlout, out errorMsg);
        DataSet RolePopedom = DSXmlConvertor.GetDSFromXml(xmlout);
        EMGrid gridPopedom = new EMGrid();
        InitPopedomEMGrid(RolePopedom, gridPopedom);
        return gridPopedom;
    }
    private void InitPopedomEMGrid(DataSet RolePopedom, EMGrid GridPopedom)
    {
        GridPopedom.SourceData = RolePopedom;
        GridPopedom.Width = 460;
        GridPopedom.ContentHeight = 346;
        GridPopedom.IsEditGrid = true;
        GridPopedom.ID = "GridWFConfigBtn";
        GridPopedom.ClientInstanceName = "GridWFConfigBtn";
        // 功能编号 is the key field and is also one of the two columns hidden in SetCtrlStyleRule.
        GridPopedom.KeyFieldName = "功能编号";
        GridPopedom.ControlHeadStyleSet["允许继续审批"].Width = 80;
        GridPopedom.ControlHeadStyleSet["允许从头审批"].Width = 80;
        GridPopedom.ControlHeadStyleSet["执行模式"].Width = 70;
        GridPopedom.ControlHeadStyleSet["功能名称"].CellAlign = "center";
        // SetCtrlStyleRule assigns a new ControlHeadStyleSet, replacing the set whose widths and
        // alignment were set just above.
        SetCtrlStyleRule(GridPopedom);
        SetCtrlCreateRule(GridPopedom);
        GridPopedom.Create();
    }
    private void SetCtrlCreateRule(EMGrid GridPopedom)
    {
        ControlCreateRule ccr = new ControlCreateRule();
        ccr.IsEditControl = true;
        ControlCreateRule ccr_ReadOnly = new ControlCreateRule();
        ccr_ReadOnly.IsReadOnly = true;
        MilaVan.ControlCreateRuleSet ccrs = new MilaVan.ControlCreateRuleSet();
        // Only 功能名称 gets a rule, marking it read-only; the other columns have no create rule.
        ccrs.Add("功能名称", ccr_ReadOnly);
        GridPopedom.RuleSet = ccrs;
    }
    private void SetCtrlStyleRule(EMGrid GridPopedom)
    {
        ControlStyle cStyle = new ControlStyle();
        // One ControlStyle instance is shared by both hidden columns.
        cStyle.Visible = false;
        ControlStyleSet cSS = new ControlStyleSet();
        cSS.Add("功能编号", cStyle);
        cSS.Add("功能类别", cStyle);
        GridPopedom.ControlHeadStyleSet = cSS;
    }
}

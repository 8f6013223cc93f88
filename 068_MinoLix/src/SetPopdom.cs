/*
 * Builds the two editable permission grids, left and right, from a role permission DataSet.
 * CreatPopdomGrid picks a side. Each side sets size, ID, client name and the 功能编号 key field,
 * applies a column style set and a control creation rule set, and then calls Create. On both sides
 * the 管理 column becomes a select with a blank option plus A to E, and 功能名称 is read-only. The two
 * sides differ in size and in which columns they show.
 */
using System.Data;
using MilaVan;

public class SetPopdom
{

    public SetPopdom() { }
    /// <summary>
    ///创建权限grid
    /// </summary>
    /// <param name="ds">数据集</param>
    /// <param name="creatType">PopdomGridLeft,PopdomGridRight</param>
    /// <returns></returns>
    public EMGrid CreatPopdomGrid(DataSet ds, string creatType,int PageWidth,int PageHeight)
    {
        EMGrid ASPxEditor = new EMGrid();

        if (creatType == "PopdomGridLeft")
        {
            InitPopedomEMGridLeft(ds, ASPxEditor, PageWidth, PageHeight);
        }
        else
        {
            InitPopedomEMGridRight(ds, ASPxEditor, PageWidth, PageHeight);
        }
        return ASPxEditor;
    }

    /// <summary>
    /// 左边grid
    /// </summary>
    /// <param name="RolePopedom"></param>
    /// <returns></returns>
    private void InitPopedomEMGridLeft(DataSet RolePopedom, EMGrid GridPopedom, int PageWidth, int PageHeight)
    {
        // Left width is fixed at 140 whatever PageWidth is; ContentHeight is PageHeight minus 100,
        // so a page height of 600 gives 500.
        GridPopedom.SourceData = RolePopedom;
        GridPopedom.Width = 140;
        GridPopedom.ContentHeight = PageHeight - 100;
        GridPopedom.IsEditGrid = true;
        GridPopedom.ID = "GridPopedomLeft";
        GridPopedom.ClientInstanceName = "GridPopedomLeft";
        GridPopedom.KeyFieldName = "功能编号";
        // Styles and rules are assigned before Create, which comes last.
        SetCtrlStyleRuleLeft(RolePopedom, GridPopedom);
        SetCtrlCreateRuleLeft(GridPopedom);
        GridPopedom.Create();
    }

    /// <summary>
    /// 设置创建规则
    /// </summary>
    /// <param name="GridPopedom"></param>
    private void SetCtrlCreateRuleLeft(EMGrid GridPopedom)
    {
        // Column name that receives the select control.
        string s = "管理";
        ControlCreateRule EditCreateRule = new ControlCreateRule();
        EditCreateRule.IsEditControl = true;
        EditCreateRule.AddChoseControlInfo(s,ControlType.Select);
        // Blank first option whose value is DBNull.Value.ToString(), followed by the A to E
        // options with matching text and value.
        EditCreateRule.AddChoseControlItemInfo(s, "", System.DBNull.Value.ToString());
        EditCreateRule.AddChoseControlItemInfo(s, "A", "A");
        EditCreateRule.AddChoseControlItemInfo(s, "B", "B");
        EditCreateRule.AddChoseControlItemInfo(s, "C", "C");
        EditCreateRule.AddChoseControlItemInfo(s, "D", "D");
        EditCreateRule.AddChoseControlItemInfo(s, "E", "E");
        ControlCreateRule LabelCreateRule = new ControlCreateRule();
        LabelCreateRule.IsReadOnly = true;

        ControlCreateRuleSet ruleSet = new ControlCreateRuleSet();
        // Keys are column names: 管理 is editable as a select, and 功能名称 is a read-only label.
        ruleSet.Add(s, EditCreateRule);
        ruleSet.Add("功能名称", LabelCreateRule);
       
        GridPopedom.RuleSet = ruleSet;
    }

    /// <summary>
    /// 设置样式,列宽，控件宽和隐藏哪些字段
    /// </summary>
    /// <param name="RolePopedom"></param>
    /// <param name="GridPopedom"></param>
    private void SetCtrlStyleRuleLeft(DataSet RolePopedom, EMGrid GridPopedom)
    {
        // One hidden style instance is shared by every hidden column.
        ControlStyle HiddenStyle = new ControlStyle();
        HiddenStyle.Visible = false;
        ControlStyleSet StyleSet = new ControlStyleSet();
        ControlStyle ctrStyle = new ControlStyle();
        ctrStyle.Width = 135;
        // Reads only the first table. Every column except 功能名称 is hidden, and 功能名称 gets width 135,
        // so the left grid shows just the function names.
        for (int i = 0; i < RolePopedom.Tables[0].Columns.Count; i++)
        {
            if (RolePopedom.Tables[0].Columns[i].ColumnName != "功能名称")
            {
                StyleSet.Add(RolePopedom.Tables[0].Columns[i].ColumnName, HiddenStyle);
            }
            else
            {
                StyleSet.Add(RolePopedom.Tables[0].Columns[i].ColumnName, ctrStyle);
            }
        }
        GridPopedom.RowHeight = 28;
        GridPopedom.ControlHeadStyleSet = StyleSet;
    }

    /// <summary>
    /// 右边grid
    /// </summary>
    /// <param name="RolePopedom"></param>
    /// <returns></returns>
    private void InitPopedomEMGridRight(DataSet RolePopedom, EMGrid GridPopedom, int PageWidth, int PageHeight)
    {
        GridPopedom.SourceData = RolePopedom;
        // Width follows the page: a PageWidth of 1000 gives 1000 minus 318, which is 682. Height
        // is worked out as on the left.
        GridPopedom.Width = PageWidth - 318;
        GridPopedom.ContentHeight = PageHeight - 100;
        GridPopedom.IsEditGrid = true;
        GridPopedom.ID = "GridPopedomRight";
        GridPopedom.ClientInstanceName = "GridPopedomRight";
        GridPopedom.KeyFieldName = "功能编号";
        SetCtrlStyleRuleRight(RolePopedom, GridPopedom);
        SetCtrlCreateRuleRight(GridPopedom);
        GridPopedom.Create();
    }

    /// <summary>
    /// 设置创建规则
    /// </summary>
    /// <param name="GridPopedom"></param>
    private void SetCtrlCreateRuleRight(EMGrid GridPopedom)
    {
        // Same rule set as the left grid: 管理 becomes a select with a blank option plus A to E, and
        // 功能名称 is read-only.
        string s = "管理";
        ControlCreateRule EditCreateRule = new ControlCreateRule();
        EditCreateRule.IsEditControl = true;
        EditCreateRule.AddChoseControlInfo(s,ControlType.Select);
        EditCreateRule.AddChoseControlItemInfo(s, "", System.DBNull.Value.ToString());
        EditCreateRule.AddChoseControlItemInfo(s, "A", "A");
        EditCreateRule.AddChoseControlItemInfo(s, "B", "B");
        EditCreateRule.AddChoseControlItemInfo(s, "C", "C");
        EditCreateRule.AddChoseControlItemInfo(s, "D", "D");
        EditCreateRule.AddChoseControlItemInfo(s, "E", "E");
        ControlCreateRule LabelCreateRule = new ControlCreateRule();
        LabelCreateRule.IsReadOnly = true;

        ControlCreateRuleSet ruleSet = new ControlCreateRuleSet();
        ruleSet.Add(s, EditCreateRule);
        ruleSet.Add("功能名称", LabelCreateRule);

        GridPopedom.RuleSet = ruleSet;
    }

    /// <summary>
    /// 设置样式,列宽，控件宽和隐藏哪些字段
    /// </summary>
    /// <param name="RolePopedom"></param>
    /// <param name="GridPopedom"></param>
    private void SetCtrlStyleRuleRight(DataSet RolePopedom, EMGrid GridPopedom)
    {
        

        ControlStyle HiddenStyle = new ControlStyle();
        HiddenStyle.Visible = false;
        ControlStyleSet StyleSet = new ControlStyleSet();
        // The key and category columns are hidden up front, whatever the table contains.
        StyleSet.Add("功能编号", HiddenStyle);
        StyleSet.Add("功能类别", HiddenStyle);
        ControlStyle ctrStyle = new ControlStyle();
        ctrStyle.Width = 50;
        for (int i = 0; i < RolePopedom.Tables[0].Columns.Count; i++)
        {
            // Width 50 goes to any column whose Caption, which defaults to the ColumnName, is
            // exactly two characters; 管理 qualifies, while four-character names such as 功能名称 do
            // not.
            if (RolePopedom.Tables[0].Columns[i].Caption.Length == 2)
            {
                StyleSet.Add(RolePopedom.Tables[0].Columns[i].ColumnName, ctrStyle);
            }
            // Checked by ColumnName rather than Caption. It hides the names here because the left
            // grid shows them.
            if (RolePopedom.Tables[0].Columns[i].ColumnName == "功能名称")
            {
                StyleSet.Add(RolePopedom.Tables[0].Columns[i].ColumnName, HiddenStyle);
            }
        }
        GridPopedom.RowHeight = 28;
        GridPopedom.ControlHeadStyleSet = StyleSet;
    }
}

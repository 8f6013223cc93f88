/*
 * Sets the captions of the first table's columns from view-dictionary entries. For each column it
 * finds the first entry matching viewName and the column name, then takes that entry's English,
 * FanTi or Chinese text according to the language string. Columns with no entry keep their
 * captions, and a DataSet with no tables is left untouched.
 */
using System.Data;
using Mirono.DEO.Typed;
using MinoLix.EMData;

/// <summary>
/// 修改数据DataSet表字段的Caption，按视图字典表的字段发布语言版本进行重命名显示
/// </summary>
public class OperatorDataSetCaption
{
    public OperatorDataSetCaption()
    {
    }
    /// <summary>
    /// 修改发布语言字段显示
    /// </summary>
    /// <param name="ds">当前数据集</param>
    /// <param name="BaseViewList">实体对象列表</param>
    /// <param name="_language">发布语言</param>
    public void ModifyDataSetCaption(
        DataSet ds, EntitySet<SysBaseViewFindConfig> BaseViewList, string _language,string viewName)
    {
        if (ds.Tables.Count == 0)
        {
            return;
        }
        
        SysBaseViewFindConfig obj;
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {
            obj =BaseViewList.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { viewName, ds.Tables[0].Columns[i].ColumnName.ToString() });
            if (obj != null)
            {
                ds.Tables[0].Columns[i].Caption = gridCaption(obj, _language);
            }
        }
    }
    // 按发布语言类型进行重命名列名
    private string gridCaption(SysBaseViewFindConfig oBase, string _language)
    {
        string _caption="";
        // Any value other than the exact strings "English" and "FanTi", including null, falls back
        // to the Chinese caption.
        switch (_language)
        {
            case "English":
                _caption = oBase.English;
                break;
            case "FanTi":
                _caption = oBase.FanTi;
                break;
            default:
                _caption = oBase.Chinese;
                break;
        }
        return _caption;
    }
}

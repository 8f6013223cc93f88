/*
 * Builds field pickers and looks up display captions for fields in a cached configuration set. The
 * two AddFieldMetaToList overloads each add one option to an HTML select and append
 * comma-terminated metadata to string builders, so entries line up with the options by position.
 * Each caption lookup creates a cache client, points it at the given Application object, reads the
 * SysBaseViewFindConfig set and falls back to the raw field name when the set, the matching entry
 * or its caption is missing. GetAllFindFieldConfig returns every entry that matches four column
 * values, or an empty array when the set is null.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Web.UI;
using MinoLix.EMData;
using MinoLix.EMPopedomQuery;
using DevExpress.XtraCharts;
using MinoLix.DataBaseClient;
using MinoLix.WordCompare;

public class ModelFieldHelper
{
    /// <summary>
    /// 数据表的字段类型与长度
    /// </summary>
    /// <param name="selectlist">获取字段编辑框</param>
    /// <param name="sbType">字段类型</param>
    /// <param name="sblen">字段长度</param>
    /// <param name="DCol">当前字段</param>
    /// <param name="FieldCaption">字段标题</param>
    public static void AddFieldMetaToList(HtmlSelect selectlist, System.Text.StringBuilder sbType, System.Text.StringBuilder sblen, DataColumn DCol, string FieldCaption)
    {
        // The option shows the caption but posts back the column name, so the caption text can
        // change without breaking what the server receives.
        ListItem litem = new ListItem();
        litem.Text = FieldCaption;
        litem.Value = DCol.ColumnName;
        selectlist.Items.Add(litem);
        // One call appends one entry to each builder, so the Nth type and length entries belong to
        // the Nth option. For example, an Int32 column with the default MaxLength of -1 appends
        // "int32," and "-1,", which leaves a trailing comma after the last entry.
        sbType.Append(DCol.DataType.Name.ToLower());
        sbType.Append(",");
        sblen.Append(DCol.MaxLength.ToString());
        sblen.Append(",");
    }
    /// <summary>
    /// 数据表的字段类型与长度
    /// </summary>
    /// <param name="selectlist">获取字段编辑框</param>
    /// <param name="sbType">字段类型</param>
    /// <param name="DCol">当前字段</param>
    /// <param name="FieldCaption">字段标题</param>
    public static void AddFieldMetaToList(HtmlSelect selectlist, System.Text.StringBuilder sbType, DataColumn DCol, string FieldCaption)
    {
        ListItem litem = new ListItem();
        litem.Text = FieldCaption;
        litem.Value = DCol.ColumnName;
        selectlist.Items.Add(litem);
        // This overload keeps only the type list aligned with the options and records no length.
        sbType.Append(DCol.DataType.Name.ToLower());
        sbType.Append(",");
    }
    /// <summary>
    /// 获取某字段查找表头名称
    /// </summary>
    /// <param name="FunCode">功能编码</param>
    /// <param name="FieldName">字段名称</param>
    /// <param name="Application">应用程序对象</param>
    public static string FindFieldCaption(int FunCode, string FieldName, Object Application)
    {
        string vLabel = "";
        EMDataCache.EMClientDataCache emDataCache = new EMDataCache.EMClientDataCache();
        emDataCache.DataCacheContainer = Application;
        // When the config set is null, the lookup is skipped and the field name is returned as it
        // was passed in.
        if (emDataCache.SysBaseViewFindConfig == null)        //数表缓存对象为空时
        {
            return FieldName;
        }
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig>
            sysBaseViewConfigList = emDataCache.SysBaseViewFindConfig;
        // The entry must match both the function code and the field name. If several entries
        // match, the first one found is used.
        var sysBaseViewConfig = sysBaseViewConfigList.FindFirst(
                            new string[] { "FunctionCode", "FieldName" },
                            new object[] { FunCode, FieldName }
      );
        // The field name is the default result; it is replaced only by a non-empty caption.
        vLabel = FieldName;
        if (sysBaseViewConfig != null)
        {
            string value = sysBaseViewConfig.FieldCaption;
            if (string.IsNullOrEmpty(value))
            {
                vLabel = FieldName;
            }
            else
            {
                vLabel = value;
            }
        }
        return vLabel;
    }
    /// <summary>
    /// 获取某字段查找表头名称
    /// </summary>
    /// <param name="ViewName">数据视图名</param>
    /// <param name="FieldName">字段名称</param>
    /// <param name="Application">应用程序对象</param>
    public static string GetFindFieldCaptionForViewName(string ViewName, string FieldName, Object Application)
    {
        string vLabel = "";
        EMDataCache.EMClientDataCache emDataCache = new EMDataCache.EMClientDataCache();
        emDataCache.DataCacheContainer = Application;
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig>
            sysBaseViewConfigList = emDataCache.SysBaseViewFindConfig;
        // Unlike FindFieldCaption, a null set goes through the same path as "no match" and ends in
        // the else branch. This lookup keys on the view name instead of the function code.
        var sysBaseViewConfig = sysBaseViewConfigList == null ? null : sysBaseViewConfigList.FindFirst(
                            new string[] { "ViewName", "FieldName" },
                            new object[] { ViewName, FieldName }
      );
        if (sysBaseViewConfig != null)
        {
            string value = sysBaseViewConfig.FieldCaption;
            if (string.IsNullOrEmpty(value))
            {
                vLabel = FieldName;
            }
            else
            {
                vLabel = value;
            }

        }
        else
        {
            vLabel = FieldName;
        }
        return vLabel;
    }

    /// <summary>
    /// Works like FindFieldCaption, but folds a null set, a missing entry and an empty caption into
    /// one fallback to FieldName.
    /// </summary>
    public static string GetFindFieldCaptionForGNID(int GNID, string FieldName, Object Application)
    {
        string vLabel = "";
        EMDataCache.EMClientDataCache emDataCache = new EMDataCache.EMClientDataCache();
        emDataCache.DataCacheContainer = Application;
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig>
            sysBaseViewConfigList = emDataCache.SysBaseViewFindConfig;
        var sysBaseViewConfig = sysBaseViewConfigList == null ? null : sysBaseViewConfigList.FindFirst(
                            new string[] { "FunctionCode", "FieldName" },
                            new object[] { GNID, FieldName }
      );
        // A null entry gives a null value, so the single IsNullOrEmpty test below covers every
        // fallback case.
        string value = sysBaseViewConfig == null ? null : sysBaseViewConfig.FieldCaption;
        if (string.IsNullOrEmpty(value))
        {
            vLabel = FieldName;
        }
        else
        {
            vLabel = value;
        }
        return vLabel;
    }
    /// <param name="objs">功能编码,视图名,字段名,对应字段是否为查找字段
    /// 
    /// </param>
    public static MinoLix.EMData.SysBaseViewFindConfig[] GetAllFindFieldConfig(Object Application, object[] objs)
    {
        EMDataCache.EMClientDataCache emDataCache = new EMDataCache.EMClientDataCache();
        emDataCache.DataCacheContainer = Application;

        // objs must match the four column names by position: function code, view name, field name
        // and find-field flag. An empty array, never null, is returned when the set is absent, so
        // callers can iterate the result directly.
        return emDataCache.SysBaseViewFindConfig == null ? new MinoLix.EMData.SysBaseViewFindConfig[0] : emDataCache.SysBaseViewFindConfig.FindAll(new string[] { "FunctionCode", "ViewName", "FieldName", "IsFindField" }, objs);
    }
}

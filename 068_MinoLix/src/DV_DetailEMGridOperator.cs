/*
 * Generates the jQuery jqGrid initialisation script for a detail grid. For each column of the data
 * set, it takes a caption in the requested language from the cached FormDetailGridUIControl
 * entries. It sets a hidden flag from the user's configured output fields, from fixed key column
 * names and from the per-post not-visible list. The captions and column models are assembled into
 * JavaScript arrays and embedded in a ready handler that creates '#JQGrid1'.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
public class DV_DetailEMGridOperator
{
    public DV_DetailEMGridOperator()
    {

    }
    #region New
    /// <summary>
    /// Returns the script as one string; only table 0 of ds is used, and iWidth and iHeight are
    /// written into it as numbers.
    /// </summary>
    public string GetDetailGridData(DataSet ds, int funCode, string postId, string userId, string language, int iWidth, int iHeight, EMDataCache.EMClientDataCache clientCache, string masterKeyField)
    {
        StringBuilder sbReVal = new StringBuilder();
        StringBuilder tmpName = new StringBuilder();
        StringBuilder tmpModel = new StringBuilder();
        tmpName.Append("[");
        tmpModel.Append("[");
        int index = 0;
        // showFields is a single string, so the membership test below is a substring test: with
        // "FullName,Age", the column "Name" also counts as listed.
        string showFields = GetShowFields(funCode, userId);
        foreach (DataColumn dcol in ds.Tables[0].Columns)
        {
            string cname = "";
            string colName = dcol.ColumnName;
            // The UI entry is looked up by function id and column name; when none exists, the raw
            // column name becomes the caption.
            MinoLix.EMData.FormDetailGridUIControl detctr = clientCache.FormDetailGridUIControl.FindFirst(
                new string[] { "EMGNID", "EMFieldName" }, new object[] { funCode, dcol.ColumnName });
            if( detctr!= null)
            {
                // When an entry exists but its EMFieldName is not a column of the table, cname
                // stays "" and the caption is empty. Otherwise "FanTi" and "English" pick those
                // captions and any other language value picks Chinese.
                if (ds.Tables[0].Columns.Contains(detctr.EMFieldName))
                {
                    if (language == "FanTi")
                    {
                        cname = detctr.FanTi;

                    }
                    else if (language == "English")
                    {
                        cname = detctr.English;
                    }
                    else
                    {
                        cname = detctr.Chinese;
                    }
                }
            }
            else
            {
                cname = dcol.ColumnName;
            }
            tmpName.Append("'" + cname + "'");
            // When the user has no output-field configuration, every column goes through
            // IsShowHiddenField. Otherwise columns not in the list are hidden outright, and listed
            // ones still go through that check.
            if (!string.IsNullOrEmpty(showFields))
            {

                if (showFields.Contains(colName))
                {
                    // bool.ToString gives "True" or "False", so ToLower is needed to produce the
                    // JavaScript literals true or false.
                    tmpModel.Append("{ name: '" + colName + "', index: '" + index + "', width: 150, sortable: true,hidden:" + IsShowHiddenField(dcol, masterKeyField, funCode, postId,clientCache,userId).ToString().ToLower() + " }");
                }
                else
                {
                    tmpModel.Append("{ name: '" + colName + "', index: '" + index + "', width: 150, sortable: true,hidden:true }");
                }

            }
            else
            {
                tmpModel.Append("{ name: '" + colName + "', index: '" + index + "', width: 150, sortable: true,hidden:" + IsShowHiddenField(dcol, masterKeyField, funCode, postId,clientCache,userId).ToString().ToLower() + " }");
            }
            // Commas go between entries only. With 3 columns, indices 0 and 1 get a comma and
            // index 2 does not.
            if (index < ds.Tables[0].Columns.Count - 1)
            {
                tmpName.Append(",");
                tmpModel.Append(",");
            }
            index++;
        }
        tmpName.Append("]");
        tmpModel.Append("]");

        sbReVal.Append("jQuery(document).ready(function() {");
        sbReVal.Append("    jQuery('#JQGrid1').jqGrid({");
        // getEditDataHandler, selecteRow and GridCompl are referenced by name in the script, so
        // the page must define them for the grid to load.
        sbReVal.Append("        url: getEditDataHandler(),");
        sbReVal.Append("         colNames: " + tmpName.ToString() + ",");
        sbReVal.Append("        colModel: " + tmpModel.ToString() + ",");
        sbReVal.Append("        width: " + iWidth + ",");
        sbReVal.Append("        height: " + iHeight + ",");
        sbReVal.Append("        scroll: false,");
        sbReVal.Append("        viewrecords: true,");
        // The grid pages 20 rows at a time into "#pageral", and jsonReader with repeatitems false
        // expects rows as named-property objects.
        sbReVal.Append("        rowNum: 20,");
        sbReVal.Append("        jsonReader: { repeatitems: false },");
        sbReVal.Append("        datatype: \"json\",");
        sbReVal.Append("        shrinkToFit: false,");
        sbReVal.Append("        pager: \"#pageral\",");



        sbReVal.Append("        altRows: true,");
        sbReVal.Append("        rownumbers: true,");
        sbReVal.Append("        scrollrows: true,");
        sbReVal.Append("        onSelectRow: selecteRow,");
        sbReVal.Append("        gridComplete: GridCompl");
        sbReVal.Append("    });");
        sbReVal.Append("});");
        return sbReVal.ToString();

    }
    /// <summary>
    /// Despite its name, this returns true when the column should be hidden, since the result
    /// becomes the hidden flag. DetailGUID, 编号, 细节编号 and the master key column are always hidden;
    /// other columns are hidden only when they appear in the post's not-visible list.
    /// </summary>
    public bool IsShowHiddenField(DataColumn dcol, string masterKeyField, int funCode, string postId, EMDataCache.EMClientDataCache clientCache, string userId)
    {
        bool isShow = false;
        if (dcol.ColumnName.Equals("DetailGUID"))
        {
            isShow = true;
            return isShow;
        }
        if (dcol.ColumnName.Equals("编号"))
        {
            isShow = true;
            return isShow;
        }
        if (dcol.ColumnName.Equals("细节编号"))
        {
            isShow = true;
            return isShow;
        }
        if (!string.IsNullOrEmpty(masterKeyField))
        {
            if (dcol.ColumnName.Equals(masterKeyField))
            {
                isShow = true;
                return isShow;
            }
        }

        // The not-visible list is looked up again for every column checked.
        string notVisibleFields = GetNotVisibleField(funCode, postId, clientCache);
        if (notVisibleFields != "")
        {
            // Matching is exact after splitting on commas, so "A, B" does not match a column named
            // "B" because of the space.
            string[] notfieldArr = notVisibleFields.Split(",".ToCharArray());
            for (int i = 0; i < notfieldArr.Length; i++)
            {
                if (dcol.ColumnName.Equals(notfieldArr[i]))
                {
                    isShow = true;
                    return isShow;
                }
            }
        }
        return isShow;
    }

    /// <summary>
    /// Same rules as the DataColumn overload, except that any column name containing 自定 is also
    /// hidden.
    /// </summary>
    public bool IsShowHiddenField(string colName, string masterKeyField, int funCode, string postId, EMDataCache.EMClientDataCache clientCache,string userId)
    {
        bool isShow = false;
        if (colName.Contains("自定"))
        {
            isShow = true;
            return isShow;
        }
        if (colName.Equals("DetailGUID"))
        {
            isShow = true;
            return isShow;
        }
        if (colName.Equals("编号"))
        {
            isShow = true;
            return isShow;
        }
        if (colName.Equals("细节编号"))
        {
            isShow = true;
            return isShow;
        }
        if (!string.IsNullOrEmpty(masterKeyField))
        {
            if (colName.Equals(masterKeyField))
            {
                isShow = true;
                return isShow;
            }
        }
        string notVisibleFields = GetNotVisibleField(funCode, postId, clientCache);
        if (notVisibleFields != "")
        {
            string[] notfieldArr = notVisibleFields.Split(",".ToCharArray());
            for (int i = 0; i < notfieldArr.Length; i++)
            {
                if (colName.Equals(notfieldArr[i]))
                {
                    isShow = true;
                    return isShow;
                }
            }
        }
        return isShow;
    }

    /// <summary>
    /// Asks the column-visibility service for the user's output fields on this function and returns
    /// OUTFIELDLIST from the first row, or "" when the result has no rows.
    /// </summary>
    public string GetShowFields(int FunCode, string UserCode)
    {
        string reVal = "";
        string outfieldlist = "";
        string sErrorMsg = "";
        ColumnVisibilityConfigServiceMethods ColumnVisibilityConfigS = new ColumnVisibilityConfigServiceMethods();
        ColumnVisibilityConfigS.GetEMDetailOutFieldListByUserAndPage(FunCode, UserCode, 2, out outfieldlist, out sErrorMsg);//查询编辑页面Grid输出列(22:查詢页面输出列)
        DataSet dsConfig = DSXmlConvertor.GetDSFromXml(outfieldlist);
        if (!DataSetUtil.IsEmptyRows(dsConfig))
        {
            reVal = dsConfig.Tables[0].Rows[0]["OUTFIELDLIST"].ToString();
        }
        return reVal;
    }
    #endregion
    /// <summary>
    /// 根据功能和岗位取EMSysDetailFieldAccessLimitConfig。不显示的数据源列
    /// </summary>
    /// <param name="FunCode"></param>
    /// <param name="PostId"></param>
    /// <returns></returns>
    private string GetNotVisibleField(int FunCode, string PostId, EMDataCache.EMClientDataCache clientCache)
    {
        string reVal = "";
        // Without that cache table nothing is added to the hidden set.
        if (clientCache.EMSysDetailFieldAccessLimitConfig == null)
        {
            return reVal;
        }
        // The lookup key is the detail-table function id together with the post id; the first
        // match supplies a comma-separated field list.
        MinoLix.EMData.EMSysDetailFieldAccessLimitConfig emSALC = clientCache.EMSysDetailFieldAccessLimitConfig.FindFirst(
            new string[] { "DetailTableGNID", "PostID" }, new object[] { FunCode, PostId });
        if( emSALC!= null)
        {
            reVal = emSALC.NoVisibleFieldList;
        }
        return reVal;
    }
}

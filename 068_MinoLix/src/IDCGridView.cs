/*
 * Contract for a detail grid wrapper around a DevExpress ASPxGridView. Its properties carry the
 * function code, user, master key, detail data, search condition, paging state, view name,
 * language, client cache, and the row and cell style sets. Its methods set page size, bind data,
 * apply captions and layout, and count views.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml;
using DevExpress.Web;

/// <summary>
/// 明细表格接口
/// </summary>
public interface IDCGridView
{
    ASPxGridView Grid { get; set; }
    int iFunCode { get; set; }
    string sUserID { get; set; }
    string MasterKeyFieldValue { get; set; }
    DataSet DetailDataSet { get; set; }
    XmlDocument ConditionXml { get; set; }
    string KeyFieldName { get; set; }
    int CurrentPage { get; set; }
    int PageCount { get; set; }
    string KeyFieldValue { get; set; }
    string ViewName { get; set; }
    string Language { get; set; }
    EMDataCache.EMClientDataCache ClientCache { get; set; }
    string SearchGUID { get; set; }
    DataSet RowStyleDs { get; set; }
    DataSet CellStyleDs { get; set; }
    List<string> StyleFieldList { get; set; }
    MinoLix.EMData.SysModuleList module { get; set; }

    void SetGridPageSize(string SessiongID);
    void BindGridData();
    void GridCaption();
    void GridViewCount(int MainFunCode, int funcode, string strUserCode);
    void SetGridViewLayout();
    /// <summary>
    /// These two take the grid's row-prepared and data-cell-prepared event arguments, so styling
    /// can be applied as each row or cell renders.
    /// </summary>
    void GridHtmlRowPrepared(ASPxGridViewTableRowEventArgs e);
    void GridHtmlDataCellPrepared(ASPxGridViewTableDataCellEventArgs e);
}

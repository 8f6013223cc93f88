/*
 * Applies localized column captions to a data set. TranslateBaseView asks the public service for
 * the field captions of TableName in Language and copies them onto the matching columns of the
 * first table in SourceData. SourceData, TableName and Language must be set, normally through the
 * constructor, before it is called.
 */
using System;

using System.Data;

using MinoLix.OperateDataSet;



public class TranslateOtherTable
{
    private string _tableName;
    private DataSet sourcedata;
    private string strLanguage;
    public System.Data.DataSet SourceData
    {
        get
        {
            return sourcedata;

        }
        set
        {
            sourcedata = value;
        }
    }
    public string Language
    {
        get
        {
            return strLanguage;
        }
        set
        {
            strLanguage = value;
        }
    }
    public string TableName
    {
        get
        {
            return _tableName;
        }
        set
        {
            _tableName = value;
        }
    }
    public TranslateOtherTable(System.Data.DataSet _sourceData, string tableName, string _language)
    {
        strLanguage = "Chinese";   //默认是用汉语来显示
        SourceData = _sourceData;
        _tableName = tableName;
        Language = _language;
    }
    #region 基本信息
    /// <summary>
    /// 基本信息的翻译
    /// </summary>
    public void TranslateBaseView()
    {
        AccessROServer link = new AccessROServer();
        string dataXml;
        string errMsg;
        // When the service returns false, nothing changes and the error text is dropped.
        if (link.GetPublicService().TranslateFieldName(this.Language, this.TableName, out dataXml, out errMsg))
        {
            using (DataSet ds = OperateDataSet.ToDataSet(dataXml))
            {
                DataTable dtView = this.SourceData.Tables[0];
                foreach (DataRow val in ds.Tables[0].Rows)
                {
                    string strKey = val["FieldName"].ToString();
                    // Only Caption is changed and ColumnName stays the same, so code that looks
                    // columns up by name keeps working. Field names absent from the table are
                    // skipped.
                    if (dtView.Columns.Contains(strKey))
                    {
                        dtView.Columns[strKey].Caption = val["FieldCaption"].ToString();
                    }
                }
            }
        }
    }
    #endregion
}

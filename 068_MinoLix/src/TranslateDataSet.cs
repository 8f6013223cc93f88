using System;
using System.Data;
using System.Web;
using System.Xml;
using MinoLix.EMData;


public class TranslateDataSet
{
    private System.Data.DataSet sourcedata;

    private int funcode;

    private string strLanguage = "Chinese";

    private MinoLix.EMData.SysBaseViewFindConfig[] sbvfcs;

    private object cacheContainer;

    private string _tableName;

    public System.Data.DataSet SourceData
    {
        get
        {
            return this.sourcedata;
        }
        set
        {
            this.sourcedata = value;
        }
    }

    public int FunCode
    {
        get
        {
            return this.funcode;
        }
        set
        {
            this.funcode = value;
        }
    }

    public string Language
    {
        get
        {
            return this.strLanguage;
        }
        set
        {
            this.strLanguage = value;
        }
    }

    public MinoLix.EMData.SysBaseViewFindConfig[] Sbvfcs
    {
        get
        {
            return this.sbvfcs;
        }
        set
        {
            this.sbvfcs = value;
        }
    }

    public object CacheContainer
    {
        get
        {
            return this.cacheContainer;
        }
        set
        {
            this.cacheContainer = value;
        }
    }

    public string TableName
    {
        get { return this._tableName; }
        set { this._tableName = value; }
    }

    public TranslateDataSet(System.Data.DataSet _sourceData, int _funCode, string _language, object DataCacheContainer)
    {
        this.SourceData = _sourceData;
        this.funcode = _funCode;
        this.Language = _language;
        this.CacheContainer = DataCacheContainer;
    }

    /// <summary>
    /// Copies FieldCaption onto matching column captions, matched by column name and using the
    /// first match. Columns with no match keep their caption, and an empty language set changes
    /// nothing.
    /// </summary>
    public static void ModifyDataSetCaption_Language(System.Data.DataSet sourceDS, System.Data.DataSet languageDS)
    {
        if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(languageDS))
        {
            return;
        }

        for (int i = 0; i < sourceDS.Tables[0].Columns.Count; i++)
        {
            System.Data.DataRow[] rowArray = languageDS.Tables[0].Select("FieldName='" + sourceDS.Tables[0].Columns[i].ColumnName + "'");
            if (rowArray.Length > 0)
            {
                sourceDS.Tables[0].Columns[i].Caption = rowArray[0]["FieldCaption"].ToString();
            }
        }
    }

    /// <summary>
    /// Matches on the current column caption, not the column name, so a caption translated earlier
    /// will no longer match. The language column is indexed by the Language string, so that value
    /// must name an existing column.
    /// </summary>
    public System.Data.DataSet TranslateBaseView()
    {
        DataTable dtTemp = sourcedata.Tables[0];
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = this.cacheContainer;
        SysBaseViewFindConfig songFind = clientCache.SysBaseViewFindConfig.FindFirst("GNID", funcode);
        if (songFind != null)
        {
            DataSet languageDS = clientCache.SysBaseViewFindConfig.FindAllToDataSet("GNID", funcode);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(languageDS))
            {
                DataTable languageDt = languageDS.Tables[0];
                foreach (System.Data.DataColumn colTmp in dtTemp.Columns)
                {
                    System.Data.DataRow[] drs = languageDt.Select("字段名称='" + colTmp.Caption + "'");
                    if (drs.Length > 0)
                        colTmp.Caption = drs[0][Language].ToString(); 
                }
            }
        }

        return this.SourceData;
    }

    /// <summary>
    /// When several configs share a caption, the last match wins. A caption translated to a value
    /// that matches another config's FieldCaption can then be translated again.
    /// </summary>
    public System.Data.DataSet TranslateBaseView1()
    {
        DataTable dtTemp = sourcedata.Tables[0];
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = this.cacheContainer;
        MinoLix.EMData.SysBaseViewFindConfig[] Norecord = clientCache.SysBaseViewFindConfig.FindAll("GNID", funcode);
        foreach (System.Data.DataColumn colTmp in dtTemp.Columns)
        {
            foreach (MinoLix.EMData.SysBaseViewFindConfig model in Norecord)
            {
                if (colTmp.Caption == model.FieldCaption)
                {
                    switch (Language)
                    {
                        case "Chinese":
                            colTmp.Caption = model.Chinese;
                            break;
                        case "English":
                            colTmp.Caption = model.English;
                            break;
                        case "FanTi":
                            colTmp.Caption = model.FanTi;
                            break;
                        default:
                            colTmp.Caption = model.Chinese;
                            break;
                    }

                }
            }
        }
        return this.SourceData;
    }
}

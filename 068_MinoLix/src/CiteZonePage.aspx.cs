/*
 * Shows a pick list of countries, provinces or cities in a grid. The CiteType request parameter
 * picks which one, and for provinces and cities ConditionValue narrows the rows. Page_Load loads
 * the localized labels, creates the region service, then lets BindData ask InitalDataSet for the
 * rows. Each Get...Data method fetches XML through regionserWrap, turns it into a DataSet, sets
 * the page title and writes the semicolon-separated field list into importFieldHidd for the
 * client. The filled grid and its client script are then added to the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.Javascript;
using MinoLix.Language;

using MilaVan;
using LanguageInfo = Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage>;

public partial class CiteZonePage : CiteDataBase
{
    #region 成员变量

    public Region_Ser regionserWrap; // 地区引用业务类

    /// <summary>
    /// Compared against the literal values 国家, 省份 and 城市 in InitalDataSet; any other value ends in
    /// the exception path of Page_Load.
    /// </summary>
    public string citeType;     // 引用类型(国家、省份、城市)
    public string conditionVal; // 条件(当引用类型为省份时,此值为国家;当引用类型为城市时,此值为省份)

    /// <summary>
    /// A semicolon-separated list, e.g. 城市;邮政编码 for cities. It is copied into importFieldHidd so
    /// the client side can read it.
    /// </summary>
    public string importField; // 返回地区数据时应包含的字段

    public string strCiteCountry;
    public string strCiteProvince;
    public string strCiteCity;
    public string strCiteData;
    public string strClose;
    #endregion

    /// <summary>
    /// Fills the title strings and the labels of the import and close buttons. It must run before
    /// BindData, because the Get...Data methods copy strCiteCountry, strCiteProvince or strCiteCity
    /// into the page title.
    /// </summary>
    private void InitRemindTitle()
    {
        LanguageInfo uiandb = this.UILanguageEntity;

        GetEMLanguage(140010, out strCiteCountry, out strCiteCountry);
        GetEMLanguage(140011, out strCiteProvince, out strCiteProvince);
        GetEMLanguage(140009, out strCiteCity, out strCiteCity);

        GetEMLanguage(407, out strCiteData, out strCiteData);
        GetEMLanguage(124, out strClose, out strClose);

        importCmd.Attributes["title"] = strCiteData;
        tdCiteData.InnerText = strCiteData;
        closeCmd.Attributes["title"] = strClose;
        tdClose.InnerText = strClose;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        InitRemindTitle();

        this.jsdap = getjsdap();

        // Any failure while fetching or binding, an unrecognised CiteType included, is reported
        // through Warning instead of escaping Page_Load.
        try
        {
            // Created before BindData, since GetCountry, GetProvince and GetCity all call through
            // this field.
            regionserWrap = new Region_Ser();

            citeType = XmlParam.GetParamValue("CiteType");
            conditionVal = XmlParam.GetParamValue("ConditionValue");

            BindData(citeType, conditionVal);
        }
        catch (Exception ex)
        {
            this.Warning(ex);
        }
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void BindData(string citeType, string conditionVal)
    {
        DataSet ds = InitalDataSet(citeType, conditionVal);

        MilaVan.EMGrid emGv = new EMGrid();

        emGv.ColumnResizeable = false;
        emGv.ClientScript = this.ClientScript;
        emGv.ID = "citedZoneDataGrid";
        emGv.SourceData = ds;
        // The grid is sized from the page: with PageWidth 600 and PageHeight 400 it is 595 wide
        // with a 322 high content area.
        emGv.Width = PageWidth - 5;
        emGv.ContentHeight = PageHeight - 78;
        emGv.IsEditGrid = false;
        // The first column is the row key, and the header widths below also index column 1, so the
        // returned table needs at least two columns.
        emGv.KeyFieldName = ds.Tables[0].Columns[0].ColumnName;
        emGv.ClientInstanceName = "citedZoneDataGrid";
        emGv.IsAppendDbClick = true;

        // The two columns share the width left after 40 pixels of margin, e.g. (600 - 40) / 2 =
        // 280 each.
        emGv.ControlHeadStyleSet[ds.Tables[0].Columns[0].ColumnName].Width = (PageWidth - 40) / 2;
        emGv.ControlHeadStyleSet[ds.Tables[0].Columns[1].ColumnName].Width = (PageWidth - 40) / 2;

        // Create builds the grid before its scroll and grid scripts are taken. Each script
        // registration uses a new Guid key, so it is added as its own block.
        emGv.Create();
        emGv.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGv.GetEMGridJs(), true);

        container.Controls.Add(emGv.FatherDiv);
    }

    /// <summary>
    /// 初始化返回的地区数据
    /// </summary>
    /// <returns></returns>
    private DataSet InitalDataSet(string citeType, string conditionVal)
    {
        DataSet ds = new DataSet();

        // An unrecognised type leaves the empty DataSet with no tables, so ds.Tables[0] in
        // BindData throws and the catch in Page_Load reports it.
        switch (citeType)
        {
            case "国家":
                ds = GetCountryData();
                break;
            case "省份":
                ds = GetProvinceData(conditionVal);
                break;
            case "城市":
                ds = GetCityData(conditionVal);
                break;
        }

        return ds;
    }

    /// <summary>
    /// 得到城市数据
    /// </summary>
    /// <returns></returns>
    private DataSet GetCityData(string conditionVal)
    {
        DataSet ds = null;

        importField = "城市;邮政编码";
        this.importFieldHidd.Value = importField;

        ds = GetCity(conditionVal);

        this.Title = strCiteCity;
        titleSpn.InnerText = strCiteCity;

        return ds;
    }

    /// <summary>
    /// 得到省份数据(包括国家)
    /// </summary>
    /// <returns></returns>
    private DataSet GetProvinceData(string conditionVal)
    {
        DataSet ds = GetProvince(conditionVal);

        importField = "国家;省份";
        this.importFieldHidd.Value = importField;

        this.Title = strCiteProvince;
        titleSpn.InnerText = strCiteProvince;

        return ds;
    }

    /// <summary>
    /// 获得国家数据
    /// </summary>
    /// <returns></returns>
    private DataSet GetCountryData()
    {
        DataSet ds = null;

        // Countries use the same field list as provinces.
        importField = "国家;省份";
        this.importFieldHidd.Value = importField;

        ds = GetCountry();

        this.Title = strCiteCountry;
        titleSpn.InnerText = strCiteCountry;

        return ds;
    }

    /// <summary>
    /// 获得国家数据(包括省份、城市、邮政编码)
    /// </summary>
    /// <returns></returns>
    private DataSet GetCountry()
    {
        DataSet ds = new DataSet();
        string strResult = "";
        string strErrInfo = "";

        // The service hands back its rows as XML in strResult, and DSXmlConvertor turns that into
        // the DataSet.
        regionserWrap.GetCountry(out strResult, out strErrInfo);
        ds = DSXmlConvertor.GetDSFromXml(strResult);
        return ds;
    }
    /// <summary>
    /// 获得省份数据(包括城市、邮政编码)
    /// </summary>
    /// <returns></returns>
    private DataSet GetProvince(string country)
    {
        DataSet ds = new DataSet();
        string strResult = "";
        string strErrInfo = "";

        regionserWrap.GetProvince(country, out strResult, out strErrInfo);
        ds = DSXmlConvertor.GetDSFromXml(strResult);

        return ds;
    }
    /// <summary>
    /// 获得城市数据(包括邮政编码)
    /// </summary>
    /// <returns></returns>
    private DataSet GetCity(string Province)
    {
        DataSet ds = new DataSet();
        string strResult = "";
        string strErrInfo = "";

        regionserWrap.GetCityAndPost(Province, out strResult, out strErrInfo);
        ds = DSXmlConvertor.GetDSFromXml(strResult);

        return ds;
    }
}

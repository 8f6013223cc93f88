/*
 * Builds a multi-module search page that shows, for each module configured under the GNID query
 * value, the entered search text's match count and an empty grid container that client script
 * fills in later. Page_Load loads the user's permission entries from application-level cache and
 * settles the search text. GetMultiSearchConfig then fills configDC, and GreatPanelUI walks it, so
 * the config must be loaded first. For each browsable module, CreateSearchGuid joins that module's
 * configured search fields with its view schema to register an OR of Like conditions, and the
 * returned GUID both counts rows and tags the grid container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.EMData;
using MinoLix.DataVindicationServer;
using NLog;
using Mirono.DEO.Typed;
using MinoLix.Util.DS;
using System.Web.Script.Serialization;
using MinoLix.Util.Xml;
using System.Web;
using MinoLix.CreateSearchDataXml;
using MinoLix.EMGeneral;
using MinoLix.Web.DAL.EMDataCommon;

public partial class WebPage_DVindication_DVMultiyModule : EMSessionPage
{
    #region 成员变量
    private string[] strSearchGUID = new string[] {};
    List<int>  funIDList = new List<int>();
    List<string> funNameList = new List<string>();
    /// <summary>
    /// Keyed by module FunctionID with its FunctionName as value. A repeated ID in the configured
    /// list makes Add throw; that is caught and logged, keeping only the entries added before it.
    /// </summary>
    Dictionary<int, string> configDC = new Dictionary<int, string>();
    /// <summary>
    /// Search text for this request; when empty, every module reports a count of zero.
    /// </summary>
    private string ConditionValue;
    private int GNID;
    EMDataCache.EMClientDataCache EMCDC;
    EntitySet<PopedomOperate> EntitySetOp;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        EMCDC = new EMDataCache.EMClientDataCache();
        EMCDC.DataCacheContainer = Application;
        EMCDC.LoadPersonalData<PopedomOperate>("Popedom" + EMSessionID, out EntitySetOp);
        // Convert.ToInt32 gives 0 when GNID is absent and throws on non-numeric text.
        GNID = Convert.ToInt32(Request.QueryString["GNID"]);
        // On the first request the text comes from the query string and is echoed into
        // searchInput, so later postbacks read it back from the box.
        if (!IsPostBack && Request["SearchVal"] != null)
        {
            ConditionValue = Request.QueryString["SearchVal"];
            searchInput.Value = ConditionValue;
        }
        else
        {
            ConditionValue = searchInput.Value;
        }

        GetMultiSearchConfig();
        GreatPanelUI();
    }

    /// <summary>
    /// 构造默认带出类型的Div，传条件按条件搜索
    /// </summary>
    private void GreatPanelUI()
    {
        // Placeholders are module name, row count, search GUID, element id, column model and key
        // field name, in that order.
        string liFormat = "<li class='gridPanel'><span style=\"font-weight:bold\">{0}</span> <span style=\"padding-left: 120px;\">总计{1}条</span>" +
                          "<div style=\"height: 320px;\"><div class='gridCnt'  searchGuid='{2}' id=\"{3}\"  columnsModel='{4}' gridKeyFieldName='{5}' style=\"height: 300px\"></div></div></li>";
        StringBuilder sb = new StringBuilder();
        WebDALCommonServiceDAO common = new WebDALCommonServiceDAO();
        int _cnt = 0;
        string columnsModel = "";
        try
        {
            // _cnt follows the position of kv, and ElementAt(_cnt) reads the same entry, so _cnt
            // must advance on every path, including skips. The third entry therefore gets id
            // GridDiv2 even when an earlier one was skipped.
            foreach (KeyValuePair<int, string> kv in configDC)
            {
                PopedomOperate EntityDetailPopedom = EntitySetOp.FindFirst("FunctionID",
                                                                             configDC.ElementAt(_cnt).Key);
                // Modules the user may not browse produce no list item.
                if (!EntityDetailPopedom.Browse)
                {
                    _cnt++;
                    continue;
                }
                string searchGuid = CreateSearchGuid(GUID, configDC.ElementAt(_cnt).Key);
                new AccessROServer().GetIGridAndRelationDataService();
                int retRows = 0;
                StringBuilder sout = new StringBuilder();
                // An empty search text skips the count query, but a search GUID has still been
                // created above.
                if (string.IsNullOrEmpty(ConditionValue))
                {
                    retRows = 0;
                }
                else
                {
                    retRows = common.GetGridDataRowsCount(searchGuid);
                }

                RemGridColumnVisibilityConfigServiceOp _removeColumnHelper = new RemGridColumnVisibilityConfigServiceOp();

                List<string> visibleFields = _removeColumnHelper.GetMainVisibleFields(configDC.ElementAt(_cnt).Key, UserID);
                // A module with no visible columns emits nothing.
                if (visibleFields.Count > 0) //如果有可显示的列
                {
                    IKendoGridHelper gridHelper = new KendoGridHelper(visibleFields, null, null);
                    columnsModel = gridHelper.GetKendoGridColumnNamesByArray();
                    sb.Append(string.Format(liFormat,
                                                   configDC.ElementAt(_cnt).Value, retRows, searchGuid, "GridDiv" + _cnt,
                                                   columnsModel, EMCDC.SysModuleList.FindFirst("FunctionID", configDC.ElementAt(_cnt).Key).KeyFieldName));
                }
                _cnt++;
            }

        }
        catch (Exception ex)
        {
            // An exception stops the loop, but the items built before it are still rendered below.
            LogManager.GetCurrentClassLogger().Error(ex);
        }

        panelbar.InnerHtml = sb.ToString();
    }

    /// <summary>
    /// 根据要搜索的字段，念SearchGuid中读取作为的条件保存到一个新的oldGuid里,并返回新的GUID
    /// </summary>
    private string CreateSearchGuid(string oldGuid, int gnid)
    {
        EMGetSearchDataXml creator = new EMGetSearchDataXml();

        XmlDocument xdoc = new XmlDocument();
        XmlOperator.CreateUtf8XmlDeclaration(xdoc);
        List<string> rel = GetFindConfig(gnid);
        //过滤字段
        DataSet ds = GetSchemaByGnid(gnid);
        // A configured field becomes a condition only if the view has that column, it is a string,
        // and its MaxLength is under 5000; for example, a text column with MaxLength 8000 is
        // skipped.
        foreach (string s in rel)
        {
            if (ds.Tables[0].Columns.Contains(s))
            {
                if (ds.Tables[0].Columns[s].DataType.Name.ToLower() == "string" && ds.Tables[0].Columns[s].MaxLength < 5000)
                {
                    SessionXmlUtil.AddConditionToXml(xdoc, s, "Like", "string", ConditionValue, "or", "", "isvalue", "");
                }
            }
        }

        // The new GUID is registered from oldGuid plus the inner XML of the conditions just built.
        string _guid = creator.GetSearchXmlGuid(EMCDC, "", "Chinese", oldGuid, gnid, xdoc.DocumentElement.InnerXml);
        return _guid;
    }


    /// <summary>
    /// 获取原来实体档案中所设立的作为实体档案检索条件的字段列表
    /// </summary>
    /// <returns></returns>
    private List<string> GetFindConfig(int Gnid)
    {
        // Returns the field names configured as search fields for the module, in the order FindAll
        // yields them.
        return EMCDC.SysBaseViewFindConfig.FindAll("GNID", Gnid).ToList().Select(cfg => cfg.FieleName).ToList();

    }

    /// <summary>
    /// 获取实体档案的Schema
    /// </summary>
    private DataSet GetSchemaByGnid(int Gnid)
    {
        string viewName = EMCDC.SysModuleList.FindFirst("FunctionID", Gnid).DataViewName;

        // The schema comes from the module's data view named in the cached module list.
        return new DBCommon().GetDbFramework(viewName);

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// 获取多模块检索配置文件
    /// </summary>
    private void GetMultiSearchConfig()
    {
        DataSet ds = new DataSet();
        try
        {
            ds = new MultiSearchBLL().GetConfigTableData(GNID);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // The first cell of the first row holds a comma-separated ID list; for example,
                // "12, 15" yields keys 12 and 15 after trimming.
                string Gnids = ds.Tables[0].Rows[0][0].ToString();
                string[] strGNids = Gnids.Split(',');

                foreach (string Id1 in strGNids)
                {
                    string FunctionName = EMCDC.SysModuleList.FindFirst("FunctionID", Convert.ToInt32(Id1.Trim())).FunctionName;
                    configDC.Add(Convert.ToInt32(Id1.Trim()), FunctionName);
                }
            }
        }
        catch (Exception e)
        {
            LogManager.GetCurrentClassLogger().Error(e.ToString() + " 错误代码：000000");
        }
    }

}

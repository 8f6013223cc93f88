/*
 * Builds an accordion of search groups and sizes the panel around it from a Height parameter.
 * CreateSearchTree adds one item per ApplyAll configuration row and then one per row for the
 * current module, counting them in groupCount. Page_Load must build the tree before using that
 * count to work out the height left for the condition frame and the width of the content div.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.EMData;

public partial class WebPage_SearchTree_SearchTree : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The cache is created by a field initializer but gets Application as its container here,
        // before CreateSearchTree reads from it.
        clientCache.DataCacheContainer = Application;
        txtGUID.Value = GUID;
        // Height arrives as a string. The int.Parse below throws if it is not an integer.
        PageHeight = XmlParam.GetParamValue("Height");
        SearchContentDiv.Style.Add(HtmlTextWriterStyle.Height, PageHeight + "px");
        SearchTreeDiv.Controls.Add(CreateSearchTree());
        HidIfrmWidth.Value = "0";
        // Each group takes 32 px and gives back 1 px, so the result is Height − 31 × groups. For
        // example, 600 with 5 groups gives 600 − 160 + 5 = 445.
        int ConditionHeight = int.Parse(PageHeight) - 32 * groupCount;
        ConditionHeight = ConditionHeight + groupCount;
        // Below 200 the height is held at 200 and HidIfrmWidth becomes 17, which narrows the
        // content div from 160 px to 143 px.
        if (ConditionHeight < 200)
        {
            ConditionHeight = 200;
            HidIfrmWidth.Value = "17";
        }

        SearchContentDiv.Style.Add(HtmlTextWriterStyle.Width, 160 - int.Parse(HidIfrmWidth.Value) + "px");

        HidIfrmHeight.Value = ConditionHeight.ToString();
    }
    #region 页面
    #region #以程序方式生成菜单树导航#

    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    EMJqAccordion ac = new EMJqAccordion();
    string PageHeight;
    /// <summary>
    /// Starts at zero and goes up once for each item CreateSearchTree adds.
    /// </summary>
    int groupCount;

    /// <summary>
    /// 生成菜单列
    /// </summary>
    /// <returns></returns>

    public EMJqAccordion CreateSearchTree()
    {
        new EMLanguageManage("Chinese", clientCache.EMUILanguage);
        ac.ID = "Searchdiv";
        MinoLix.EMData.SysSearchTreeConfig[] applytserchtree = clientCache.SysSearchTreeConfig.FindAll("ApplyAll", true);
        MinoLix.EMData.SysSearchTreeConfig[] addonetserchtree = clientCache.SysSearchTreeConfig.FindAll("FunctionID", EMModuleInfo.FunCode);
        for (int i = 0; i < applytserchtree.Length; i++)
        {
            // The item key is "FunctionID,SortTableName". The onclick calls creatTreeList with the
            // row's function ID and its table name in double quotes.
            ac.AddItem(applytserchtree[i].FunctionID.ToString() + "," + applytserchtree[i].SortTableName, GetCaption(applytserchtree[i]), "onclick", "creatTreeList(this," + applytserchtree[i].FunctionID.ToString() + ",\"" + applytserchtree[i].SortTableName + "\")");
            HtmlGenericControl divsub = ac.AddSubItem();
            ac.Controls.Add(divsub);
            groupCount++;

        }
        for (int k = 0; k < addonetserchtree.Length; k++)
        {
            ac.AddItem(addonetserchtree[k].FunctionID.ToString() + "," + addonetserchtree[k].SortTableName, GetCaption(addonetserchtree[k]), "onclick", "creatTreeList(this," + addonetserchtree[k].FunctionID.ToString() + ",\"" + addonetserchtree[k].SortTableName + "\")");
            HtmlGenericControl divsub = ac.AddSubItem();
            ac.Controls.Add(divsub);
            groupCount++;
        }
        return ac;
    }

    /// <summary>
    /// "English" and "FanTi" pick those columns; any other Language value, null included, gives the
    /// Chinese caption.
    /// </summary>
    private string GetCaption(MinoLix.EMData.SysSearchTreeConfig searchtree)
    {
        string strCap = searchtree.Chinese;
        switch (Language)
        {
            case "English":
                strCap = searchtree.English;
                break;
            case "FanTi":
                strCap = searchtree.FanTi;
                break;
            default:
                strCap = searchtree.Chinese;
                break;
        }
        return strCap;
    }

    #endregion
    #endregion
}

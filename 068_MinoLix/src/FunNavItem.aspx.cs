/*
 * Fills the site-map data source and its starting-node dropdown for a navigation page. The page
 * first loads the menu list and the module list. On the first request, or when the chosen provider
 * differs from the one the data source uses, it sets the provider and refills the starting-node
 * dropdown. It then applies the chosen starting node and the show-starting-node checkbox on every
 * request.
 */
using System;
using System.Data;
using DevExpress.Web;

public partial class WebPage_Main_FunNavItem : EMSessionPage
{
    private string CurrentSiteMapProvider
    {
        get { return ddlSiteMapProvider.SelectedItem.Value.ToString(); }
    }

    private string CurrentStartingNodeUrl
    {
        get { return ddlStartingNodeUrl.SelectedItem.Value.ToString(); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        MinoLix.MainPage.EMMainPageService mainPageServer = new MinoLix.MainPage.EMMainPageService();
        string strDataXml, strException;
        mainPageServer.GetMenuList(out strDataXml, out strException);
        System.Data.DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strDataXml);

        System.Data.DataSet dsfunCode = new SysModuleListBiz().GetSysModuleListData();
        if (!IsPostBack || ASPxSiteMapDataSource1.SiteMapProvider != CurrentSiteMapProvider)
        {
            ASPxSiteMapDataSource1.SiteMapProvider = CurrentSiteMapProvider;
            ddlStartingNodeUrl.Items.Clear();
            // A blank item with value "" is put first and selected, so the starting node is empty
            // right after a refill.
            ddlStartingNodeUrl.Items.Add(new ListEditItem(" ", ""));
            ddlStartingNodeUrl.SelectedIndex = 0;

            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
            {
                SiteMapColumn sitemapcolumn = new SiteMapColumn();
                foreach (System.Data.DataRow fdr in dsfunCode.Tables[0].Rows)
                {
                    // The item text comes from the column named by the current Language and the
                    // value from the "功能编号" column, with a fixed icon.
                    ddlStartingNodeUrl.Items.Add(new DevExpress.Web.ListEditItem(fdr[Language].ToString(), fdr["功能编号"].ToString(), "../Images/P_leftbtn.gif"));
                }
            }
        }

        // This runs after any refill, so it reads the selection as it stands after the dropdown
        // was rebuilt.
        ASPxSiteMapDataSource1.StartingNodeUrl = CurrentStartingNodeUrl;
        ASPxSiteMapDataSource1.ShowStartingNode = cbShowStartingNode.Checked;
    }
}

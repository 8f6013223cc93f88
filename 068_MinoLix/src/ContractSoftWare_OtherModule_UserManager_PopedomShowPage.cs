/*
 * Shows a read-only grid of function permissions. The grid is filtered by the request's display
 * flag and search key and sized from its width and height parameters. GetDS asks the user-and-role
 * service for the list as XML and turns it into a DataSet. It then translates the column captions
 * when the caption service answers. Page_Load builds the grid through BindEMGrid only when GetDS
 * returns at least one table. When the service fails, GetDS returns an empty DataSet and writes
 * the error text into containerDiv, so the page shows that text and no grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;


public partial class ContractSoftWare_OtherModule_UserManager_PopedomShowPage : EMSessionPage, IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl containerDiv;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 初始化
    /// <summary>
    /// SessionProfile。
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// 应用程序实例化
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string displayFlag = XmlParam.GetParamValue("displayFlag");
        string searchKey = XmlParam.GetParamValue("searchKey");
        // int.Parse throws if the height or width parameter is not integer text, so the page
        // cannot load without both.
        int divHeight = int.Parse(XmlParam.GetParamValue("height"));      
        int defWidth = int.Parse(XmlParam.GetParamValue("width"));

        DataSet popedomDs = GetDS(displayFlag,searchKey);
        // A failed service call leaves the DataSet with no tables, which is how the grid is
        // skipped.
        if (popedomDs.Tables.Count > 0)
            BindEMGrid(popedomDs, defWidth, divHeight);
    }
    /// <summary>
    /// 绑定表格
    /// </summary>
    /// <param name="popedomDs"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    private void BindEMGrid(DataSet popedomDs,int width,int height)
    {
        MilaVan.EMGrid EMGrid = new MilaVan.EMGrid();
        EMGrid.SourceData = popedomDs;
        EMGrid.Width = width;
        // Leaves 40 pixels of the given height for the grid's header area; a height of 400 gives a
        // content height of 360.
        EMGrid.ContentHeight = height - 40;
        EMGrid.IsEditGrid = false;
        EMGrid.ID = "GridPopedom";
        EMGrid.ClientInstanceName = "GridPopedom";
        EMGrid.ZebraCrossing = true;
        // Sets column widths by caption length: two-character names get 50 and four-character
        // names get 90, and every other name keeps the grid's default width. For example "管理" gets
        // 50 and "功能编号" gets 90.
        foreach(DataColumn dc in popedomDs.Tables[0].Columns)
        {
            if (dc.ColumnName.ToString().Length == 2)
            {
                EMGrid.ControlHeadStyleSet[dc.ColumnName.ToString()].Width = 50;
            }
            if (dc.ColumnName.ToString().Length == 4)
            {
                EMGrid.ControlHeadStyleSet[dc.ColumnName.ToString()].Width = 90;
            }
        }
         EMGrid.ControlHeadStyleSet["功能编号"].CellAlign = "center";
        EMGrid.ControlHeadStyleSet["管理"].CellAlign = "center";
        // ClientScript must be assigned before Create and the script registration below, because
        // both use it.
        EMGrid.ClientScript = ClientScript;
        EMGrid.Create();
        EMGrid.RegScrollJs();
        // A new GUID key makes every registration distinct, so RegisterClientScriptBlock never
        // drops this block as a duplicate of an earlier type and key pair.
        EMGrid.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), EMGrid.GetEMGridJs(), true);
        containerDiv.Controls.Add(EMGrid.FatherDiv);
    }
    /// <summary>
    /// 获得数据集合
    /// </summary>
    /// <param name="displayFlag"></param>
    /// <param name="searchKey"></param>
    /// <returns></returns>
    private DataSet GetDS(string displayFlag,string searchKey)
    {
        AccessROServer AccessROServer = new AccessROServer();
        DataSet popedomDs = new DataSet();
        string popedomXml, errorInfo;
        if (AccessROServer.GetUserAndRoleManager().GetPopedomList(displayFlag, searchKey, out popedomXml, out errorInfo))//根据是否已分配标志显示功能列表
        {
            popedomDs = DSXmlConvertor.GetDSFromXml(popedomXml);
            // The "全部" column is removed before binding, so the grid never shows it.
            popedomDs.Tables[0].Columns.Remove("全部");
        }
        else
        {
            containerDiv.InnerText = errorInfo;
            return popedomDs;
        }
        EMAssistanceServer ews = new EMAssistanceServer();
        string captionXml, errorCaption;
        // Caption translation is optional: if the caption call fails, the columns keep the names
        // that came from the XML.
        if (ews.GetGridFieldCaption("PopedomOperate", Language, out captionXml, out errorCaption))
        {
            DataSet dscaption = DSXmlConvertor.GetDSFromXml(captionXml);
            TranslateDataSet.ModifyDataSetCaption_Language(popedomDs, dscaption);
        }
        return popedomDs;
    }

}

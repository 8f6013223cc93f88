/*
 * Renders the feedback grid without the user check of EMSessionPage, since it derives from
 * EMSessionNotCheckUserPage. On every request it reads sourceID, Gnid, principalID, width and
 * height and mirrors them into hidden fields for client script. On first load only, it builds an
 * EMGrid through EMApplyBack, registers the grid's scroll and grid scripts, and adds the grid's
 * outer div to div_FatherControl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using MilaVan;
using MinoLix.Language;
using MinoLix.EMData;
using System.Web.UI.WebControls.Expressions;
using MinoLix;
using MinoLix.ToDoList;
using MinoLix.Util;

public partial class WebPage_ApplyBack_ManageApplyBack :EMSessionNotCheckUserPage
{
    private string sourceID;
    private string gnid;
    private string principalID;
    private string width;
    private string height;
    private int fknum ;
    private int fkrowindex;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        HidGUID.Value = GUID;
        sourceID = XmlParam.GetParamValue("sourceID");
        gnid = XmlParam.GetParamValue("Gnid");
        principalID = XmlParam.GetParamValue("principalID");
        width = XmlParam.GetParamValue("width");
        height = XmlParam.GetParamValue("height");
        gridwidth.Value = width;
        gridheight.Value = height;
        HidSourceID.Value = sourceID;
        HidGnid.Value = gnid;
        HidPrincipalID.Value = principalID;
        EMApplyBack emAB = new EMApplyBack();
            if (!IsPostBack)//用Ispostback作为判断，所有控件级的操作，第一次的处理不需要函数来控制。
            {
                // width, height and Gnid must be numeric strings: a null converts to 0, while
                // other non-numeric text throws FormatException.
                MilaVan.EMGrid applyBackGrid = emAB.GetApplyBackEMGrid(Convert.ToInt32(width), Convert.ToInt32(height), principalID, Convert.ToInt32(gnid), sourceID, out fknum, out fkrowindex);
                applyBackGrid.ClientScript = ClientScript;

                applyBackGrid.RegScrollJs();
                // A fresh GUID as the key keeps this block from clashing with other registered
                // scripts; true makes ASP.NET wrap it in script tags.
                ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), applyBackGrid.GetEMGridJs(), true);
                div_FatherControl.Controls.Add(applyBackGrid.FatherDiv);
            }
        
    }
}

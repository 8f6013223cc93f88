/*
 * Gives the detail control page a base class whose load step only runs the inherited session
 * loading from EMSessionNotCheckUserPage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Data.Sql;
using MelsaNia;
using MinoLix.DynamicEntity;
using DevExpress.Data;
using MinoLix.EMSession;


public class EMDtailDCControlBasePage : EMSessionNotCheckUserPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
    }
}

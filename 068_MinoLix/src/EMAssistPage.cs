/*
 * A page derived from EMBasePage whose Page_Load only forwards to the base handler, so its load
 * behaviour is entirely the base page's.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



using FlexCel.Core;

using MinoLix.EMDBDControl;
using MinoLix.Util.Xml;
using MinoLix.Util;

public class EMAssistPage : EMBasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
    }
}

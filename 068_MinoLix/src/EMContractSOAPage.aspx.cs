/*
 * Runs the login check for the contract SOA page. On load it runs the base page's load, calls
 * InitDBConnStr and builds an EMContractSOABLL for the current request context. The CheckLoginType
 * app setting then picks which of the three login methods that object runs.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using MinoLix.LoginLogic;
using MinoLix.Javascript;
using NLog;



public partial class WebPage_Main_EMContractSOAPage : MinoLix.EMContractDll.EMContractSOABasePage
{
    #region Public Properties
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        InitDBConnStr();
        EMContractSOABLL vPag = new EMContractSOABLL(this.Context);
        string sCheckType = ConfigurationManager.AppSettings["CheckLoginType"];
        // A missing CheckLoginType setting (null) or any unrecognised value falls to the default
        // branch, so FirstTypeLogin is also the fallback.
        switch (sCheckType)
        {
            case "FirstType":
                vPag.FirstTypeLogin();
                break;
            case "ThreeType":
                vPag.ThreeTypeLogin();
                break;
            case "SecondType":
                vPag.SecondTypeLogin();
                break;
            default:
                vPag.FirstTypeLogin();
                break;
        }
    }
   
}

/*
 * Shows the random expert selection page. After base.Page_Load, the request GUID and function code
 * go into hidden inputs, and the HTML built by RandomChooseExpert.CreateExpertInfoHtml is placed
 * in div_ChooseExpertContent.
 */
#region using

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MinoLix.EMData;
using MinoLix.OperateDataSet;
using MinoLix.CommonService;
using MinoLix.BaseBusiness;

#endregion

public partial class WebPage_RandomChooseExpert_RandomChooseExpert : EMSessionPage
{
    protected HtmlGenericControl div_ChooseExpertContent;
    protected HtmlGenericControl div_ExpertList;
    protected HtmlButton upstep;
    protected HtmlButton downstep;
    protected HtmlButton complete;
    protected HtmlInputHidden hidGUID;
    protected HtmlInputHidden hidFuncode;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        
        base.Page_Load(sender, e);
        this.hidGUID.Value = GUID;
        this.hidFuncode.Value = EMModuleInfo.FunCode.ToString();

        // A new RandomChooseExpert is created on each request, and its markup is assigned as raw
        // InnerHtml.
        RandomChooseExpert mExpert = new RandomChooseExpert();
        this.div_ChooseExpertContent.InnerHtml = mExpert.CreateExpertInfoHtml();
    }
}

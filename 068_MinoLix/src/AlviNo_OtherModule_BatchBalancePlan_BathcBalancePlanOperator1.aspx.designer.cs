public partial class AlviNo_OtherModule_BatchBalancePlan_BathcBalancePlanOperator1
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ContentEMGrid;
    protected global::System.Web.UI.HtmlControls.HtmlSelect DatilbalanceKindLis;
    protected global::System.Web.UI.HtmlControls.HtmlSelect DatilbalanceWayLis;
    protected global::System.Web.UI.WebControls.DropDownList accept;
    protected global::System.Web.UI.WebControls.DropDownList blanceMode;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_residualmoney;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddPrincipalID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiptPrincipal;
    protected global::System.Web.UI.WebControls.Label labEditkind;
    protected global::System.Web.UI.WebControls.Label labEdtiblancemode;
    protected global::System.Web.UI.WebControls.Label lab_blancemode;
    protected global::System.Web.UI.WebControls.Label lab_contractID;
    protected global::System.Web.UI.WebControls.Label lab_contractName;
    protected global::System.Web.UI.WebControls.Label lab_contractmoney;
    protected global::System.Web.UI.WebControls.Label lab_contractmoney_ben;
    protected global::System.Web.UI.WebControls.Label lab_firstblancedate;
    protected global::System.Web.UI.WebControls.Label lab_gridwincaption;
    protected global::System.Web.UI.WebControls.Label lab_kind;
    protected global::System.Web.UI.WebControls.Label lab_moneyHL;
    protected global::System.Web.UI.WebControls.Label lab_moneytype;
    protected global::System.Web.UI.WebControls.Label lab_nextcontractmoney;
    protected global::System.Web.UI.WebControls.Label lab_sf;
    protected global::System.Web.UI.WebControls.Label lab_sumcount;
    protected global::System.Web.UI.WebControls.Label lab_winTitle;
    protected global::System.Web.UI.WebControls.Label lab_zq;
    protected global::System.Web.UI.WebControls.Label lab_zrr;
    protected global::System.Web.UI.WebControls.Label lblEditDate;
    protected global::System.Web.UI.WebControls.Label lblEditJsMoney;
    protected global::System.Web.UI.WebControls.Label lblEditNum;
    protected global::System.Web.UI.WebControls.Label lblEditSf;
    protected global::System.Web.UI.WebControls.Label lblEditTitle;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_kind;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtDecimalAccuracy;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtbegindate;
}

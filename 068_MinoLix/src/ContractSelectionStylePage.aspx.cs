/*
 * Shows the contract-item style grid and carries the caller's selection into hidden fields.
 * Page_Load builds and registers the grid the same way the item-style management page does. It
 * then reads the XmlParam query value and unpacks TemplateID, selectedItemID and OpenType from it
 * with UrlParamTransition. Each value is copied into a private field and into the matching hidden
 * input before the grid's div is attached.
 */
using MelsaNia;
using MilaVan;
using MinoLix;
using MinoLix.FormatDraft;
using MinoLix.UrlUtil;
using System;

/// <summary>
/// IRequiresSessionState tells ASP.NET to load session state for this page's requests.
/// </summary>
public class WebPage_FormatHTDraft_ContractSelectionStylePage : EMFormatDraft, System.Web.SessionState.IRequiresSessionState
{
	private string ContractModleId;

	private string ContractItemId;

	private ContractDraftStyleModelGridCreatOr cdsb;

	private string OpentType;

	protected System.Web.UI.HtmlControls.HtmlInputHidden HidContractModleId;

	protected System.Web.UI.HtmlControls.HtmlInputHidden HidContractItemId;

	protected System.Web.UI.HtmlControls.HtmlInputHidden HidOpenType;

	protected System.Web.UI.HtmlControls.HtmlButton deleteCmd;

	protected System.Web.UI.HtmlControls.HtmlButton Button9;

	protected System.Web.UI.HtmlControls.HtmlGenericControl div_StyleGrd;

	protected System.Web.UI.HtmlControls.HtmlForm form1;

	protected new System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return (System.Web.Profile.DefaultProfile)this.Context.Profile;
		}
	}

	protected new System.Web.HttpApplication ApplicationInstance
	{
		get
		{
			return this.Context.ApplicationInstance;
		}
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		this.cdsb = new ContractDraftStyleModelGridCreatOr();
		EMGrid eMGrid = this.cdsb.GetContractItemStyleEMGrid();
		eMGrid.ClientScript = base.ClientScript;
		System.Web.UI.ClientScriptManager scriptManager = base.ClientScript;
		System.Type scriptType = typeof(string);
		Guid guid = Guid.NewGuid();
		scriptManager.RegisterClientScriptBlock(scriptType, guid.ToString(), eMGrid.GetEMGridJs(), true);
		eMGrid.RegScrollJs();
		// When XmlParam is absent or empty, the hidden inputs keep their markup values and the
		// private fields stay null. The grid is still added below.
		string text = base.Request.QueryString["XmlParam"];
		if (!string.IsNullOrEmpty(text))
		{
			UrlParamTransition urlParamTransition = new UrlParamTransition(text);
			this.ContractModleId = urlParamTransition.GetParamValue("TemplateID");
			this.ContractItemId = urlParamTransition.GetParamValue("selectedItemID");
			this.OpentType = urlParamTransition.GetParamValue("OpenType");
			this.HidOpenType.Value = this.OpentType;
			this.HidContractModleId.Value = this.ContractModleId;
			this.HidContractItemId.Value = this.ContractItemId;
		}
		this.div_StyleGrd.Controls.Add(eMGrid.FatherDiv);
	}
}

/*
 * Builds the tab sheet and its controls for a module's design page and places the generated HTML
 * into the page's controls. Page_Load stores the session GUID and function code, then passes the
 * DesignMode query-string value to CreateTabSheetAndControls. That method configures a
 * DataVindicatorTab in design, browse mode and asks it for four HTML fragments. If creation
 * throws, a script alerts the message, closes the window and nothing is assigned. Otherwise the
 * fragments fill the tab container, the left button div and two hidden fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using MinoLix.Javascript;


public partial class ContractSoftWare_DataVindicator_DesignPage : EMDesingBasePage
{
    public int iFunCode;
    public string strGUID = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        txtGUID.Value = GUID;
        iFunCode = EMModuleInfo.FunCode;

        // A missing DesignMode parameter gives null, which falls through to the Main layout below.
        string strdesignmodel = Request.QueryString["DesignMode"];
        CreateTabSheetAndControls(strdesignmodel);
    }

    private void CreateTabSheetAndControls(string DesignMode)
    {
        DataVindicatorTab VindicatorTab = new DataVindicatorTab();

        /*通过不同的反射设计界面赋给创建界面操作一个标识，主表还是明细表的标识*/

        if (DesignMode == "Detail")
        {
            // Only the exact, case-sensitive value "Detail" selects the detail layout; any other
            // value, including null, builds the main layout.
            VindicatorTab.CreatePageControlType = DataVindicatorTab.CreateType.Detail;
        }
        else
        {
            VindicatorTab.CreatePageControlType = DataVindicatorTab.CreateType.Main;
        }
        VindicatorTab.UserType = DataVindicatorTab.User_ChangHe.Design; //决定是在什么场合下使用标识
        VindicatorTab.FunCode = EMModuleInfo.FunCode;
        VindicatorTab.MsIE = Request.Browser;
        VindicatorTab.OpenType = "Browse";
        VindicatorTab.Language = EMSessionBaseInfo.Language;
        string tabctl = "";
        string strTabMenu = string.Empty;
        string strTabBtn = string.Empty;
        string strTabContent = string.Empty;
        // The same fixed height is passed to the tab builder and later written as the container's
        // CSS height, so the two always agree.
        int datagridheight = 1540;
        try
        {
            tabctl = VindicatorTab.CreateTabSheetAndControls(datagridheight, out strTabMenu, out strTabBtn, out strTabContent);
        }
        catch (Exception ex)
        {
            // On failure the user sees the exception message, the window is closed by script, and
            // the return skips every control assignment below.
            MinoLix.Javascript.JavaScriptAdapter script = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
            script.Initiator = Response;
            script.Alert(ex.Message);
            script.Close();
            return;
        }

        /*对标签页的HTML属性进行复值操作*/
        tabSingleData.InnerHtml = tabctl;
        txtTabContentList.Value = strTabContent;
        txtTabBtnList.Value = strTabBtn;
        div_LeftButton.InnerHtml = strTabMenu;
        tabSingleData.Style.Add("height", datagridheight + "px");
    }


}

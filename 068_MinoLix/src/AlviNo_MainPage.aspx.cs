/*
 * Builds the flow-navigation main page as a tabbed panel whose markup is generated on the server.
 * Page_Load runs the base page load, keeps the session GUID and language in public fields for the
 * markup, and on first load calls CreateTabPage with the Height and Width query values.
 * CreateTabPage emits one button cell and one content div per tab-sheet row, filling each div with
 * HTML from FlowNavCreator. It stores the comma-joined button and div IDs in hidden fields for
 * client script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MinoLix.Javascript;
using MinoLix.Util.Xml;

public partial class AlviNo_MainPage_FlowNavConfig : EMSessionPage
{
    public string strMode = "" ;
    public string strGUID = "";
    public string strLanguage = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.strGUID = GUID;
        this.strLanguage = EMSessionBaseInfo.Language;
        if (!this.Page.IsPostBack)
        {
            // Both Parse calls throw if Height or Width is missing or not an integer.
            int iH = Int32.Parse(Request.QueryString["Height"]);
            int iW = Int32.Parse(Request.QueryString["Width"]);
            CreateTabPage(iH, iW);

            System.Web.HttpBrowserCapabilities MyBrowser = this.Request.Browser;
            // Browsers not reported as "IE" get an outset border on the top, left and right of
            // div_line.
            if (MyBrowser.Browser != "IE")
            {
                this.div_line.Style.Add("border-right", " #1A65FB 1px outset");
                this.div_line.Style.Add("border-top", " #1A65FB 1px outset");
                this.div_line.Style.Add("border-left", " #1A65FB 1px outset");
            }
        }

    }

    /// <summary>
    /// iH sizes divpage to iH-30 pixels and each content div to iH-80, while iW is used as is; e.g.
    /// iH 600 and iW 800 give a 570px panel holding 800 by 520 divs. On a service failure it
    /// alerts, closes and builds nothing.
    /// </summary>
    private void CreateTabPage(int iH, int iW)
    {
        //绑定分页
        DataSet ds1 = null;
        Navigation_Ser nDao = new Navigation_Ser();
        string dsXml;
        string errmsg;
        if (nDao.GetFlowNavTabSheet(out dsXml, out errmsg))
        {
            ds1 = DSXmlConvertor.GetDSFromXml(dsXml);
        }
        else
        {
            JavaScriptAdapter js1 = JavaScriptAdapter.UniqueInstance;
            js1.Initiator = Response;
            js1.Alert(errmsg);
            js1.Close();
            return;
        }

        FlowNavCreator creator = new FlowNavCreator();
        string TabBtn = string.Empty;
        string TabControl = string.Empty;
        string TabButtons = string.Empty;
        string TabControlls = string.Empty;

        for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
        {
            // IDs follow the row index, so row 2 gives TabButton2 and TabControlls2, and three
            // rows end as "TabButton0,TabButton1,TabButton2" once the trailing comma is trimmed.
            string TabButton = "TabButton" + i ;
            string TabControlNo = "TabControlls" + i;
             
            TabButtons = TabButtons+TabButton + ",";
            TabControlls = TabControlls + TabControlNo + ",";
            
            //Button
            string strCSS = "display:none;";
            string strBtnCss = "color:#000; BACKGROUND-COLOR:#E0E0E0;";
            // Only the first tab starts visible and highlighted; all others start hidden with a
            // grey button.
            if (i == 0)
            {
                strCSS = "display:block;";
                strBtnCss = "color:blue; BACKGROUND-COLOR:#fff;";
            }
            string BtnCss = strBtnCss+"font-size:13px; BORDER-right:#A8A8A8 1px solid; BORDER-TOP:#A8A8A8 1px solid; BORDER-LEFT:#A8A8A8 1px solid; ";
            // The caption is read from the tab-sheet column named by the current language code in
            // strLanguage.
            TabBtn += "<td id=\"" + TabButton + "\" onclick='pageonclick(event)' style='" + BtnCss + "' width='80' height='25' align='center' >" + ds1.Tables[0].Rows[i][strLanguage].ToString() + "</td>";

            //Control
            string Controls = ""; 
            string JSFun ;
            // CreateControl returns the tab's inner HTML in Controls, built for this row's
            // TabSheetID.
            creator.CreateControl(0,strLanguage, i, ds1.Tables[0].Rows[i]["TabSheetID"].ToString(), out Controls,out JSFun,this.Application);

            int ControlWidth = iW;
            int ControlHeight = iH-80;
            
            TabControl+="<div id=\"" + TabControlNo + "\"  name='fcpagesubSie' style='" + strCSS +" background-image:url(../Images/Flowbg.gif);top:30px;overflow:auto;BORDER-RIGHT:#8ba7b6 1px solid; BORDER-TOP:#8ba7b6 1px solid;  BORDER-LEFT:#8ba7b6 1px solid; WIDTH:" + ControlWidth+ "; BORDER-BOTTOM:#8ba7b6 1px solid; POSITION:absolute;  HEIGHT:" + ControlHeight + ";' >" + Controls + "</div>";
               
        }
        this.txtTabBtnList.Value = TabButtons.TrimEnd(',');
        this.txtTabContentList.Value = TabControlls.TrimEnd(',');
        // The content divs are placed before the button table inside divpage.
        this.divpage.InnerHtml = TabControl + "<table id='fcpagesubtable' border='0' height='30px'  bgcolor='white'><tbody><tr contentEditable='false' onclick='pageonclick(event)'>" + TabBtn + "</tr></tbody></table>";
        divpage.Style.Add("height", (iH-30)+"px");        
    }

    private void InfoLanguage()
    {
        EMLanguageManage UI_Ser = new EMLanguageManage(EMSessionBaseInfo.Language, this.UILanguageEntity);
        string text = "增加功能";
        string sDescription = "";
        UI_Ser.getLanguageref(1005604, ref text, ref sDescription);
        this.cmd_fun.InnerText = text;
        text = "增加附图";
        sDescription = "";
        UI_Ser.getLanguageref(1005604, ref text, ref sDescription);
        this.cmd_NavPic.InnerText = text;
    }
}

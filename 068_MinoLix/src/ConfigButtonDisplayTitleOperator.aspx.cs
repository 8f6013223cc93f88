/*
 * Sizes and localizes the page that hosts the button title grid inside an iframe. The query string
 * gives the iframe size, and the frame and grid sizes are derived from it. The button captions and
 * the no-selection message are translated into the session language and exposed to client script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MinoLix.Util.Xml;

public partial class AlviNo_OtherModule_ConfigButtonDisplayTitle_ConfigButtonDisplayTitleOperator : EMSessionPage
{
    public string titleText = "配置页面按钮显示标题";

    public string editText = "修改";
    public string editTitle = "修改";
    public string closeCaption = "关闭";
    public string closeTitle = "关闭";
    public int EMGHeight;
    public int EMGWidth;

    public int IfrmHeigth;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // With ifrobjH=400 and ifrobjW=800, this gives a frame height of 430, a grid width of
            // 795 and a grid height of 420. A missing or non-numeric value makes int.Parse throw,
            // so base.Page_Load is skipped and the error is shown as an alert.
            IfrmHeigth = int.Parse(Request.QueryString["ifrobjH"]) + 30;
            EMGWidth = int.Parse(Request.QueryString["ifrobjW"]) - 5;
            EMGHeight = IfrmHeigth - 10;
            base.Page_Load(sender, e);
            InitializationLanguage();
        }
        catch (Exception err)
        {
            Response.Write("<script>window.alert('" + err.Message + "');</script>");
        }

    }
    protected void InitializationLanguage()
    {
        GetEMLanguageRef(761, ref titleText, ref titleText);
        GetEMLanguageRef(104, ref editText, ref editTitle);
        GetEMLanguageRef(124, ref closeCaption, ref closeTitle);

        LanguageBase dictionary = new LanguageBase();

        dictionary.Add(261, "您没有选择要编辑的数据！");
        RegisterLanguageVariableOperator variableOperator = new RegisterLanguageVariableOperator(dictionary, UILanguageEntity, Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), variableOperator.GetJsVarList());
    }
   
}

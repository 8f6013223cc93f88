/*
 * Code-behind for the main reminder page with business reminder, navigation, reminder-information,
 * portal and desktop-configuration tabs. On the first request it may show the FENNEDEXRemindReport
 * option, derives the tab height from the Height parameter and the browser, and sets translated
 * tab captions. The height and width are stored both in hidden fields and in Application state
 * keyed by user ID. Finally InitalJsVar registers two translated strings as script variables.
 */
using System;
using System.Configuration;
using System.Web.UI.HtmlControls;
using MinoLix.Language;

public partial class AlviNo_OtherModule_SysRemind_SysRemindMain : EMSessionPage
{
    public string strGUID;
    public string strLanguage;
    public string strAppID;
    public string strContractXml;
    public string strUserCode;
    MinoLix.CreateSearchDataXml.EMGetSearchDataXml GetSearchGUID;
    public string strYWTX ;//"业务提醒";
    public string strYWDH;// "导航";
    public string strTXXX;// "提醒信息";
    public string strMenHu ;//"门户";
    public string strDestConfig ;//"桌面配置";  
    public int itabH;
    public AlviNo_OtherModule_SysRemind_SysRemindMain()
    {
        strGUID = "";
        strLanguage = "";
        strAppID = "";
        strContractXml = "";
        strUserCode = "";
        GetSearchGUID = new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
        // These Chinese captions are the starting values that the GetEMLanguageRef calls in
        // Page_Load pass by ref for translation.
        strYWTX = "业务提醒";
        strYWDH = "导航";
        strTXXX = "提醒信息";
        strMenHu = "门户";
        strDestConfig = "桌面配置";
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            try
            {
                // Any error reading FENNEDEXRemindReport, including a missing key, is ignored and the
                // report choice stays hidden.
                if (System.Configuration.ConfigurationManager.AppSettings["FENNEDEXRemindReport"].ToString() == "1")
                {
                    this.rdoFENNEDEXReport.Visible = true;
                    this.lab_FENNEDEXReport.Visible = true;
                }
            }
            catch
            { 
                
            }
            // Height may arrive as a decimal, so it is parsed as double and rounded. Math.Round
            // rounds halves to even, so 612.6 gives 613 and 612.5 gives 612.
            int iH = System.Convert.ToInt32(System.Math.Round(double.Parse(XmlParam.GetParamValue("Height"))));
            int iW = this.PageWidth;
            //初始化变量
            strGUID = this.GUID;
            // This local hides the public strLanguage field, which stays empty.
            string strLanguage = EMSessionBaseInfo.Language;
            strUserCode = EMSessionBaseInfo.CurrentUserID;
            this.GetEMLanguageRef(320, ref strYWTX, ref strYWTX);//"业务提醒";
            this.GetEMLanguageRef(322, ref strYWDH, ref strYWDH);//"导航";
            this.GetEMLanguageRef(321, ref strTXXX, ref strTXXX);//"提醒信息";
            this.GetEMLanguageRef(9810052, ref strMenHu, ref strMenHu);//"门户";
            this.GetEMLanguageRef(9810053, ref strDestConfig, ref strDestConfig);//"桌面配置";
            // IE 7 and older get 10 more pixels taken off; for example, iH 613 gives itabH 533 on
            // those browsers and 543 on others.
            if (Request.Browser.Browser == "IE"&&Request.Browser.MajorVersion<=7)
            {
                itabH = iH - 80;            
            }
            else
            {
                itabH = iH - 70;
            }
            this.hiddHeight.Value = iH.ToString();
            this.hiddWidth.Value = iW.ToString();

            // Application state is shared by the whole application, so these per-user keys keep
            // the latest size for that user across requests and sessions.
            this.Application.Set(this.UserID + "-tabHeight", this.hiddHeight.Value);
            this.Application.Set(this.UserID + "-tabWidth", this.hiddWidth.Value);
            this.InitalJsVar();

        }

    }
    /// <summary>
    /// 生成翻译脚本
    /// </summary>
    public void InitalJsVar()
    {
        MinoLix.Language.LanguageBase langBase = new LanguageBase();
        langBase.Add(9810053, "桌面配置");
        langBase.Add(9810101, "收起");
        RegisterLanguageVariableOperator regInfo = new RegisterLanguageVariableOperator(langBase, this.UILanguageEntity, this.Language);
        // A new GUID is used as the key each time, so every call registers its own block.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), regInfo.GetJsVarList());
    }
}

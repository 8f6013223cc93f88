/*
 * Prepares the page for choosing a paper reader before reviewing starts. On the first request it
 * swaps the default Chinese labels for localized text and registers a client script of localized
 * messages. On every request it reads the project ID from the XML parameters.
 */
using System;


public partial class WebPage_EvaluationPaper_ReviewTestPaper : EMSessionNotCheckUserPage
{
    /// <summary>
    /// Reset to empty on each request, then set in Page_Load from the "projectID" parameter,
    /// postbacks included.
    /// </summary>
    public string ProjectID = "";

    /// <summary>
    /// Chinese defaults, kept when no localized value replaces them.
    /// </summary>
    public String StrChoosePaperReader = "选择阅卷人";
    public String StrPaperReaderID = "阅卷人编号";
    public String StrChoose = "选择";
    public String StrPaperReaderName = "阅卷人姓名";
    public String StrStartReview = "开始阅卷";
    public String StrStartReviewTit = "开始阅卷";    
    public String StrClose = "关闭";
    public String StrCloseTit = "关闭";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // On postbacks InitLanguage is skipped, so the fields keep the defaults above.
        if (!IsPostBack)
        {
            //窗体没有提交，多语言的初始使用
            InitLanguage();
        }
        ProjectID = XmlParam.GetParamValue("projectID");
        

    }

    /// <summary>
    /// 页面多语言#变量定义事宜
    /// </summary>
    private void InitLanguage()
    {
        //给相关变量赋多语言值
        GetEMLanguageRef(9810021, ref StrChoosePaperReader, ref StrChoosePaperReader);
        GetEMLanguageRef(3003010, ref StrPaperReaderID, ref StrPaperReaderID);
        GetEMLanguageRef(9810080, ref StrChoose, ref StrChoose);
        GetEMLanguageRef(3003011, ref StrPaperReaderName, ref StrPaperReaderName);
        // One code fills both the label and its title variant, while the other calls pass the same
        // field twice.
        GetEMLanguageRef(3003012, ref StrStartReview, ref StrStartReviewTit);
        GetEMLanguageRef(124, ref StrClose, ref StrCloseTit);   

        //定义需要进行多语言转变的值，当前页面中需要的值        
        MinoLix.Language.LanguageBase languageValue = new MinoLix.Language.LanguageBase();
        //评卷人不能为空
        languageValue.Add(3003013, "评卷人不能为空！");
        //系统出现错误，请联系系统管理员
        languageValue.Add(103, "系统出现错误，请联系系统管理员！");
        //调用类解析
        RegisterLanguageVariableOperator language = new RegisterLanguageVariableOperator(languageValue, UILanguageEntity, Language);
        //输出脚本
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
                                    language.GetJsVarList());
    }   
}

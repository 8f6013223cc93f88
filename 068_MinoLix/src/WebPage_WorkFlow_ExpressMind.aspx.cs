/*
 * An ASP.NET page that shows the opinion history of a workflow step in a read-only grid and posts
 * a new opinion back through WorkFlowClientAdapter. On the first request the workflow parameters
 * are read from the context into WFHP and saved to ViewState. The history is then fetched as XML,
 * trimmed to its display columns, rendered as an EMGrid, and used to prefill the hidden opinion
 * field. On a postback WFHP is restored from ViewState in Page_Load, which runs before
 * btnOK_ServerClick, so ExpressMind always sees the restored parameters. The outcome message then
 * goes to ContidionSoaWorkFlow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using MinoLix.LoginLogic;
using MinoLix.Util.Xml;
using System.Data;


public partial class WebPage_WorkFlow_ExpressMind : EMSOABasePage
{
    //工作流代理
    WorkFlowClientAdapter workFlowClientAdapter;

    //WF句柄参数
    WorkFlowHandleParameter WFHP;

    //GV的数据源
    DataSet DsForGV;

    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden ValueHidd;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divMind;
    protected WorkFlow_UserControls_PasteTextArea ucTxtArea;
    protected System.Web.UI.HtmlControls.HtmlInputButton serverBtnOK;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 重写基类方法
    /// <summary>
    /// Exposes the request's profile through Context.Profile, cast to DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    #endregion


    /// <summary>
    /// 构造函数
    /// </summary>
    public WebPage_WorkFlow_ExpressMind()
    {
        // DsForGV starts with no tables and only gets one when the history call succeeds.
        workFlowClientAdapter = new WorkFlowClientAdapter();
        WFHP = new WorkFlowHandleParameter();
        DsForGV = new DataSet();
    }

    #region 事件处理
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The base load runs before InitPage, and any exception is logged, so the page still
            // renders, possibly without the grid.
            base.Page_Load(sender, e);//调用基类的方法
            //执行页面的初始化工作
            InitPage();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    protected void btnOK_ServerClick(object sender, EventArgs e)
    {
        try
        {
            //处理意见
            ExpressMind(ValueHidd.Value);
        }
        catch (Exception ex)
        {
            // A failed submission is logged and gives no handover, so the user stays on this page
            // and is told that the opinion was not handled.
            WriteLog(ex.Message);
            // A new Guid as the key stops this alert from being dropped as a duplicate script
            // registration.
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "alert('处理意见失败');", true);
        }
       
    }
    #endregion

    #region 方法

    /// <summary>
    /// 获取下面条件要跳转的界面
    /// </summary>
    /// <param name="context"></param>
    private void GetContidionPageUrl(HttpContext context,string alertMsg)
    {
        ContidionSoaWorkFlow contidionSoaWorkFlow = new ContidionSoaWorkFlow();

        // The message is passed on unchanged, and ContidionSoaWorkFlow works from the current
        // context with it.
        contidionSoaWorkFlow.ExectueContidionSOA(context, alertMsg);
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitPage()
    {
        if (!IsPostBack)
        {
            // The grid and the prefilled opinion are built only on the first request, so a
            // postback does not rebuild them.
            WorkFlowUtil.SetViewStateAndWFHP(this.ViewState, WFHP, Context);//设置ViewState与WFHP
            InitDsForGV();//初始化GV的数据源
            InitGV();//初始化GV，显示意见的历史记录
            InitTxtExpressMind();//初始化意见文本框
        }
        else
        {
            // Restores WFHP from ViewState so the click handler can use the same workflow
            // parameters as the first request.
            WorkFlowUtil.SetWFHPAndContext(WFHP, Context, this.ViewState);//设置WFHP,Context
        }  

       
    }

    /// <summary>
    /// 初始化界面GV的数据源
    /// </summary>
    private void InitDsForGV()
    {
        string strActionResult = string.Empty;
        string strActionMessage = string.Empty;
        // On success strActionResult holds XML that DSXmlConvertor turns into a DataSet, and only
        // its first table is used.
        if (workFlowClientAdapter.GetMindHistory(WFHP, out strActionResult, out strActionMessage))
        {
            DsForGV = DSXmlConvertor.GetDSFromXml(strActionResult);

            //以下是显示的时候不要的列，可以用EMGrad的配置将其弄得不显示，但是用EMGrid的界面做起来太麻烦，最后决定用代码把这些列删掉，较方便些
            DsForGV.Tables[0].Columns.Remove("功能编号");
            // DataColumnCollection.Remove throws ArgumentException if a named column is absent, so
            // the XML must contain every one of these columns.
            DsForGV.Tables[0].Columns.Remove("来源编号");
            DsForGV.Tables[0].Columns.Remove("审批记录编号");
            DsForGV.Tables[0].Columns.Remove("征询人编号");
            DsForGV.Tables[0].Columns.Remove("发表人编号");
            DsForGV.Tables[0].Columns.Remove("发表意见时间");
            DsForGV.Tables[0].Columns.Remove("流程步骤状态");
            // Only the captions change; later code still refers to these columns by their original
            // names.
            DsForGV.Tables[0].Columns["发表人姓名"].Caption = "发表人";
            DsForGV.Tables[0].Columns["内部流程序号"].Caption = "序号";
        }
        
    }

    /// <summary>
    /// 初始化GV,显示意见的历史记录
    /// </summary>
    private void InitGV()
    {
        // 添加EMGrid
        MilaVan.EMGrid EMGrid = new MilaVan.EMGrid();


        // 设置EMGrid的属性                
        EMGrid.ClientScript = ClientScript;
        // The ID matches ClientInstanceName, so client script can find the grid under a single
        // name.
        EMGrid.ID = "WFMindGrid";
        EMGrid.SourceData = DsForGV;
        // The styled columns take 60 + 40 + 568 = 668 of the grid's 690 pixel width.
        EMGrid.Width = 690;
        EMGrid.ContentHeight = 170;


        EMGrid.IsEditGrid = false;//显示数据
        
        //设置各列的风格
        MilaVan.ControlStyle conStyleForName = new MilaVan.ControlStyle();
        conStyleForName.Width = 60;//宽度
        EMGrid.AddControlStyleSet("发表人姓名", conStyleForName);

        //内部流程序号
        MilaVan.ControlStyle conStyleForOrderNum = new MilaVan.ControlStyle();
        conStyleForOrderNum.Width = 40;//宽度
        EMGrid.AddControlStyleSet("内部流程序号", conStyleForOrderNum);

        //意见内容
        MilaVan.ControlStyle conStyleForContent = new MilaVan.ControlStyle();
        conStyleForContent.Width = 568;//宽度
        EMGrid.AddControlStyleSet("意见内容", conStyleForContent);//意见内容

        //客户端实例号设置为GV的名称
        EMGrid.ClientInstanceName = "WFMindGrid";

        //设置主键隐藏列
        MilaVan.ControlStyle conStyle = new MilaVan.ControlStyle();
        // The 编号 column stays in the data as KeyFieldName but is hidden from view.
        conStyle.Visible = false;
        EMGrid.AddControlStyleSet("编号", conStyle);

        EMGrid.KeyFieldName = "编号";


        //添加JS文件
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), EMGrid.GetEMGridJs(), true);
        // Create runs after every style set and the key field are configured, and its FatherDiv is
        // what gets added to divMind.
        EMGrid.Create();
        //注册滚动条JS
        EMGrid.RegScrollJs();

        this.divMind.Controls.Add(EMGrid.FatherDiv);
    }
    /// <summary>
    /// 初始化意见文本框
    /// </summary>
    private void InitTxtExpressMind()
    {
        //显示在文本框的是未被处理的意见，有可能多条，多条的时候，进行排序选择内部流程序号最大的，一般是只有一条意见被征询的时候，才会有未处理的状态
        DataRow[] rows = DsForGV.Tables[0].Select("意见内容<>'未处理'", "内部流程序号");
        if (rows.Length > 0)
        {
            // The hidden field is what btnOK posts back as the opinion text.
            ValueHidd.Value = rows[rows.Length - 1]["意见内容"].ToString();

        }
    }

    /// <summary>
    /// 处理意见
    /// </summary>
    /// <param name="mindContent"></param>
    private void ExpressMind(string mindContent)
    {
        string strActionResult = string.Empty;
        // On success a fixed completion message is forwarded; otherwise the adapter's
        // strActionResult becomes the message.
        if (workFlowClientAdapter.ExpressMind(WFHP, mindContent, out strActionResult))
        {
            GetContidionPageUrl(Context, "执行完毕");
        }
        else
        {
            GetContidionPageUrl(Context, strActionResult);
        }
        
    }

    #endregion


}

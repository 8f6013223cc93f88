/*
 * Shows the currently online users in a grid and controls who may see the logout command. On the
 * first request the page size sets the grid dimensions, the online users are fetched, and their
 * column captions are translated for the session language. The grid's HTML and script are then
 * added to the page. The command is shown to admin or to users in the global config's allow list.
 * Language strings are registered as client-side variables on every request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using MinoLix.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using MinoLix.Language;
using MinoLix.EMGeneral;
using MinoLix.EMData;
using MilaVan;
using MinoLix.OperateDataSet;
public partial class ContractSoftWare_OtherModule_On_LineEmployee_On_LineEmployee : EMSessionPage
{
    /// <summary>
    /// 下线服务端变量
    /// </summary>
    OnLineEmpLinkRemServiceOp OnlineService;
    CreateEMGrid cg = new CreateEMGrid();

    public string TitOnLineEmp = ""; // 当前在线用户
    public string DelOnLinEmp = ""; // 下线
    public string DelOnLinEmpOk = "";   // 该用户下线成功

    public int EMGridHeight;
    public int DivEMGridHeight;
    public int EMGridWidth;
    public int DivEMGridwidth;

    /// <summary>
    ///  初始化文本
    /// </summary>
    public void InitalFaceTitle()
    {
        // Each call passes the same field for both out arguments, so the field ends up holding
        // whichever value GetEMLanguage assigns last.
        GetEMLanguage(223, out TitOnLineEmp, out TitOnLineEmp);
        GetEMLanguage(1209, out DelOnLinEmp, out DelOnLinEmp);
        GetEMLanguage(200004, out DelOnLinEmpOk, out DelOnLinEmpOk);//下线成功


        MinoLix.Language.LanguageBase lg = new MinoLix.Language.LanguageBase();
        lg.Add(2000004, "下线成功！");
        RegisterLanguageVariableOperator rlvo = new RegisterLanguageVariableOperator(lg, this.UILanguageEntity, this.Language); //注册多语言变量
        // A fresh Guid key keeps this block from being dropped as a duplicate when another block
        // of type string is registered on the same page.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rlvo.GetJsVarList());
    }

    /// <summary>
    /// 页面设计
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Grid building and command visibility run only on the first request; on postback only
        // InitalFaceTitle runs.
        if (!IsPostBack)
        {
            GetWidthAndHeight();

            EMDataCache.EMClientDataCache md = new EMDataCache.EMClientDataCache();
            md.DataCacheContainer = this.Application;
            // The global config row with ID 1 comes from the application-wide cache and may be
            // null, which hides the command from everyone but admin.
            SysEMGlobalConfig _enti = md.SysEMGlobalConfig.FindFirst("ID", 1);

            string currentUserID = EMSessionBaseInfo.CurrentUserID.ToLower();
            // Comparison is against the lowercased ID, so Admin or ADMIN also always gets the
            // command, whatever the allow list holds.
            if (currentUserID == "admin")
            {
                unLineCmd.Visible = true;
            }
            else if(_enti != null)
            {
                // Example: a list "Tom, Ann；Lee" is lowercased and split on the comma, space and
                // full-width semicolon into tom, ann and lee, so user Ann matches while user An
                // does not.
                if (!string.IsNullOrEmpty(_enti.AllowUseList))
                {
                    // This is a case-insensitive test against each whole ID in the list.
                    if (_enti.AllowUseList.ToLower().Split(new char[] { ',', ';', '|', ' ', '\t', '\r', '\n', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Any(id => id.Trim() == currentUserID))
                    {
                        unLineCmd.Visible = true;
                    }
                    else
                    {
                        unLineCmd.Visible = false;
                    }
                }
                else
                {
                    // An empty allow list hides the command from everyone but admin.
                    unLineCmd.Visible = false;
                }
            }
            else
            {
                unLineCmd.Visible = false;
            }
        }

        InitalFaceTitle();
    }

    /// <summary>
    /// 获取在线用户数据
    /// </summary>
    /// <returns></returns>
    private DataSet GetOnLineUser()
    {
        OnlineService = new OnLineEmpLinkRemServiceOp();
        return OnlineService.GetOnLineEmployee();
    }

    /// <summary>
    /// 生成EMGrid，显示在线用户
    /// <param name="ds">在线用户数据集</param>
    /// </summary>
    private void GetUserEMGrid(DataSet ds, Int32 width,Int32 height)
    {
        EMGrid EMG = new EMGrid();
        EMG = cg.On_LineEmployeeEMGrid(EMG, ds,width,height);
        EMG.ClientScript = this.ClientScript;
        EMG.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), EMG.GetEMGridJs(), true);
        Div_OnLineEmp.Controls.Add(EMG.FatherDiv);
    }



    /// <summary>
    /// 取得网页的高度和宽度
    /// </summary>
    private void GetWidthAndHeight( )
    {
        int width = PageWidth;
        int height = PageHeight;
        // Example: a 1000 by 600 page gives a 990 by 520 grid inside a 1000 by 520 div.
        this.EMGridHeight = height - 80;
        this.EMGridWidth = width - 10;

        this.DivEMGridHeight = height - 80;
        this.DivEMGridwidth = width;
        EMAssistanceServer EMASS = new EMAssistanceServer();
        //取出在线用户
        DataSet _dsEmp = GetOnLineUser();
        OnlineLanguage.Value = EMSessionBaseInfo.Language;
        string _defaultStr, _returnMsg;
        // Captions for the EMCurrentLoginView grid in the session language come back as XML, are
        // turned into a DataSet and relabel the online-user columns.
        EMASS.GetGridFieldCaption("EMCurrentLoginView", EMSessionBaseInfo.Language, out _defaultStr, out _returnMsg);
        DataSet _columnDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(_defaultStr);
        TranslateDataSet.ModifyDataSetCaption_Language(_dsEmp, _columnDS);

        // No grid is added when the service returns no data set.
        if (_dsEmp != null)
        {
            GetUserEMGrid(_dsEmp, EMGridWidth, EMGridHeight);
        }
    }
    public ContractSoftWare_OtherModule_On_LineEmployee_On_LineEmployee()
    {
    }
}

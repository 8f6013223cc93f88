/*
 * Serves the postal code page: translated labels, client messages, a province option list and a
 * grid of area records. Page_Load loads the labels and registers client language variables on
 * every request, while only the first request sizes the layout from the page dimensions and builds
 * the grid. createEMGrid opens a search session on the area view and fetches its first page. It
 * then translates the column captions, hands the data and paging settings to the PostEMGrid
 * control and registers the helper scripts. The search session's ID is kept in the PostOldGuid
 * hidden field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using RemObjects.SDK;
using System.Data.SqlClient;
using MinoLix.Util.Xml;
using System.Text;


public partial class ContractSoftWare_OtherModule_Post_Post : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected UCFormalWebEMGrid PostEMGrid;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_PostDataArea;
    protected System.Web.UI.HtmlControls.HtmlInputHidden PostOldGuid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private CreateEMGrid cg = new CreateEMGrid();

    public string CurrentUserID = "";
    #region/***国家区域***/
    //页面显示
    public string Country = "";
    public string Province = "";
    public string City = "";
    public string Post = "";
    public string AreaCode = "";
    public string ValidCode = "";
    public string Save = "";
    public string Cancel = "";
    public string PostCode = "";
    public string BtnTitAdd = "";
    public string BtnTitEdit = "";
    public string BtnTitDel = "";
    public string SByPro = "";
    public string SByCond = "";
    public string TitInputCondit = "";
    public string SerItm = "";
    public string Countr = "";
    #endregion
    public string OkUnChecked = "";
    public string UnCheckedOk = "";
    public string DataUnChecked = "";
    public string PostTitle = "";
    public string oldGUID = "";
    public string IllegibilitySearch = "";
    public string Search = "";
    public string strunchecked="反审核";
    public string struncheckedtitle="反审核";
    public string RepeatData = "";
    //Grid页面大小
    public int EMGridHeight = 0;
    public int DivEMGridHeight = 0;
    public int EMGridWidth = 0;
    public int DivEMGridwidth = 0;

    //下拉选择框大小
    public int SelHeight = 0;
    public int DivSelHeight = 0;


    /// <summary>
    /// 页面显示标题多语信息
    /// </summary>
    public void InitalTitlteMsg()
    {
        // GetEMLanguage must assign both out arguments, so every field here is overwritten by the
        // lookup, including strunchecked with its initial text.
        GetEMLanguage(959, out Country, out Country);       //国家
        GetEMLanguage(960, out Province, out Province);      //省份
        GetEMLanguage(963, out City, out City);    //城市
        GetEMLanguage(961, out Post, out Post);                   //邮编
        GetEMLanguage(962, out AreaCode, out AreaCode);           //区号
        GetEMLanguage(1425, out ValidCode, out ValidCode);        //有效码

        GetEMLanguage(101, out Save, out Save);         //保存
        GetEMLanguage(155, out Cancel, out Cancel);     //取消

        GetEMLanguage(106001, out PostCode, out PostCode);  //邮编区号
        GetEMLanguage(102, out BtnTitAdd, out BtnTitAdd);   //增加
        GetEMLanguage(104, out BtnTitEdit, out BtnTitEdit); //编辑
        GetEMLanguage(106, out BtnTitDel, out BtnTitDel);  //删除

        GetEMLanguage(954, out SByPro, out SByPro); //按可编辑选择字段查找
        GetEMLanguage(955, out SByCond, out SByCond);//条件搜索
        GetEMLanguage(956, out TitInputCondit, out TitInputCondit);//请输入条件
        GetEMLanguage(957, out SerItm, out SerItm); //可编辑字段
        GetEMLanguage(959, out Countr, out Countr); //国家
        GetEMLanguage(963, out City, out City);    //城市

        GetEMLanguage(975, out IllegibilitySearch, out IllegibilitySearch);
        GetEMLanguage(976, out Search, out Search);

        GetEMLanguage(2000002, out RepeatData, out RepeatData);     //添加重复数据

        GetEMLanguage(902, out OkUnChecked, out OkUnChecked);   //审核后不可修改
        GetEMLanguage(1083, out UnCheckedOk, out UnCheckedOk);     //返审核成功
        GetEMLanguage(908, out DataUnChecked, out DataUnChecked);   //数据没有审核
        GetEMLanguage(2010002, out PostTitle, out PostTitle);       //邮编
        // A single lookup fills both the label and the tooltip of the reverse-check button, each
        // into its own field.
        GetEMLanguage(208, out strunchecked, out struncheckedtitle);       //反审核
    }
    /// <summary>
    /// 页面显示 js语言多语变量
    /// </summary>
    public void InitalJsVar()
    {
        // Maps text IDs to default texts for client-side validation and result messages; the
        // operator emits them as JavaScript variables in the user's language.
        MinoLix.Language.LanguageBase KeyLan = new MinoLix.Language.LanguageBase();
        KeyLan.Add(106002, "条件值不可以为空");
        KeyLan.Add(106003, "数据已审核,不可以修改");
        KeyLan.Add(161, "编辑");//编辑
        KeyLan.Add(902, "确定要反审核吗");
        KeyLan.Add(1083, "反审核成功");
        KeyLan.Add(908, "数据没有审核,不能被反审核");
        KeyLan.Add(106004, "数据已审核,不可以删除");
        KeyLan.Add(106005, "你确定要删除吗,你确定要删除吗");
        KeyLan.Add(213, "删除成功,删除成功");//删除成功！
        KeyLan.Add(106006, "国家不可以为空");
        KeyLan.Add(106007, "省份不可以为空");
        KeyLan.Add(106008, "城市不可以为空");
        KeyLan.Add(106009, "邮编不可以为空");
        KeyLan.Add(106010, "区号不可以为空");
        KeyLan.Add(106011, "数据未审核,是否保存");
        KeyLan.Add(608, "添加成功");
        KeyLan.Add(214, "修改成功");
        KeyLan.Add(2000002, "不能填加重复数据");
        KeyLan.Add(102, "增加");
        RegisterLanguageVariableOperator rop = new RegisterLanguageVariableOperator(KeyLan, this.UILanguageEntity, Language);
        // A new Guid key each time means the block is always added, and the three-argument
        // overload adds no script tags of its own.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rop.GetJsVarList());

    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        // Labels and script variables are set on every request, postbacks included, because script
        // registrations do not carry over from one request to the next.
        InitalTitlteMsg();
        InitalJsVar();
        if (!IsPostBack)
        {
            GetWidthAndHeight();
            // Set only on the first request; on a postback CurrentUserID stays empty.
            CurrentUserID = base.EMSessionBaseInfo.CurrentUserID;
        }
    }
    //绑定下来列表
    public string SelectDataBind()
    {
        StringBuilder strbud = new StringBuilder();
        EMHelp_WarpSer ew = new EMHelp_WarpSer();
        DataSet ds = ew.GetProvinceItems();
        // Builds one option element per row from the 省份 column; a missing or empty table gives an
        // empty string.
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                strbud.Append("<option>" + dr["省份"].ToString() + "</option>");
            }
        }
        return strbud.ToString();
    }

    private void GetWidthAndHeight()
    {

        // Example: a 600 by 1000 page gives a 518 by 835 grid inside a 518 by 850 div, and a
        // select area 545 high.
        this.EMGridHeight = this.PageHeight-82;
        this.EMGridWidth = this.PageWidth - 165;
        this.DivEMGridHeight = this.PageHeight -82;
        this.DivEMGridwidth = this.PageWidth - 150;

        this.SelHeight = this.PageHeight - 55;
        this.DivSelHeight = this.PageHeight - 55;

        // The grid is built only from here, so only on the first request; this.GUID is passed in
        // as the previous search ID.
        createEMGrid(this.EMGridWidth, this.EMGridHeight ,this.GUID);
    }

    private void RegScript()
    {
        ClientScriptBlockRegister("keyDownJs", "<script type=\"text/javascript\" src=\"../Js/KeyDown.js\"></script>");
        // The application's virtual root is embedded in the script so GetUrl can build absolute
        // addresses under its WebPage folder; with a root of /App, GetUrl("a.aspx") returns the
        // page's protocol and host followed by /App/WebPage/a.aspx.
        string FunPath = HttpRuntime.AppDomainAppVirtualPath;

        System.Text.StringBuilder contentScriptSB = new System.Text.StringBuilder();
        contentScriptSB.Append("var pubdata=");
        contentScriptSB.Append("{");
        contentScriptSB.Append("    Path\t: \"" + FunPath + "\"");
        contentScriptSB.Append("};");

        contentScriptSB.Append("function GetUrl(FilePath)");
        contentScriptSB.Append("{");
        contentScriptSB.Append("    return location.protocol + \"//\"+location.host+pubdata.Path+\"/WebPage/\"+FilePath;");
        contentScriptSB.Append("}");

        ClientScriptBlockRegister("FunPathscript",
           "<script type=\"text/javascript\" language=\"javascript\">" + contentScriptSB.ToString() + "</script>");


    }

    /// <summary>
    /// 绑定脚本
    /// </summary>
    public void ClientScriptBlockRegister(string Key, string ContentScript)
    {
        if (!ClientScript.IsClientScriptBlockRegistered(Key))
        {
            // Registers ContentScript as a startup script under Key with addScriptTags false, so
            // callers pass complete script elements, as RegScript does.
            ClientScript.RegisterStartupScript(typeof(string), Key, ContentScript, false);
        }
    }

    //创建数据列表
    private void createEMGrid(int width, int height, string oldGUID)
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        // Fixed search condition: the 省份 field equal to one given value, written as a single
        // parenthesised group.
        string strXml = "<SearchXml><XFieldName>省份</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>北京</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";
        EMSessionNotFunId Ses = new EMSessionNotFunId();
        Ses.FindCondition = strXml;
        Ses.DataViewName = "国家省份城市表";
        // The session loads 20 records, the same number given as the grid's PageSize below.
        Ses.LoadRecordNumber = 20;
        Ses.OldGUID = oldGUID;
        Ses.KeyFieldName = "ID";
        Ses.OrderByFieldList ="";
        Ses.OutSearchFieldList = "*";
        // The grid receives the ID returned here, while PostOldGuid receives the session's
        // OldGUID, which is read after this call.
        string GUID = Ses.GetSearchGUID();

        PostOldGuid.Value = Ses.OldGUID;
        
        int PageCont=1;
        WebControlEMGridOp WEMGop = new WebControlEMGridOp();
        string TitleCaptionXml = "";
        // Fetches page 1 of the search; PageCont is replaced by the page count this call reports
        // and becomes the grid's PageCount.
        ds = WEMGop.GetEMGridData(GUID, 1, out PageCont, out TitleCaptionXml);
        
        EMAssistanceServer AssrSer = new EMAssistanceServer();

        string strCaption;
        string strCaptionNote;
        AssrSer.GetGridFieldCaption(Ses.DataViewName, this.EMSessionBaseInfo.Language, out strCaption, out strCaptionNote);
        // Caption data for the same view in the session language, applied to the DataSet so the
        // grid headers show translated names.
        DataSet CaptionDs = DSXmlConvertor.GetDSFromXml(strCaption);

        //记录集标题多语处理
        TranslateDataSet.ModifyDataSetCaption_Language(ds, CaptionDs);

        PostEMGrid.PageCount = PageCont;
        PostEMGrid.ClientInstanceName = "PostEMGrid";
        PostEMGrid.GridWidth = width;
        PostEMGrid.GridHeight = height;
        PostEMGrid.GUID = GUID;
        PostEMGrid.ClientScript = ClientScript;//加载Js脚本的
        PostEMGrid.KeyFieldName = "ID";
        // ID is the key field but is hidden from display.
        PostEMGrid.FieldNotVisable = "ID";
        PostEMGrid.EMGridDataSet = ds;
        PostEMGrid.PageSize = 20;

        // Script registration comes last, after the grid has been given its ClientScript.
        RegScript();
    }
}

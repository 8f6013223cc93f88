/*
 * Renders the create, edit and browse page for one delegation record, chosen by the type query
 * value. Page_Load first translates the labels and registers the client messages. In add mode it
 * stamps today's date and a new Guid id; in edit or browse mode addControls loads the stored
 * record, which also replaces userID with the record's responsible person. It then fetches the
 * responsible person's name and the record's detail rows, and shows the details in a grid. Last it
 * builds the person grid, without the matched users, and the function grid, each only when its own
 * service call succeeds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Collections.Generic;
using MinoLix.Language;
using MilaVan;



public partial class WebPage_WorkSupply_AditWork : EMSessionPage
{
    #region 语言资源
    /// <summary>
    /// Key of the delegation record: the id query value, a new Guid string in add mode, or the
    /// stored 业务代理编号 once addControls has run. It keys the detail fetch and the detail op.
    /// </summary>
    public string WorkID = "";
    public string WorkName;
    public string RecodeTime = "";//登记日期
    public string StartTime = ""; //代理开始日期
    public string EndTime = "";   //代理结束日期
    public int StartFlag;    //是否启用
    public int AuditFlag;    //是否审批
    public string Remark = "";   //备注

    /// <summary>
    /// Set only by addControls: "over" when the record is enabled and its end date lies after the
    /// current moment, otherwise "start". It stays empty in add mode.
    /// </summary>
    public string WorkOver = "";


    /// <summary>
    /// Holds the type query value. The code acts on "add", "edit" and "browse"; any other value
    /// skips both the date and id setup and the record load.
    /// </summary>
    public string TypeString = "";

    public string DetailString = "";
    /// <summary>
    /// Starts as the signed-in user, but addControls overwrites it with the record's 责任人. In edit
    /// and browse mode the name lookup and the person filter below therefore use the record's
    /// responsible person.
    /// </summary>
    public string userID = "";
    private AccessROServer RoServer = new AccessROServer();
    /// <summary>
    /// Used both by the hidden size fields and by every grid built through GetContractEMGrid, so
    /// the client-side size matches those grids.
    /// </summary>
    private int detailGridWidth = 660;
    private int detailGridHeight = 150;

    /// <summary>
    /// Default label and tooltip texts. Translate passes them by ref to GetEMLanguageRef so they
    /// can be replaced for the current language.
    /// </summary>
    public string Add = "增加行";
    public string Edit = "编辑行";
    public string delete = "删除行";
    public string Save = "保存";
    public string close = "退出";
    public string Choose  = "选择方案";
    public string SurrogatePerson = "委托代理人";
    public string DetailDate = "明细数据";
    public string ErrorMessage = "系统出现错误，请联系系统管理员！";

    public string Add_Title = "增加行";
    public string Edit_Title = "编辑行";
    public string delete_Title = "删除行";
    public string Save_Title = "保存";
    public string close_Title = "退出";
    public string SurrogatePerson_Title = "委托代理人";
    public string Choose_Title = "选择方案";

    public string SaveFangan = "保存方案";
    public string SaveFangan_Title = "保存方案";
    public string OverDaiLI = "结束业务代理";
    public string OverDaiLI_Title = "结束业务代理";

    //tabbar11  基本信息
    public string RegisterDate = "登记日期";
    public string Code = "业务代理编号";
    public string ResponsiblePerson = "责任人";
    public string Startdate = "代理开始日期";
    public string Enddate = "代理结束日期";
    public string Enable = "是否启用";
    public string Remark1 = "备注";
    //tabbar12
    public string FunctionCode = "功能编号";
    public string Function = "功能名称";

    public string Cannel = "取消";//明细中
    public string Cannel_Title = "取消";//明细中
    public string Import = "引用";//明细中
    public string Import_Title = "引用";//明细中
    #endregion

    protected void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        HidGridHeight.Value = detailGridHeight.ToString();
        HidGridWidth.Value = detailGridWidth.ToString();

        HidCurrentUserID.Value = UserID;

        //设置GUID
        string guid = Request.QueryString["GUID"];
        this._Guid.Value = guid;

        userID = this.UserID;
        Translate();//前台脚本转换语言
        ValidStoreOp op = new ValidStoreOp(Application, Cache);
        op.ValidStore();
        // The id query value must be present, because calling ToString on a missing value throws.
        // In add mode the value is replaced a few lines below.
        WorkID = Request.QueryString["id"].ToString();
        TypeString = Request.QueryString["type"];
        this.typeId.Value = TypeString;//业务代理类型
        MinoLix.CommonService.CalnoTro commonService = new MinoLix.CommonService.CalnoTro();//通用服务
        if (TypeString == "add")
        {
            RecodeTime = System.DateTime.Now.ToString("yyyy-MM-dd");
            WorkID = System.Guid.NewGuid().ToString();
        }
        if (TypeString == "edit" || TypeString == "browse")
        {
            addControls();
        }
        //添加明细
        string workDetailXml, errorInfo;
        workDetailXml = null;
        string dataXml, msg;
        dataXml = null;
        msg = null;
        // Code 104 with userID returns a table; the 姓名 of its first row fills the
        // responsible-person box. On failure or with no rows the box is left as it is.
        bool success = commonService.GetDataXml(104, userID, out dataXml, out msg);
        if (success)
        {
            DataSet dsDataGrid = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
            if (dsDataGrid.Tables[0].Rows.Count > 0)
            {                
                this.zrPresonTxt.Value = dsDataGrid.Tables[0].Rows[0]["姓名"].ToString();
            }
        }
        // The returned error info is not checked and the XML is converted directly. ApplicationKey
        // is set to the same WorkID before init receives the detail rows.
        RoServer.WorkSupplyService().GetWorkDetail(WorkID, out errorInfo, out workDetailXml);
        DataSet dsDetail = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(workDetailXml);
        BusinessSupplyDetailOp detailOp = new BusinessSupplyDetailOp(WorkID);
        detailOp.ApplicationKey = WorkID;
        detailOp.init(dsDetail);
        WorkDetailEmGrid(dsDetail);
        //添加受托人
        string workPersonXml, zrErrorInfo;
        // The person and function lists are both fetched before either grid is built. Each grid is
        // rendered only when its own call succeeded.
        bool addSuccess = RoServer.WorkSupplyService().GetZrPerson(out zrErrorInfo, out workPersonXml);

        //获取功能编号
        string funcXml, funcErrorInfo;
        bool sFunc = RoServer.WorkSupplyService().GetFunction(out funcErrorInfo, out funcXml);
        if (addSuccess)
        {
            DataSet dsWorkPerson = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(workPersonXml);
            // Single quotes are doubled so an id cannot close the quoted literal in the DataTable
            // filter. Both ids are matched because userID may hold the record's responsible person
            // while UserID is the signed-in user.
            DataRow[] drw = dsWorkPerson.Tables[0].Select("员工编号='" + (userID ?? "").Replace("'", "''") + "' or 员工编号='" + (this.UserID ?? "").Replace("'", "''") + "'");
            // The name is taken from the first match; with no match WorkName stays unset.
            if (drw.Length > 0) WorkName = drw[0]["姓名"].ToString();
            // Every matched row is dropped from the list that feeds the person grid. AcceptChanges
            // then commits the removals so the table carries no pending changes.
            foreach (DataRow dl in drw)
            {
                dsWorkPerson.Tables[0].Rows.Remove(dl);
            }
            dsWorkPerson.AcceptChanges();
            //翻译英文
            TranslateDataSet trans = new TranslateDataSet(dsWorkPerson, this.EMModuleInfo.FunCode, this.Language, Application);
            this.UseEMGrid(trans.TranslateBaseView());
        }
        
        if (sFunc)
        {
            DataSet dsFunc = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(funcXml);
            TranslateDataSet transFun = new TranslateDataSet(dsFunc, this.EMModuleInfo.FunCode, this.Language, Application);
            FunctionEMGrid(transFun.TranslateBaseView());
        }


    }

    /// <summary>
    /// 添加基本控制
    /// </summary>
    private void addControls()
    {
        // Copies the first stored row into the page fields. With no rows every field keeps its
        // default and WorkOver stays empty.
        string workXml, errorInfos;
        RoServer.WorkSupplyService().GetWork(WorkID, out errorInfos, out workXml);
        DataTable dt = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(workXml).Tables[0];
        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];
            WorkID = dr["业务代理编号"].ToString();
            userID = dr["责任人"].ToString();
            // Each stored date is parsed and rewritten as yyyy-MM-dd, which drops any time part. A
            // missing or unparsable value throws here.
            RecodeTime = System.DateTime.Parse(dr["登记日期"].ToString()).ToString("yyyy-MM-dd");
            StartTime = System.DateTime.Parse(dr["代理开始日期"].ToString()).ToString("yyyy-MM-dd");
            EndTime = System.DateTime.Parse(dr["代理结束日期"].ToString()).ToString("yyyy-MM-dd");
            StartFlag = System.Convert.ToInt32(dr["启用标志"]);
            // EndTime parses back to midnight of its date and is compared with the current moment.
            // An end date of today is therefore already earlier than now and gives "start" even
            // when the record is enabled. Only a later end date with StartFlag 1 gives "over".
            if (System.Convert.ToDateTime(EndTime) > System.DateTime.Now && StartFlag == 1)
            {
                WorkOver = "over";
            }
            else
            {
                WorkOver = "start";
            }
            AuditFlag = System.Convert.ToInt32(dr["审核标志"]);
            Remark = dr["备注"].ToString().Trim();
        }
    }

    /// <summary>
    /// 转换界面脚本文本
    /// </summary>
    private void Translate()
    {
        
        // Each call passes a text code plus the label and title fields by ref. Where a label has
        // no title field, the same field is passed twice.
        GetEMLanguageRef(102, ref this.Add, ref this.Add_Title);
        GetEMLanguageRef(104, ref this.Edit, ref this.Edit_Title);
        GetEMLanguageRef(124, ref this.close, ref this.close_Title);
        GetEMLanguageRef(101, ref this.Save, ref this.Save_Title);
        GetEMLanguageRef(106, ref this.delete, ref this.delete_Title);
        GetEMLanguageRef(206, ref this.DetailDate, ref this.DetailDate);
        GetEMLanguageRef(103, ref this.ErrorMessage, ref this.ErrorMessage);
        GetEMLanguageRef(631, ref this.SurrogatePerson, ref this.SurrogatePerson_Title);
        GetEMLanguageRef(170004, ref this.SaveFangan, ref this.SaveFangan_Title);
        GetEMLanguageRef(385, ref this.Choose, ref this.Choose_Title);
        GetEMLanguageRef(170003, ref this.OverDaiLI, ref this.OverDaiLI_Title);

        GetEMLanguageRef(629, ref this.Code, ref this.Code);
        GetEMLanguageRef(549, ref this.ResponsiblePerson, ref this.ResponsiblePerson);//代理人
        GetEMLanguageRef(625, ref this.RegisterDate, ref this.RegisterDate);
        GetEMLanguageRef(627, ref this.Startdate, ref this.Startdate);
        GetEMLanguageRef(628, ref this.Enddate, ref this.Enddate);
        GetEMLanguageRef(623, ref this.Enable, ref this.Enable);
        GetEMLanguageRef(626, ref this.Remark1, ref this.Remark1);//备注
        GetEMLanguageRef(1000001, ref this.Cannel, ref this.Cannel_Title);
        GetEMLanguageRef(652, ref this.FunctionCode, ref this.FunctionCode);
        GetEMLanguageRef(266, ref this.Function, ref this.Function);
        GetEMLanguageRef(407, ref this.Import, ref this.Import_Title);

        // Client messages are listed by code with Chinese defaults and turned into a JS variable
        // list. Code 103 reuses the ErrorMessage text that was just translated.
        LanguageBase cliLang = new LanguageBase();
        cliLang.Add(103, ErrorMessage);//系统出现错误，请联系系统管理员！
        cliLang.Add(261, "请选择要编辑的行");
        cliLang.Add(262, "请选择删除的行！");
        cliLang.Add(635, "结束日期不能为空！");
        cliLang.Add(633, "明细数据部能为空！");
        cliLang.Add(634, "开始日期不能为空！");
        cliLang.Add(446, "方案名称不能为空!");
        cliLang.Add(983, "保存方案成功！");
        cliLang.Add(1568, "选择代理人");
        cliLang.Add(1567, "选择代理功能");
        cliLang.Add(170002, "业务代理信息管理");
        cliLang.Add(1569, "业务代理信息管理");

        RegisterLanguageVariableOperator regLan = new RegisterLanguageVariableOperator(cliLang, this.UILanguageEntity, Language);
        string js = regLan.GetJsVarList();
        // A new Guid key on each call means this block is registered every time Translate runs and
        // is never deduplicated.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), js);
    }

    /// <summary>
    /// 业务代理明细
    /// </summary>
    /// <param name="ds"></param>
    private void WorkDetailEmGrid(DataSet ds)
    {
        // The detail grid comes from EMGridDisply rather than GetContractEMGrid, so it does not
        // take the shared width and height.
        EMGridDisply emDisply = new EMGridDisply();
        MilaVan.EMGrid emGrid = emDisply.GetSuplyDetailEMGrid(ds);
        emGrid.ClientScript = ClientScript;
        // Scroll script registration comes before GetEMGridJs. The grid script is emitted with
        // script tags under its own Guid key, and FatherDiv is then placed into the page
        // container.
        emGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        divWorkDetail.Controls.Add(emGrid.FatherDiv);

    }

    /// <summary>
    /// 代理人明细
    /// </summary>
    /// <param name="ds"></param>
    private void UseEMGrid(DataSet ds)
    {        
        // Keyed by 员工编号, with "person" as both its ID and its client name.
        MilaVan.EMGrid emGrid = GetContractEMGrid(ds,"员工编号","person");
        emGrid.ClientScript = ClientScript;        
        emGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);              
        div_EMGridperson.Controls.Add(emGrid.FatherDiv);
    }

    /// <summary>
    /// 功能名称
    /// </summary>
    /// <param name="ds"></param>
    private void FunctionEMGrid(DataSet ds)
    {
        // Keyed by 功能编号, with "fun" as both its ID and its client name.
        MilaVan.EMGrid emGrid = GetContractEMGrid(ds,"功能编号","fun");
        emGrid.ClientScript = ClientScript;
        emGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        div_function_.Controls.Add(emGrid.FatherDiv);
    }

    public MilaVan.EMGrid GetContractEMGrid(System.Data.DataSet ds, string kryID,string gridID)
    {
        // Builds a read-only grid whose ID and client instance name are both gridID, so client
        // code reaches it by that name. Double clicks are enabled, and the 业务代理 column gets a
        // width of 300. Create runs only after all settings are in place.
        MilaVan.EMGrid emGrid = new MilaVan.EMGrid();
        emGrid.ID = gridID;
        emGrid.SourceData = ds;
        emGrid.Width = detailGridWidth;
        emGrid.ContentHeight = detailGridHeight;
        emGrid.IsEditGrid = false;
        emGrid.ClientInstanceName = gridID;
        emGrid.KeyFieldName = kryID;
        emGrid.IsAppendDbClick = true;
        MilaVan.ControlStyle styl = new MilaVan.ControlStyle();
        styl.Width = 300;
        emGrid.AddControlStyleSet("业务代理", styl);                        
        emGrid.Create();                
        return emGrid;
    }
}

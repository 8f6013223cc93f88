/*
 * Lets a user pick employees from a grid filtered by stored and posted conditions. On a
 * non-callback request InitPage loads translated labels, copies the condition GUIDs and mode into
 * hidden fields, and loads the view's find configuration and schema for the search control; InitGV
 * then builds the grid. InitGV gathers the pre, aft and main conditions and merges them into
 * FullConditionXml. It then fetches the matching employees, or all employees when nothing was
 * merged, and binds them to an EMGrid. Each service call reports an error message through an out
 * parameter, and a non-empty message goes to GetContidionPageUrl instead of the result being used.
 */
using System;
using System.Data;
using System.Web;
using MilaVan;
using MinoLix.Language;
using MinoLix.Util.Xml;
using MinoLix.Util.XmlCondition;

public partial class ChooseMutliMember : EMSOABasePage
{
    /// <summary>
    /// These start as empty DataSets and are replaced by converted service XML; they stay empty
    /// when a service call reports a message.
    /// </summary>
    private DataSet DSViewSchema = new DataSet();
    private DataSet DSBVFC = new DataSet();
    private DataSet DSForTL = new DataSet();
    private DataSet DSForGV = new DataSet();

    private WorkFlowClientAdapter serAcc = new WorkFlowClientAdapter();

    /// <summary>
    /// ViewName names the view for the find configuration and the condition builder;
    /// OutputFieldList is the comma-separated column list given to XmlConditionBuilder;
    /// KeyFieldName is the grid's key column.
    /// </summary>
    private string ViewName = "员工视图";
    private string OutputFieldList = "员工编号,姓名,岗位编号,岗位名称,部门名称";
    private string KeyFieldName = "员工编号";

    /// <summary>
    /// Condition XML pieces; as page-instance fields they start empty on every request.
    /// </summary>
    private string PreConditionXml = string.Empty;
    private string AftConditionXml = string.Empty;
    private string FullConditionXml = string.Empty;
    private string MainConditionXml = string.Empty;

    /// <summary>
    /// Public so the page markup can read them; InitTranslate fills them with translated texts.
    /// </summary>
    public string ImportEmp = "";
    public string Ok;
    public string SearchByDep = "";
    public string SearchByPost = "";
    public string RightMov = "";
    public string RightMovAl = "";
    public string LeftMov = "";
    public string LeftMovAl = "";
    public string postName = "";
    public string UserID = "";
    public string UserName = "";
    public string DepartMentID = "";

    /// <summary>
    /// 初始化语言包
    /// </summary>
    /// <param name="userID"></param>
    private void InitTranslate(string userID)
    {
        // The language entity is kept in the AppDomain under the user ID, and every
        // GetEMLanguageRef call below depends on it.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);

        #region 初始化div内容

        GetEMLanguageRef((int)EnumChooseMultiRef.ChooseMu, ref ImportEmp, ref ImportEmp);
        GetEMLanguageRef((int)EnumChooseMultiRef.Ok, ref Ok, ref Ok);
        GetEMLanguageRef((int)EnumChooseMultiRef.searchByPost, ref SearchByPost, ref SearchByPost);
        GetEMLanguageRef((int)EnumChooseMultiRef.searchByDep, ref SearchByDep, ref SearchByDep);

        GetEMLanguageRef((int)EnumChooseMultiRef.mRight, ref RightMov, ref RightMov);
        // The arrow goes after the translated text, so a label such as "Move" becomes "Move>"; the
        // left-moving labels get theirs in front.
        RightMov += ">";

        GetEMLanguageRef((int)EnumChooseMultiRef.mRightAl, ref RightMovAl, ref RightMovAl);
        RightMovAl += ">>";

        GetEMLanguageRef((int)EnumChooseMultiRef.mLeft, ref LeftMov, ref LeftMov);
        LeftMov = "<" + LeftMov;

        GetEMLanguageRef((int)EnumChooseMultiRef.mLeftAl, ref LeftMovAl, ref LeftMovAl);
        LeftMovAl = "<<" + LeftMovAl;

        GetEMLanguageRef((int)EnumChooseMultiRef.post, ref postName, ref postName);
        // UserID, UserName, postName and DepartMentID hold translated labels later used as grid
        // column captions, not identifiers.
        GetEMLanguageRef((int)EnumChooseMultiRef.Emp, ref UserID, ref UserID);
        GetEMLanguageRef((int)EnumChooseMultiRef.userName, ref UserName, ref UserName);
        GetEMLanguageRef((int)EnumChooseMultiRef.Dep, ref DepartMentID, ref DepartMentID);

        #endregion

        //提示信息
        string strWarning = string.Empty;
        GetEMLanguageRef((int)EnumChooseMultiRef.Warning, ref strWarning, ref strWarning);

        string strNeedInputKeyWord = string.Empty;
        GetEMLanguageRef((int)EnumChooseMultiRef.strNeedInputKeyWord, ref strNeedInputKeyWord, ref strNeedInputKeyWord);

        string strSearchFail = string.Empty;
        GetEMLanguageRef((int)EnumChooseMultiRef.strSearchFail, ref strSearchFail, ref strSearchFail);

        // The three prompt texts are keyed by their enum values and registered as a single script
        // block named "remind_Info1" for client-side messages.
        EMLanguageRemindInfo reminder = new EMLanguageRemindInfo();
        reminder.Add((int)EnumChooseMultiRef.Warning, strWarning);
        reminder.Add((int)EnumChooseMultiRef.strNeedInputKeyWord, strNeedInputKeyWord);
        reminder.Add((int)EnumChooseMultiRef.strSearchFail, strSearchFail);
        ClientScriptBlockRegister("remind_Info1", reminder.JsRemindInfo());
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);

            InitPage();
        }
        catch (Exception ex)
        {
            // Any exception during loading is logged by message only, and the page renders with
            // whatever was built before it.
            WriteLog(ex.Message);
        }
    }

    private void InitPage()
    {
        // Nothing is loaded on callbacks; only full requests build the search control and the
        // grid.
        if (!IsCallback)
        {
            string userID = Request.QueryString["userID"];
            InitTranslate(userID);
            //===参数初始化===//
            EMSPEmployee.LanType = UserEntity.LoginLanguage;
            HidGuidPreCondition.Value = XmlParam.GetParamValue("guidPreCondition");
            HidGuidAftCondition.Value = XmlParam.GetParamValue("guidAftCondition");
            HidChooseMode.Value = XmlParam.GetParamValue("mode");

            // InitDSBVFC and InitDSViewSchema must run before InitEMSP, which hands both DataSets
            // to the search control.
            InitDSBVFC();
            InitDSViewSchema();
            InitEMSP();

            InitGV();
        }
    }

    private void InitEMSP()
    {
        //设置查找控件按钮不显示
        EMSPEmployee.ShowNewFindControl = "none";
        //设置当前模块1的结构
        EMSPEmployee.CurrentModuleDsSchema = DSViewSchema;

        EMSPEmployee.SearchMode = WebPage_UserControl_WorkFlowEMSearchControl.FindMode.Xml;
        EMSPEmployee.SysBaseViewFindConfigDS = DSBVFC;
    }

    private void InitDSBVFC()
    {
        string xmlDSBVFC = string.Empty;
        string StrUrlmsg = "";
        serAcc.GetCommonModel().GetDSFromBVFC(ViewName, out xmlDSBVFC, out StrUrlmsg);
        if (string.IsNullOrEmpty(StrUrlmsg))
        {
            DSBVFC = DSXmlConvertor.GetDSFromXml(xmlDSBVFC);
        }
        else
        {
            // The service message is passed on instead of the XML, leaving DSBVFC as an empty
            // DataSet.
            GetContidionPageUrl(Context, StrUrlmsg);
        }
    }

    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow contidionUrl = new ContidionSoaWorkFlow();
        contidionUrl.ExectueContidionSOA(context, alertMsg);
    }

    private void InitDSViewSchema()
    {
        string xmlviewschema = string.Empty;
        string StrUrlmsg = "";
        serAcc.GetEmpService().GetEmpViewSchema(out xmlviewschema, out StrUrlmsg);
        if (string.IsNullOrEmpty(StrUrlmsg))
        {

            DSViewSchema = DSXmlConvertor.GetDSFromXml(xmlviewschema);
        }
        else
        {
            GetContidionPageUrl(Context, StrUrlmsg);
        }
    }

    private void InitPreConditionXml()
    {
        //如果PreConditionXml已有值，直接返回==//
        if (!string.IsNullOrEmpty(PreConditionXml))
        {
            return;
        }

        //获得查询条件的GUID==//
        string guid = HidGuidPreCondition.Value;
        string xmlCondition = string.Empty;
        string StrUrlmsg = "";
        // An empty GUID means there is no pre-condition, so PreConditionXml stays empty and the
        // builder skips it.
        if (!string.IsNullOrEmpty(guid))
        {
            //从XmlParam获得查询条件==//
            serAcc.GetCommonModel().GetXmlCondition(guid, out xmlCondition, out StrUrlmsg);
            if (string.IsNullOrEmpty(StrUrlmsg))
            {
                PreConditionXml = xmlCondition;
            }
            else
            {
                GetContidionPageUrl(Context, StrUrlmsg);
            }
        }
    }

    private void InitFullConditionXml()
    {
        //如果pre、mai、aft三个XmlCondition都为空，则返回查询全部
        XmlConditionBuilder builder = new XmlConditionBuilder(ViewName, OutputFieldList);
        // Conditions are appended in a fixed order of pre, main, then aft, and empty ones are
        // skipped.
        if (!string.IsNullOrEmpty(PreConditionXml))
        {
            builder.AppendSelCondition(PreConditionXml);
        }
        if (!string.IsNullOrEmpty(MainConditionXml))
        {
            builder.AppendSelCondition(MainConditionXml);
        }
        if (!string.IsNullOrEmpty(AftConditionXml))
        {
            builder.AppendSelCondition(AftConditionXml);
        }

        // With no condition appended, FullConditionXml stays empty, which makes InitDSForGV fetch
        // all employees.
        if (builder.GetSelConditionCount() > 0)
        {
            FullConditionXml = builder.GetXmlCondition();
        }
    }

    private void InitAftConditionXml()
    {
        //如果AftConditionXml已有值，直接返回==//
        if (!string.IsNullOrEmpty(AftConditionXml))
        {
            return;
        }

        //获得查询条件的GUID==//
        string guid = HidGuidAftCondition.Value;
        string xmlCondition = string.Empty;
        string StrUrlmsg = "";
        if (!string.IsNullOrEmpty(guid))
        {
            //从XmlParam获得查询条件==//
            serAcc.GetCommonModel().GetXmlCondition(guid, out xmlCondition, out StrUrlmsg);
            if (string.IsNullOrEmpty(StrUrlmsg))
            {
                AftConditionXml = xmlCondition;
            }
            else
            {
                GetContidionPageUrl(Context, StrUrlmsg);
            }
        }
    }

    private void InitMainConditionXml()
    {
        //如果MainConditionXml已有值，直接返回
        if (!string.IsNullOrEmpty(MainConditionXml))
        {
            return;
        }
        //如果传过来的参数为空
        if (string.IsNullOrEmpty(HidMainCondition.Value))
        {
            return;
        }

        // HidMainCondition is expected to hold "QueryType,QueryParam"; for example "KeyFieldVal,X"
        // gives QueryType "KeyFieldVal" and QueryParam "X".
        string[] paramMainConditions = HidMainCondition.Value.Split(',');
        string QueryType = paramMainConditions[0];
        string QueryParam = paramMainConditions[1];

        //第一个参数为keyFieldVal
        if (QueryType == "KeyFieldVal")
        {
            string keyField = string.Empty;
            string keyParam = string.Empty;
            string keyValue = string.Empty;

            //如果是根据部门信息获取员工信息，必须指定部门编号字段
            if (HidSelectMode.Value == "department")
            {
                keyField = "部门编号";
            }

            //如果不是根据部门查询员工，则指定岗位编号
            else
            {
                keyField = "岗位编号";
            }

            //构造查询语句==///
            XmlConditionBuilder xmlBuilder = new XmlConditionBuilder();
            // Builds a single equality condition on the chosen field, comparing QueryParam as a
            // unique identifier.
            xmlBuilder.AppendSelCondition(1, keyField, EnumOperator.Equal, EnumFieldDataType.UniqueIdentifier, EnumConditionType.Value, QueryParam, 1, EnumLinkLogic.AND);
            MainConditionXml = xmlBuilder.GetXmlCondition();
        }
        //如果是ConditionXml
        else if (QueryType == "ConditionXml")
        {
            // For "ConditionXml" the parameter is used as condition XML as is; any other QueryType
            // leaves MainConditionXml empty.
            MainConditionXml = QueryParam;
        }
    }

    private void InitDSForGV()
    {
        string xmlForGV = string.Empty;
        string StrUrlmsg = "";
        if (string.IsNullOrEmpty(FullConditionXml))
        {
            serAcc.GetCommonModel().GetAllEmployeeInfo(out xmlForGV, out StrUrlmsg);
        }
        else
        {
            serAcc.GetCommonModel().GetDSByXmlCondition(FullConditionXml, out xmlForGV, out StrUrlmsg);
        }

        if (string.IsNullOrEmpty(StrUrlmsg))
        {
            DSForGV = DSXmlConvertor.GetDSFromXml(xmlForGV);
            // Captions come from the translated labels set in InitTranslate, and the first table
            // must contain all four of these columns.
            DSForGV.Tables[0].Columns["员工编号"].Caption = UserID;
            DSForGV.Tables[0].Columns["姓名"].Caption = UserName;
            DSForGV.Tables[0].Columns["岗位名称"].Caption = postName;
            DSForGV.Tables[0].Columns["部门名称"].Caption = DepartMentID;
        }
        else
        {
            GetContidionPageUrl(Context, StrUrlmsg);
        }
    }

    /// <summary>
    /// 绑定GV所需的DataView数据
    /// </summary>
    private void BindGVData()
    {
        EMGrid emgEmpBasic = new EMGrid();
        emgEmpBasic.ClientScript = ClientScript;
        emgEmpBasic.ID = "WFEmpGrid";
        emgEmpBasic.SourceData = DSForGV;
        emgEmpBasic.Width = 430;
        emgEmpBasic.ContentHeight = 370;
        emgEmpBasic.IsEditGrid = false;
        //编辑样式
        ControlStyle csIsApprove = new ControlStyle();
        csIsApprove.Visible = false;
        // The post ID column stays in the data but is hidden in the grid.
        emgEmpBasic.AddControlStyleSet("岗位编号", csIsApprove);

        emgEmpBasic.ClientInstanceName = "WFEmpGrid";
        emgEmpBasic.KeyFieldName = KeyFieldName;
        emgEmpBasic.IsAppendDbClick = true;
        // The registration key is a new Guid, so this block is never skipped as a duplicate of
        // another registered script.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
                       emgEmpBasic.GetEMGridJs(), true);
        emgEmpBasic.Create();
        //注册js
        emgEmpBasic.RegScrollJs();
        //增加到DIV右侧
        tdgrid.Controls.Add(emgEmpBasic.FatherDiv);
    }

    //初始化GV
    private void InitGV()
    {
        // Pre, aft and main must all be set before InitFullConditionXml combines them, and the
        // data must be loaded before binding.
        InitPreConditionXml();
        InitAftConditionXml();
        InitMainConditionXml();
        InitFullConditionXml();

        InitDSForGV();
        BindGVData();
    }
}

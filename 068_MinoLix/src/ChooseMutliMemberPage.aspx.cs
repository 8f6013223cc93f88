/*
 * Builds an employee-picking page that lists active employees in a grid and, in Multi mode, also
 * shows a second grid of employees already cited. Page_Load has to run in a fixed order: captions
 * and script variables are set first, then the session service and business objects are created,
 * then InitPage, InitCitedEmpGridView and InitSourceGrid run, and finally InitControlSize. Every
 * search is sent to the backend as a condition XML document grouped under XmlConditionGroup.
 * EMSessionCreator turns that document into a search GUID, and CiteDataBiz turns the GUID into a
 * DataSet. State that must survive postbacks is kept in hidden inputs and in Application entries
 * keyed by GUIDs and the user ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using MinoLix.Util.Xml;
using MinoLix.Util.XmlCondition;
using MinoLix.EMGeneral;
using MinoLix.EMData;
using MinoLix.Util;
using MinoLix.Language;
using DevExpress.Web.ASPxTreeList;
using Mirono.DEO.Typed;
using PririRo.EM.CitedData;

public partial class ChooseMutliMemberPage : CiteDataBase, System.Web.SessionState.IRequiresSessionState
{

    private DataSet treeSourceData = new DataSet();
    private DataSet sourceGridData = new DataSet();
    /// <summary>
    /// View and key field of the source grid; ViewName goes into every full condition, and
    /// KeyFieldName becomes the grid's key column.
    /// </summary>
    private string ViewName = "员工视图";      // 要显示的视图名
    private string KeyFieldName = "员工编号";   // 关键字段名

    /// <summary>
    /// Condition XML loaded from the GUIDs in the hidden inputs; these stay empty when no GUID was
    /// passed in.
    /// </summary>
    private string PreConditionXml = string.Empty;
    private string AftConditionXml = string.Empty;
    private string FullConditionXml = string.Empty;

    /// <summary>
    /// Function code used for every search session, for caption lookup, and for the txtFunCode
    /// hidden input.
    /// </summary>
    private int sourceGNID = 104;

    public bool isOpenPostion;
    public bool isCodedDep;
    public string strSelEmpTitle;
    /// <summary>
    /// The Chinese initializers here and below are replaced in InitUICaption, because each one is
    /// passed as an out argument, and an out argument must be assigned before the call returns.
    /// </summary>
    public string strSearchByDepNameTitle = "按部门查";
    public string strCiteTitle;
    public string strCloseTitle;
    public string strAddByDbClickTitle;
    public string strAddTitle;
    public string strAddAllTitle;
    public string strRemoveTitle;
    public string strRemoveAllTitle;
    public string strSelDataTitle;
    public string strAddDataDefeatTitle;
    public string strPopdomUnConfigTitle;
    public string strCiteEmpTitle;
    public string strdivPosTab = "按岗位查";
    public string strSearchMode = "查询模式";
    public string strSearchByID = "按员工编号查";
    public string strSearchByName = "按员工姓名查";
    public string strSearchByJob = "按员工职务查";
    public string strSearchGo = "查询";
    public string strSearchAll = "全部";
    public int HidSearchDivHeight;
    public int Width;
    public int Height;

    private string mainCondtionGUID = "";
    //控制标志
    private string chooseMode;  //选择了员工的方式: Single,Multi
    /// <summary>
    /// chooseMode, vreturnMode, citedEmpConditionGUID and citeTag are set only on the first request
    /// in InitPage, so on a postback they keep their initializers; values needed later are copied
    /// into hidden inputs.
    /// </summary>
    private int vreturnMode;
    private string vciteDataFieldList;
    /// <summary>
    /// Set by GetSourceData and used by InitCitedGridPageLoad as the fallback cited set.
    /// </summary>
    private DataSet result = new DataSet();         // 查询结果集
    /// <summary>
    /// Filled through the out parameter of GetGridData and passed to the source grid in BindGVData.
    /// </summary>
    private int PageCount = 0;
    CiteEmployee_Ser citeEmployeeWrap;
    private string citedEmpConditionGUID = "";
    CitedDataStoreOperator citedEmpStoreOp;

    private string popedomlevel;
    private string citeTag = "";

    CiteDataBiz cdb;
    CiteData_Ser citeDataServ;

    protected HtmlInputHidden HidisOpenPostion;
    protected HtmlInputHidden HidisCodedDep;
    protected HtmlInputHidden UserListHeight;
    protected HtmlInputHidden HidReturnMode;
    protected HtmlInputHidden HidCiteDataFieldList;
    protected HtmlInputHidden HidGuidPreCondition;
    protected HtmlInputHidden HidGuidAftCondition;
    protected HtmlInputHidden HidChooseMode;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden HidCiteTag;
    protected HtmlInputHidden txtFunCode;
    protected HtmlInputHidden txtMainConditionGUID;
    protected HtmlInputHidden CitedEmpDataStoreKey;
    protected HtmlInputHidden txtCurrentSearchGUID;
    protected HtmlGenericControl divSearchTree;
    protected HtmlTableCell tdAddLabTitle;
    protected HtmlTableRow AddMultiSel;
    protected WebPage_UserControls_WebEMGrid WebEMGrid1;
    protected HtmlTable tabGridOpPanel;
    protected HtmlGenericControl divMainDataContent;
    protected HtmlGenericControl gridControl;
    protected HtmlGenericControl divMultiCitedDataPanel;
    protected HtmlTable tabPanel;
    protected HtmlGenericControl divFatherPanel;
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    /// <summary>
    /// base.Page_Load runs first because PageWidth, PageHeight, XmlParam, UserID and GUID are read
    /// right after it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // bool.Parse throws unless the parameter is "true" or "false" in any letter case, and
        // these lines are outside the try, so a bad value stops the page.
        isCodedDep = bool.Parse(XmlParam.GetParamValue("isCodedDep"));
        isOpenPostion = bool.Parse(XmlParam.GetParamValue("isOpenPostion"));
        HidisOpenPostion.Value = isOpenPostion.ToString().ToLower();
        HidisCodedDep.Value = isCodedDep.ToString().ToLower();
        Width = PageWidth;
        Height = PageHeight;

        citeDataServ = new CiteData_Ser();
        InitUICaption();
        InitalJsVar();
        // cdb has to exist before InitPage and InitSourceGrid, because GetFindCondition and
        // GetSourceData call it; jsdap has to exist before the catch below uses it.
        cdb = new CiteDataBiz();
        jsdap = getjsdap();
        this.Page.Title = strCiteEmpTitle;
        try
        {
            citeEmployeeWrap = new CiteEmployee_Ser();
            // InitPage creates citedEmpStoreOp and, on the first request, the store key and
            // citedEmpConditionGUID, and the two calls after it depend on these.
            InitPage();
            //加载引用数据表
            InitCitedEmpGridView();
            InitSourceGrid();
        }
        catch (Exception ex)
        {
            jsdap.Alert(PageWarningHint);
            Logger.Debug(ex);
        }
        // Runs after InitSourceGrid, so for English this height replaces the one that BindGVData
        // computed.
        if (Language.Equals("English"))
        {
            divMainDataContent.Style["height"] = "390px";
        }

        // Runs last, so its width for tabGridOpPanel replaces the one set in the Single branch of
        // BindGVData.
        InitControlSize();
    }

    /// <summary>
    /// Fills each public caption field from the numbered language entries; the page markup reads
    /// these public fields.
    /// </summary>
    public void InitUICaption()
    {
        var entStr = UILanguageEntity;
        GetEMLanguage(140001, out strSelEmpTitle, out strSelEmpTitle); 
        GetEMLanguage(140002, out strSearchByDepNameTitle, out strSearchByDepNameTitle); 
        GetEMLanguage(407, out strCiteTitle, out strCiteTitle); ;
        GetEMLanguage(124, out strCloseTitle, out strCloseTitle); 
        GetEMLanguage(140003, out strAddByDbClickTitle, out strAddByDbClickTitle);
        GetEMLanguage(437, out strAddTitle, out strAddTitle);
        GetEMLanguage(643, out strAddAllTitle, out strAddAllTitle); 
        GetEMLanguage(140004, out strRemoveTitle, out strRemoveTitle); 
        GetEMLanguage(645, out strRemoveAllTitle, out strRemoveAllTitle); 
        GetEMLanguage(439, out strSelDataTitle, out strSelDataTitle);
        GetEMLanguage(140005, out strAddDataDefeatTitle, out strAddDataDefeatTitle); 
        GetEMLanguage(140006, out strPopdomUnConfigTitle, out strPopdomUnConfigTitle);
        GetEMLanguage(1070, out strCiteEmpTitle, out strCiteEmpTitle);
        GetEMLanguage(1010019, out strdivPosTab, out strdivPosTab);
        GetEMLanguage(476, out strSearchMode, out strSearchMode);
        GetEMLanguage(1010012, out strSearchByID, out strSearchByID);
        GetEMLanguage(1010013, out strSearchByName, out strSearchByName);
        GetEMLanguage(1010020, out strSearchByJob, out strSearchByJob);
        GetEMLanguage(272, out strSearchGo, out strSearchGo);
        GetEMLanguage(274, out strSearchAll, out strSearchAll);
    }

    /// <summary>
    /// Each entry gives a numeric key with its default text, and the operator turns the set into
    /// client script variables for the current UI language.
    /// </summary>
    public void InitalJsVar()
    {
        LanguageBase myEMLanguage = new LanguageBase();
        myEMLanguage.Add(140007, "您引用的数据过多需要等待，您需要加入数据么?");
        myEMLanguage.Add(139005, "请选择要引用的数据!");
        myEMLanguage.Add(108001, "请选择要移除的数据! ");
        myEMLanguage.Add(140008, "请选择要引用的员工! ");
        myEMLanguage.Add(140026, "当前没有可查询的岗位！");
        myEMLanguage.Add(432, "部门名称");
        myEMLanguage.Add(440, "岗位名称");
        myEMLanguage.Add(1010013, "按员工编号");
        RegisterLanguageVariableOperator myjsHint =  new RegisterLanguageVariableOperator(myEMLanguage, UILanguageEntity, EMSessionBaseInfo.Language);
        // A fresh GUID as the script key means this block never collides with another block
        // registered under typeof(string).
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), myjsHint.GetJsVarList());
    }

    /// <summary>
    /// Order matters: the pre and after conditions have to be loaded before InitFullConditionXml
    /// merges them, and the data has to be fetched before it is bound.
    /// </summary>
    private void InitSourceGrid()
    {
        InitPreConditionXml();
        InitAftConditionXml();
        InitFullConditionXml();
        InitSourceGridData();
        BindGVData();
    }

    /// <summary>
    /// Configures WebEMGrid1 and sizes the panels from PageWidth and PageHeight; any mode other
    /// than "Single", including a missing one, takes the else branch.
    /// </summary>
    private void BindGVData()
    {
        ModifyDsCaption(104, Language, sourceGridData, Application);
        WebEMGrid1.ClientScript = this.ClientScript;
        WebEMGrid1.KeyFieldName = KeyFieldName;
        WebEMGrid1.EMGridDataSet = sourceGridData;
        WebEMGrid1.PageCount = PageCount;
        WebEMGrid1.EMGridID = "gvEmployeeGrid";
        WebEMGrid1.ClientInstanceName = "gvEmployeeGrid";
        // In Single mode, with 1000 x 600, the grid is 950 x 452, the content panel is 485 high,
        // HidSearchDivHeight is 502, and the multi-select row and the cited panel are hidden.
        if (XmlParam.GetParamValue("mode") == "Single")
        {
            WebEMGrid1.GridWidth = PageWidth - 50;
            WebEMGrid1.GridHeight = PageHeight - 148;
            int tPanelHeight = PageHeight - 115;
            divMainDataContent.Style["height"] = tPanelHeight.ToString() + "px";

            HidSearchDivHeight = PageHeight - 98;
            int tGridHeight = PageHeight - 92;
            gridControl.Style["height"] = tGridHeight.ToString() + "px";

            int tabWidth = PageWidth - 45;

            int tAddWidth = PageWidth - 600;
            int tabPanelWidth = PageWidth;
            int tFatherPanelWidth = PageWidth;
            AddMultiSel.Style["display"] = "none";
            divMultiCitedDataPanel.Style["display"] = "none";
            divMainDataContent.Style["width"] = tabWidth.ToString() + "px";
            AddMultiSel.Style["width"] = tAddWidth.ToString() + "px";
            tabGridOpPanel.Style["width"] = tAddWidth.ToString() + "px";
            tabPanel.Style["width"] = tabPanelWidth.ToString() + "px";
            divFatherPanel.Style["width"] = tFatherPanelWidth.ToString() + "px";
            divFatherPanel.Style["overflow-x"] = "hidden";
            int tSearchTreeHeight = PageHeight - 85;
            divSearchTree.Style["height"] = tSearchTreeHeight.ToString() + "px";
        }
        else
        {
            // With 1000 x 600 the grid is 759 x 432, the add row is 760 wide, the content panel is
            // 777 x 485, and the grid container is 488 high.
            WebEMGrid1.GridWidth = PageWidth - 241;
            WebEMGrid1.GridHeight = PageHeight - 168;
            HidSearchDivHeight = PageHeight - 98;
            int tAddWidth = PageWidth - 240;

            AddMultiSel.Style["width"] = tAddWidth.ToString() + "px";
            int tPanelHeight = PageHeight - 115;
            divMainDataContent.Style["height"] = tPanelHeight.ToString() + "px";

            int tabWidth = PageWidth - 223;
            divMainDataContent.Style["width"] = tabWidth.ToString() + "px";
            int tGridHeight = PageHeight - 112;
            gridControl.Style["height"] = tGridHeight.ToString() + "px";
            int tSearchTreeHeight = PageHeight - 85;
            divSearchTree.Style["height"] = tSearchTreeHeight.ToString() + "px";
        }
        // Height was copied from PageHeight in Page_Load, so 600 gives 540px; UserListHeight is
        // 502 - 20 = 482 in both modes.
        tabPanel.Style["height"] = (Height - 60).ToString() + "px";
        UserListHeight.Value = (HidSearchDivHeight - 20).ToString();

        int tdivMultiCitedDataPanelHeight = PageHeight-115;
        divMultiCitedDataPanel.Style["height"] = tdivMultiCitedDataPanelHeight.ToString() + "px";
       
    }

    /// <summary>
    /// 查询初始化DataSet的数据信息
    /// </summary>
    private void InitSourceGridData()
    {
        string tempGuid = "";
        // Data is fetched only on the first request. On a postback sourceGridData stays the empty
        // DataSet, and the hidden field and the Application entries keep their earlier values.
        if (!IsPostBack)
        {
            try
            {
                // With no pre or after condition, only active employees are fetched. Otherwise the
                // full condition is stripped of its root, saved under a new GUID, read back by
                // that GUID, and wrapped again by GetSearchGUID into a new search.
                if (string.IsNullOrEmpty(PreConditionXml) && string.IsNullOrEmpty(AftConditionXml))
                {
                    // 获取数据
                    sourceGridData = GetAllUserDataDS(sourceGNID, UserID, GUID, out tempGuid);
                }
                else
                {
                    tempGuid = GetSearchGUID(GUID, UserID, sourceGNID,
                        GetFindCondition(GetNewGUID(this.GetConditionWidthOutRoot(FullConditionXml))), true);
                    sourceGridData = GetPreassignMultiCitedData(tempGuid);
                }
            }
            catch (Exception exp)
            {
                Warning(exp.Message);
            }
            // tempGuid stays "" when the fetch throws, so the hidden input and both Application
            // entries then get an empty search GUID.
            txtCurrentSearchGUID.Value = tempGuid;
            Application[UserID + EMModuleInfo.FunCode + "CurrentSearchGUID"] = tempGuid;

            InitSearchContorlVal(tempGuid);
        }
    }

    /// <summary>
    /// Final width for tabGridOpPanel; with PageWidth 1000 it is 665px.
    /// </summary>
    private void InitControlSize()
    {
        int tabWidth = PageWidth - 335;
        tabGridOpPanel.Style["width"] = tabWidth.ToString() + "px";
    }

    //初始化引用数据Grid
    private void InitCitedEmpGridView()
    {
        if (XmlParam.GetParamValue("mode") == "Multi")
        {
            if (!IsPostBack)
            {
                DataSet citedDataSet = this.GetSourceData(sourceGNID, UserID, GUID);
                InitCitedDataToTempStore(citedDataSet);
                BindCitedEmpGridView(citedDataSet);
            }
        }
    }

    /// <summary>
    /// ApplicationKey is set before each store call because citedEmpStoreOp is created anew on
    /// every request, while the key comes from a hidden input that survives postbacks.
    /// </summary>
    private void InitCitedDataToTempStore(DataSet ds)
    {
        citedEmpStoreOp.ApplicationKey = CitedEmpDataStoreKey.Value;
        citedEmpStoreOp.InitCitedDataGrid(ds);
    }

    /// <summary>
    /// A failure to save is shown as a warning and is not rethrown.
    /// </summary>
    private void SaveTempStoreDSModify(DataSet sourceDS)
    {
        try
        {
            citedEmpStoreOp.ApplicationKey = CitedEmpDataStoreKey.Value;
            citedEmpStoreOp.Save(sourceDS);
        }
        catch (Exception exp)
        {
            Warning(exp.Message);
        }
    }

    /// <summary>
    /// 回传下述需要的已经被引用的员工对象
    /// </summary>
    /// <returns></returns>
    private DataSet GetCitedEmp()
    {
        // The empty DataSet is what callers get when the store read throws.
        DataSet ds = new DataSet();
        try
        {
            citedEmpStoreOp.ApplicationKey = CitedEmpDataStoreKey.Value;
            ds = citedEmpStoreOp.GetCitedData();
        }
        catch
        {
            Warning(strAddDataDefeatTitle);
        }

        return ds;
    }

    /// <summary>
    /// 初始Cited数据
    /// </summary>
    private void InitCitedGridPageLoad()
    {
        DataSet preDs = new DataSet();

        if (!string.IsNullOrEmpty(citedEmpConditionGUID))
        {
            string tSearchLocateGUID = GetSearchGUID(
                GUID, UserID, sourceGNID,
                GetConditionWidthOutRoot(GetFindCondition(citedEmpConditionGUID)), true);
            preDs= GetPreassignMultiCitedData(tSearchLocateGUID);           
        }
        else
        {
            preDs = result;
        }

        SaveTempStoreDSModify(preDs);
    }

    /// <summary>
    /// Grid加载一组数据
    /// </summary>
    /// <param name="ds"></param>
    private void BindCitedEmpGridView(DataSet ds)
    {
        // Clearing first keeps a single cited grid in the container; the grid is built with width
        // 191 and a height of PageHeight - 178.
        gridControl.Controls.Clear();
        ModifyDsCaption(104, Language, ds, Application);
        gridControl.Controls.Add(new EmpCitedDataGridOp().GetCitedGrid(ClientScript, ds, 191, PageHeight - 178));
    }

    /// <summary>
    /// Runs a new search for the given function code and keeps the rows in result. In Multi mode
    /// with a real cited condition GUID, the saved XML is stripped of its root and wrapped again in
    /// XmlConditionGroup.
    /// </summary>
    private DataSet GetSourceData(int funcode, string userid, string searchGUID)
    {
        EMSessionCreator mySessionCreator = GetEMSessionCreatorIns();
        mySessionCreator.OldGUID = searchGUID;
        mySessionCreator.UserID = userid;
        mySessionCreator.FunCode = funcode;
        if (XmlParam.GetParamValue("mode") == "Multi" &&
            !string.IsNullOrEmpty(citedEmpConditionGUID) &&
            citedEmpConditionGUID != "\0")
        {
            StringBuilder tSbExcludeXml = new StringBuilder();
            tSbExcludeXml.Append("<XmlConditionGroup>");
            tSbExcludeXml.Append(GetConditionWidthOutRoot(cdb.GetSessionXml(citedEmpConditionGUID)));
            tSbExcludeXml.Append("</XmlConditionGroup>");
            mySessionCreator.FindCondition = tSbExcludeXml.ToString();
        }
        else
        {
            XmlConditionBuilder tNoCon = new XmlConditionBuilder();

            // Without a saved condition, a single condition built with the literal "1" on both
            // sides is used as the find condition.
            tNoCon.AppendSelCondition(0, "1", EnumOperator.Like, EnumFieldDataType.Int, EnumConditionType.Field, "1", 0, EnumLinkLogic.AND);

            mySessionCreator.FindCondition = GetConditionWidthOutRoot(tNoCon.GetXmlCondition());
        }
        string tempGuid = mySessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        // Unlike GetGridData below, this overload passes -100; PageCount still receives the page
        // count.
        result = cdb.GetGridData(tempGuid, -100, out PageCount);
        return result;
    }

    /// <summary>
    /// Creates its own CiteDataBiz per call and writes the page count into the PageCount field as a
    /// side effect.
    /// </summary>
    public DataSet GetGridData(string guid)
    {
        CiteDataBiz myDb = new CiteDataBiz();
        return myDb.GetGridData(guid,out PageCount);
    }

    /// <summary>
    /// Condition caches built here use Application as their container, so anything cached is held
    /// in application-wide state rather than per session.
    /// </summary>
    private EMSessionCreator GetEMSessionCreatorIns()
    {
        EMDataCache.EMClientDataCache ClientConditionCache = new EMDataCache.EMClientDataCache();
        ClientConditionCache.DataCacheContainer = Application;
        return new EMSessionCreator()
            {
                ClientCache = ClientConditionCache
            };
    }

    //根据视图获取数据
    private DataSet GetAllUserDataDS(int funcode, string userid, string searchGUID, out string temp)
    {
        DataSet ds = null;
        EMSessionCreator myEMSessionCreator = GetEMSessionCreatorIns();
        myEMSessionCreator.OldGUID = searchGUID;
        myEMSessionCreator.UserID = userid;
        myEMSessionCreator.FunCode = funcode;
        XmlConditionBuilder myCondition = new XmlConditionBuilder();

        myCondition.AppendSelCondition(0, "在职标志", EnumOperator.Equal, EnumFieldDataType.Boolean,
                 EnumConditionType.Field, "true", 0, EnumLinkLogic.AND);

        myEMSessionCreator.FindCondition = GetConditionWidthOutRoot(myCondition.GetXmlCondition());
        string tempGuid = myEMSessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        temp = tempGuid;
        ds = GetGridData(tempGuid);
        return ds;
    }
  

    /// <summary>
    ///此方法会被操作Grid的事件所调用.会自动计算查询结果集条件.
    /// </summary>
    /// <param name="SponsorGUID"></param>
    /// <param name="userid"></param>
    /// <param name="sourceFuncCode"></param>
    /// <returns></returns>
    private string GetSearchGUID(string SponsorGUID, string userid, int sourceFuncCode,string strXmlCondition,bool setfindcondion)
    {
        EMSessionCreator myEMSessionCreator = GetEMSessionCreatorIns();
        myEMSessionCreator.OldGUID = SponsorGUID;
        myEMSessionCreator.UserID = userid;
        myEMSessionCreator.FunCode = sourceFuncCode;
        StringBuilder myCond;
        if (setfindcondion)
        {
            myCond = new StringBuilder();
            myCond.Append("<XmlConditionGroup>");
            myCond.Append(strXmlCondition);
            myCond.Append("</XmlConditionGroup>");
            myEMSessionCreator.FindCondition = myCond.ToString();
        }
        string tempGuid = myEMSessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);

        return tempGuid;
    }

    /// <summary>
    /// 获取当前已引用的预备数据集合，包含所有数据字段
    /// </summary>
    /// <returns></returns>
    public DataSet GetPreassignMultiCitedData(string CitedDataSearchGUID)
    {
        DataSet ds = new DataSet();
        ds = GetGridData(CitedDataSearchGUID);
        return ds;
    }


    /// <summary>
    /// 页面加载执行
    /// </summary>
    private void InitPage()
    {
        citedEmpStoreOp = new CitedDataStoreOperator();


        vciteDataFieldList = XmlParam.GetParamValue("CiteDataFieldList");

        // Everything below runs only on the first request; postbacks read these values back from
        // the hidden inputs.
        if (!IsPostBack)  //首次加载
        {
            mainCondtionGUID = Guid.NewGuid().ToString();
            txtMainConditionGUID.Value = mainCondtionGUID;
            EMCacheManage MyEMCacheManage = new EMCacheManage();
            EntitySet<PopedomOperate> popedomOperate = MyEMCacheManage.LoadPopedomOperate(UserID);
            // Without permission data, the page warns and returns before the store key and the
            // hidden inputs are filled.
            if (popedomOperate == null)
            {
                Warning(strPopdomUnConfigTitle);
                return;
            }
            popedomlevel = popedomOperate.FindFirst("FunctionID", sourceGNID).Manage;
            CitedEmpDataStoreKey.Value = Guid.NewGuid().ToString();
            chooseMode = XmlParam.GetParamValue("mode");
            HidGuidPreCondition.Value = XmlParam.GetParamValue("guidPreCondition");
            HidGuidAftCondition.Value = XmlParam.GetParamValue("guidAftCondition");
            HidChooseMode.Value = XmlParam.GetParamValue("mode");
            citedEmpConditionGUID = XmlParam.GetParamValue("CitedEmpConditionGUID");
            // int.Parse throws when ReturnMode is not an integer string, and the catch in
            // Page_Load then shows PageWarningHint.
            vreturnMode = int.Parse(XmlParam.GetParamValue("ReturnMode"));
            citeTag = XmlParam.GetParamValue("CiteTag");
            HidCiteTag.Value = citeTag;
            // InitSearchContorlVal later overwrites txtGUID with the current search GUID when the
            // source data is loaded.
            txtGUID.Value = GUID;
            txtFunCode.Value = sourceGNID.ToString();
            HidReturnMode.Value = vreturnMode.ToString();
            HidCiteDataFieldList.Value = vciteDataFieldList;
        }
    }

    private string GetFindCondition(string guid)
    {
        return cdb.GetSessionXml(guid);
    }

    /// <summary>
    /// Saves the condition XML under a fresh GUID through DBInsert and returns that key, so
    /// GetFindCondition can read the XML back from it.
    /// </summary>
    private string GetNewGUID(string sessionXml)
    {
        string result = "";
        string rKey = Guid.NewGuid().ToString();
        DBInsert db = new DBInsert();
        db.SaveSearchConditionXml(rKey, sessionXml);
        result = rKey;

        return result;
    }

    /// <summary>
    /// Reads the hidden input filled from guidPreCondition; because hidden inputs post back, this
    /// also works on postbacks.
    /// </summary>
    private void InitPreConditionXml()
    {

        string tempGuid = HidGuidPreCondition.Value;

        if (string.IsNullOrEmpty(tempGuid)) return;

        if (!string.IsNullOrEmpty(tempGuid))
        {
            PreConditionXml = GetFindCondition(tempGuid);
        }
    }

    private void InitAftConditionXml()
    {

        string tempGuid = HidGuidAftCondition.Value;

        if (string.IsNullOrEmpty(tempGuid)) return;

        if (!string.IsNullOrEmpty(tempGuid))
        {
            AftConditionXml = GetFindCondition(tempGuid);
        }
    }

    /// <summary>
    /// Merges the conditions in this order: pre, after, any condition stored in Application under
    /// the main-condition GUID, and finally the active-employee flag. The builder is created with
    /// the view name and the requested field list.
    /// </summary>
    private void InitFullConditionXml()
    {
        XmlConditionBuilder builder = new XmlConditionBuilder(ViewName, vciteDataFieldList);
        if (!String.IsNullOrEmpty(PreConditionXml))
        {
            builder.AppendSelCondition(PreConditionXml);
        }

        if (!String.IsNullOrEmpty(AftConditionXml))
        {
            builder.AppendSelCondition(AftConditionXml);
        }

        // A missing Application entry is treated like an empty string, so the call that appends it
        // is skipped.
        if (!String.IsNullOrEmpty(Application[txtMainConditionGUID.Value] == null ? "" : Application[txtMainConditionGUID.Value].ToString()))
        {
            builder.AppendSelCondition(Application[txtMainConditionGUID.Value].ToString());
        }

        builder.AppendSelCondition(0, "在职标志", EnumOperator.Equal, EnumFieldDataType.Boolean,
                 EnumConditionType.Field, "true", 0, EnumLinkLogic.AND);

        if (builder.GetSelConditionCount() > 0)
        {
            FullConditionXml = builder.GetXmlCondition();
        }
    }

    /// <summary>
    /// Writes the search GUID to txtGUID and to the Application key made of UserID plus
    /// "104CurrentSearchGUID"; the Application key set just before this call in InitSourceGridData
    /// uses the module FunCode instead.
    /// </summary>
    private void InitSearchContorlVal(string currentSearchGUID)
    {
        txtFunCode.Value = sourceGNID.ToString();
        txtGUID.Value = currentSearchGUID;
        Application[UserID + "104CurrentSearchGUID"] = currentSearchGUID;
    }

    /// <summary>
    /// Returns the inner XML of the XmlConditionGroup element, so callers that wrap the result
    /// again in XmlConditionGroup end up with a single root.
    /// </summary>
    private string GetConditionWidthOutRoot(string CondtionGroup)
    {
        string result = "";
        //读取条件根节点下的元素
        result = XmlOperator.GetInnerXml(XmlOperator.Load(CondtionGroup), "XmlConditionGroup");
        return result;
    }
}

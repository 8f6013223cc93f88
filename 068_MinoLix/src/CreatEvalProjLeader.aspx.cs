/*
 * Builds the page for adding or editing one evaluation-project detail entry, together with its
 * grid of expert relations. Page_Load copies the user, request parameters and relation key names
 * into hidden fields, then loads the expert-relation DataSet stored in application state under the
 * key given by evalExpertRelatRelaxName. In "Add" mode the grid gets an empty copy of that schema.
 * Otherwise the row at editRowIndex is read from the paper-relation DataSet stored under
 * evalPaperRelaxName, its values fill the form, and only the expert-relation rows for that paper
 * ID are copied into the grid. CreatExpertRelatGrid then sets the column captions from a
 * per-language definition and adds the grid and its script to the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Page whose data between steps is read from application-wide DataSets keyed by names passed in
/// the request parameters; the controls below are filled from them on each load.
/// </summary>
public class WebPage_EvaluationPaper_CreatEvalProjLeader : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{

    #region 页面参数
    
	#endregion

    protected HtmlInputHidden hidGuid;
    protected HtmlInputHidden hidUserID;
    protected HtmlInputHidden hidExpertRelatRelaxName;
    protected HtmlInputHidden hidPaperRelaxName;
    protected HtmlInputHidden hidOpenType;
    /// <summary>
    /// Filled only in edit mode, with the paper ID of the row being edited; it stays empty when
    /// adding.
    /// </summary>
    protected HtmlInputHidden hidPrvEvalPaperID;
    protected HtmlInputHidden hidParentEditRowIndex;
    /// <summary>
    /// Filled only in edit mode, with the external evaluator ID loaded from the row, in addition to
    /// the visible txtExpertEvalor box.
    /// </summary>
    protected HtmlInputHidden hidPevExpertVal;
    protected HtmlInputHidden hidZhaoBiaoIDVal;
    protected HtmlInputText EvalPaperID;
    protected HtmlInputText EvalPaperName;
    protected HtmlInputText txtEvalRuleID;
    protected HtmlInputText txtCompanyEvalor;
    protected HtmlInputText txtCompanyEvalorName;
    protected HtmlInputCheckBox chkInportExpert;
    protected HtmlInputText txtEvalExpertSource;
    protected HtmlInputText txtExpertEvalor;
    protected HtmlInputText txtExpertEvalorName;
    protected HtmlGenericControl showExpertRelatGrid;
    protected HtmlForm form1;

    //明细数据服务对象
    private MinoLix.DetailDataVindication.EMDetailGridOperator DetailVindicator;

    //添加评测项目明细
    public string strAddEvalProjDetail = "增加评测项目明细";
    //评测卷编号
    public string strEvalPaperID = "评测卷编号";
    //评测卷名称
    public string strEvalPaperName = "评测卷名称";
    //评测标准编号
    public string strEvalRuleId = "评测标准编号";
    //内部评测人编号
    public string strCompanyEvalOrID = "内部评测人编号";
    //内部评测人名称
    public string strCompanyEvalOrName = "内部评测人名称";
    //是否有外部评测人
    public string strIsHasExpert = "是否有外部评测人";
    //评测专家来源
    public string strExpertSource = "评测专家来源";
    //外部评测人编号
    public string strExpertID = "外部评测人编号";
    //外部评测人名称
    public string strExpertName = "外部评测人名称";
    //修改
    public string strModify = "修改";
    //修改Title
    public string strModifyTitle = "修改";
    //上一步
    public string strPreStep = "上一步";
    //上一步Title
    public string strPreStepTitle = "上一步";
    //下一步
    public string strNextStep = "下一步";
    //下一步Title
    public string strNextStepTitle = "下一步";
    //完成
    public string StrComplate = "完成";
    //完成Title
    public string StrComplateTitle = "完成";

    /// <summary>
    /// Typed access to the request's profile; the cast expects the profile object to be a
    /// DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e); 
        // Language strings and client-side message variables, like the hidden fields and the
        // grid, are set on every request: a postback's page starts again from their defaults.
        this.InitLanguage();
        string userId = this.UserID;
        hidUserID.Value = userId;//设置页面隐藏变量（userID）的值 
        hidGuid.Value = this.GUID;
        // openType decides between add and edit mode, and the two relax names are the
        // application-state keys of the shared DataSets that this page reads.
        string openType = this.XmlParam.GetParamValue("openType");
        string paperRelaxName = this.XmlParam.GetParamValue("evalPaperRelaxName");
        string expertRelatRelaxName = this.XmlParam.GetParamValue("evalExpertRelatRelaxName");
        hidOpenType.Value = openType;
        hidPaperRelaxName.Value = paperRelaxName;
        hidExpertRelatRelaxName.Value = expertRelatRelaxName;

        this.hidZhaoBiaoIDVal.Value = this.XmlParam.GetParamValue("ZhaoBiaoID");
        //专家映射关系保存
        DataSet showExpertRelatDS = new DataSet();
        //加载数据服务对象
        DetailVindicator = new MinoLix.DetailDataVindication.EMDetailGridOperator();

        // These store settings are static and shared by every request, so they are reassigned
        // here, to application-state storage, right before the operator copies them.
        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;

        DetailVindicator.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
        DetailVindicator.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
        // The key selects which stored DataSet LoadHistoryDetailGridData returns; here it is the
        // expert-relation set.
        DetailVindicator.ApplicationKey = expertRelatRelaxName;
        DataSet expertRelatDs = DetailVindicator.LoadHistoryDetailGridData();
        //判断是什么样的打开类型  如果是新增的话 创建专家映射关系的GRID 否则为修改
        if (openType == "Add")
        {
            // Clone copies only the schema, so a new entry starts with an empty grid that still
            // has every column.
            showExpertRelatDS = expertRelatDs.Clone();
            showExpertRelatDS.Tables[0].Rows.Clear();
        }
        else
        {

            //参数传进来的是在明细表中的索引
            string eidtRowIndex = this.XmlParam.GetParamValue("editRowIndex");
            // The row index is also kept in the page, so the client side still has it after this
            // request.
            hidParentEditRowIndex.Value = eidtRowIndex;
            //通过索引在对应的评测项目明细关系表中取数据,通过读关系表保存到需要设定给值的地方
            string evalPaperDetailPaperID = "";
            try
            {
                // int.Parse throws on a missing or non-numeric index, and an index past the last
                // row throws in the lookup; both cases land in the catch below, which leaves the
                // grid empty.
                DataRow CurrentEditEvalProjDetailDR = this.getCurrentEditEvalProjDetailDR(paperRelaxName, int.Parse(eidtRowIndex));
                evalPaperDetailPaperID = this.getTestPaperIDFromRelax(CurrentEditEvalProjDetailDR);

                //将该卷的ID设置给隐藏控件
                hidPrvEvalPaperID.Value = evalPaperDetailPaperID;

                //从当前明细行中取出试卷的Name
                string evalPaperName = CurrentEditEvalProjDetailDR["评测卷名称"].ToString();
                EvalPaperID.Value = evalPaperDetailPaperID;
                EvalPaperName.Value = evalPaperName;
                //通过取得的数据进行填写
                string ruleID = (CurrentEditEvalProjDetailDR["评测标准编号"]) == System.DBNull.Value ? "" : CurrentEditEvalProjDetailDR["评测标准编号"].ToString();
                txtEvalRuleID.Value = ruleID;

                string evalExportSource = (CurrentEditEvalProjDetailDR["外部评测人来源"]) == System.DBNull.Value ? "" : CurrentEditEvalProjDetailDR["外部评测人来源"].ToString();
                // The import-expert box is checked exactly when the row has a non-empty external
                // source; a DBNull source counts as empty.
                if (evalExportSource == "")
                {
                    chkInportExpert.Checked = false;
                }
                else
                {
                    chkInportExpert.Checked = true;
                }
                this.txtEvalExpertSource.Value = evalExportSource;

                string companyEvalrorId = CurrentEditEvalProjDetailDR["内部评测人编号"] == System.DBNull.Value ? "" : CurrentEditEvalProjDetailDR["内部评测人编号"].ToString();
                string companyEvalrorName = CurrentEditEvalProjDetailDR["内部评测人名称"] == System.DBNull.Value ? "" : CurrentEditEvalProjDetailDR["内部评测人名称"].ToString();
                this.txtCompanyEvalor.Value = companyEvalrorId;
                this.txtCompanyEvalorName.Value = companyEvalrorName;

                string expertId = CurrentEditEvalProjDetailDR["外部评测人编号"] == System.DBNull.Value ? "" : CurrentEditEvalProjDetailDR["外部评测人编号"].ToString();
                string expertName = CurrentEditEvalProjDetailDR["外部评测人名称"] == System.DBNull.Value ? "" : CurrentEditEvalProjDetailDR["外部评测人名称"].ToString();
                this.txtExpertEvalor.Value = expertId;
                this.hidPevExpertVal.Value = expertId;
                this.txtExpertEvalorName.Value = expertName;

                //设定关系表之前设定视图的结构,之后设定满足条件的试卷的数据
                showExpertRelatDS = expertRelatDs.Clone();
                showExpertRelatDS.Tables[0].Rows.Clear();
                // For paper ID 12 the filter is 评测试卷编号=12, which keeps only the relation rows of
                // the edited paper.
                DataRow[] rows = expertRelatDs.Tables[0].Select("评测试卷编号=" + evalPaperDetailPaperID);
                foreach (DataRow dr in rows)
                {
                    // A DataRow that belongs to one table cannot be added to another, so each
                    // match is copied by value into a new row of the display table.
                    DataRow copyDR = showExpertRelatDS.Tables[0].NewRow();
                    copyDR.ItemArray = dr.ItemArray;
                    showExpertRelatDS.Tables[0].Rows.Add(copyDR);
                }
            }
            catch (Exception)
            {
                //这是一个新的评测试卷,他没有专家映射表可显示
                showExpertRelatDS = expertRelatDs.Clone();
                showExpertRelatDS.Tables[0].Rows.Clear();
                showExpertRelatDS.Tables[0].AcceptChanges();
            }
        }
        //加载专家映射关系映射表
        this.CreatExpertRelatGrid(showExpertRelatDS);
    }

    private void InitLanguage()
    {
        // Each call fills a text and a title through two ref parameters. For the field labels the
        // same variable is passed twice, so both results land in one field; the button labels get
        // separate title fields.
        GetEMLanguageRef(3002001, ref strAddEvalProjDetail, ref strAddEvalProjDetail);
        GetEMLanguageRef(3002002, ref strEvalPaperID, ref strEvalPaperID);
        GetEMLanguageRef(200011, ref strEvalPaperName, ref strEvalPaperName);
        GetEMLanguageRef(3002003, ref strEvalRuleId, ref strEvalRuleId);
        GetEMLanguageRef(3002004, ref strCompanyEvalOrID, ref strCompanyEvalOrID);
        GetEMLanguageRef(3002005, ref strCompanyEvalOrName, ref strCompanyEvalOrName);
        GetEMLanguageRef(3002006, ref strIsHasExpert, ref strIsHasExpert);
        GetEMLanguageRef(3002007, ref strExpertSource, ref strExpertSource);
        GetEMLanguageRef(3002008, ref strExpertID, ref strExpertID);
        GetEMLanguageRef(3002009, ref strExpertName, ref strExpertName);
        GetEMLanguageRef(104, ref strModify, ref strModifyTitle);
        GetEMLanguageRef(386, ref strPreStep, ref strPreStepTitle);
        GetEMLanguageRef(387, ref strNextStep, ref strNextStepTitle);
        GetEMLanguageRef(532, ref StrComplate, ref StrComplateTitle);

        // These messages are not kept in fields; they are handed to
        // RegisterLanguageVariableOperator, which uses the page's UI language settings to build
        // the script variable list registered below.
        MinoLix.Language.LanguageBase addLanauageItem = new MinoLix.Language.LanguageBase();
        addLanauageItem.Add(3002011, "请选择外部评测人来源！");
        addLanauageItem.Add(3002012, "评测试卷不能为空！");
        addLanauageItem.Add(3002013, "外部评测人不能为空！");
        addLanauageItem.Add(261, "请选择要修改数据行！");
        addLanauageItem.Add(103, "系统出现错误，请联系系统管理员！");
        addLanauageItem.Add(3002014, "引用评测卷");
        addLanauageItem.Add(3002015, "引用评测标准");
        addLanauageItem.Add(3002016, "引用外部评测人来源");
        addLanauageItem.Add(3002017, "引用内部评测人");
        addLanauageItem.Add(3002018, "引用外部评测人");
        addLanauageItem.Add(3002019, "专家映射关系对映页面");
        RegisterLanguageVariableOperator regLangVar = new RegisterLanguageVariableOperator(addLanauageItem, this.UILanguageEntity, this.Language);
        // A fresh GUID as the script key keeps this block from colliding with any other registered
        // block, including the grid's script.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), regLangVar.GetJsVarList());
    }
    /// <summary>
    /// 从评测项目明细行中取得评测卷编号
    /// </summary>
    /// <param name="CurrentEditEvalProjDetailDR"></param>
    /// <returns></returns>
    private string getTestPaperIDFromRelax(DataRow CurrentEditEvalProjDetailDR)
    {
        string tpTestPaperID = "";
        // Reads the paper ID column as text; a DBNull value here becomes an empty string.
        tpTestPaperID = CurrentEditEvalProjDetailDR["评测卷编号"].ToString();
        return tpTestPaperID;
    }
    /// <summary>
    /// 根据关系名称和关系的索引找到一个现有的评测项目
    /// </summary>
    /// <param name="evalPaperRelaxName"></param>
    /// <param name="rowIndex"></param>
    /// <returns></returns>
    private DataRow getCurrentEditEvalProjDetailDR(string evalPaperRelaxName, int rowIndex)
    {
        //加载数据服务对象
        DetailVindicator = new MinoLix.DetailDataVindication.EMDetailGridOperator();

        // Same static store setup as in Page_Load, repeated because this method builds its own
        // operator; this time the key is the paper-relation name.
        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType = MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore;
        MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer = this.Application;

        DetailVindicator.DataStoreType = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditStoreType;
        DetailVindicator.OpStroreContainer = MinoLix.BeldeVex.DataStoreTypeManager.DetailGridEditContainer;
        DetailVindicator.ApplicationKey = evalPaperRelaxName;
        DataSet currentEvalProjDetailDs = DetailVindicator.LoadHistoryDetailGridData();
        // Returns the row at rowIndex of the first table; an index outside the table throws
        // IndexOutOfRangeException, which Page_Load catches.
        return currentEvalProjDetailDs.Tables[0].Rows[rowIndex];
    }

    /// <summary>
    /// 创建一个专家映射表的GRID
    /// </summary>
    /// <param name="ExpertRelatGrid"></param>
    private void CreatExpertRelatGrid(DataSet ExpertRelatGrid)
    {
        MilaVan.EMGrid expertRelatGrid = new MilaVan.EMGrid();
        //创建EMGRID对象的创建者
        ExpertRelatGridCreator expertRelatGridCreator = new ExpertRelatGridCreator();
        // Captions are edited in place on the same DataSet that the creator receives next.
        EditDsCaption(ExpertRelatGrid, "专家员工映射表", this.Language);
        expertRelatGrid = expertRelatGridCreator.CreatExpertRelatGrid(ExpertRelatGrid, 675, 400);
        // The page's ClientScript is handed to the grid before RegScrollJs is called. The grid's
        // own script is then registered under a fresh GUID key, and its outer div is added to the
        // placeholder.
        expertRelatGrid.ClientScript = this.ClientScript;
        expertRelatGrid.RegScrollJs();
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), expertRelatGrid.GetEMGridJs(), true);
        this.showExpertRelatGrid.Controls.Add(expertRelatGrid.FatherDiv);

    }

    private void EditDsCaption(DataSet ds, string m_ViewName, string strLanguage)
    {
        MinoLix.CommonService.CalnoTro cs = new MinoLix.CommonService.CalnoTro();
        string
            strClass,
            strdsCaption;
        // A false result or an empty caption definition leaves every caption unchanged.
        bool blnGetWorkFlow = cs.GetGridFieldCaption(m_ViewName, strLanguage, out strClass, out strdsCaption);
        if (!blnGetWorkFlow)
            return;
        if (strClass == "")
            return;
        // The definition is XML turned into a DataSet whose first column holds a column name and
        // whose second holds its caption. For a row (评测卷编号, X), the column 评测卷编号 gets caption X.
        // Columns with no matching row keep their caption, and if several rows match, the last one
        // wins.
        DataSet dsCaption = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strClass);
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {
            foreach (DataRow dr in dsCaption.Tables[0].Rows)
            {
                if (dr[0].ToString() == ds.Tables[0].Columns[i].ColumnName)
                {
                    ds.Tables[0].Columns[i].Caption = dr[1].ToString();
                }
            }
        }
    }
}

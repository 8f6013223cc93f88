/*
 * Renders an evaluation paper in one of several modes, chosen by the integer "modeTest" query
 * value cast to BaseQuestion.QuestionTestMode. Page_Load first loads localized text through
 * InitLang. It then reads the query string and fills the hidden fields. Each mode branch calls the
 * evaluation paper service, loads answer or result data into Ds or dsResultExec, and shows or
 * hides page sections. Unless a branch returned early, the paper content is then loaded: sections,
 * questions and options. Each section becomes a panel, and InitQuestionList builds one question
 * control per row, taking stored answers or scores from the data the mode branch loaded.
 * GetTestRelation and GetTestObj return option HTML strings kept in public fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections;
using MinoLix.Util.Xml;
using System.Data.SqlClient;
using System.Text;


using MinoLix.Language;
using MinoLix.Util;

public partial class WebPage_EvaluationPaper_BrowseTestPage : EMSessionNotCheckUserPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Service gateway, created in Page_Load and replaced inside GetTestInfo; every backend call
    /// goes through its GetEvaluationPaperService().
    /// </summary>
    AccessROServer link = null;
    public string questionXml = "";
    /// <summary>
    /// Option rows for every question on the paper; Page_Load must assign this before
    /// InitQuestionList, which filters it by question id.
    /// </summary>
    DataSet dsselect = null;

    public List<string> detailQutionIds = new List<string>();
    public List<BaseQuestion> ListQuestion = new List<BaseQuestion>();
    public string TestName = "";
    public BaseQuestion.QuestionTestMode testMode;
    public string TestID = "";
    public string ResultID = "";
    public string UserName = "";
    public string ItemName = "";
    public string TestObj = "";
    public string TestRelation = "";
    /// <summary>
    /// Holds the stored answer rows in check and execBroswer modes; in other modes it stays an
    /// empty DataSet and InitQuestionList does not read it.
    /// </summary>
    public DataSet Ds = new DataSet();
    public int Count;
    public string TestObjName = "";
    /// <summary>
    /// Set only in execResBrowser mode and only when GetTestResultBrowse succeeds; InitQuestionList
    /// reads score rows from it in that mode alone.
    /// </summary>
    DataSet dsResultExec;
    public string resultTestName = "";
    public string resultValue = "";
    /// <summary>
    /// Filled through the out parameter of GetTestInfo and copied into HidObjSourceGNID at the end
    /// of the check, execBroswer and execResBrowser branches.
    /// </summary>
    public int targetGNID;
    /// <summary>
    /// Set by GetTestObj to the id of the last row it receives; it stays empty when GetTestObj is
    /// not called.
    /// </summary>
    public string TestObjID = "";

    /// <summary>
    /// Replaces the remind and str fields with text looked up by numeric key, then registers only
    /// the five remind values as client-side script variables; str1 to str7 stay server-side
    /// fields.
    /// </summary>
    private void InitLang()
    {

        this.GetEMLanguage(200039, out remind1, out remind1);
        this.GetEMLanguage(200040, out remind2, out remind2);
        this.GetEMLanguage(200041, out remind3, out remind3);
        this.GetEMLanguage(103, out remind4, out remind4);
        this.GetEMLanguage(200042, out remind5, out remind5);
        LanguageBase lb = new LanguageBase();
        lb.Add(200039, remind1);
        lb.Add(200040, remind2);
        lb.Add(200041, remind3);
        lb.Add(103, remind4);
        lb.Add(200042, remind5);

        // The five reminder texts are emitted as a JS variable list under a fresh GUID key, so
        // repeated registration on one page never collides with an existing block.
        RegisterLanguageVariableOperator languageClinet = new RegisterLanguageVariableOperator(lb, this.UILanguageEntity, Language);
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), languageClinet.GetJsVarList());

        this.GetEMLanguage(200043, out str1, out str1);
        this.GetEMLanguage(200038, out str2, out str2);
        this.GetEMLanguage(210042, out str3, out str3);
        this.GetEMLanguage(200044, out str4, out str4);
        this.GetEMLanguage(625, out str5, out str5);
        this.GetEMLanguage(524, out str6, out str6);
        this.GetEMLanguage(200045, out str7, out str7);
    }
  

    /// <summary>
    /// Initial texts, overwritten by InitLang on every Page_Load.
    /// </summary>
    public string remind1 = "请您选择评测对象！";
    public string remind2 = "主观题答分比例不能大于100！";
    public string remind3 = "答卷成功！";
    public string remind4 = "系统错误请与系统管理员联系！";
    public string remind5 = "评测对象";

    public string str1 = "评测项目：";
    public string str2 = "评测对象：";
    public string str3 = "评测人名称：";
    public string str4 = "评测关系:";
    public string str5 = "登记日期：";
    public string str6 = "提交";
    public string str7 = "评阅";

    protected HtmlInputHidden HidItemID;
    protected HtmlInputHidden HidStartTime;
    protected HtmlInputHidden HidObjID;
    protected HtmlInputHidden HidObjSourceGNID;
    protected HtmlInputHidden HidExectestID;
    protected HtmlInputHidden HidExecMode;
    protected HtmlInputHidden HidGUID;
    protected HtmlButton btnSelectObj;
    protected HtmlTableCell tdTsetObj;
    protected HtmlTableRow trExecResBrowser;
    protected HtmlGenericControl divUpAllPart;
    protected HtmlGenericControl divDownAllTest;
    protected HtmlGenericControl divUpAllTest;
    protected HtmlGenericControl divSubmit;
    protected HtmlGenericControl divViewProj;
    protected HtmlGenericControl divViewTarget;
    protected HtmlGenericControl divBatch;
    protected HtmlGenericControl divHeader;
    protected HtmlGenericControl divTest;
    protected HtmlButton btnSubmit;
    protected HtmlButton btnReview;
    protected HtmlForm form1;


    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        InitLang();
        // Stamped on every request with the server's local time in the current culture's default
        // string format.
        HidStartTime.Value = DateTime.Now.ToString();//开始时间
        string errorInfo = "";
        string XmlContent = "";
        string ExecuteID = "";

        TestID = Request.QueryString["testID"];
        string itemID = Request.QueryString["itemID"];//项目ID
        HidItemID.Value = itemID;
        HidGUID.Value = GUID;
        this.UserID = UserID;
        // int.Parse throws if modeTest is missing or not numeric; the value is kept in HidExecMode
        // for the client and cast to the mode enum below.
        int modeinit = (int.Parse(Request.QueryString["modeTest"]));//浏览或者作答状态
        HidExecMode.Value = modeinit.ToString();

        this.testMode = (BaseQuestion.QuestionTestMode)modeinit;
        link = new AccessROServer();


        #region//答卷状态
        if (testMode == BaseQuestion.QuestionTestMode.answer)
        {
            bool retParEval;
            string message;
            // When the service reports the detail as finished, TestCheckUser is scheduled with the
            // service message, but rendering still continues through the rest of Page_Load.
            retParEval = link.GetEvaluationPaperService().CheckEvalProjDetailFinished(itemID, TestID, out message);
            if (retParEval)
            {
                ClientScript.RegisterStartupScript(typeof(string), System.Guid.NewGuid().ToString(), "TestCheckUser('" + message + "');", true);
            }

            btnSelectObj.Disabled = false;

            string strTestStand = "";
            retParEval = link.GetEvaluationPaperService().GetTestStandard(TestID, itemID, out strTestStand, out message);
            if (retParEval)
            {
                // Relation options come from the first table of the standards XML, one option per
                // row after the placeholder.
                TestRelation = GetTestRelation(DSXmlConvertor.GetDSFromXml(strTestStand).Tables[0].AsEnumerable());
            }
            string testObj = "";
            bool result = link.GetEvaluationPaperService().GetTestInfo(itemID, TestID, UserID, out this.ItemName, out this.UserName, out testObj, out targetGNID, out message);
            if (!result)
            {
                ClientScript.RegisterStartupScript(typeof(string), System.Guid.NewGuid().ToString(), "errorAlert('" + message + "');", true);
            }
            // The testObj value written by GetTestInfo above is overwritten here; only this call's
            // result is checked.
            retParEval = link.GetEvaluationPaperService().GetTestObj(itemID, UserID, TestID, out testObj, out message);
            if (retParEval)
            {

                // No evaluation objects are left for this user: the reminder is deleted, the
                // window is closed, and the method returns before any paper content is loaded.
                if (DSXmlConvertor.GetDSFromXml(testObj).Tables[0].Rows.Count == 0)
                {
                    link.GetEvaluationPaperService().DeleteEcecRemind(itemID, UserID, out message);
                    ClientScript.RegisterStartupScript(typeof(string), System.Guid.NewGuid().ToString(), "CloseWind();", true);
                    return;
                }
            }

            btnSubmit.Attributes["title"] = str6;

            divBatch.Style["display"] = "block";

        }
        #endregion

        #region//普通浏览状态
        else if (testMode == BaseQuestion.QuestionTestMode.broswer)
        {
            // Plain browse mode hides the header, submit and navigation parts; ExecResult is never
            // filled in this mode, so questions render without answers.
            divHeader.Style["display"] = "none";
            btnSubmit.Style["display"] = "none";
            divSubmit.Style["display"] = "none";
            divViewProj.Style["display"] = "none";
            divViewTarget.Style["display"] = "none";
            divDownAllTest.Style["display"] = "none";
            divUpAllTest.Style["display"] = "none";
        }
        #endregion

        #region//管理检查状态（检查者）

        else if (testMode == BaseQuestion.QuestionTestMode.check)
        {
            // Check mode; targetID is the execution id whose answers are loaded into Ds, and
            // userID names the checker.
            string targetID = Request.QueryString["targetID"];//执行对象ID
            HidExectestID.Value = targetID;
            string userID = Request.QueryString["userID"];//检查者ID
            string errorInfo2 = "";
            link.GetEvaluationPaperService().GetTestExecInfo(TestID, itemID, userID, out ItemName, out UserName, out  errorInfo2);

            // Without targetID, Ds stays empty and TestRelation and TestObj keep their initial
            // empty values.
            if (!(string.IsNullOrEmpty(targetID)))
            {
                bool retPeval = link.GetEvaluationPaperService().GetTestResult(targetID, out XmlContent, out errorInfo2);
                if (retPeval)
                {
                    Ds = DSXmlConvertor.GetDSFromXml(XmlContent);
                }

                btnReview.Style["display"] = "show";
                btnSubmit.Style["display"] = "none";

                // Skip(Count - 1) leaves only the final row; with 5 rows it skips 4 and yields row
                // 5. Both option strings, TestObjID and TestObjName therefore come from that
                // single row.
                EnumerableRowCollection<DataRow> drs = Ds.Tables[0].AsEnumerable();
                DataRow fdr = drs.First();
                TestRelation = GetTestRelation(drs.Skip(drs.Count() - 1));
                TestObj = GetTestObj(drs.Skip(drs.Count() - 1));
            }
            // Runs after GetTestExecInfo, so ItemName and UserName end with the values from this
            // call when it writes them.
            GetTestInfo(itemID, TestID, userID, out ItemName, out UserName, out targetGNID, out errorInfo2);

            divSubmit.Style.Add("display", "none");
            divDownAllTest.Style["display"] = "none";
            divUpAllTest.Style["display"] = "none";

            // TestObjID is set only if GetTestObj ran above; otherwise an empty string is stored.
            this.HidObjID.Value = TestObjID;
            this.HidObjSourceGNID.Value = this.targetGNID.ToString();
        }
        #endregion

        #region//普通查询状态 （try 答看执行的试卷）
        else if (testMode == BaseQuestion.QuestionTestMode.execBroswer)
        {
            // Answer-view mode; the execution id is resolved from item, user, test and target
            // before the stored result is fetched.
            string userID = Request.QueryString["userID"];//执行者
            string execObjID = Request.QueryString["targetID"];//执行对象ID

            GetTestInfo(itemID, TestID, userID, out ItemName, out UserName, out targetGNID, out errorInfo);//执行者
            link.GetEvaluationPaperService().GetTestExecID(itemID, userID, TestID, execObjID, out ExecuteID);

            if (!(string.IsNullOrEmpty(ExecuteID)))//有数据
            {

                bool retPeval = link.GetEvaluationPaperService().GetTestResult(ExecuteID, out XmlContent, out errorInfo);
                if (retPeval)
                {
                    Ds = DSXmlConvertor.GetDSFromXml(XmlContent);
                }

                btnSubmit.Style["display"] = "none";
                EnumerableRowCollection<DataRow> drs = Ds.Tables[0].AsEnumerable();
                DataRow fdr = drs.First();
                TestRelation = GetTestRelation(drs.Skip(drs.Count() - 1));
                TestObj = GetTestObj(drs.Skip(drs.Count() - 1));
            }

            else
            {
                // With no execution record, an alert is shown and the window closes; the paper
                // content below is never loaded.
                ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "alert(\"你浏览的答卷没有被评测!\");CloseWind();", true);
                return;
            }

            divSubmit.Style.Add("display", "none");
            divDownAllTest.Style["display"] = "none";
            divUpAllTest.Style["display"] = "none";
            // Unlike check mode, the object id stored here comes straight from the query string,
            // not from GetTestObj.
            this.HidObjID.Value = execObjID;
            this.HidObjSourceGNID.Value = this.targetGNID.ToString();
        }
        #endregion

        #region//评测结果查询
        else if (testMode == BaseQuestion.QuestionTestMode.execResBrowser)
        {
            // Result view: only the first row of the result set supplies the item name, object
            // name and overall result; the per-question scores are read later in InitQuestionList.
            this.trExecResBrowser.Style["display"] = "none";
            resultTestName = "评测结果：";
            string dsXmlResultExec = "";
            string execID = Request.QueryString["execID"];//执行者
            bool retResBrow = link.GetEvaluationPaperService().GetTestResultBrowse(itemID, execID, out dsXmlResultExec, out errorInfo);
            if (retResBrow)
            {
                dsResultExec = DSXmlConvertor.GetDSFromXml(dsXmlResultExec);
                if (dsResultExec.Tables[0].Rows.Count > 0)
                {
                    DataRow drInfo = dsResultExec.Tables[0].Rows[0];
                    ItemName = drInfo["评测项目名称"].ToString();
                    TestObjName = drInfo["评测对象名称"].ToString();
                    resultValue = drInfo["评测结果"].ToString();
                }
            }

            divViewTarget.Style.Add("display", "none");
            this.btnSubmit.Visible = false;
            divSubmit.Style.Add("display", "none");
            tdTsetObj.Style.Add("display", "none");
            divDownAllTest.Style["display"] = "none";
            divUpAllTest.Style["display"] = "none";
            // The object label is cleared because the object name is shown through TestObjName in
            // this mode.
            str2 = "";
            // No branch sets TestObjID in this mode, so an empty string is stored.
            this.HidObjID.Value = TestObjID;
            this.HidObjSourceGNID.Value = this.targetGNID.ToString();
        }

        #endregion

        string stem = "", selectedRelation = "";
        // The paper content is loaded for every mode that did not return early; it comes back as
        // three XML documents: sections, questions and options.
        link.GetEvaluationPaperService().GetTestContent(TestID, out stem, out questionXml, out selectedRelation, out errorInfo);//取得试卷内容
        DataSet dsstem = DSXmlConvertor.GetDSFromXml(stem);//部分内容
        DataSet dsque = DSXmlConvertor.GetDSFromXml(questionXml);//题目内容
        dsselect = DSXmlConvertor.GetDSFromXml(selectedRelation);//选项内容
        if (dsstem.Tables[0].Rows.Count > 0)
        {
            // Sections are ordered by their integer order column; the first section row also
            // carries the paper name and the total score.
            EnumerableRowCollection<DataRow> drstem = dsstem.Tables[0].AsEnumerable().OrderBy(u => u.Field<int>("部分序号"));

            DataRow drfirst = drstem.First();
            TestName = drfirst["评测卷名称"].ToString();
            Count = Convert.ToInt32(drfirst["总分"]);
            // Running section number used in titles, so panels read "(1)name", "(2)name" in sort
            // order.
            int i = 0; //部分排序
            foreach (DataRow ddr in drstem)
            {
                EMLayOutPannel pannel = new EMLayOutPannel();
                pannel.Widgetid = ddr.Field<string>("部分编号");
                i = i + 1;
                pannel.Titletext = "(" + i + ")" + ddr.Field<string>("部分名称");
                pannel.ExpandState = true;
                pannel.DisplayState = true;
                pannel.AllowResize = false;
                // Questions belonging to this section, ordered by their order column as stored
                // values.
                EnumerableRowCollection<DataRow> drquestions = dsque.Tables[0].AsEnumerable().Where(u => u.Field<string>("部分编号") == ddr.Field<string>("部分编号"));
                EnumerableRowCollection<DataRow> qdr = drquestions.OrderBy(u => u["评测题顺序"]);
                pannel.ContentDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
                pannel.Width = 500;
                // The question controls are added to ContentDiv before CreateWidgetDiv(850) builds
                // the panel that is appended to divTest.
                InitQuestionList(pannel.ContentDiv, qdr);
                divTest.Controls.Add(pannel.CreateWidgetDiv(850));
            }
        }
    }

    /// <summary>
    /// 根据部分的信息 初始化问题
    /// </summary>
    /// <param name="divPart">部分的div</param>
    /// <param name="drquestions">部分下的问题</param>
    private void InitQuestionList(HtmlControl divPart, IEnumerable<DataRow> drquestions)
    {
        // Numbering restarts at 1 for each section, because this method is called once per
        // section.
        int qsort = 0;
        // Rows with a DBNull question type are removed before the loop; Except compares DataRow
        // instances by reference, so only those rows drop out.
        IEnumerable<DataRow> rs = drquestions.Where(dr => dr["评测题类型"] == DBNull.Value);
        if (rs.Count() > 0)
        {
            drquestions = drquestions.Except(rs);
        }
        foreach (DataRow dr in drquestions)
        {
            BaseQuestion questionTest = null;
            qsort++;
            // Single-choice options are ordered by the integer option order column before they
            // become QuestionDetail items.
            if (dr.Field<string>("评测题类型") == "单选题")
            {
                questionTest = new SingleQuestion();
                questionTest.QuestionID = dr.Field<string>("评测题编号");
                questionTest.QuestionName = dr.Field<string>("评测题名称");//题目名称
                questionTest.QuestionType = dr.Field<string>("评测题类型");
                EnumerableRowCollection<DataRow> selectRows = dsselect.Tables[0].AsEnumerable().Where(u => u.Field<string>("评测题编号") == questionTest.QuestionID);
                EnumerableRowCollection<DataRow> selectdr = selectRows.OrderBy(u => u.Field<int>("选项序号"));

                questionTest.ListQuestionDetail = GetQuestionDetail(selectdr);
                if (this.testMode == BaseQuestion.QuestionTestMode.execBroswer || this.testMode == BaseQuestion.QuestionTestMode.check)
                {
                    // Takes the first answer row whose question id matches; check and execBroswer
                    // show the chosen option, while execResBrowser shows the score instead.
                    questionTest.ExecResult = Ds.Tables[0].Select("评测题编号='" + dr.Field<string>("评测题编号") + "'")[0]["答案选项"].ToString();
                }
                else if (this.testMode == BaseQuestion.QuestionTestMode.execResBrowser)
                {
                    questionTest.ExecResult = dsResultExec.Tables[0].Select("评测题编号='" + dr.Field<string>("评测题编号") + "'")[0]["分数"].ToString();
                }
            }
            else if (dr.Field<string>("评测题类型") == "多选题")
            {
                questionTest = new MultipleQuestion();
                questionTest.QuestionID = dr.Field<string>("评测题编号");
                questionTest.QuestionName = dr.Field<string>("评测题名称");//题目名称
                questionTest.QuestionType = dr.Field<string>("评测题类型");
                // Multiple-choice options keep the order of the option rows, with no sort applied.
                EnumerableRowCollection<DataRow> selectRows = dsselect.Tables[0].AsEnumerable().Where(u => u.Field<string>("评测题编号") == questionTest.QuestionID);

                questionTest.ListQuestionDetail = GetQuestionDetail(selectRows);
                if (this.testMode == BaseQuestion.QuestionTestMode.execBroswer || this.testMode == BaseQuestion.QuestionTestMode.check)
                {
                    questionTest.ExecResult = Ds.Tables[0].Select("评测题编号='" + dr.Field<string>("评测题编号") + "'")[0]["答案选项"].ToString();
                }
                else if (this.testMode == BaseQuestion.QuestionTestMode.execResBrowser)
                {
                    questionTest.ExecResult = dsResultExec.Tables[0].Select("评测题编号='" + dr.Field<string>("评测题编号") + "'")[0]["分数"].ToString();
                }
            }
            else if (dr.Field<string>("评测题类型") == "主观题")
            {
                // Free-text questions have no options. In execBroswer and check modes a missing
                // answer row leaves ExecResult unset, while execResBrowser reads the first
                // matching score row directly.
                questionTest = new FreeQuestion();
                questionTest.QuestionID = dr.Field<string>("评测题编号");
                questionTest.QuestionName = dr.Field<string>("评测题名称");//题目名称
                questionTest.QuestionType = dr.Field<string>("评测题类型");
                if (this.testMode == BaseQuestion.QuestionTestMode.execBroswer)
                {
                    DataRow[] drE = Ds.Tables[0].Select("评测题编号='" + dr.Field<string>("评测题编号") + "'");
                    if (drE.Length > 0)
                    {
                        questionTest.ExecResult = drE[0]["答案内容"].ToString();
                    }
                }
                else if (this.testMode == BaseQuestion.QuestionTestMode.execResBrowser)
                {
                    questionTest.ExecResult = dsResultExec.Tables[0].Select("评测题编号='" + dr.Field<string>("评测题编号") + "'")[0]["分数"].ToString();
                }
                else if (this.testMode == BaseQuestion.QuestionTestMode.check)
                {
                    DataRow[] drC = Ds.Tables[0].Select("评测题编号='" + dr.Field<string>("评测题编号") + "'");
                    if (drC.Length > 0)
                    {
                        questionTest.ExecResult = drC[0]["答案内容"].ToString();
                    }
                }
            }
            // Mode and 1-based position within the section are set just before CreateHtml renders
            // the control into the section div.
            questionTest.TestMode = this.testMode;
            questionTest.QuestionSort = qsort;
            divPart.Controls.Add(questionTest.CreateHtml());
        }
    }
    /// <summary>
    /// 获得问题的选项信息集合
    /// </summary>
    /// <param name="selectRows">选项行集合</param>
    /// <returns>问题的选项信息集合</returns>
    private List<QuestionDetail> GetQuestionDetail(IEnumerable<DataRow> selectRows)
    {
        // Builds one QuestionDetail per row, in input order; the weight flag and the weight bounds
        // pass through helpers that map DBNull to false or 0.
        List<QuestionDetail> listSelectDetails = new List<QuestionDetail>();

        foreach (DataRow drpart in selectRows)
        {
            QuestionDetail selectDetail = new QuestionDetail();
            selectDetail.QuestionID = drpart.Field<string>("评测题编号");
            selectDetail.QuestionSelect = drpart.Field<string>("评测题选项");
            selectDetail.SelectContent = drpart.Field<string>("选项内容");
            selectDetail.AuthorityCheck = GetBoolValue("权重约束标志", drpart);
            selectDetail.CheckMax = GetIntValue("最高权重", drpart);
            selectDetail.CheckMin = GetIntValue("最低权重", drpart);
            listSelectDetails.Add(selectDetail);
        }
        return listSelectDetails;
    }
    /// <summary>
    /// 获得评测关系的选项
    /// </summary>
    /// <param name="drs"></param>
    /// <returns></returns>
    private string GetTestRelation(IEnumerable<DataRow> drs)
    {
        // The placeholder option is always first, so empty input yields only that option; every
        // row adds one option whose value and text are both the relation column.
        StringBuilder objType = new StringBuilder();
        objType.Append("<option value=\"没有评测关系\">请选择</option>");
        if (drs.Count() > 0)
        {
            foreach (DataRow dr in drs)
            {
                objType.Append(string.Format("<option value=\"{0}\">{0}</option>", dr.Field<string>("评测关系")));
            }
        }
        return objType.ToString();
    }

    /// <summary>
    /// 获得评测对象的选项
    /// </summary>
    /// <param name="drs"></param>
    /// <returns></returns>
    private string GetTestObj(IEnumerable<DataRow> drs)
    {
        // No placeholder is added here; empty input returns an empty string and leaves TestObjName
        // and TestObjID untouched, while several rows leave them holding the last row's values.
        StringBuilder objType = new StringBuilder();

        if (drs.Count() > 0)
        {

            foreach (DataRow dr in drs)
            {
                objType.Append(string.Format("<option value=\"{0}\">{1}</option>", dr.Field<string>("评测对象编号"), dr.Field<string>("评测对象名称")));
                this.TestObjName = dr.Field<string>("评测对象名称");
                this.TestObjID = dr.Field<string>("评测对象编号");
            }
        }
        return objType.ToString();
    }
    /// <summary>
    /// 获取布尔类型值
    /// </summary>
    /// <param name="colName">值所在列名称</param>
    /// <returns>值</returns>
    private bool GetBoolValue(string colName, DataRow dr)
    {
        // Returns false for an empty column name or a DBNull cell; otherwise Convert.ToBoolean
        // decides the value.
        bool flag = false;
        if (!String.IsNullOrEmpty(colName))
        {
            flag = dr[colName] is DBNull ? false : Convert.ToBoolean(dr[colName]);
        }
        return flag;
    }

    /// <summary>
    /// 获取整型类型值
    /// </summary>
    /// <param name="colName">值所在列名称</param>
    /// <returns>值</returns>
    private int GetIntValue(string colName, DataRow dr)
    {
        // Returns 0 for an empty column name or a DBNull cell; otherwise Convert.ToInt32, which
        // throws on non-numeric text.
        int result = 0;
        if (!String.IsNullOrEmpty(colName))
        {
            result = dr[colName] is DBNull ? 0 : Convert.ToInt32(dr[colName]);
        }
        return result;
    }
    /// <summary>
    /// 获取评测的信息
    /// </summary>
    /// <returns></returns>
    private bool GetTestInfo(string itemID, string testID, string userID, out string itemName, out string userName, out int targetGNID, out string errMsg)
    {
        // Replaces link with a new gateway; the service's extra id output goes into the local
        // userID parameter and does not reach the caller.
        link = new AccessROServer();
        bool bFlag = link.GetEvaluationPaperService().GetTestInfo(itemID, testID, userID, out  itemName, out  userName, out userID, out targetGNID, out errMsg);
        if (!bFlag)
        {
            // On failure the service message is scheduled in an errorAlert script and false is
            // returned; callers in Page_Load ignore the return value and carry on.
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "errorAlert('" + errMsg + "');", true);
            return false;
        }
        return true;
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        // Casts the request context profile to DefaultProfile, so this throws if another profile
        // type is configured.
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
}

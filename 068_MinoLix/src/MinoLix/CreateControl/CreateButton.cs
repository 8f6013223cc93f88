/*
 * Builds the HTML for a document page's button bars as strings. EMGetCreateButtonXml builds a row
 * of feature buttons: temporary save, history import, approval submission, calculation, stored
 * procedure, relation, badge and Gantt buttons. CreateOpeatorButton and CreateDVTopOpeatorButton
 * build the save, edit, supplement, delete and close bars. The feature row is driven by the
 * properties (FunCode, KeyFieldValue, UserCode, Language, PostCodeList) and the public
 * moduleDvConfigManage field. It loads the current record's view data and per-module configuration
 * from service and business classes, then appends one table cell per button to a single shared
 * StringBuilder. For approval and assistance modes, LoadCreatorOpeatorBtnData must run on the same
 * instance before the bar methods, because it fills the private flags and permission DataSet that
 * they read.
 */
using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Runtime.CompilerServices;
using MinoLix;
using Mirono.DEO;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using MinoLix.Translate;
using MinoLix.Util;
using MinoLix.Util.DS;
 
using MinoLix.EMPopedomQueryBuilderLib;
using System.Web.Script.Serialization;
using ContractMgrService;
using MinoLix.DataVindicationServer;
using System.Web.SessionState;
using EntityClass.Sign;

namespace MinoLix.CreateControl
{
    #region operate

    /// <summary>
    /// RalroRiaV10的操作类
    /// </summary>
    public class CreateButton
    {
        #region 生成按钮

        private string strLanguageXmlUrl = null;
        public string LanguageXmlUrl
        {
            get
            {
                return strLanguageXmlUrl;
            }
            set
            {
                strLanguageXmlUrl = value;
            }
        }


        /// <summary>
        /// Passed to EMLanguageManage for caption lookups, compared with "English" when a caption
        /// width is computed, and copied into the entity handed to the module-specific button
        /// provider.
        /// </summary>
        private string strLanguage = null;
        public string Language
        {
            get
            {
                return strLanguage;
            }
            set
            {
                strLanguage = value;
            }
        }

        /// <summary>
        /// Compared against record fields (责任人 and each button's permission field) to decide which
        /// feature buttons the current user sees, and passed to the approval, signature and
        /// history-import services.
        /// </summary>
        private string strUserCode = null;
        public string UserCode
        {
            get
            {
                return strUserCode;
            }
            set
            {
                strUserCode = value;
            }

        }

        private string PopedomList = null;
        public string PopedomDataSet
        {
            get
            {
                return PopedomList;
            }
            set
            {
                PopedomList = value;
            }

        }

        /// <summary>
        /// Module number that keys every configuration and service lookup in the feature row; with
        /// KeyFieldValue it selects the record whose view data is loaded. The two bar methods and
        /// LoadCreatorOpeatorBtnData take their own FunCode parameter instead of this property.
        /// </summary>
        private int iFunCode = 0;
        public int FunCode
        {
            get
            {
                return iFunCode;
            }
            set
            {
                iFunCode = value;
            }

        }
        private string strKeyFieldName = null;
        public string KeyFieldName
        {
            get
            {
                return strKeyFieldName;
            }
            set
            {
                strKeyFieldName = value;
            }

        }
        /// <summary>
        /// Key of the current record; GetTableDataSet and the approval-history lookup read it, so
        /// it must be set before EMGetCreateButtonXml runs.
        /// </summary>
        private string strKeyFieldValue = null;
        public string KeyFieldValue
        {
            get
            {
                return strKeyFieldValue;
            }
            set
            {
                strKeyFieldValue = value;
            }

        }

        private string strViewName = null;
        public string ViewName
        {
            get
            {
                return strViewName;
            }
            set
            {
                strViewName = value;
            }
        }

        /// <summary>
        /// Matched as a substring against each relation button's configured PostCodeList column in
        /// RelationAddDataBtnCreator, so an empty value matches every configured list.
        /// </summary>
        private string _PostCodeList = null;
        public string PostCodeList
        {
            get
            {
                return _PostCodeList;
            }
            set
            {
                _PostCodeList = value;
            }
        }


        /// <summary>
        /// Set to true by EMGetCreateButtonXml when an approval row matches; nothing in this class
        /// sets it back to false, so it stays true for the life of the instance.
        /// </summary>
        private bool IsFinishApprove = false;

        /// <summary>
        /// Module configuration. The Gantt, badge, stored procedure, calculation and history-import
        /// creators return without output while it is null, so the caller must assign it before
        /// EMGetCreateButtonXml for those buttons to appear.
        /// </summary>
        public EMModuleDVConfigManageCenter moduleDvConfigManage;

        /// <summary>
        /// Filled by LoadCreatorOpeatorBtnData in SPHQData mode; in that mode both bar methods show
        /// Edit (and Supplement when permitted) only while it is true.
        /// </summary>
        private bool ApproveEdit = false;

        /// <summary>
        /// True only after LoadCreatorOpeatorBtnData in AidanceData mode got a true result with an
        /// empty message from the modification check; that same case also locks the record.
        /// </summary>
        private bool checkedEditData = false;

        /// <summary>
        /// Per-user assistance permissions loaded in AidanceData mode. When checkedEditData is
        /// true, the 修改 and 补充 columns of its first row choose the save buttons. It stays null when
        /// the service call fails.
        /// </summary>
        private DataSet AssistancePopedomData = null;

        /// <summary>
        /// 生成单据页面的功能按钮（包括审批相关的按钮）
        /// </summary>
        /// <param name="PopeDomOp">PopedomOperate的实例</param>
        /// <param name="EMLanguageOp">语言资源</param>
        /// <param name="sOpenType">打开类型</param>
        /// <param name="ExecMode">执行模式</param>
        /// <returns>按钮的HTML</returns>
        public string EMGetCreateButtonXml(MinoLix.EMData.PopedomOperate PopeDomOp, EntitySet<EMUILanguage> EMLanguageOp, string sOpenType, string ExecMode)
        {
            // Holds the same reference as dsCurrent; the Browse-branch creators and the audit
            // check read the record from it.
            System.Data.DataSet CurDvDs = null;
            //执行页面中单据明细菜单开启的页面不构建按钮
            if (!string.IsNullOrEmpty(ExecMode))
            {
                // Any non-empty ExecMode, whatever its value, returns before any service is
                // called, so the page gets no feature markup at all, not even the table wrapper.
                return "";
            }
            StringBuilder sb = new StringBuilder();
            //删除时不构建按钮
            if (sOpenType == "Delete")
            {
                // Delete also returns before the wrapper is written, so the result is an empty
                // string as well.
                return sb.ToString();
            }

            // Execute permission is captured here and only forwarded to the module-specific
            // provider; none of the creators below read it.
            bool ExecPopedom = PopeDomOp.Execute;

            // Every add-like open type is folded into "Add" for the rest of this method. For
            // example, "CopyAdd" becomes "Add", so it gets the temporary-save and history-import
            // buttons, can get the Gantt change button, and the provider receives "Add". The
            // caller's string is unaffected because the parameter is a local copy.
            if (sOpenType == "Add" || sOpenType == "CopyAdd" || sOpenType == "MainAndDetialRelationAdd" || sOpenType == "ContentRelationAdd" || sOpenType == "RelationConfig" || sOpenType == "SuzerainConfig" || sOpenType == "RelationAdd")
            {
                sOpenType = "Add";
            }

            EMLanguageManage lang = new EMLanguageManage(Language, EMLanguageOp);
            // Each creator below appends one <td> per button into this single row; the row and
            // table are closed only at the end, after the provider and Gantt buttons have been
            // added.
            sb.Append("<table border=\"0\" cellpadding=\"1\" cellspacing=\"2\"><tr>");


            // Loads the current record by FunCode and KeyFieldValue; the result is null when the
            // service returns an empty string. The same instance goes to the Browse creators and
            // to the provider entity.
            DataSet dsCurrent = this.GetTableDataSet("*");
            CurDvDs = dsCurrent;
            // Add mode gets only the two buttons that need no saved record; neither of them reads
            // dsCurrent.
            if (sOpenType == "Add")
            {
                //暂存按钮
                CreatCacheBtn(EMLanguageOp, sb);
                //引用历史数据按钮
                CreatorImportHostoryBtn(EMLanguageOp, sb);


            }


            //增加审批按钮
            bool IsApprove = false;
            // Filled by SignBtnCreator through ref parameters; they stay empty when the badge
            // lookup does not run.
            string dataXml = "", errMsg = "";
            // Browse is the only open type that gets the approval-related buttons; Edit, Supply
            // and the others skip straight to the provider and Gantt buttons.
            if (sOpenType == "Browse")
            {
                //协助处理确认按钮CreatAidanceOverBtn
                CreatAidanceOverBtn(EMLanguageOp, sb, CurDvDs);

                //提交审批按钮
                string dbOperateType = CreatorSubmitSPHQBtn(EMLanguageOp, CurDvDs, sb, lang);

                //操作步骤自动计算按钮
                this.TableCalBtnCreator(EMLanguageOp, sb, CurDvDs);

                // Approval history for this module and record; it is used only to decide whether
                // approval counts as finished.
                DataSet dsSPHQ = new WorkFlowAssistantDAO().GetSPHQData(FunCode, KeyFieldValue);

                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsSPHQ))
                {
                    // In DataTable expressions AND binds tighter than OR. A row therefore matches
                    // when it has 终审标志=1 with 审批结果='同意', or when 审批结果 is '继续' or '终审同意' whatever
                    // its flag. For example, a single row with flag 0 and result '继续' still sets
                    // IsApprove.
                    DataRow[] drResult = dsSPHQ.Tables[0].Select("终审标志=1 and 审批结果='同意' or 审批结果='继续' or 审批结果='终审同意'");
                    if (drResult.Length > 0)
                    {
                        IsApprove = true;
                        this.IsFinishApprove = true;
                    }
                }
                //审批完成后的操作
                if (IsApprove)
                {
                    // Finished approval unlocks the post-approval buttons in this order: stored
                    // procedure, relation-add, then badge buttons.
                    this.ExecProcedureBtnCreator(EMLanguageOp, sb, CurDvDs);
                    this.RelationAddDataBtnCreator(EMLanguageOp, sb, sOpenType, CurDvDs);
                   
                    //业务员章的批注
                    SignBtnCreator(EMLanguageOp, sb, CurDvDs, ref dataXml, ref errMsg);
                }

                //是否审核单据
                if (!IsApprove && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(CurDvDs) && CurDvDs.Tables[0].Columns.Contains("审核标志"))
                {
                    // Only the first row is checked. An audited but unapproved record gets the
                    // same procedure and relation buttons as an approved one, but no badge
                    // buttons.
                    DataRow dr = CurDvDs.Tables[0].Rows[0];
                    // DBNull counts as not audited. Otherwise bool.Parse accepts only
                    // "True"/"False" text in any case, which is what a bool column's ToString
                    // gives; other text such as "1" throws FormatException.
                    bool AuditFlag = dr["审核标志"] != DBNull.Value && bool.Parse(dr["审核标志"].ToString());
                    if (AuditFlag)
                    {
                        this.ExecProcedureBtnCreator(EMLanguageOp, sb, CurDvDs);
                        RelationAddDataBtnCreator(EMLanguageOp, sb, sOpenType, CurDvDs);
                    }
                }
            }


            // The module-specific buttons come from a provider keyed on iFunCode. It is handed the
            // same StringBuilder, so any cells it appends land in this row after the buttons above
            // and before the Gantt buttons.
            EMFacadeCreateBtn ButtonProvider = new EMFacadeCreateBtn();
            //构造一个包含所有参数的对象来传递，优点是程序中不需要写很多参数
            EMCreateBtnEntity CreateBtnEntity = new EMCreateBtnEntity();
            CreateBtnEntity.CurrentDs = dsCurrent;
            CreateBtnEntity.Language = strLanguage;
            CreateBtnEntity.OpenType = sOpenType;
            CreateBtnEntity.ExecPopedom = ExecPopedom;
            CreateBtnEntity.StrAppend = sb;
            CreateBtnEntity.StrKeyFieldValue = strKeyFieldValue;
            CreateBtnEntity.UserId = UserCode;
            // Carries the approval result computed above, which is false for every open type
            // except Browse.
            CreateBtnEntity.IsApprove = IsApprove;
            CreateBtnEntity.EMLanguageOp = EMLanguageOp;
            ButtonProvider.EMCreteFunBtn(iFunCode, CreateBtnEntity);

            //甘特图按钮
            this.CreateSLGanttBtn(EMLanguageOp, sb, sOpenType);

            // Closes the row opened at the start; every button cell must be appended before this
            // line.
            sb.Append("</tr></table>");
            return sb.ToString();
        }

        /// <summary>
        /// 临时暂存功能的按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatCacheBtn(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb)
        {
            // Shown for every add-like open type with the fixed id btnCacheData rather than a
            // generated GUID; the onclick calls SaveDataCacheToDB() with no arguments.
            sb.Append("<td>" + EMCreateControls("临时保存", "临时保存", "btnCacheData", "SaveDataCacheToDB()", "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
        }

        /// <summary>
        /// 协助功能的按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatAidanceOverBtn(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb, DataSet ds)
        {
            // Emitted in every Browse render with the inline style display:none, so it is present
            // in the markup but stays hidden unless client script changes its style.
            sb.Append("<td>" + EMCreateControls("协助完成", "协助完成", "btnAidanceOver", "setAidanceOver(this)"
                                                       , " display:none;", "fjdocument.gif", EMLanguageOp, "") + "</td>");
        }

        /// <summary>
        /// 甘特图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSLGanttBtn(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb, string sOpenType)
        {
            // Both Gantt buttons need moduleDvConfigManage set and its IsExistGanttConfig flag
            // true.
            if (moduleDvConfigManage == null)
                return;
            if (moduleDvConfigManage.IsExistGanttConfig)
            {
                EMDataVindicatorHelperBLL helperBLL = new EMDataVindicatorHelperBLL();
                // Browse shows the chart button only when the plan-task configuration check for
                // FunCode passes; each render gives the button a fresh GUID id.
                if (sOpenType == "Browse" && helperBLL.CheckPlanTaskConfig(FunCode))
                {

                    sb.Append("<td>" + EMCreateControls("甘特图", " 甘特图 ", Guid.NewGuid().ToString(),
                        "cmd_SLProjectGanttPage()", "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                }
                // Because EMGetCreateButtonXml folds add-like open types into "Add", CopyAdd and
                // the relation add modes can get this change button too.
                if (sOpenType == "Add")
                {
                    string PlanFormatFieldName = "";
                    if (helperBLL.CheckPlanTaskAlterConfig(FunCode, out PlanFormatFieldName))
                    {
                        // The configured field name is placed inside a single-quoted script
                        // argument; for example, a field PlanDate yields
                        // cmd_PlanTaskChangeSLPage('PlanDate').
                        sb.Append("<td>" + EMCreateControls("甘特图变更", " 甘特图变更 ", Guid.NewGuid().ToString(),
                        "cmd_PlanTaskChangeSLPage('" + PlanFormatFieldName + "')",
                        "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                    }
                }
            }
        }
        /// <summary>
        /// 提交审批函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CreatorSubmitSPHQBtn(EntitySet<EMUILanguage> EMLanguageOp, DataSet CurDvDs, StringBuilder sb, EMLanguageManage lang)
        {
            // Returned as "" whenever the workflow check below does not run.
            string dbOperateType = "";
            // Three conditions gate the approval check: the record has rows, the translate version
            // is not EMV10BSCoopNoWFandFAC, and the first row's 责任人 equals UserCode. Any other
            // user never sees the submit button.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(CurDvDs) && TranslateVer.GetCurrentTranslateVer() != TranslateVer.EMTranslateVer.EMV10BSCoopNoWFandFAC && CurDvDs.Tables[0].Rows[0]["责任人"].ToString() == UserCode)
            {
                bool _CanStartApp = false;
                // The workflow adapter decides whether approval may start. It reports the database
                // operation type through the out parameter, which becomes this method's return
                // value.
                _CanStartApp = new WorkFlowClientAdapter().CanStartApp(FunCode, KeyFieldValue, UserCode, out dbOperateType);
                if (_CanStartApp)
                {
                    string errmsg = "";
                    // The caption starts empty and is filled by the language lookup; the same
                    // variable is passed for both ref arguments.
                    lang.getLanguageref(9810018, ref errmsg, ref errmsg);
                    // Unlike most feature buttons, this one uses the sp.gif icon, and its onclick
                    // calls MenuItemClick('SPHQ').
                    sb.Append("<td>" + EMCreateControls(errmsg, errmsg, System.Guid.NewGuid().ToString(), "MenuItemClick('SPHQ')", "", "sp.gif", EMLanguageOp, "") + "</td>");
                }
            }
            return dbOperateType;
        }

        /// <summary>
        /// 业务员批注
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SignBtnCreator(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb, DataSet ds
            , ref string dataXml, ref string errMsg)
        {

            // Badge buttons need the module configuration with AllowCreatorSignBtn set.
            if (moduleDvConfigManage == null)
                return;
            if (!moduleDvConfigManage.AllowCreatorSignBtn)
                return;
            SignBll signBll = new SignBll();
            // The user counts as having signatures when this list has rows. Without them no badge
            // configuration is read, and dataXml and errMsg keep the caller's values.
            DataSet dsSignInfo = signBll.GetSignList(UserCode);
            //判断是否业务员
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsSignInfo))
            {
                EMDataVindicatorSer vindicatorSer = new EMDataVindicatorSer();
                // Both the success flag and a non-empty XML are required; the first table of the
                // parsed XML lists one badge button per row.
                if (vindicatorSer.GetEMModuleBadgeConfigData(FunCode, out dataXml, out errMsg) && !string.IsNullOrEmpty(dataXml))
                {
                    DataSet dsResult = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
                    if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsResult))
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            string ButtonName = dr["ButtonName"].ToString();
                            // Each row yields a button captioned by ButtonName whose onclick
                            // passes BadgeFieldName; for example, SignField gives
                            // cmd_WordBadge('SignField').
                            sb.Append("<td>" + EMCreateControls(ButtonName, ButtonName, System.Guid.NewGuid().ToString(), "cmd_WordBadge('" + dr["BadgeFieldName"].ToString() + "')", "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 主表和明细表之间的关系修改按钮创建
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetailAlterationBtnCreator(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb, DataSet Relationds)
        {
            if (moduleDvConfigManage == null)
                return;
            if (!moduleDvConfigManage.AllowDetailAlterationBtn)
                return;

            DetailAlteration and = new DetailAlteration();
            DataSet EMModuleDetailAlterationDS = and.GetDetailAlterationConfigDataByFunId(FunCode);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(EMModuleDetailAlterationDS))
            {
                foreach (DataRow dr in EMModuleDetailAlterationDS.Tables[0].Rows)
                {
                    string operateKey = String.Empty;
                    if (dr["ButtonAppendXml"] != DBNull.Value && !String.IsNullOrEmpty(dr["ButtonAppendXml"].ToString()))
                    {
                        EMCustomQueryCondition cusCon = EMCustomQueryCondition.GetConditionByEMConditionXml(dr["ButtonAppendXml"].ToString());
                        operateKey = cusCon.WhereConditionWithValues;
                    }
                    if (!String.IsNullOrEmpty(operateKey))
                    {
                        System.Data.DataRow[] drResults1 = Relationds.Tables[0].Select(operateKey);
                        if (drResults1.Length == 0)
                        {
                            continue;
                        }
                    }
                    sb.Append("<td>" + EMCreateControls(dr["ButtonCaption"].ToString(), dr["ButtonCaption"].ToString(), System.Guid.NewGuid().ToString(), "ExecDetailAlteration_click('" + dr["SchemaID"].ToString() + "')", "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                }
            }
        }

        /// <summary>
        /// 主表和明细表之间的增加数据（通过设计页面修改实体修改）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RelationAddDataBtnCreator(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb, string sOpenType, DataSet Relationds)
        {
            // Relation-add buttons are built only for Browse; any other open type returns without
            // output.
            if (sOpenType != "Browse")
                return;
            DetailAlteration and = new DetailAlteration();
            DataSet EMModuleRelationAddDataBtnNewConfigDS = and.GetEMModuleRelationAddDataBtnConfigByFunId(FunCode);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(EMModuleRelationAddDataBtnNewConfigDS))
            {
                foreach (DataRow dr in EMModuleRelationAddDataBtnNewConfigDS.Tables[0].Rows)
                {
                    string operateKey = String.Empty;
                    // An optional condition XML is turned into a where clause with its values
                    // filled in; an empty clause means the button is unconditional.
                    if (dr["BtnAppendConditionXml"] != DBNull.Value && !String.IsNullOrEmpty(dr["BtnAppendConditionXml"].ToString()))
                    {
                        EMCustomQueryCondition cusCon = EMCustomQueryCondition.GetConditionByEMConditionXml(dr["BtnAppendConditionXml"].ToString());
                        operateKey = cusCon.WhereConditionWithValues;
                    }
                    if (!String.IsNullOrEmpty(operateKey))
                    {
                        // The clause is evaluated against the current record's first table, and
                        // the button is kept only when at least one row matches. For example, a
                        // clause Status='Done' skips the button for a record in any other state.
                        System.Data.DataRow[] drResults1 = Relationds.Tables[0].Select(operateKey);
                        if (drResults1.Length == 0)
                        {
                            continue;
                        }
                    }
                    // A substring test: with a configured list "01,02,05" and PostCodeList "02"
                    // the button is shown, and "1" also matches because it occurs inside "01". An
                    // empty PostCodeList matches every row, and a null one makes Contains throw
                    // ArgumentNullException.
                    if (dr["PostCodeList"].ToString().Contains(PostCodeList))
                    {
                        // The onclick passes RelationFunID and the row's GUID as two quoted
                        // arguments, so both columns must be filled in the configuration.
                        sb.Append("<td>" + EMCreateControls(dr["BtnCation"].ToString(), dr["BtnCation"].ToString(), System.Guid.NewGuid().ToString(), "cmd_RelationOpenDVinication('" + dr["RelationFunID"].ToString() + "','" + dr["GUID"].ToString() + "')", "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                    }
                }
            }

        }

        /// <summary>
        /// 执行存储过程按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecProcedureBtnCreator(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb, DataSet ds)
        {
            // Stored procedure buttons need the module configuration with
            // AllowModuleExecStoredProcedure set.
            if (moduleDvConfigManage == null)
                return;
            if (!moduleDvConfigManage.AllowModuleExecStoredProcedure)
                return;

            EMModuleExecProcedureBll mep = new EMModuleExecProcedureBll();
            // Each row of the first table describes one candidate button, with its caption,
            // procedure name, optional condition XML and permission field.
            DataSet EMModuleExecProcedure = mep.GetModuleExecBtn(FunCode);
            foreach (DataRow dr in EMModuleExecProcedure.Tables[0].Rows)
            {
                //创建按钮的条件
                string operateKey = String.Empty;
                // The condition filter works as for the relation buttons: with no clause nothing
                // is filtered, and a clause that matches no row skips this button.
                if (dr["AppendConditionXml"] != DBNull.Value && !String.IsNullOrEmpty(dr["AppendConditionXml"].ToString()))
                {
                    EMCustomQueryCondition cusCon = EMCustomQueryCondition.GetConditionByEMConditionXml(dr["AppendConditionXml"].ToString());
                    operateKey = cusCon.WhereConditionWithValues;
                }
                if (!String.IsNullOrEmpty(operateKey))
                {
                    //只有符合条件，才创建按钮
                    System.Data.DataRow[] drResults1 = ds.Tables[0].Select(operateKey);
                    if (drResults1.Length == 0)
                    {
                        continue;
                    }
                }
                //按钮是否权限创建
                if (dr["PermitCreateBtnFieldName"] != DBNull.Value)
                {
                    // PermitCreateBtnFieldName names a column of the current record, and the
                    // button appears only when that column in the first row holds UserCode. For
                    // example, field 责任人 holding the user's code gives a button calling
                    // ExecProcedure_click with the configured ProcedureName. A DBNull field name
                    // produces no button.
                    if (ds.Tables[0].Rows[0][dr["PermitCreateBtnFieldName"].ToString()].ToString() == UserCode)
                    {
                        sb.Append("<td>" + EMCreateControls(dr["ButtonCaption"].ToString(), dr["ButtonCaption"].ToString(), System.Guid.NewGuid().ToString(), "ExecProcedure_click('" + dr["ProcedureName"].ToString() + "')", "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                    }
                }
            }
        }

        /// <summary>
        /// 单表的执行操作按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TableCalBtnCreator(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb, DataSet ds)
        {
            // Calculation buttons need the module configuration with AllowModuleSingleTableCal
            // set.
            if (moduleDvConfigManage == null)
                return;
            if (!moduleDvConfigManage.AllowModuleSingleTableCal)
                return;
            MinoLix.ClientCheckData.ClientCheckDataBLL bll = new MinoLix.ClientCheckData.ClientCheckDataBLL();
            DataSet EMRowCalConfigDS = bll.GetRelationModuleCalculateFieldConfig(FunCode);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(EMRowCalConfigDS))
            {
                foreach (DataRow dr in EMRowCalConfigDS.Tables[0].Rows)
                {

                    // Uses the same first-row ownership test as the stored procedure buttons. Each
                    // passing row adds a button calling ExecCalculateRelationField() with no
                    // arguments, so rows differ only in their caption.
                    if (ds.Tables[0].Rows[0][dr["PermitCreateBtnFieldName"].ToString()].ToString() == UserCode)
                    {
                        sb.Append("<td>" + EMCreateControls(dr["ButtonCaption"].ToString(), dr["ButtonCaption"].ToString(), System.Guid.NewGuid().ToString(), "ExecCalculateRelationField()", "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                    }
                }
            }
        }

        /// <summary>
        /// 引用历史数据的按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatorImportHostoryBtn(EntitySet<EMUILanguage> EMLanguageOp, StringBuilder sb)
        {
            // History-import buttons need the module configuration with
            // AllowCreatorImportHostoryBtn set; they are built only in Add mode.
            if (moduleDvConfigManage == null)
                return;
            if (!moduleDvConfigManage.AllowCreatorImportHostoryBtn)
                return;
            // The language is always sent as "Chinese" here, not the Language property.
            DataSet dsCiteDataInfo = GetCiteDataInfo(FunCode, "Chinese", UserCode);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsCiteDataInfo))
            {
                foreach (DataRow dr in dsCiteDataInfo.Tables[0].Rows)
                {
                    string btnName = dr["buttonCation"].ToString();
                    // The cast unboxes the column value, so AllowCreateImportBtn must be a bool
                    // column; DBNull rows are skipped before the cast is reached.
                    if (dr["AllowCreateImportBtn"] != DBNull.Value && (bool)dr["AllowCreateImportBtn"])
                    {
                        // The onclick passes the referenced document's function number from
                        // 引用单据功能编号, and the caption comes from buttonCation.
                        sb.Append("<td>" + EMCreateControls(btnName, btnName,
                            System.Guid.NewGuid().ToString(), "ImportHistoryDataBtn('" + dr["引用单据功能编号"].ToString() + "')",
                            "", "fjdocument.gif", EMLanguageOp, "") + "</td>");
                    }
                }
            }
        }

        /// <summary>
        /// 获取引用数据的配置信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataSet GetCiteDataInfo(int funCode, string Language, string UserID)
        {
            // Returned as a new DataSet with no tables when the service reports failure; the
            // service message in reMsg is not passed back.
            DataSet dsResult = new DataSet();
            AccessROServer ro = new AccessROServer();
            ContractMgrService.ROService.ImportDataServer.IImportHistoryDataService service = ro.GetImportHistoryDataService();
            string xml = "", reMsg = "";
            if (service.GetDataItem(funCode, Language, UserID, out xml, out reMsg))
            {
                dsResult = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
            }
            return dsResult;
        }

        /// <summary>
        /// 加载操作按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadCreatorOpeatorBtnData(string execMode, string UserCode, string KeyFieldValue, int FunCode)
        {
            // The parameters hide the FunCode, UserCode and KeyFieldValue properties, so this
            // method works only with the values passed in and leaves the properties untouched.
            if (execMode == "AidanceData")
            {
                EMAssistanceServer Assistance = new EMAssistanceServer();
                string dataXml, errMsg;
                // On failure AssistancePopedomData keeps its earlier value, which is null on a
                // fresh instance.
                if (Assistance.GetAssistancePopedomData(UserCode, KeyFieldValue, FunCode, out dataXml, out errMsg))
                {
                    this.AssistancePopedomData = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
                }
                //检查数据是否存在修改
                string reMsg = null;
                // The modification check runs for Edit with the WorkFlowMode setting read from
                // web.config. A true result counts only when the message comes back empty.
                this.checkedEditData = new AccessROServer().GetCheckDataServer().IsCheckDataModification(FunCode, UserCode, "Chinese", KeyFieldValue
                    , "Edit", EMWebCommonTool.GetWebconfigKeyObj("WorkFlowMode").ToString(), out reMsg) && string.IsNullOrEmpty(reMsg);
                if (this.checkedEditData)
                {
                    string errmsg = "";
                    MinoLix.DataVindicationServer.EMDataVindicatorSer
                        dvSer = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                    // A passing check also locks the record for this user under a newly generated
                    // GUID.
                    dvSer.AddLockData(FunCode, KeyFieldValue, System.Guid.NewGuid().ToString(), UserCode, out errmsg);
                }
            }

            //检查单据是否审批过程中被修改
            if (execMode == "SPHQData")
            {
                string reMsg = null;
                // Stores whether the approver may modify the record during approval; both bar
                // methods read this flag in SPHQData mode.
                this.ApproveEdit = new AccessROServer().GetCheckDataServer().IsApproveModifyData(FunCode, KeyFieldValue, UserCode, out reMsg);
            }
        }

        /// <summary>
        /// 创建操作按钮
        /// </summary>
        /// <param name="openType">操作类型</param>
        /// <param name="execMode">执行模式（DataCheck审核，AidanceData协助）</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateOpeatorButton(string openType, string execMode, int FunCode, string KeyFieldValue, string UserCode, string sGUID,
            MinoLix.EMData.SysModuleList SysModuleOp, MinoLix.EMData.PopedomOperate PopeDomOp, EMLanguageManage lang, DataSet PersonalityDataSet, ref string OpenType)
        {
            // The layout is a full-width one-row table with a 10px spacer cell, an empty left cell
            // and a right-aligned cell that holds every button.
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style='width:100%;'><tr>");
            sb.Append("<td style='width:10px;'></td><td align=\"left\">");

            sb.Append("</td>");

            //语言
            sb.Append("<td align=\"right\">");
            // transStr is a shared scratch argument. Each caption starts as its built-in text and
            // is passed by ref so the language lookup can replace it.
            string transStr = "";
            string strSaveAndAdd = "保存并新建";
            lang.getLanguageref(2010014, ref strSaveAndAdd, ref transStr);

            string strSaveAndClose = "保存并关闭";
            lang.getLanguageref(2010015, ref strSaveAndClose, ref transStr);

            string strSave = "保存";
            lang.getLanguageref(101, ref strSave, ref transStr);

            string strClose = "关闭";
            lang.getLanguageref(124, ref strClose, ref transStr);

            string strAdd = "增加";
            lang.getLanguageref(102, ref strAdd, ref transStr);

            string strEdit = "修改";
            lang.getLanguageref(104, ref strEdit, ref transStr);

            string strSupply = "补充";
            lang.getLanguageref(122, ref strSupply, ref transStr);

            string strDel = "删除";
            lang.getLanguageref(106, ref strDel, ref transStr);
            // Each case writes its own Close button, so an open type with no case here leaves the
            // right cell empty.
            switch (openType)
            {
                case "Add":
                case "CopyAdd":
                case "ContentRelationAdd":
                case "MainAndDetialRelationAdd":
                case "RelationConfig":
                case "SuzerainConfig":
                case "RelationAdd":
                    // The first row of PersonalityDataSet switches Save-and-add and Save-and-close
                    // on or off, while plain Save is always shown. Without personality rows, all
                    // three save buttons are shown.
                    DataRow drShow = null;
                    if (!DataSetUtil.IsEmptyRows(PersonalityDataSet))
                    {
                        drShow = PersonalityDataSet.Tables[0].Rows[0];
                        if (drShow["DisplaySaveAndAdd"] != DBNull.Value && bool.Parse(drShow["DisplaySaveAndAdd"].ToString()))
                            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData2", "btnMainSave"
                                , strSaveAndAdd, strSaveAndAdd, 110, 30, "", "cmd_SaveData('Add')", "", false, "btnsave"));
                        if (drShow["DisplaySaveAndClose"] != DBNull.Value && bool.Parse(drShow["DisplaySaveAndClose"].ToString()))
                            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData1", "btnMainSave"
                            , strSaveAndClose, strSaveAndClose, 110, 30, "", "cmd_SaveData('Close')", "", false, "btnsave"));
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData", "btnMainSave"
                               , strSave, strSave, 80, 30, "", "cmd_SaveData('Broswe')", "", false, "btnsave"));
                    }
                    else
                    {
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData2", "btnMainSave"
                                   , strSaveAndAdd, strSaveAndAdd, 110, 30, "", "cmd_SaveData('Add')", "", false, "btnsave"));
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData1", "btnMainSave"
                       , strSaveAndClose, strSaveAndClose, 110, 30, "", "cmd_SaveData('Close')", "", false, "btnsave"));
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData", "btnMainSave"
                               , strSave, strSave, 80, 30, "", "cmd_SaveData('Broswe')", "", false, "btnsave"));
                    }

                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdClosePage", strClose, strClose
                        , 80, 30, "", "cmd_PageClose()", "", false, "close"));
                    break;
                case "Edit":
                case "Supply":
                case "WFEdit":
                    // In approval (SPHQData) mode Save-and-close is dropped, leaving only Save and
                    // Close.
                    if (execMode != "SPHQData")
                    {
                        if (!DataSetUtil.IsEmptyRows(PersonalityDataSet))
                        {
                            drShow = PersonalityDataSet.Tables[0].Rows[0];
                            if (drShow["DisplaySaveAndClose"] != DBNull.Value && bool.Parse(drShow["DisplaySaveAndClose"].ToString()))
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData1", "btnMainSave"
                                , strSaveAndClose, strSaveAndClose, 110, 30, "", "cmd_SaveData('Close')", "", false, "btnsave"));
                        }
                        else
                        {
                            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData1", "btnMainSave"
                       , strSaveAndClose, strSaveAndClose, 110, 30, "", "cmd_SaveData('Close')", "", false, "btnsave"));
                        }
                    }
                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData", "btnMainSave"
                             , strSave, strSave, 80, 30, "", "cmd_SaveData('Broswe')", "", false, "btnsave"));
                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdClosePage", "btnMainSave"
                    , strClose, strClose, 80, 30, "", "cmd_PageClose()", "", false, "close"));
                    break;
                case "Delete":
                    //只有有删除的权限才可以删除
                    if (PopeDomOp.Delete)
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdDelData", strDel, strDel
                            , 80, 30, "", "cmd_DeleteData()", "", false, "btndel"));
                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdClosePage", strClose, strClose
                        , 80, 30, "", "cmd_PageClose()", "", false, "close"));
                    break;
                case "Browse":
                    //investigate功能和其他功能的按钮无关，暂时让投诉单跳过
                    if (FunCode != 548)
                    {
                        // An empty execMode is the normal browse view, where Add, Edit and
                        // Supplement each follow the matching PopeDomOp permission.
                        if (string.IsNullOrEmpty(execMode))
                        {
                            if (PopeDomOp.Add)
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdAddData", "btnMainAdd", strAdd
                                    , strAdd, 80, 30, "", "cmd_AddData()", "", false, "btnadd"));
                            if (PopeDomOp.Modify)
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecEdit", "btnMainEdit", strEdit
                                    , strEdit, 80, 30, "", "cmd_EditData(0)", "", false, "btnedit"));
                            if (PopeDomOp.Complement)
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecSave", "btnMainSupply", strSupply
                                    , strSupply, 80, 30, "", "cmd_EditData(1)", "", false, "btnsuplly"));
                        }
                        else if (execMode == "SPHQData")
                        {

                            // Approval mode shows Edit only when LoadCreatorOpeatorBtnData set
                            // ApproveEdit. This Edit does not check PopeDomOp.Modify, while
                            // Supplement still needs Complement.
                            if (ApproveEdit)
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecEdit", "btnMainEdit", strEdit
                                    , strEdit, 80, 30, "", "cmd_EditData(0)", "", false, "btnedit"));
                                if (PopeDomOp.Complement)
                                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecSave", "btnMainSupply", strSupply
                                    , strSupply, 80, 30, "", "cmd_EditData(1)", "", false, "btnsuplly"));
                            }
                        }

                        else if (execMode == "AidanceData")
                        {
                            // checkedEditData comes from LoadCreatorOpeatorBtnData; when it is
                            // false, the general permission buttons in the else branch are used.
                            if (checkedEditData)
                            {
                                // When AssistancePopedomData was not loaded or has no rows, the
                                // general permission buttons are used. The freshly created DataSet
                                // is replaced straight away.
                                DataSet DsUserPopedom = new DataSet();
                                DsUserPopedom = AssistancePopedomData;
                                if (!DataSetUtil.IsEmptyRows(DsUserPopedom))
                                {

                                    // Assistance permissions replace Edit with a direct Save and
                                    // rewrite the caller's OpenType. If both 修改 and 补充 are true,
                                    // two Save buttons with the same id cmdSaveData are written
                                    // and OpenType ends as "Supply".
                                    if (bool.Parse(DsUserPopedom.Tables[0].Rows[0]["修改"].ToString()))
                                    {
                                        OpenType = "Edit";
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData", "btnMainEdit", strSave
                                        , strSave, 80, 30, "", "cmd_SaveData('Broswe')", "", false, "btnsave"));
                                    }

                                    if (bool.Parse(DsUserPopedom.Tables[0].Rows[0]["补充"].ToString()))
                                    {
                                        OpenType = "Supply";
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdSaveData", "btnMainSupply", strSave
                                  , strSave, 80, 30, "", "cmd_SaveData('Broswe')", "", false, "btnsave"));
                                    }
                                }
                                else
                                {
                                    if (PopeDomOp.Modify)
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecEdit", "btnMainEdit", strEdit
                                            , strEdit, 80, 30, "", "cmd_EditData(0)", "", false, "btnedit"));
                                    if (PopeDomOp.Complement)
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecSave", "btnMainSupply", strSupply
                                            , strSupply, 80, 30, "", "cmd_EditData(1)", "", false, "btnsuplly"));
                                }
                            }
                            else
                            {
                                if (PopeDomOp.Modify)
                                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecEdit", "btnMainEdit", strEdit
                                        , strEdit, 80, 30, "", "cmd_EditData(0)", "", false, "btnedit"));
                                if (PopeDomOp.Complement)
                                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdExecSave", "btnMainSupply", strSupply
                                        , strSupply, 80, 30, "", "cmd_EditData(1)", "", false, "btnsuplly"));
                            }
                        }

                    }
                    // Every Browse render ends with Close. FunCode 548, and any execMode without a
                    // branch here such as "ReadData" or "CheckedData", get nothing else.
                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmdClosePage", strClose, strClose
                        , 80, 30, "", "cmd_PageClose()", "", false, "close"));
                    break;
            }

            // Closes the right-aligned cell opened before the switch, whatever the open type.
            sb.Append("</td>");
            sb.Append("</tr></table>");
            return sb.ToString();
        }

        /// <summary>
        /// 创建操作按钮
        /// </summary>
        /// <param name="openType">操作类型</param>
        /// <param name="execMode">执行模式（DataCheck审核，AidanceData协助）</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateDVTopOpeatorButton(string openType, string execMode, int FunCode, string KeyFieldValue, string UserCode, string sGUID,
            MinoLix.EMData.SysModuleList SysModuleOp, MinoLix.EMData.PopedomOperate PopeDomOp, EMLanguageManage lang, DataSet PersonalityDataSet)
        {

            // All top-bar buttons share this class list. The combined save buttons are 85 wide and
            // every other button is 50, all with height buttonHeight.
            var btnStyle = "em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only";

            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr>");
            sb.Append("<td style='width:10px;'></td><td align=\"left\">");
            // The left cell is used only for the read-acknowledge button; every other execMode
            // leaves it empty.
            switch (execMode)
            {
                case "ReadData":
                    MinoLix.TransferRead.EMTransferReadServer tfReadSer = new MinoLix.TransferRead.EMTransferReadServer();
                    string xml = tfReadSer.ObtainCooperationHistory(KeyFieldValue, sGUID);
                    DataSet dsTransferRead = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
                    if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsTransferRead))
                    {
                        // Selects unread entries assigned to this user. Single quotes in UserCode
                        // are doubled for the expression literal and null becomes "", so ab'c is
                        // matched as 'ab''c'. Any matching row shows the button once.
                        DataRow[] drs = dsTransferRead.Tables[0].Select("是否已阅=0 and 承办人编号='" + (UserCode ?? "").Replace("'", "''") + "'");
                        if (drs.Length > 0)
                            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdYD", "cmdYD", "已阅", "已阅", 50, 25, "cmd_YDData()", btnStyle));
                    }
                    break;
                default:

                    break;

            }
            sb.Append("</td>");
            int buttonHeight = 25;
            string spaceStr = "&nbsp;";
            //语言
            sb.Append("<td align=\"right\">");
            // Captions are resolved the same way as in CreateOpeatorButton: built-in text passed
            // by ref to the lookup, with transStr as shared scratch.
            string transStr = "";
            string strSaveAndAdd = "保存并新建";
            lang.getLanguageref(2010014, ref strSaveAndAdd, ref transStr);

            string strSaveAndClose = "保存并关闭";
            lang.getLanguageref(2010015, ref strSaveAndClose, ref transStr);

            string strSave = "保存";
            lang.getLanguageref(101, ref strSave, ref transStr);

            string strClose = "关闭";
            lang.getLanguageref(124, ref strClose, ref transStr);

            string strAdd = "增加";
            lang.getLanguageref(102, ref strAdd, ref transStr);

            string strEdit = "修改";
            lang.getLanguageref(104, ref strEdit, ref transStr);

            string strSupply = "补充";
            lang.getLanguageref(122, ref strSupply, ref transStr);

            string strDel = "删除";
            lang.getLanguageref(106, ref strDel, ref transStr);
            // Unlike CreateOpeatorButton, no case here writes Close; it is appended once after the
            // switch for every open type, including ones with no case.
            switch (openType)
            {
                case "Add":
                case "CopyAdd":
                case "ContentRelationAdd":
                case "MainAndDetialRelationAdd":
                case "RelationConfig":
                case "SuzerainConfig":
                case "RelationAdd":
                    DataRow drShow = null;
                    // Same personality rules as the bottom bar: its first row switches the two
                    // combined save buttons, and without rows all three save buttons appear.
                    if (!DataSetUtil.IsEmptyRows(PersonalityDataSet))
                    {
                        drShow = PersonalityDataSet.Tables[0].Rows[0];
                        if (drShow["DisplaySaveAndAdd"] != DBNull.Value && bool.Parse(drShow["DisplaySaveAndAdd"].ToString()))
                        {
                            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData2", "btnMainSave"
                                , strSaveAndAdd, strSaveAndAdd, 85, buttonHeight, "cmd_SaveData('Add')", btnStyle));
                            // The &nbsp; after each button keeps them apart in the right cell. The
                            // last one leaves a gap before the close button appended after the
                            // switch.
                            sb.Append(spaceStr);
                        }
                        if (drShow["DisplaySaveAndClose"] != DBNull.Value && bool.Parse(drShow["DisplaySaveAndClose"].ToString()))
                        {
                            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData1", "btnMainSave"
                            , strSaveAndClose, strSaveAndClose, 85, buttonHeight, "cmd_SaveData('Close')", btnStyle));
                            sb.Append(spaceStr);
                        }
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData", "btnMainSave"
                               , strSave, strSave, 50, buttonHeight, "cmd_SaveData('Broswe')", btnStyle));
                        sb.Append(spaceStr);
                    }
                    else
                    {
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData2", "btnMainSave"
                                   , strSaveAndAdd, strSaveAndAdd, 85, buttonHeight, "cmd_SaveData('Add')", btnStyle));
                        sb.Append(spaceStr);
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData1", "btnMainSave"
                       , strSaveAndClose, strSaveAndClose, 85, buttonHeight, "cmd_SaveData('Close')", btnStyle));
                        sb.Append(spaceStr);
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData", "btnMainSave"
                               , strSave, strSave, 50, buttonHeight, "cmd_SaveData('Broswe')", btnStyle));
                        sb.Append(spaceStr);
                    }


                    break;
                case "Edit":
                case "Supply":
                case "WFEdit":
                    // As in the bottom bar, approval mode drops Save-and-close and keeps only
                    // Save.
                    if (execMode != "SPHQData")
                    {
                        if (!DataSetUtil.IsEmptyRows(PersonalityDataSet))
                        {
                            drShow = PersonalityDataSet.Tables[0].Rows[0];
                            if (drShow["DisplaySaveAndClose"] != DBNull.Value && bool.Parse(drShow["DisplaySaveAndClose"].ToString()))
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData1", "btnMainSave"
                              , strSaveAndClose, strSaveAndClose, 85, buttonHeight, "cmd_SaveData('Close')", btnStyle));
                                sb.Append(spaceStr);
                            }
                        }
                        else
                        {
                            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData1", "btnMainSave"
                       , strSaveAndClose, strSaveAndClose, 85, buttonHeight, "cmd_SaveData('Close')", btnStyle));
                            sb.Append(spaceStr);
                        }
                    }
                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData", "btnMainSave"
                             , strSave, strSave, 50, buttonHeight, "cmd_SaveData('Broswe')", btnStyle));
                    sb.Append(spaceStr);
                    break;
                case "Delete":
                    //只有有删除的权限才可以删除
                    if (PopeDomOp.Delete)
                    {
                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdDelData", "Del", strDel
                            , strDel, 50, buttonHeight, "cmd_DeleteData()", btnStyle));
                        sb.Append(spaceStr);
                    }

                    break;
                case "Browse":
                    //investigate功能和其他功能的按钮无关，暂时让投诉单跳过
                    if (FunCode != 548)
                    {
                        // ReadData gets the normal browse buttons, so a reader who sees the
                        // acknowledge button also sees Add, Edit and Supplement when PopeDomOp
                        // allows them.
                        if (string.IsNullOrEmpty(execMode) || execMode == "ReadData")
                        {
                            if (PopeDomOp.Add)
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdAddData", "btnMainAdd", strAdd
                                    , strAdd, 50, buttonHeight, "cmd_AddData()", btnStyle));
                                sb.Append(spaceStr);
                            }

                            if (PopeDomOp.Modify)
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecEdit", "btnMainEdit", strEdit
                                , strEdit, 50, buttonHeight, "cmd_EditData(0)", btnStyle));
                                sb.Append(spaceStr);
                            }

                            if (PopeDomOp.Complement)
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecSave", "btnMainSupply", strSupply
                                    , strSupply, 50, buttonHeight, "cmd_EditData(1)", btnStyle));
                                sb.Append(spaceStr);
                            }

                        }
                        else if (execMode == "SPHQData")
                        {
                            // Approval-mode Edit depends only on ApproveEdit from
                            // LoadCreatorOpeatorBtnData, while Supplement still needs Complement.
                            if (ApproveEdit)
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecEdit", "btnMainEdit", strEdit
                                    , strEdit, 50, buttonHeight, "cmd_EditData(0)", btnStyle));
                                sb.Append(spaceStr);

                                if (PopeDomOp.Complement)
                                {
                                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecSave", "btnMainSupply", strSupply
                                    , strSupply, 50, buttonHeight, "cmd_EditData(1)", btnStyle));
                                    sb.Append(spaceStr);
                                }

                            }
                        }
                        else if (execMode == "CheckedData" && SysModuleOp.AllowAppMainEditData)
                        {
                            // CheckedData shows Edit and Supplement by permission only when the
                            // module's AllowAppMainEditData is set; otherwise this mode gets only
                            // Close.
                            if (PopeDomOp.Modify)
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecEdit", "btnMainEdit", strEdit
                                , strEdit, 50, buttonHeight, "cmd_EditData(0)", btnStyle));
                                sb.Append(spaceStr);
                            }
                            if (PopeDomOp.Complement)
                            {
                                sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecSave", "btnMainSupply", strSupply
                                , strSupply, 50, buttonHeight, "cmd_EditData(1)", btnStyle));
                                sb.Append(spaceStr);
                            }
                        }
                        else if (execMode == "AidanceData")
                        {
                            // Same assistance rules as the bottom bar, except that this method has
                            // no OpenType parameter, so it cannot report Edit or Supply back to
                            // the caller.
                            if (checkedEditData)
                            {
                                DataSet DsUserPopedom = new DataSet();
                                DsUserPopedom = AssistancePopedomData;
                                if (!DataSetUtil.IsEmptyRows(DsUserPopedom))
                                {

                                    if (bool.Parse(DsUserPopedom.Tables[0].Rows[0]["修改"].ToString()))
                                    {
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData", "btnMainEdit", strSave
                                        , strSave, 50, buttonHeight, "cmd_SaveData('Broswe')", btnStyle));
                                        sb.Append(spaceStr);
                                    }

                                    if (bool.Parse(DsUserPopedom.Tables[0].Rows[0]["补充"].ToString()))
                                    {
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdSaveData", "btnMainSupply", strSave
                                  , strSave, 50, buttonHeight, "cmd_SaveData('Broswe')", btnStyle));
                                        sb.Append(spaceStr);
                                    }
                                }
                                else
                                {
                                    if (PopeDomOp.Modify)
                                    {
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecEdit", "btnMainEdit", strEdit
                                            , strEdit, 50, buttonHeight, "cmd_EditData(0)", btnStyle));
                                        sb.Append(spaceStr);
                                    }
                                    if (PopeDomOp.Complement)
                                    {
                                        sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecSave", "btnMainSupply", strSupply
                                            , strSupply, 50, buttonHeight, "cmd_EditData(1)", btnStyle));
                                        sb.Append(spaceStr);
                                    }
                                }
                            }
                            else
                            {
                                if (PopeDomOp.Modify)
                                {
                                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecEdit", "btnMainEdit", strEdit
                                        , strEdit, 50, buttonHeight, "cmd_EditData(0)", btnStyle));
                                    sb.Append(spaceStr);
                                }
                                if (PopeDomOp.Complement)
                                {
                                    sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdExecSave", "btnMainSupply", strSupply
                                        , strSupply, 50, buttonHeight, "cmd_EditData(1)", btnStyle));
                                    sb.Append(spaceStr);
                                }
                            }
                        }

                    }
                    break;
            }
            // Close is the last button in the right cell for every open type and execMode.
            sb.Append(MinoLix.EMControl.EMButtonCreator.CreateDVTopButton("cmdClosePage", strClose, strClose, strClose
                , 50, buttonHeight, "cmd_PageClose()", btnStyle));
            sb.Append("</td>");
            sb.Append("</tr></table>");
            return sb.ToString();
        }

        /// <summary>
        /// 计算按钮宽度
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ButtonWidth(string stitle)
        {
            return stitle.Length * 16;
        }
        /// <summary>
        /// 构造按钮代码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string EMCreateControls(string strGetLanguageID, string cmdButtonID, string cmdOnclick, string strDisplay, string strImgName, EntitySet<EMUILanguage> EMLanguageOp
            , string strDisabled)
        {
            string transStr = "";
            string caption = "";

            //生成语言标签
            EMLanguageManage lang = new EMLanguageManage(this.Language, EMLanguageOp);
            // int.Parse throws FormatException when the id is not numeric; the caption starts
            // empty and is filled by the lookup.
            lang.getLanguageref(int.Parse(strGetLanguageID), ref caption, ref transStr);
            return EMCreateControls(caption, caption, cmdButtonID, cmdOnclick, strDisabled, strImgName, EMLanguageOp, strDisabled);
        }

        /// <summary>
        /// 构造按钮代码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string EMCreateControls(string btnTitle, string btnCaption, string cmdButtonID, string cmdOnclick, string strDisplay, string strImgName, EntitySet<EMUILanguage> EMLanguageOp
            , string strDisabled)
        {
            // The button's content is a one-row table holding the icon and the caption.
            // strDisabled is inserted as raw attribute text, for example "disabled" or "" for an
            // active button.
            StringBuilder sb = new StringBuilder();
            //控制按钮的长度
            int btnWidth = btnCaption.Length * 20;
            if (this.Language == "English")
                btnWidth = btnCaption.Length * 10;
            sb.AppendFormat("<button runat=\"server\" type='button'   class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\" {0} "
                , strDisabled);

            // strDisplay is placed in front of the fixed height, so " display:none;" gives style="
            // display:none;;height:25px;". The title repeats btnTitle as the tooltip.
            sb.AppendFormat("style=\"{0};height:25px;\" id=\"{1}\" onclick=\"{2}\" title=\"{3}\">", strDisplay, cmdButtonID, cmdOnclick, btnTitle);
            sb.AppendLine("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:default; \">" + "\r\n" + "<tbody><tr>");
            // An empty image name falls back to fjdocument.gif, and every icon is loaded from
            // ../images/ relative to the page.
            if (strImgName.EMIsNullOrEmpty())
                strImgName = "fjdocument.gif";
            sb.AppendLine("<td align=\"center\">");
            sb.AppendLine("<img src=\"../images/{0}\"/>".EMFormat(strImgName));
            sb.AppendLine("</td>");
            // The caption cell gets 2px side padding, and the markup is closed here in the reverse
            // order it was opened: cell, row, body, table, button.
            sb.AppendFormat("<td align=\"center\" style='padding-left:2px; padding-right:2px;'>{0}</td></tr></tbody></table></button>", btnCaption);
            return sb.ToString();
        }


        /// <summary>
        /// 构造按钮代码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string EMCreateControls(string btnClassStyle, string btnTitle, string btnCaption, string cmdButtonID, string cmdOnclick, string strDisplay, string strImgName, EntitySet<EMUILanguage> EMLanguageOp
            , string strDisabled)
        {
            //控制按钮的长度
            int btnWidth = btnCaption.Length * 20;
            if (this.Language == "English")
                btnWidth = btnCaption.Length * 10;


            // Builds the same icon-and-caption structure as the overload above, but with the
            // div_dvtopbuttonPageStyle class and hover handlers that call ButtonCss with the
            // active or normal class name. strImgName is used as given, with no default.
            return "<button runat=\"server\" type='button'  onmouseover=\"javascript:ButtonCss(this,'div_dvtopbuttonPageStyleActive');\" onmouseout=\"javascript:ButtonCss(this,'div_dvtopbuttonPageStyle');\"   " +
                                  "class=\"div_dvtopbuttonPageStyle\" " + strDisabled + " style=\"" + strDisplay + ";height:25px \" id=\"" + cmdButtonID + "\" onclick=\"" + cmdOnclick + "\" title=\"" + btnTitle + "\">" + "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:default; height:20px;\"><tbody>" +
                                  "<tr><td align=\"center\"><img src=\"../images/" + strImgName + "\"/></td><td align=\"center\">" + btnCaption + "</td></tr></tbody></table></button>";
        }

        /// <summary>
        /// 功能：获取当前单据的视图数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataSet GetTableDataSet(string strFieldList)
        {
            MinoLix.CommonService.CalnoTro ro = new MinoLix.CommonService.CalnoTro();
            string viewDataXml, msg;
            // The record is fetched as XML by the FunCode and KeyFieldValue properties. An empty
            // string result returns null instead of a DataSet, and msg is not examined.
            ro.GetViewDataXml(FunCode, KeyFieldValue, out viewDataXml, out msg);
            if (viewDataXml == "")
                return null;
            return MinoLix.OperateDataSet.OperateDataSet.ToDataSet(viewDataXml);
        }
        #endregion
    }
    #endregion
}

/*
 * Prepares the add/edit page for a module association and fills the public caption fields and
 * dropdowns that the markup uses. Page_Load takes the GUID from the query string, runs the base
 * load, loads localized captions and registers client-side language variables. When operateMode is
 * "add", the relationship mode comes from the XML parameters. Any other operateMode is treated as
 * editing, so the existing relation is loaded by operateID and its saved choices are preselected.
 * Relationship mode "1" offers content association, plus detail association for suitable modules;
 * any other mode offers content association with a choice of two operation modes.
 */
namespace ContractSoftWare.OtherModule.RelationshipConfig
{
    using MinoLix.EMData;
    using System;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ContractSoftWare_OtherModule_RelationshipConfig_AddRelationship : EMSessionPage
    {
        protected HtmlInputHidden relationshipFunNameHidd;
        protected HtmlInputHidden txtWebGridModel;
        protected HtmlInputHidden txtLangaue;
        protected HtmlInputHidden HidPageType;
        protected HtmlInputHidden HidOperateID;
        protected HtmlSelect selRelationMode;
        protected HtmlSelect selOperateMode;
        protected HtmlButton Button1;
        protected HtmlButton btnFieldName1;
        protected HtmlForm form1;
        public string relationshipMode;
        public string funCode;
        /// <summary>
        /// Created in Page_Load, so calling GetSysModuleListEntity before Page_Load dereferences
        /// null.
        /// </summary>
        private RemSysModuleAssociateConfigServiceOp RSACS;
        public string AddRelationFunc;
        public string Submit;
        public string Close;
        public string WeLUserLed;
        public string ThisProcessLeadYouFiniConfig;
        public string RelationMode;
        public string DetailLink;
        public string OpType;
        public string LinkFuncName;
        public string BeLinkFuncFieldName;
        public string LinkFuncFieldName;
        public string RelMode;
        public string RelFieldName;
        public string RelFunName;
        public string DeRelFunName;
        public string LinkOper;
        public string PreStep;
        public string NexStep;
        public string RelationModle;
        public string RelationFun;
        public string RelationAdd;
        public string RelationModleValue;
        public string RelationAddValue;
        public string RelationModeDetail;
        public string RelationModeContent;
        public string Cannel;
        public string Cite;
        public string BeLinkFuncFieldNameValue;
        public string BeLinkFieldNameValue;
        public string FunName;
        public string LinkFieldNameValue;
        public string BeLinkFuncName;

        /// <summary>
        /// These defaults are for fields that InitalTitlteMsg never fills; LinkFuncFieldName's
        /// default is overwritten there by a language lookup.
        /// </summary>
        public ContractSoftWare_OtherModule_RelationshipConfig_AddRelationship()
        {
            this.LinkFuncFieldName = "主关联字段名称";
            this.RelationModle = "";
            this.RelationFun = "关联功能";
            this.RelationAdd = "";
            this.RelationModleValue = "";
            this.RelationAddValue = "";
            this.RelationModeDetail = "";
            this.RelationModeContent = "";
            this.Cannel = "";
            this.Cite = "";
            this.BeLinkFuncFieldNameValue = "";
            this.BeLinkFieldNameValue = "";
            this.FunName = "";
            this.LinkFieldNameValue = "";
            this.BeLinkFuncName = "";
        }

        /// <summary>
        /// Each call passes the same field as both out arguments, so the field ends up holding
        /// whichever value GetEMLanguage writes last; several ids are read twice, e.g. 0x14d fills
        /// both RelationMode and RelMode.
        /// </summary>
        public void InitalTitlteMsg()
        {
            this.GetEMLanguage(0x14b, out this.AddRelationFunc, out this.AddRelationFunc);
            this.GetEMLanguage(100, out this.Submit, out this.Submit);
            this.GetEMLanguage(0x7c, out this.Close, out this.Close);
            this.GetEMLanguage(107001, out this.WeLUserLed, out this.WeLUserLed);
            this.GetEMLanguage(107002, out this.ThisProcessLeadYouFiniConfig, out this.ThisProcessLeadYouFiniConfig);
            this.GetEMLanguage(0x14d, out this.RelationMode, out this.RelationMode);
            this.GetEMLanguage(328, out this.DetailLink, out this.DetailLink);
            this.GetEMLanguage(107003, out this.OpType, out this.OpType);
            this.GetEMLanguage(0x14c, out this.LinkFuncName, out this.LinkFuncName);
            this.GetEMLanguage(107004, out this.BeLinkFuncFieldName, out this.BeLinkFuncFieldName);
            this.GetEMLanguage(0x10b, out this.LinkFuncFieldName, out this.LinkFuncFieldName);
            this.GetEMLanguage(0x14d, out this.RelMode, out this.RelMode);
            this.GetEMLanguage(0x10b, out this.RelFieldName, out this.RelFieldName);
            this.GetEMLanguage(0x14c, out this.RelFunName, out this.RelFunName);
            this.GetEMLanguage(107004, out this.DeRelFunName, out this.DeRelFunName);
            this.GetEMLanguage(0x150, out this.LinkOper, out this.LinkOper);
            this.GetEMLanguage(0x182, out this.PreStep, out this.PreStep);
            this.GetEMLanguage(0x183, out this.NexStep, out this.NexStep);
            this.GetEMLanguage(0x197, out this.Cite, out this.Cite);
            this.GetEMLanguage(9811006, out this.BeLinkFuncName, out this.BeLinkFuncName);
        }

        /// <summary>
        /// Builds a table of ids and default texts, lets RegisterLanguageVariableOperator resolve
        /// them against the UI language entity and current language, and emits the result as a
        /// script block.
        /// </summary>
        public void InitalJsVar()
        {
            MinoLix.Language.LanguageBase source = new MinoLix.Language.LanguageBase();
            source.Add(107005, "请您设置关联模式!");
            source.Add(0x183, "下一步");
            source.Add(107006, "请选择关联模式!");
            source.Add(107007, "请选择操作模式!");
            source.Add(107008, "请选择关联功能名称！");
            source.Add(107009, "请选择被关联字段名称和关联字段名称！");
            source.Add(107010, "关联功能设置完毕！");
            source.Add(107011, "关联功能名称不可以为空！");
            source.Add(107012, "被关联字段名称不可以为空！");
            source.Add(0x65, "保存");
            source.Add(0x484, "请选择关联功能");
            source.Add(107013, "请选择关联字段！");
            source.Add(107014, "关联字段名称不可以为空！");
            source.Add(107015, "请选择关联字段");
            source.Add(0x260, "添加成功");
            source.Add(107004, "被关联字段名称");
            source.Add(0x10b, "关联字段名称");
            RegisterLanguageVariableOperator operator2 = new RegisterLanguageVariableOperator(source, this.UILanguageEntity, base.Language);
            // The key is a fresh Guid, so every call registers an extra block instead of being
            // deduplicated by key.
            base.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), operator2.GetJsVarList());
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing GUID query parameter makes ToString throw here, before the base load runs.
            this.GUID = base.Request.QueryString["GUID"].ToString();
            base.Page_Load(sender, e);
            this.txtLangaue.Value = this.Language;
            this.InitalTitlteMsg();
            this.InitalJsVar();
            this.RSACS = new RemSysModuleAssociateConfigServiceOp(base.Application);
            // item is added to selRelationMode and item2 to selOperateMode in both branches below,
            // so the content-association and value "0" options are always present.
            ListItem item = new ListItem();
            item.Value = "内容关联";
            item.Text = "内容关联";
            ListItem item2 = new ListItem();
            item2.Value = "0";
            item2.Text = "关联功能";
            // The raw operateMode also goes into HidPageType; only the exact string "add" selects
            // add mode.
            string paramValue = base.XmlParam.GetParamValue("operateMode");
            this.HidPageType.Value = paramValue;
            SysModuleList sysModuleListEntity = this.RSACS.GetSysModuleListEntity(base.Application, base.EMModuleInfo.FunCode);
            this.funCode = base.EMModuleInfo.FunCode.ToString();
            this.FunName = sysModuleListEntity.FunctionName;
            int num = 0;
            int num2 = 0;
            if (paramValue == "add")
            {
                this.relationshipMode = base.XmlParam.GetParamValue("RelationshipMode");
            }
            else
            {
                // Edit mode reads Rows[0] directly, so an id with no matching relation throws an
                // IndexOutOfRangeException.
                string operateID = base.XmlParam.GetParamValue("operateID");
                this.HidOperateID.Value = operateID;
                DataSet relationByID = this.RSACS.GetRelationByID(operateID);
                DataRow row = relationByID.Tables[0].Rows[0];
                this.relationshipMode = row["主页面模式"].ToString();
                this.BeLinkFuncFieldNameValue = row["功能名称"].ToString();
                this.BeLinkFieldNameValue = row["关联字段名称"].ToString();
                this.LinkFieldNameValue = row["主功能关联字段名称"].ToString();
                this.relationshipFunNameHidd.Value = row["关联功能编号"].ToString();
                // num and num2 later become SelectedIndex values. For example, a saved "明细关联"
                // gives num 1, and a saved operation of "1" gives num2 1.
                if (relationByID.Tables[0].Rows[0]["关联模式"].ToString() == "明细关联")
                {
                    num = 1;
                }
                if (relationByID.Tables[0].Rows[0]["关联操作"].ToString() == "1")
                {
                    num2 = 1;
                }
                this.btnFieldName1.Disabled = false;
            }
            if (this.relationshipMode == "1")
            {
                // Fetches the module entity again through the wrapper, with the same function code
                // as before.
                sysModuleListEntity = this.GetSysModuleListEntity(base.EMModuleInfo.FunCode);
                // Detail association is offered only when ExecuteMode is "管理中心" or InputMode is
                // "主从模式"; txtWebGridModel records which case applied as "1" or "0".
                if ((sysModuleListEntity.ExecuteMode == "管理中心") || (sysModuleListEntity.InputMode == "主从模式"))
                {
                    this.RelationModeDetail = "明细关联";
                    this.RelationModeContent = "内容关联";
                    this.txtWebGridModel.Value = "1";
                    this.selRelationMode.Items.Add(item);
                    ListItem item5 = new ListItem();
                    item5.Value = "明细关联";
                    item5.Text = "明细关联";
                    this.selRelationMode.Items.Add(item5);
                    // In add mode num is 0, so content association is selected; in edit mode a
                    // saved detail association selects the second item.
                    this.selRelationMode.SelectedIndex = num;
                }
                else
                {
                    this.RelationModeContent = "内容关联";
                    this.txtWebGridModel.Value = "0";
                    this.selRelationMode.Items.Add(item);
                }
                // In mode "1" the operate list has only "关联功能", so num2 is not used.
                this.selOperateMode.Items.Add(item2);
                this.selOperateMode.SelectedIndex = 0;
            }
            else
            {
                // For any other mode the relation list has one item, and the operate list has two
                // items, so num2 of 1 selects "关联增加" (value "1").
                this.RelationModeContent = "内容关联";
                this.RelationAdd = "关联增加";
                this.RelationModleValue = "0";
                this.RelationAddValue = "1";
                this.selRelationMode.Items.Add(item);
                this.selRelationMode.SelectedIndex = 0;
                ListItem item3 = new ListItem();
                item3.Value = "1";
                item3.Text = "关联增加";
                this.selOperateMode.Items.Add(item2);
                this.selOperateMode.Items.Add(item3);
                this.selOperateMode.SelectedIndex = num2;
            }
        }

        /// <summary>
        /// Delegates to RSACS with the page's Application state, so it depends on Page_Load having
        /// created RSACS.
        /// </summary>
        public SysModuleList GetSysModuleListEntity(int FuncCode)
        {
            return this.RSACS.GetSysModuleListEntity(base.Application, FuncCode);
        }
    }
}

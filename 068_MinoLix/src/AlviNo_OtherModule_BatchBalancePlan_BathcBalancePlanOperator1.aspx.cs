/*
 * Builds the batch settlement plan window for one contract. Page_Load reads the contract ID from
 * XmlParam, takes the decimal precision from the global config, sums the amounts already planned
 * and translates the labels. It then loads the contract row to work out how much is left to plan.
 * When money remains, it fills the direction, method and kind drop-downs and renders a grid with
 * headers but no rows. When nothing remains, or on any error, it writes the message with a
 * three-second countdown script and ends the response. balanceMoney has to be loaded before
 * BindContractDetail, because residualMoney is derived from it there.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.EMData;
using MinoLix.EMBatchBalancePlan;
using MinoLix.Javascript;
using MilaVan;
using EMDataCache;
using MinoLix.ZalvoTra;
using MinoLix.Language;
using MinoLix.DynamicEntity;

public partial class AlviNo_OtherModule_BatchBalancePlan_BathcBalancePlanOperator1 : EMSessionPage
{
    /// <summary>
    /// 合同名称
    /// </summary>
    public string contractName;
    /// <summary>
    /// 货币类别
    /// </summary>
    public string serverMoneyStyle;
    /// <summary>
    /// 合同金额
    /// </summary>
    public string contractMoney;
    /// <summary>
    /// 汇率
    /// </summary>
    public string moneyHuiLv;
    /// <summary>
    /// 合同金额本币
    /// </summary>
    public string moneyBenBi;
    /// <summary>
    /// 收付方向
    /// </summary>
    public string shouFuFangXiang;
    /// <summary>
    /// 结算方式
    /// </summary>
    public string BalanceType;
    /// <summary>
    /// 结算性质
    /// </summary>
    public string BalanceCharacter;
    /// <summary>
    /// 页面标题
    /// </summary>
    public string titleText;
    /// <summary>
    /// 时间设置
    /// </summary>
    public string setTimeText;
    /// <summary>
    /// 批量结算方式
    /// </summary>
    public string batchBalanceWayText;
    /// <summary>
    /// 按指定周期结算
    /// </summary>
    public string setCycleBalance;
    /// <summary>
    ///  按月结算
    /// </summary>
    public string byMonth;
    /// <summary>
    /// 按年结算
    /// </summary>
    public string byYear;
    /// <summary>
    /// 上一步
    /// </summary>
    public string upStepText;
    /// <summary>
    /// 上一步
    /// </summary>
    public string upStepTitle;
    /// <summary>
    /// 下一步
    /// </summary>
    public string nextStepText;
    /// <summary>
    /// 下一步
    /// </summary>
    public string nextStepTitle;
    /// <summary>
    /// 关闭
    /// </summary>
    public string closeText;
    /// <summary>
    /// 关闭
    /// </summary>
    public string closeTitle;
    /// <summary>
    /// 合同标识
    /// </summary>
    public string contractID;
    /// <summary>
    /// 值不能为负
    /// </summary>
    public string prompt1;
    /// <summary>
    /// 完成
    /// </summary>
    public string completeText;
    /// <summary>
    /// 完成
    /// </summary>
    public string completeTitle;
    /// <summary>
    /// 语言
    /// </summary>
    public string language;
    /// <summary>
    /// 程序标识
    /// </summary>
    public string appID;
    /// <summary>
    /// 帮助文件路径
    /// </summary>
    public string path;
    /// <summary>
    ///结算方向名称
    /// </summary>
    public string publicJieSuanFangXiangText;
    /// <summary>
    ///结算方向值
    /// </summary>
    public string publicJieSuanFangXiangValue;
    /// <summary>
    ///结算完成
    /// </summary>
    public string isBalanceComplete;
    /// <summary>
    ///剩余结算金额
    /// </summary>
    public double residualMoney;
    /// <summary>
    ///批量结算单方金额之和
    /// </summary>
    public double balanceMoney;
    /// <summary>
    ///当前用户
    /// </summary>
    public string currentUser;
    /// <summary>
    /// 此合同的结算金额已经安排完成
    /// </summary>
    public string prompt2;

    /// <summary>
    /// 小数位数
    /// </summary>
    public int DecimalAccuracy = 2;

    /// <summary>
    /// Created anew in each Page_Load with Application as its DataCacheContainer, so the global
    /// config lookup reads from application-level storage.
    /// </summary>
    EMClientDataCache clientDataCache;
    /// <summary>
    /// Used for every data call on this page: the sum already planned, the contract row, the
    /// directions, the settlement methods and the settlement kinds.
    /// </summary>
    MinoLix.EMBatchBalancePlan.EMBatchBalancePlanServer balanceSer = new MinoLix.EMBatchBalancePlan.EMBatchBalancePlanServer();
    /// <summary>
    /// Shared instance; Page_Load points its Initiator at the current Response on every request
    /// before doing anything else.
    /// </summary>
    JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;


    protected void Page_Load(object sender, EventArgs e)
    {
        // Set first so the shared adapter writes to this request's response and not to an earlier
        // one.
        js.Initiator = Response;

        base.Page_Load(sender, e);
        
        contractID = XmlParam.GetParamValue("contractID");
        currentUser = UserID;
        language = EMSessionBaseInfo.Language;
        clientDataCache = new EMClientDataCache();
        clientDataCache.DataCacheContainer = Application;
        try
        {
            // The row with ID 1 holds the global settings; its DecimalAccuracy replaces the
            // field's default of 2 and is copied into the hidden txtDecimalAccuracy field so the
            // page script can read it.
            SysEMGlobalConfig globalConfig = clientDataCache.SysEMGlobalConfig.FindFirst("ID", 1);
            DecimalAccuracy = globalConfig.DecimalAccuracy;
            txtDecimalAccuracy.Value = DecimalAccuracy.ToString();

            // Total already planned for this contract; it must be in place before
            // BindContractDetail, which subtracts it from the contract amount.
            balanceMoney = balanceSer.GetSumBalancePlan(contractID);
            // Runs before the residual check so prompt2 is already translated when it becomes the
            // exception message below.
            InitializationLanguage(language);
            BindContractDetail();

            // residualMoney stays 0 when no contract row comes back, so a missing contract also
            // takes the fully-arranged path.
            if (residualMoney > 0)
            {
                BindJieSuanFangXiang(language);
                BindBlancePlan();
                BindBlanceProperty();

                // The grid is rendered with these column names and no rows; UseEMGrid styles them
                // and uses 编号 as the key column.
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                dt.Columns.Add("编号");
                dt.Columns.Add("收付方向");
                dt.Columns.Add("结算方式");
                dt.Columns.Add("结算性质");
                dt.Columns.Add("金额");
                dt.Columns.Add("金额本币");
                dt.Columns.Add("结算日期");

                ds.Tables.Add(dt);
                UseEMGrid(ds);
            }
            else
            {
                // Sends the fully-arranged prompt through the same catch block as real errors, so
                // the window shows it and closes itself.
                throw new Exception(prompt2);
            }
        }
        catch (Exception ex)
        {
            Logger.Debug(ex);
            // The counter starts at 3 and showTxt lowers it once a second, while closeThis calls
            // the parent's HideYM after 3000 ms.
            Response.Write(ex.Message + "<br>此窗口将在<span id='spanCount'>3</span>秒钟自动关闭...");
            Response.Write("<script type=\"text/javascript\">" +
                "setInterval(showTxt,1000);" +
                "setTimeout(closeThis, 3000);" +
                "function closeThis(){parent.HideYM();};" +
                "function showTxt(){var count=document.getElementById('spanCount').innerHTML;document.getElementById('spanCount').innerHTML=parseInt(count)-1;}" +
                "</script>");
            Response.Flush();
            // Ending the response stops the rest of the page from rendering after the message and
            // script.
            Response.End();
        }
    }

    

    /// <summary>
    /// 翻译标签语言
    /// </summary>
    /// <param name="language">语言类型</param>
    protected void InitializationLanguage(string language)
    {
        // str carries each Chinese default caption into GetEMLanguageRef by ref, and whatever it
        // holds afterwards is what the label shows; str1 takes the second output, which these
        // labels ignore.
        string str = "";
        string str1 = "";

        // titleText gets no default here, so the page title is only what this call puts into it.
        this.GetEMLanguageRef(180, ref titleText, ref str1);

        this.Page.Title = titleText;

        str = "设置批量结算安排";
        this.GetEMLanguageRef(538, ref str, ref str1);
        lab_winTitle.Text = str;

        str = "合同编号";
        this.GetEMLanguageRef(540, ref str, ref str1);
        lab_contractID.Text = str;

        str = "合同名称";
        this.GetEMLanguageRef(541, ref str, ref str1);
        lab_contractName.Text = str;

        str = "货币类别";
        this.GetEMLanguageRef(542, ref str, ref str1);
        lab_moneytype.Text = str;

        str = "合同金额";
        this.GetEMLanguageRef(543, ref str, ref str1);
        lab_contractmoney.Text = str;

        str = "贷币汇率";
        this.GetEMLanguageRef(544, ref str, ref str1);
        lab_moneyHL.Text = str;

        str = "金额本币";
        this.GetEMLanguageRef(545, ref str, ref str1);
        lab_contractmoney_ben.Text = str;

        str = "收付方向";
        this.GetEMLanguageRef(546, ref str, ref str1);
        lab_sf.Text = str; 
        lblEditSf.Text = str;

        str = "结算方式";
        this.GetEMLanguageRef(547, ref str, ref str1);
        lab_blancemode.Text = str;
        labEdtiblancemode.Text = str;

        str = "结算性质";
        this.GetEMLanguageRef(548, ref str, ref str1);
        lab_kind.Text = str;
        labEditkind.Text = str;

        str = "责任人";
        this.GetEMLanguageRef(549, ref str, ref str1);
        lab_zrr.Text = str;

        str = "时间设置";
        this.GetEMLanguageRef(550, ref str, ref str1);
        setTimeText = str;
        lblEditDate.Text = str;

        str = "总次数";
        this.GetEMLanguageRef(552, ref str, ref str1);
        lab_sumcount.Text = str;

        str = "间隔周期";
        this.GetEMLanguageRef(553, ref str, ref str1);
        lab_zq.Text = str;

        str = "首次结算";
        this.GetEMLanguageRef(556, ref str, ref str1);
        lab_firstblancedate.Text = str;

        str = "批量结算方式";
        this.GetEMLanguageRef(559, ref str, ref str1);
        batchBalanceWayText = str;

        str = "按指定周期结算";
        this.GetEMLanguageRef(560, ref str, ref str1);
        setCycleBalance = str;

        str = "按月结算";
        this.GetEMLanguageRef(294, ref str, ref str1);
        byMonth = str;

        str = "按年结算";
        this.GetEMLanguageRef(292, ref str, ref str1);
        byYear = str;

        str = "设置结算安排属性";
        this.GetEMLanguageRef(538, ref str, ref str1);
        lab_gridwincaption.Text = str;

        str = "剩余结算金额";
        this.GetEMLanguageRef(106018, ref str, ref str1);
        lab_nextcontractmoney.Text = str;

        str = "修改合同结算安排";
        this.GetEMLanguageRef(106016, ref str, ref str1);
        lblEditTitle.Text = str;

        str = "安排金额";
        this.GetEMLanguageRef(106017, ref str, ref str1);
        lblEditJsMoney.Text = str;

        str = "编号";
        this.GetEMLanguageRef(536, ref str, ref str1);
        lblEditNum.Text = str;

        // Each of these entries fills both a button's text and its tooltip.
        this.GetEMLanguageRef(386, ref upStepText, ref upStepTitle);
        this.GetEMLanguageRef(387, ref nextStepText, ref nextStepTitle);
        this.GetEMLanguageRef(124, ref closeText, ref closeTitle);

        this.GetEMLanguageRef(567, ref prompt1, ref str1);
        this.GetEMLanguageRef(532, ref completeText, ref completeTitle);
        this.GetEMLanguageRef(1068, ref prompt2, ref str1);

        // Messages for client script are keyed by number with Chinese defaults;
        // RegisterLanguageVariableOperator turns them into a JavaScript variable list for the
        // current UI language.
        LanguageBase js_Language = new LanguageBase();
        const int conPromptMessage = 106012;
        js_Language.Add(conPromptMessage, "当前批量结算安排金额超出合同所需要安排的金额，超出金额为：");

        const int conBalanceCountCannotBeNull = 106013;
        js_Language.Add(conBalanceCountCannotBeNull, "结算次数应该为1到100之间的正整数");
        const int conBalanceDayCannotBeNull = 106014;
        js_Language.Add(conBalanceDayCannotBeNull, "结算周期应该为1到100之间的正整数");

        const int conContractMoneyErr = 106015;
        js_Language.Add(conContractMoneyErr, "合同金额格式不正确！");

        const int conUpdateSucess = 211;//保存
        js_Language.Add(conUpdateSucess, "保存成功！");


        RegisterLanguageVariableOperator jsVarOperator = new RegisterLanguageVariableOperator(js_Language, this.UILanguageEntity , this.Language);
        // A fresh GUID as the key keeps this block from replacing any other registered script
        // block.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), jsVarOperator.GetJsVarList());

    }


    /// <summary>
    /// 绑定合同明细
    /// </summary>
    private void BindContractDetail()
    {
        // Only the first row of the first table is read; with no rows every field keeps its
        // default and residualMoney stays 0.
        DataSet ds = balanceSer.GetContractData(contractID);
        if (DataSetUtil.IsEmptyRows(ds) == false)
        {
            DataRow dr = ds.Tables[0].Rows[0];
            #region 合同名称
            contractName = dr["合同名称"].ToString();
            #endregion

            #region 货币类别
            serverMoneyStyle = dr["货币类别"].ToString();
            if (string.IsNullOrEmpty(serverMoneyStyle))
            {
                serverMoneyStyle = "";
            }
            #endregion

            #region 合同金额
            contractMoney = dr["合同金额"].ToString();
            if (string.IsNullOrEmpty(contractMoney))
            {
                contractMoney = "";
            }
            #endregion

            #region 货币汇率
            // An empty exchange rate defaults to 1, while the other empty values stay empty
            // strings.
            moneyHuiLv = dr["货币汇率"].ToString();
            if (string.IsNullOrEmpty(moneyHuiLv))
            {
                moneyHuiLv = "1";
            }
            #endregion

            #region 合同金额本币
            moneyBenBi = dr["合同金额本币"].ToString();
            if (string.IsNullOrEmpty(moneyBenBi))
            {
                moneyBenBi = "";
            }
            #endregion

            #region 收付方向
            shouFuFangXiang = dr["收付方向"].ToString();
            #endregion

            #region 结算方式
            BalanceType = dr["结算方式"].ToString();
            #endregion

            // The first-settlement date field starts at today's date in the server's short date
            // format.
            txtbegindate.Value = DateTime.Now.ToShortDateString();

            #region 处理其他的数据
            if (string.IsNullOrEmpty(shouFuFangXiang))
            {
                shouFuFangXiang = "";
            }
            #endregion

            #region 求出剩余金额的数据
            residualMoney = Convert.ToDouble(contractMoney) - balanceMoney;
            div_residualmoney.InnerText = residualMoney.ToString();
            if (residualMoney > 0)
            {
                isBalanceComplete = "未完成";
            }
            else
            {
                isBalanceComplete = "完成";
            }
            #endregion

            #region 责任人
            // The same person value goes into both the displayed principal field and the principal
            // ID field.
            hiptPrincipal.Value = dr["责任人"].ToString();
            hiddPrincipalID.Value = dr["责任人"].ToString();
            #endregion
        }
    }

    /// <summary>
    /// 绑定结算方向
    /// </summary>
    /// <param name="language"></param>
    private void BindJieSuanFangXiang(string language)
    {
       // Expects one row whose first column holds comma-separated display texts and whose second
       // holds the values in the same order; for example "收,付" with "1,2" gives items 收→1 and 付→2.
       DataSet ds= balanceSer.GetJieSuanFangXiang(language);

        if (DataSetUtil.IsEmptyRows(ds) == false)
        {
            DataRow dr = ds.Tables[0].Rows[0];
            string[] text = dr[0].ToString().Split(',');
            string[] value = dr[1].ToString().Split(',');

            // A blank first item lets the list show no direction.
            accept.Items.Add("");
            for (int i = 0; i < text.Length; i++)
            {
                
                ListItem lt = new ListItem();
                 lt.Value = value[i];
                    lt.Text = text[i];
                    this.accept.Items.Add(lt);
            }
            // Preselects the contract's own direction; an empty direction matches the blank item.
            accept.SelectedValue = shouFuFangXiang;
        }
        
    }

    /// <summary>
    /// 绑定结算方式
    /// </summary>
    private void BindBlancePlan()
    {
        DataSet ds = balanceSer.GetCountMode();
        this.blanceMode.Items.Add("");
        this.DatilbalanceKindLis.Items.Add("");
        if(DataSetUtil.IsEmptyRows(ds)==false)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ListItem listItem = new ListItem();
                // Text doubles as value, and the same ListItem object is added to both blanceMode
                // and DatilbalanceWayLis.
                listItem.Value = dr["结算方式"].ToString();
                listItem.Text = dr["结算方式"].ToString();
                this.blanceMode.Items.Add(listItem);
                this.DatilbalanceWayLis.Items.Add(listItem);
            }

            // Both method lists start on the contract's own settlement method.
            DatilbalanceWayLis.Value = BalanceType;
            blanceMode.SelectedValue = BalanceType;

        }
    }

    /// <summary>
    /// 绑定结算性质
    /// </summary>
    private void BindBlanceProperty()
    {
        DataSet ds = balanceSer.GetCountKind();
        sel_kind.Items.Add("");
        if (DataSetUtil.IsEmptyRows(ds) == false)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ListItem listItem = new ListItem();
                // As with the methods, text equals value and one ListItem object is shared by
                // sel_kind and DatilbalanceKindLis.
                listItem.Value = dr["结算性质"].ToString();
                listItem.Text = dr["结算性质"].ToString();
                this.sel_kind.Items.Add(listItem);

                this.DatilbalanceKindLis.Items.Add(listItem);
            }
        }
    }

    /// <summary>
    /// 使用EMGrid
    /// </summary>
    /// <param name="ds"></param>
    private void UseEMGrid(DataSet ds)
    {
        // The grid is built in code and attached to ContentEMGrid at the end, not declared in
        // markup.
        EMGrid grid = new EMGrid();
        grid.ClientScript = this.ClientScript;

        grid.ID = "BalanceGrid";
        grid.SourceData = ds;
        grid.Width = 632;
        grid.ContentHeight = 230;

        // The style keys are the same column names created in Page_Load.
        grid.ControlHeadStyleSet["编号"].Width = 70;

        //自定义样式
        ControlStyle customersStyle = new ControlStyle();
        customersStyle.Width = 95;
        // One ControlStyle instance gives all three columns the width of 95.
        grid.AddControlStyleSet("收付方向", customersStyle);
        grid.AddControlStyleSet("结算方式", customersStyle);
        grid.AddControlStyleSet("结算性质", customersStyle);

        grid.IsEditGrid = false;
        grid.ClientInstanceName = "BalanceGrid";
        grid.KeyFieldName = "编号";
        grid.IsAppendDbClick = true;
        //设置EMGrid的JS
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);

        grid.Create();
        grid.RegScrollJs();

        // FatherDiv is the part that ends up in the page, inside ContentEMGrid.
        this.ContentEMGrid.Controls.Add(grid.FatherDiv);
    }
}

/*
 * Form for adding or editing a currency exchange-rate record. Every request, postbacks included,
 * adds the currency types from GetMoneyType to the category dropdown. When operateType is "Edit",
 * the record with the given ID fills the date, rate and category. If that record is checked, the
 * save button is disabled and the check box ticked. Translate runs last: it passes the default
 * captions to GetEMLanguageRef and registers the alert texts for client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.OperateDataSet;
using MinoLix.Util.DS;
using System.Data.SqlClient;

public partial class AlviNo_OtherModule_ExchangeRate_editPage : EMSessionPage
{
    private AccessROServer linkRemObj = new AccessROServer();
    public string category, rate, date;
    public DateTime Date;
    public string operateType;


    /// <summary>
    /// These default captions are passed by reference to GetEMLanguageRef in Translate.
    /// </summary>
    public string pageTitle = "编辑货币汇率信息";
    public string currencycategory = "货币类别";
    public string dateCaption = "日期";
    public string rateCaption = "汇率";
    public string checkedMark = "审核标志";
    public string saveCaption = "保存";
    public string saveTitle = "保存";
    public string closeCaption = "关闭";
    public string closeTitle = "关闭";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        operateType = XmlParam.GetParamValue("operateType");
        //载入入前货币种类信息
        string xml = "";
        string alert = "";
        DataSet dsc = new DataSet();
        // If the call fails or returns no rows, no items are added. Each item uses "货币类别" as both
        // its text and its value.
        if (linkRemObj.GetExchangeRate().GetMoneyType(out xml, out alert))
        {
            dsc = OperateDataSet.ToDataSet(xml);
            if (!DataSetUtil.IsEmptyRows(dsc))
            {
                foreach (DataRow drc in dsc.Tables[0].Rows)
                {
                    System.Web.UI.WebControls.ListItem li = new ListItem(drc["货币类别"].ToString(), drc["货币类别"].ToString());
                    this.selCategory.Items.Add(li);
                }
            }
        }

        if (operateType == "Edit")
        {
            // This sets the page's own ID to the parameter. int.Parse below throws on a
            // non-numeric ID, and Page_Load has no catch.
            this.ID = XmlParam.GetParamValue("ID");

            hidID.Value = this.ID.ToString();

            DataSet ds = new DataSet();

            if (linkRemObj.GetExchangeRate().GetExchenageRateByID(int.Parse(this.ID),out xml, out alert))
            {
                //解析入前币种
                ds = OperateDataSet.ToDataSet(xml);
                // Only the first row is used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    txtCalendar.Value = DateTime.Parse(dr["日期"].ToString()).ToShortDateString();
                    txtRate.Value = dr["货币汇率"].ToString();

                    // FindByText returns null when the record's category is not among the loaded
                    // items, so that category must be present.
                    selCategory.Items.FindByText(dr["货币类别"].ToString()).Selected = true;

                    // The flag counts as set for "true" in any case or for "1", so both boolean
                    // and bit text work. A checked record cannot be saved from this form.
                    if (dr["审核标志"].ToString().ToLower() == "true" || dr["审核标志"].ToString() == "1")
                    {
                        btnOK.Attributes["disabled"] = "disabled";
                        chkchecked.Checked = true;
                    }
                }
            }
        }

        Translate();
    }


    private void Translate()
    {
        // The caption and the title get the same variable here; only save and close have separate
        // titles.
        GetEMLanguageRef(971, ref pageTitle, ref pageTitle);
        GetEMLanguageRef(972, ref currencycategory, ref currencycategory);
        GetEMLanguageRef(973, ref dateCaption, ref dateCaption);
        GetEMLanguageRef(974, ref rate, ref rate);
        GetEMLanguageRef(101, ref saveCaption, ref saveTitle);
        GetEMLanguageRef(124, ref closeCaption, ref closeTitle);
        GetEMLanguageRef(1425, ref checkedMark, ref checkedMark);

        btnOK.Attributes["title"] = saveTitle;
        // Each alert text is registered with its default under a number, then
        // RegisterLanguageVariableOperator turns the set into the script block registered below
        // under a fresh Guid key.
        MinoLix.Language.LanguageBase alertLans = new MinoLix.Language.LanguageBase();
        alertLans.Add(983, "操作成功");
        alertLans.Add( 984 ,"操作失败");
        alertLans.Add(180001, "货币信息不能为空");
        alertLans.Add(180002, "货币汇率信息添加日期不能为空");
        alertLans.Add(180003, "要添加的货币种类汇率信息当天已存在，不能重复添加");
        alertLans.Add(180010, "货币汇率不能为0或负数");
        alertLans.Add(180011, "货币汇率输入错误，不能为空并且只能是数字类型！");
        RegisterLanguageVariableOperator alarm_RegisterLans = new RegisterLanguageVariableOperator(alertLans, this.UILanguageEntity, Language);
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), alarm_RegisterLans.GetJsVarList());
    }
}

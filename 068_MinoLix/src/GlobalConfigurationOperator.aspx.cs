/*
 * Loads the global configuration for display and prepares localized captions for this page.
 * Page_Load runs the base page setup, then InitializationLanguage, then BindData, and shows any
 * exception from the last two in a browser alert. BindData takes the configuration as a serialized
 * data set and reads its first row into checkboxes and public fields. For one customer code it
 * also builds HTML option tags for a post selector. InitializationLanguage emits captions to the
 * client as script variables, including messages that give the ranges for decimal digits (0 to 6)
 * and the reminder cycle (1 to 1500).
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.OperateDataSet;
using MinoLix.Language;
using MinoLix.Web.BLL.EMDataCommon;
using MinoLix.Web;

public partial class AlviNo_OtherModule_GlobalConfiguration_GlobalConfigurationOperator : EMSessionPage
{
     /// <summary>
     /// These flags mirror the configuration row: each stays false unless BindData finds its column
     /// non-null and equal to true as read by bool.Parse.
     /// </summary>
     public bool autoEditPrincipal = false;
     public bool autoRecordCallLog = false;
     /// <summary>
     /// Unlike the two flags above, no checkbox reflects this one; only this field records it.
     /// </summary>
     public bool XTQZBLJLBB=false;
     /// <summary>
     /// Copied as raw text from the configuration row, with no range check on this side.
     /// </summary>
     public string decimalDigits;
     public string XTQZTXZQ;
     /// <summary>
     /// Accumulates HTML option tags for the payment-request print post selector; it stays empty
     /// unless the customer-code branch in BindData runs.
     /// </summary>
     public string selPostOptions=String.Empty;//岗位选项
     #region 多语言定义
     /// <summary>
     /// These are Chinese defaults; InitializationLanguage passes each one by reference to
     /// GetEMLanguageRef, which can overwrite it with text in the current language.
     /// </summary>
     public string titleText = "全局配置";
     public string enterText = "确定";
     public string enterTitle = "确定";
     public string editText = "修改";
     public string editTitle = "修改";
     public string closeText = "关闭";
     public string closeTitle = "关闭";
     public string allowEditAutoprincipalText = "允许修改自动责任人";
     public string allowRecordPageAccessLogText = "允许记录页面访问日志";
     public string systemSaveRecordEditionText = "系统强制保留记录版本";
     public string decimalDigitsText = "小数位数";
     public string cautionCycleText = "强制提醒周期";
     #endregion     
     protected void Page_Load(object sender, EventArgs e)
     {
         // Base setup runs first, then captions, then data; an exception in either of the last two
         // stops the rest and is reported through the alert below.
         base.Page_Load(sender, e);
         try
         {
             InitializationLanguage();
             BindData();
         }
         catch (Exception ex)
         {
             this.Response.Write("<script>window.alert('" + ex.Message + "');</script>");
         }
     }
    /// <summary>
     /// 加载数据
    /// </summary>
     protected void BindData()
     {
         // GetConfig returns true with the configuration serialized in strMsg, or false with the
         // reason in strError.
         AccessROServer a = new AccessROServer();
         DataSet ds = new DataSet();
         string strMsg, strError;
         if (a.GetGlobalConfig().GetConfig(out strMsg, out strError))
         {
             ds = OperateDataSet.ToDataSet(strMsg);
         }
         else
         {
             // On failure the fields keep their defaults and nothing below runs, so no checkbox is
             // ticked.
             this.Response.Write("<script>window.alert('" + strError.ToString() + "');</script>");
             return;
         }
         //允许修改自动责任人
         if (ds.Tables[0].Rows[0]["允许修改自动责任人"] != DBNull.Value && bool.Parse(ds.Tables[0].Rows[0]["允许修改自动责任人"].ToString()))
         {
             // Reached only when the column is non-null and parses as true; bool.Parse throws on
             // any text other than true or false, and Page_Load turns that into an alert.
             chbAutoprincipal.Checked = true;
             autoEditPrincipal = true;
         }
         //允许记录页面访问日志
         if (ds.Tables[0].Rows[0]["允许记录页面访问日志"] != DBNull.Value && bool.Parse(ds.Tables[0].Rows[0]["允许记录页面访问日志"].ToString()))
         {
             chbRecordPageAccessLog.Checked = true;
             autoRecordCallLog = true;
         }
         //系统强制保留记录版本
         if (ds.Tables[0].Rows[0]["系统强制保留记录版本"] != DBNull.Value && bool.Parse(ds.Tables[0].Rows[0]["系统强制保留记录版本"].ToString()))
         {
             XTQZBLJLBB = true;
         }
        //小数位数
         decimalDigits = ds.Tables[0].Rows[0]["小数位数"].ToString();
        //系统强制提醒周期
         XTQZTXZQ = ds.Tables[0].Rows[0]["系统强制提醒周期"].ToString();
         
#region 付款申请打印岗位为定制功能
        // This custom feature applies only when the configured company code equals this one value;
        // otherwise TrPrintPost is left untouched and selPostOptions stays empty.
        if (EMCommonConst.UserCompanyCode == "RALNEMEX")
        {
            this.TrPrintPost.Visible = true;
            try
            {
                // A null stored code becomes an empty string before the comparisons below.
                String allowPrintPostCode = ds.Tables[0].Rows[0]["允许付款申请打印岗位编号"] == DBNull.Value ? "" : ds.Tables[0].Rows[0]["允许付款申请打印岗位编号"].ToString();
                WebDALCommonService wCommonService = new WebDALCommonService();
                DataSet dsPost = wCommonService.GetPostInfo();//获取所有岗位
                if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsPost))
                {
                    foreach (DataRow drP in dsPost.Tables[0].Rows)
                    {
                        // Only options whose code equals the stored code are marked selected; e.g.
                        // stored code P02 with posts P01 and P02 yields two options, with only P02
                        // selected.
                        if (allowPrintPostCode == drP["岗位编号"].ToString())
                        {
                            this.selPostOptions += String.Format("<option value=\"{0}\" selected=\"selected\">{1}</option>", drP["岗位编号"].ToString(), drP["岗位名称"].ToString());
                        }
                        else
                        {
                            this.selPostOptions += String.Format("<option value=\"{0}\">{1}</option>", drP["岗位编号"].ToString(), drP["岗位名称"].ToString());
                        }
                    }
                }
            }
            catch (Exception)
            { 
                
            }
        }
#endregion
     }
     /// <summary>
     /// 提取显示语言
     /// </summary>
     protected void InitializationLanguage()
     {
         // titleText is passed as both arguments, so both refer to one variable and the last value
         // the callee writes is the one kept.
         GetEMLanguageRef(401, ref titleText, ref titleText);
         GetEMLanguageRef(100, ref enterText, ref enterTitle);
         GetEMLanguageRef(104, ref editText, ref editTitle);
         GetEMLanguageRef(124, ref closeText, ref closeTitle);
         //允许修改自动责任人, 允许记录页面访问日志, 系统强制保留记录版本, 小数位数, 强制提醒周期
         GetEMLanguageRef(709, ref allowEditAutoprincipalText, ref allowEditAutoprincipalText);
         GetEMLanguageRef(712, ref allowRecordPageAccessLogText, ref allowRecordPageAccessLogText);
         GetEMLanguageRef(713, ref systemSaveRecordEditionText, ref systemSaveRecordEditionText);
         GetEMLanguageRef(714, ref decimalDigitsText, ref decimalDigitsText);
         GetEMLanguageRef(715, ref cautionCycleText, ref cautionCycleText);
         // These messages are not page fields; they are collected here and emitted to the browser
         // as script variables.
         MinoLix.Language.LanguageBase languages = new MinoLix.Language.LanguageBase();        
         languages.Add(486, "配置完成");
         languages.Add(489, "配置失败");
         languages.Add(2010007, "小数位数应在（0~6）之间，请重新输入！");
         languages.Add(2010008, "系统强制提醒周期应在（1~1500）之间，请重新输入！");
        RegisterLanguageVariableOperator languageValueOperator = new RegisterLanguageVariableOperator(
                languages,
                UILanguageEntity, this.Language);
        // A fresh GUID key each time means the block is never seen as already registered and is
        // always emitted.
        this.ClientScript.RegisterClientScriptBlock(
                     typeof(string),
                     System.Guid.NewGuid().ToString(),
                     languageValueOperator.GetJsVarList());
     }
}

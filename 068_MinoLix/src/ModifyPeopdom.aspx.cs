/*
 * On the first request, finds the assistant of a business record and shows that assistant's
 * permission on it. The record key from the XML parameters fetches the assistant list, and its ID
 * and name fill a hidden field and the selPerson list. That ID, sourceID and the module function
 * code then fetch permission data, whose first row's 修改 flag chooses between the modify and
 * supplement radio buttons. Finally the public caption fields are passed to language lookups. If
 * either server call fails, the error is alerted and the remaining setup is skipped.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.Language;


public partial class AlviNo_OtherModule_BussinessCooperateion_Assistance_ModifyPeopdom : EMSessionPage
{
    public string name;
    public string No;
    public string sourceID;
    public int funCode;
    /// <summary>
    /// These default captions are passed by ref to GetEMLanguageRef in Translate, which can replace
    /// them; okTitle and closeTitle start as null.
    /// </summary>
    public string peopdomSettingCaption = "权限设置";
    public string editCaption = "修改";
    public string supplementCaption = "补充";
    public string okCaption = "保存";
    public string okTitle;
    public string closeCaption = "关闭";
    public string closeTitle;
    public string coadjutantCaption = "协助人名称";
    public string somebodyAssistanceCaption = "的协助";
    public string peopdomCaption = "协助权限";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        sourceID = XmlParam.GetParamValue("sourceID");
        No = XmlParam.GetParamValue("KeyFieldVal");
        // This runs on postbacks too, so the text field always holds the current sourceID.
        txtsourceID.Value = sourceID;

        //注意，此处funCode非常重要!!
        funCode = EMModuleInfo.FunCode;
        hidFunCode.Value = EMModuleInfo.FunCode.ToString();
        
        string strRetXml = string.Empty;
        string strError=string.Empty;
        if (!IsPostBack)
        {
            JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
            js.Initiator = Response;
            //1、查找协助人(目前仅容许1人协助)
            EMAssistanceServer svr = new EMAssistanceServer();

            //获取协助人列表
            if (!svr.getAssistanceManList(No, out strRetXml, out strError))
            {
                js.Alert(strError);
                // Returning here also skips Translate, so the captions keep their default values.
                return;
            }

            //加载XML文档
            XmlDocument doc = XmlOperator.Load(strRetXml);
            // The assistant's ID is kept in a hidden field so it is still available on postback.
            string underTakerID = XmlOperator.GetInnerText(doc, "承办人编号");
            hidUnderTakerID.Value = underTakerID;
            string assistPerson = XmlOperator.GetInnerText(doc, "承办人姓名");

            //2、查询该业务记录上的协助权限
            strRetXml = "";
            //获取该业务记录的协助权限
            if (!svr.GetAssistancePopedomData(underTakerID, sourceID, funCode, out strRetXml, out strError))
            {
                js.Alert(strError);
                return;
            }

            //将协助权限装载入权限控件中
            DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strRetXml);

            // With no permission rows, neither radio button is set here and their markup state
            // stands.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A stored "True" checks radModify and anything parsed as false checks
                // radSupplement; a DBNull value makes Convert.ToBoolean throw.
                bool bModify = System.Convert.ToBoolean(ds.Tables[0].Rows[0]["修改"]);
                if (bModify)
                {
                    radModify.Checked = true;
                    radSupplement.Checked = false;
                }
                else
                {
                    radModify.Checked = false;
                    radSupplement.Checked = true;
                }
            }

            ListItem item = new ListItem(assistPerson, underTakerID);
            selPerson.Items.Add(item);
            // The item was added by reference, so selecting it after Add still marks it as the
            // chosen assistant.
            item.Selected = true;
            string language = EMSessionBaseInfo.Language;
            Translate(language);
        }
    }

    /// <summary>
    /// 国际化
    /// </summary>
    private void Translate(string language)
    {
        // strInfo only collects the second output for captions that need no title, and it is
        // discarded; only the ok and close lookups keep their titles.
        string strInfo = string.Empty;
        GetEMLanguageRef(515, ref peopdomCaption, ref strInfo);
        GetEMLanguageRef(519, ref coadjutantCaption, ref strInfo);
        GetEMLanguageRef(517, ref peopdomSettingCaption, ref strInfo);
        GetEMLanguageRef(104, ref editCaption, ref strInfo);
        GetEMLanguageRef(122, ref supplementCaption, ref strInfo);
        GetEMLanguageRef(100, ref okCaption, ref okTitle);
        GetEMLanguageRef(124, ref closeCaption, ref closeTitle);
        GetEMLanguageRef(520, ref somebodyAssistanceCaption, ref strInfo);
    }
}

/*
 * Edit form for a single group box record, used both to add and to modify. Every request reads
 * OpenMode and KeyFieldValue from XmlParam and the function code from the module, then sets the
 * captions for that mode. Only the first request fills the tab list through LoadTabSheetList; in
 * modify mode it also loads the record's three captions and selects its tab. The save handler
 * checks the captions and fills empty ones from the others, then builds a one-row XML document
 * with escaped values. It calls AddGroupBox when OpenMode is "Add" and ModifyGroupBox with the key
 * otherwise. On success it alerts, then tells the parent window to reload its grid and hide this
 * form.
 */
#region ***系统头文件说明***

using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MinoLix.Util.Xml;
using System.Xml;
using System.Data;
using MinoLix.OperateDataSet;
using MinoLix.EMGroupBox;

#endregion
#region ***自定义类说明***
/// <summary>
/// New GroupControl
/// </summary> 
#endregion
public class EMSoft_Configure_ConfigAddFiledSet_EditPage_EditFieldSetControl : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    //相关控件声明
    protected System.Web.UI.HtmlControls.HtmlInputText txtFunCode;
    protected System.Web.UI.HtmlControls.HtmlInputText txtChineseCaption;
    protected System.Web.UI.HtmlControls.HtmlInputText txtEnglistCaption;
    protected System.Web.UI.HtmlControls.HtmlInputText txtFanTiCaption;
    protected System.Web.UI.HtmlControls.HtmlSelect selPage;
    protected System.Web.UI.HtmlControls.HtmlButton cmdAddData;
    protected System.Web.UI.HtmlControls.HtmlButton cmdclose;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// js comes from JavaScriptAdapter.UniqueInstance, and dbser is a new EMGroupBoxServer for each
    /// page instance; both serve the load and the save paths.
    /// </summary>
    public EMSoft_Configure_ConfigAddFiledSet_EditPage_EditFieldSetControl()
        : base()
    {
        this.strOpenMode = "";
        this.strcmdAddName = "增加";
        this.strcmdAddTitle = "";
        this.strcmdCloseName = "关闭";
        this.strcmdCloseTitle = "";

        this.strFormTitle = "";
        this.strFunCode = "";
        this.strPageName = "";
        this.strCaption = "";
        this.strENGName = "";
        this.strFanTiName = "";

        this.SaveSucced = "";
        this.SaveFail = "";

        js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
        dbser = new EMGroupBoxServer();
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    public string strOpenMode;
    public string strcmdAddName;
    public string strcmdAddTitle;
    public string strcmdCloseName;
    public string strcmdCloseTitle;
    public string strFormTitle;

    public string strFunCode;
    public string strPageName;
    public string strCaption;
    public string strKeyFieldValue;
    public string strENGName;
    public string strFanTiName;

    public string SaveSucced, SaveFail;

    private MinoLix.Javascript.JavaScriptAdapter js;
    private EMGroupBoxServer dbser;

    #region ***自定义方法***

    #region --页面加载处理时使用--
    //--页面加载处理时使用--
    new protected void Page_Load(object sender, EventArgs e)
    {

        // Points the adapter's Initiator at this request's Response before anything on the page
        // can call Alert.
        js.Initiator = this.Response;

        /*-------------- 基础设置 -------------*/
        base.Page_Load(sender, e);

        string strGUID = this.GUID;
        // Read on every request, postbacks included: the save handler branches on strOpenMode and
        // passes strKeyFieldValue to ModifyGroupBox, and page fields are not kept between
        // requests.
        this.strOpenMode = this.XmlParam.GetParamValue("OpenMode");
        this.strKeyFieldValue = this.XmlParam.GetParamValue("KeyFieldValue");

        // Runs after posted form values are loaded, so on a postback this overwrites whatever the
        // browser sent; LoadTabSheetList and the saved GNID both read this value.
        this.txtFunCode.Value = this.EMModuleInfo.FunCode.ToString();
        string strLanguage = this.EMSessionBaseInfo.Language;

        // Runs before the IsPostBack check, so captions are set on every request; the add button
        // gets text id 102 in Add mode and 101 otherwise.
        this.SetControlCaption(this.strOpenMode);
        // On postbacks the option list comes back from view state and the text boxes keep their
        // posted values, so loading again would duplicate the options and overwrite the user's
        // edits.
        if (!this.Page.IsPostBack)
        {
            this.LoadControlsVal(strLanguage);
        }
    }
    #endregion

    #region ---初使时初始化控件值---
    /// <summary>
    /// 初使时初始化控件值
    /// </summary>
    /// <param name="strLanguage"></param>
    private void LoadControlsVal(string strLanguage)
    {
        //加载分页
        System.Xml.XmlNodeList Nodelist;
        System.Xml.XmlNodeList TabPageID;

        // Any mode other than exactly "Add", including an empty one, is treated as modify.
        if (strOpenMode == "Add")
        {
            this.LoadTabSheetList(out Nodelist, out TabPageID);
            int Sqe = 0;

            for (int Y = 0; Y < Nodelist.Count; Y++)
            {
                Sqe = Sqe + 1;
                // The option text is the tab caption and its value is the tab id; both node lists
                // are read at the same index, so they must line up one to one.
                this.selPage.Items.Add(new System.Web.UI.WebControls.ListItem(Nodelist[Y].InnerText, TabPageID[Y].InnerText));
            }
        }
        else
        {
            string xmldata = "";
            string msg;
            // When the lookup returns no XML, msg is alerted and the form stays empty, with no tab
            // options.
            dbser.GetDataByKeyValue(strKeyFieldValue, out xmldata, out msg);
            if (string.IsNullOrEmpty(xmldata))
            {
                js.Alert(msg);
            }
            else
            {
                DataSet ds = OperateDataSet.ToDataSet(xmldata);
                // Only the first row of the first table is read.
                this.txtChineseCaption.Value = ds.Tables[0].Rows[0]["Chinese"].ToString();
                this.txtEnglistCaption.Value = ds.Tables[0].Rows[0]["English"].ToString();
                this.txtFanTiCaption.Value = ds.Tables[0].Rows[0]["FanTi"].ToString();

                //加载分页
                System.Xml.XmlNodeList Nodelist1;
                System.Xml.XmlNodeList TabPageID1;
                this.LoadTabSheetList(out Nodelist1, out TabPageID1);

                for (int Y = 0; Y < Nodelist1.Count; Y++)
                {
                    this.selPage.Items.Add(new System.Web.UI.WebControls.ListItem(Nodelist1[Y].InnerText, TabPageID1[Y].InnerText));

                    //默认选中对应的页
                    if (ds.Tables[0].Rows[0]["TabPage"].ToString() == TabPageID1[Y].InnerText)
                    {
                        this.selPage.Items[Y].Selected = true;
                    }
                }
            }
        }
    }
    #endregion

    #region 获取页签
    /// <summary>
    /// 获取页签
    /// </summary>
    /// <param name="Nodelist">输出页签文本列表</param>
    /// <param name="TabPageID">输出页签ID列表</param>
    private void LoadTabSheetList(out System.Xml.XmlNodeList Nodelist, out System.Xml.XmlNodeList TabPageID)
    {
        string xmldata = "";
        //取出分页标签
        xmldata = this.dbser.GetTabSheetList(System.Convert.ToInt32(txtFunCode.Value), this.Language);

        DataSet sourceds = DSXmlConvertor.GetDSFromXml(xmldata);
        // The copy keeps the source schema, so filtered rows can be copied in by ItemArray; its
        // rows are cleared first so that only the filtered ones remain.
        DataSet TabSheetDt = sourceds.Copy();

        TabSheetDt.Tables[0].Rows.Clear();
        // Keeps only rows whose TabeSheetType is 'MasterPC', and the column name must match the
        // schema's spelling; with rows of types MasterPC, Detail and MasterPC, two rows reach
        // TabSheetDt.
        DataRow[] rows = sourceds.Tables[0].Select("TabeSheetType='MasterPC'");
        for (int i = 0; i < rows.Length; i++)
        {
            DataRow DR = TabSheetDt.Tables[0].NewRow();
            DR.ItemArray = rows[i].ItemArray;
            TabSheetDt.Tables[0].Rows.Add(DR);
        }

        // The filtered set goes back to XML so that captions and ids can be collected as node
        // lists by element name, one node per row that has that element.
        string sqlds1 = DSXmlConvertor.GetXmlFromDS(TabSheetDt);
        XmlDocument XmlDoc1 = XmlOperator.Load(sqlds1);
        //这段代码是为了得到选项卡的字段名集合
        Nodelist = XmlOperator.GetNodeList(XmlDoc1, "TabSheetCaption");
        TabPageID = XmlOperator.GetNodeList(XmlDoc1, "TabSheetID");
    }
    #endregion

    #region 设置控件标题
    //设置控件标题
    public void SetControlCaption(string ModeStyle)
    {
        // The mode changes only the add button text; the remaining lookups fill the form title,
        // the close button, the save messages and the field labels.
        if (ModeStyle == "Add")
        {
            this.GetEMLanguageRef(102, ref this.strcmdAddName, ref this.strcmdAddTitle);
        }
        else
        {
            this.GetEMLanguageRef(101, ref this.strcmdAddName, ref this.strcmdAddTitle);
        }

        this.GetEMLanguageRef(646, ref this.strFormTitle, ref this.strFormTitle);
        this.GetEMLanguageRef(124, ref this.strcmdCloseName, ref this.strcmdCloseTitle);

        this.GetEMLanguageRef(211, ref this.SaveSucced, ref this.SaveSucced);
        this.GetEMLanguageRef(616, ref this.SaveFail, ref this.SaveFail);

        this.GetEMLanguageRef(652, ref this.strFunCode, ref this.strFunCode);
        this.GetEMLanguageRef(190003, ref this.strPageName, ref this.strPageName);
        this.GetEMLanguageRef(930, ref this.strCaption, ref this.strCaption);
        this.GetEMLanguageRef(190004, ref this.strENGName, ref this.strENGName);
        this.GetEMLanguageRef(190005, ref this.strFanTiName, ref this.strFanTiName);

    }
    #endregion
    /// <summary>
    /// Validates the captions, completes the missing ones, then saves. Any rejected or all-empty
    /// input alerts and returns before the server is called.
    /// </summary>
    protected void cmdAddData_ServerClick1(object sender, EventArgs e)
    {
        string Laanguage = this.EMSessionBaseInfo.Language;
        //简体中文
        string GroupBoxCaption = this.txtChineseCaption.Value;
        // The boxes are checked in turn for <, > or &; the first box that has one, for example a
        // Chinese caption "A&B", raises the text 1097 alert and ends the handler with nothing
        // saved.
        if (GroupBoxCaption.IndexOf("<") != -1 || GroupBoxCaption.IndexOf(">") != -1 || GroupBoxCaption.IndexOf("&") != -1)
        {
            string msg = "包含特殊字符!";
            this.GetEMLanguageRef(1097, ref msg, ref msg);
            js.Alert(msg);
            return;
        }

        //英文
        GroupBoxCaption = this.txtEnglistCaption.Value;
        if (GroupBoxCaption.IndexOf("<") != -1 || GroupBoxCaption.IndexOf(">") != -1 || GroupBoxCaption.IndexOf("&") != -1)
        {
            string msg = "包含特殊字符!";
            this.GetEMLanguageRef(1097, ref msg, ref msg);
            js.Alert(msg);
            return;
        }

        //繁体
        GroupBoxCaption = this.txtFanTiCaption.Value;
        if (GroupBoxCaption.IndexOf("<") != -1 || GroupBoxCaption.IndexOf(">") != -1 || GroupBoxCaption.IndexOf("&") != -1)
        {
            string msg = "包含特殊字符!";
            this.GetEMLanguageRef(1097, ref msg, ref msg);
            js.Alert(msg);
            return;
        }

        string cCaptionStr = this.txtChineseCaption.Value;
        string eCaptionStr = this.txtEnglistCaption.Value;
        string fCaptionStr = this.txtFanTiCaption.Value;

        // Emptiness is tested on untrimmed values, while the XML below stores trimmed ones, so a
        // caption of only spaces passes this check but is saved as an empty string.
        if (cCaptionStr.Equals("") && eCaptionStr.Equals("") && fCaptionStr.Equals(""))
        {
            string msg = "标题不能为空，请填写！";
            this.GetEMLanguageRef(651, ref msg, ref msg);
            js.Alert(msg);
            return;
        }
        else
        {
            if (!cCaptionStr.Equals("") && !eCaptionStr.Equals("") && !fCaptionStr.Equals(""))
            { }
            else
            {
                // These ifs run one after another on the updated locals and write filled values
                // back into the text boxes. Chinese alone fills English and FanTi, and Chinese
                // with one other fills the missing one from Chinese. English alone fills Chinese
                // and FanTi, and English with FanTi fills Chinese. FanTi alone matches no case, so
                // Chinese and English are saved empty.
                if (!cCaptionStr.Equals("") && eCaptionStr.Equals("") && fCaptionStr.Equals(""))
                {
                    eCaptionStr = cCaptionStr;
                    fCaptionStr = cCaptionStr;
                    this.txtEnglistCaption.Value = eCaptionStr;
                    this.txtFanTiCaption.Value = fCaptionStr;
                }
                if (!cCaptionStr.Equals("") && !eCaptionStr.Equals("") && fCaptionStr.Equals(""))
                {
                    fCaptionStr = cCaptionStr;
                    this.txtFanTiCaption.Value = fCaptionStr;
                }
                if (!cCaptionStr.Equals("") && eCaptionStr.Equals("") && !fCaptionStr.Equals(""))
                {
                    eCaptionStr = cCaptionStr;
                    this.txtEnglistCaption.Value = eCaptionStr;
                }

                if (cCaptionStr.Equals("") && !eCaptionStr.Equals("") && fCaptionStr.Equals(""))
                {
                    cCaptionStr = eCaptionStr;
                    fCaptionStr = eCaptionStr;
                    this.txtChineseCaption.Value = cCaptionStr;
                    this.txtFanTiCaption.Value = fCaptionStr;
                }
                if (cCaptionStr.Equals("") && !eCaptionStr.Equals("") && !fCaptionStr.Equals(""))
                {
                    cCaptionStr = eCaptionStr;
                    this.txtChineseCaption.Value = cCaptionStr;
                }

                if (!cCaptionStr.Equals("") && !eCaptionStr.Equals("") && fCaptionStr.Equals(""))
                {
                    fCaptionStr = cCaptionStr;
                    this.txtFanTiCaption.Value = fCaptionStr;
                }
            }
        }

        // Add and modify send the same XML shape; modify also passes strKeyFieldValue to identify
        // the record.
        if (this.strOpenMode == "Add")
        {
            // Every value goes through XmlText; TabPage is selPage.Value, the tab id of the chosen
            // option, and the three captions are trimmed.
            string strXml = "<NewDataSet>"
                    + "<Table>"
                    + "<GNID>" + XmlText(txtFunCode.Value.ToString()) + "</GNID>"
                    + "<TabPage>" + XmlText(selPage.Value.ToString()) + "</TabPage>"
                    + "<English>" + XmlText(this.txtEnglistCaption.Value.ToString().Trim()) + "</English>"
                    + "<Chinese>" + XmlText(txtChineseCaption.Value.ToString().Trim()) + "</Chinese>"
                    + "<FanTi>" + XmlText(this.txtFanTiCaption.Value.ToString().Trim()) + "</FanTi>"
                    + "</Table></NewDataSet>";

            string msg;
            if (dbser.AddGroupBox(strXml, out msg))
            {
                js.Alert(this.SaveSucced);
                // Written only on success; the script calls loadGrid and HideYM on the parent
                // window, so it expects a parent that defines both.
                Response.Write("<script>window.parent.loadGrid();window.parent.HideYM();</script>");
            }
            else
            {
                // The server's msg is not shown; the user sees only the generic SaveFail text.
                js.Alert(this.SaveFail);
            }
        }
        else
        {
            object obj = strKeyFieldValue;
            string strXml = "<NewDataSet>"
                    + "<Table>"
                    + "<GNID>" + XmlText(txtFunCode.Value.ToString()) + "</GNID>"
                    + "<TabPage>" + XmlText(selPage.Value.ToString()) + "</TabPage>"
                    + "<English>" + XmlText(this.txtEnglistCaption.Value.ToString().Trim()) + "</English>"
                    + "<Chinese>" + XmlText(txtChineseCaption.Value.ToString().Trim()) + "</Chinese>"
                    + "<FanTi>" + XmlText(this.txtFanTiCaption.Value.ToString().Trim()) + "</FanTi>"
                    + "</Table></NewDataSet>";

            string msg;
            bool bResult = dbser.ModifyGroupBox(obj.ToString(), strXml, out msg);
            if (bResult)
            {
                js.Alert(this.SaveSucced);
                Response.Write("<script>window.parent.loadGrid();window.parent.HideYM();</script>");
            }
            else
            {
                js.Alert(this.SaveFail);
            }
        }      
    }

    /// <summary>
    /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with XML entities, so Tom's
    /// becomes Tom&amp;apos;s; captions arrive already free of &lt;, &gt; and &amp;, so for them
    /// only quotes change.
    /// </summary>
    private static string XmlText(string value)
    {
        return System.Security.SecurityElement.Escape(value);
    }
    #endregion
}

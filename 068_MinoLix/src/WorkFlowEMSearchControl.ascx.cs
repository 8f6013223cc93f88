/*
 * Fills a search control's field drop-down for workflow pages with six fixed employee, post and
 * department columns from a schema DataSet supplied by the host. It also emits the matching column
 * types and maximum lengths as comma-separated strings for client script. On the first load it
 * translates captions and comparison-operator labels through EMWorkFlowLanguage according to
 * LanType and registers the operator labels as a client script block. It then binds the field list
 * and shows or hides the add/edit button according to ShowNewFindControl. The host must set
 * CurrentModuleDsSchema and LanType before Page_Load; without a schema the list stays empty.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NLog;
using MinoLix.Language;
using DevExpress.Web;

public partial class WebPage_UserControl_WorkFlowEMSearchControl : System.Web.UI.UserControl
{
    /// <summary>
    /// 查询模式
    /// </summary>
    public enum FindMode
    { 
       GUID
       ,Xml
    };
    #region 定义的变量

    private FindMode _SearchMode;
    private DataSet _CurrentModuleDsSchema;    
    private DataSet _SysBaseViewFindConfigDS;
    /// <summary>
    /// "none" hides cmdNewAddEditData; any other value shows it and sets txtDateTime.
    /// </summary>
    private string _display = "block";
    public string txtDateTime = "";
    /// <summary>
    /// FieldMaxlenList and FieldTypeList are parallel lists with one entry per field added, each
    /// entry followed by a comma.
    /// </summary>
    public string FieldMaxlenList;
    public string FieldTypeList;
    public string SearchBtn = "";
    public string SearchBlur = ""; 
    public string SearchAll = "";

    private string userID;
    private string userName;
    private string postID;
    private string postName;
    private string depId;
    private string depname;
    private string lanType;
    #endregion

    #region 定义的属性
    public FindMode SearchMode
    {
        get
        {
            return this._SearchMode;
        }
        set
        {
            this._SearchMode = value;
        }
    }
    public DataSet CurrentModuleDsSchema
    {
        get
        {
            return this._CurrentModuleDsSchema;
        }
        set
        {
            this._CurrentModuleDsSchema = value;
        }
    }
    public DataSet SysBaseViewFindConfigDS
    {
        get
        {
            return this._SysBaseViewFindConfigDS;
        }
        set
        {
            this._SysBaseViewFindConfigDS = value;
        }
    }
    public string ShowNewFindControl
    {
        get
        {
            return this._display;
        }
        set
        {
            this._display = value;
        }
    }
    /// <summary>
    /// Each string starts with a Chinese default, which is passed by ref as both caption and title
    /// so the lookup can replace it. This must run before BindFieldNameList, which uses the userID
    /// through postName captions filled here.
    /// </summary>
    private void InitTranslate()
    {
        GetEMLanguageRef(269, ref SearchBtn, ref SearchBtn);
        GetEMLanguageRef(270, ref SearchBlur, ref SearchBlur);
        GetEMLanguageRef(271, ref SearchAll, ref SearchAll);
        string equal = "等于";
        string little = "小于";
        string big = "大于";
        string unequal = "不等于";
        string le = "小于等于";
        string bge = "大于等于";
        string nullstr = "空";
        string Notnull = "非空";
        string contain = "包含";
        GetEMLanguageRef(272, ref equal, ref equal);        
        GetEMLanguageRef(274, ref little, ref little);
        GetEMLanguageRef(273, ref big, ref big);
        GetEMLanguageRef(275, ref unequal, ref unequal);
        GetEMLanguageRef(277, ref le, ref le);
        GetEMLanguageRef(276, ref bge, ref bge);
        GetEMLanguageRef(278, ref nullstr, ref nullstr);
        GetEMLanguageRef(279, ref Notnull, ref Notnull);
        GetEMLanguageRef(280, ref contain, ref contain);

        GetEMLanguageRef(266, ref userID, ref userID);
        GetEMLanguageRef(267, ref userName, ref userName);
        GetEMLanguageRef(268, ref depname, ref depname);
        GetEMLanguageRef(289, ref depId, ref depId);
        GetEMLanguageRef(127, ref postID, ref postID);
        GetEMLanguageRef(190, ref postName, ref postName);

        // The translated operator labels are sent to the client keyed by the same IDs, under the
        // script key "remind_Info1".
        EMLanguageRemindInfo RemindScript = new EMLanguageRemindInfo();
        RemindScript.Add(272, equal);
        RemindScript.Add(274, little);
        RemindScript.Add(273, big);
        RemindScript.Add(275, unequal);
        RemindScript.Add(277, le);
        RemindScript.Add(276, bge);
        RemindScript.Add(278, nullstr);
        RemindScript.Add(279, Notnull);
        RemindScript.Add(280, contain);
        this.ClientScriptBlockRegister("remind_Info1", RemindScript.JsRemindInfo());             
    }
    private void GetEMLanguageRef(int iID, ref string strCaption, ref string strTitle)
    {
        EMWorkFlowLanguage getLag = new EMWorkFlowLanguage();

        // A null or unrecognised lanType leaves _Language at whatever a new EMWorkFlowLanguage
        // holds.
        switch (lanType)
        {
            case "Chinese":
                getLag._Language = EMWorkFlowLanguage.Language.Chinese;
                break;
            case "English":
                getLag._Language = EMWorkFlowLanguage.Language.English;
                break;
            case "FanTi":
                getLag._Language = EMWorkFlowLanguage.Language.FanTi;
                break;
            default:
                break;
        }

        getLag.getLanguageref(iID, ref strCaption, ref strTitle);
    }
  #endregion

    #region 基础方法
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so on postbacks the public strings keep their initial
        // values.
        if (!this.Page.IsPostBack)
        {   
            InitTranslate();        
            sel_FieldName.Focus();
            BindFieldNameList();           

            if (_display == "none")
            {
                cmdNewAddEditData.Visible = false;
            }
            else
            {
                // Three days before the current server time, formatted with the server's default
                // culture.
                txtDateTime = DateTime.Now.AddDays(-3).ToString();
                cmdNewAddEditData.Visible = true;
            }
        }
    }
    #endregion

    #region 方法集
    private void BindFieldNameList()
    {       
        if (_CurrentModuleDsSchema == null)
        {
            return;
        }
        StringBuilder sb = new StringBuilder();              
        StringBuilder sl = new StringBuilder();
        // Each pair holds a schema column name and its translated caption. Each column must exist
        // in Tables[0]; otherwise Columns returns null and AddFieldMetaToList throws.
        string[,] arrEdit ={
                               {
                                   "员工编号"
                                   ,userID
                               }
                               ,{"姓名",userName},{"岗位编号",postID},{"岗位名称",postName},{"部门编号",depId},{"部门名称",depname}
                           
                          };

        for (int i = 0; i < 6; i++)
        {            
                // Every field gets the same maximum length, int.MaxValue - 1.
                AddFieldMetaToList(sb, sl, _CurrentModuleDsSchema.Tables[0].Columns[arrEdit[i, 0].ToString()], arrEdit[i, 1].ToString(), int.MaxValue - 1);           
        }      
        FieldMaxlenList = sl.ToString();
        FieldTypeList = sb.ToString();              
    }  
    /// <summary>
    /// The list item shows the caption and submits the column name. The type entry is the
    /// lowercased .NET type name, so two String columns give "string,string,".
    /// </summary>
    private void AddFieldMetaToList(StringBuilder sbType, StringBuilder sblen, DataColumn DCol, String FieldCaption, int iMaxLength)
    {
        sel_FieldName.Items.Add(new System.Web.UI.WebControls.ListItem(FieldCaption, DCol.ColumnName));
        sbType.Append(DCol.DataType.Name.ToString().ToLower());
        sbType.Append(",");
        sblen.Append(iMaxLength.ToString());
        sblen.Append(",");
    }
    #endregion

    #region 外部调用的属性和方法

    public string LanType
    {
        get { return lanType; }
        set { lanType = value; }
    }
    /// <summary>
    /// ClientScriptManager ignores a second registration under the same type and key, so the block
    /// appears once per page.
    /// </summary>
    public void ClientScriptBlockRegister(string Key, string ContentScript)
    {
        this.Client.RegisterClientScriptBlock(typeof(string), Key, ContentScript);
        if (false == this.Client.IsClientScriptBlockRegistered(Key))
            this.Client.RegisterClientScriptBlock(typeof(string), Key, ContentScript);
    }
    /// <summary>
    /// Exposes the hosting page's ClientScriptManager; it needs the control to be placed on a page.
    /// </summary>
    public ClientScriptManager Client
    {
        get
        {
            return this.Page.ClientScript;
        }
    }
    #endregion
}

/*
 * Builds a search panel's field picker for one view, plus the localized client messages its script
 * needs. On first load, Page_Load calls CreateSearchFieldList, which reads the view's columns from
 * ViewSchemaXml. When the cached find configuration has rows for ViewName, only configured and
 * enabled fields are kept, in configured order. Each kept column becomes an option in strDataXml
 * and one entry in each of two comma lists that go to hidden fields. ClientReJs then looks up
 * message and button texts by numeric ID and writes them as script variables into SearchRemind.
 * The properties are read during Page_Load, so the host sets them before the control loads.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Util.DS;
using Mirono.DEO.Typed;

public partial class EMSelectSearchPanel : System.Web.UI.UserControl
{
    #region 属性

    private string viewName;
    public string ViewName
    {
        get
        { return viewName; }
        set { viewName = value; }
    }

    private int functionID;
    public int FunCode
    {
        get { return functionID; }
        set { functionID = value; }
    }

    /// <summary>
    /// Schema of the view; only its first table's columns are read, and CreateSearchFieldList
    /// throws if this is still null while ViewName is set.
    /// </summary>
    private DataSet _ViewSchemaXml;
    public DataSet ViewSchemaXml
    {
        get { return _ViewSchemaXml; }
        set { _ViewSchemaXml = value; }
    }

    /// <summary>
    /// Chooses the caption column in GetViewCaption and is the language handed to the text lookups;
    /// for captions, any value other than FanTi or English, null included, falls back to Chinese.
    /// </summary>
    private string strLanguage;
    public string Language
    {
        get
        {
            return this.strLanguage;
        }
        set
        {
            this.strLanguage = value;
        }
    }

    private string _ClientInstanceName;
    public string ClientInstanceName
    {
        get { return this._ClientInstanceName; }
        set { this._ClientInstanceName = value; }
    }

    /// <summary>
    /// Filled by ClientReJs with a complete script element declaring the find_ message variables;
    /// it stays empty on postbacks, because ClientReJs runs only on the first load.
    /// </summary>
    public string SearchRemind = "";
    /// <summary>
    /// Default button captions; ClientReJs passes each one to the text lookup by reference, so
    /// whatever the lookup leaves in the field is the caption.
    /// </summary>
    public string strFind = "查询";
    public string strLikeFind = "模糊";
    public string strFindAll = "全部";
    public string strNewFind = "最新增改";
    private EMSelectSearchPanel.FindMode _SearchMode;
    private DataSet _SysBaseViewFindConfigDataSet = null;


    /// <summary>
    /// 查询模式
    /// </summary>
    public EMSelectSearchPanel.FindMode SearchMode
    {
        get { return _SearchMode; }
        set { _SearchMode = value; }
    }

    /// <summary>
    /// 查询配置DataSet
    /// </summary>
    public DataSet SysBaseViewFindConfigDataSet
    {
        set { this._SysBaseViewFindConfigDataSet = value; }
        get { return this._SysBaseViewFindConfigDataSet; }
    }

    private string gridURL;
    public string GridURL
    {
        set { this.gridURL = value; }
        get { return this.gridURL; }
    }

    /// <summary>
    /// Starts as none and is switched to block by CreateSearchFieldList when the schema has a 修改日期
    /// column; Page_Load reads it afterward to show or hide cmdNewAddEditData.
    /// </summary>
    private string display = "none";
    public string Display
    {
        set { this.display = value; }
        get { return this.display; }
    }

    private string _guid;
    public string OlderGUID
    {
        set { this._guid = value; }
        get { return this._guid; }
    }

    public enum FindMode
    {
        GUID,
        Xml
    }
    #endregion
    #region 控件 回传变量 定义
    public string txtDateTime;
    /// <summary>
    /// Option markup built up by AddFieldMetaToList; it is never cleared, so each call appends to
    /// what earlier calls wrote on this instance.
    /// </summary>
    public string strDataXml = "";
    #endregion
    #region 页面加载控制过程
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string strFindXml = "<root></root>";
            XmlDocument xmlDoc = MinoLix.Util.Xml.XmlOperator.Load(strFindXml, MinoLix.Util.Xml.XmlOperator.LoadMode.XmlContext);
            // Must run before the visibility check below, because it may set display to block.
            CreateSearchFieldList(SelFieldTypeMsg, SelFieldMaxLengthMsg, xmlDoc);
            ClientReJs();
            this.txtDateTime = System.DateTime.Now.AddDays(-3).ToString();//用于判断多次查询时保持上次查询的条件

            if (this.display == "none")
            {
                this.cmdNewAddEditData.Visible = false;
            }
            else
            {
                this.cmdNewAddEditData.Visible = true;
            }
        }
    }
    #endregion
    #region 创建查询字段的功能
    /// <summary>
    /// 创建查询字段的功能
    /// </summary>
    /// <param name="SelFieldTypeMsgControl">获取字段档次类型信息的html控件</param>
    /// <param name="xmlDoc"></param>
    public void CreateSearchFieldList(HtmlSelect SelFieldTypeMsgControl, HtmlSelect SelMaxLengthMsgControl, XmlDocument xmlDoc)
    {


        // Without a view the method returns before touching the schema, leaving strDataXml and
        // both hidden fields unchanged.
        if (string.IsNullOrEmpty(this.ViewName))
        {
            return;
        }

        DataSet dsSchema = this._ViewSchemaXml;
        if (dsSchema == null)
        {
            throw new Exception("没有赋值");
        }
        StringBuilder strDataType = new StringBuilder();
        StringBuilder strdataLen = new StringBuilder();
        DataColumnCollection dcc = dsSchema.Tables[0].Columns;


        DataSet ds = null;
        EMDataCache.EMClientDataCache Ed = new EMDataCache.EMClientDataCache();
        Ed.DataCacheContainer = this.Application;
        // A failure here is swallowed and leaves ds null, so the method takes the fallback branch
        // and lists every bounded-length schema column instead of the configured ones.
        try
        {
            //先执行这一句防止缓存未被创建
            ds = Ed.SysBaseViewFindConfig.FindAllToDataSet("ViewName", this.ViewName);
        }
        catch
        { }
        // Entity form of the same configuration rows, searched below for each field's enabled flag
        // and captions.
        EntitySet<MinoLix.EMData.SysBaseViewFindConfig> baseSet = Ed.SysBaseViewFindConfig.SelectEntitySet("ViewName", this.ViewName);
        // Configured path: a field is added only if its config row names a column present in the
        // schema, that column's length is bounded, and its WithFindField flag is true; fields
        // appear in 序号 order.
        if (!DataSetUtil.IsNullOrEmpty(ds))
        {
            DataView dv = ds.Tables[0].DefaultView;
            dv.Sort = "序号";
            for (int i = 0; i < dv.Count; i++)
            {
                string str = dv[i]["字段名称"].ToString();
                //判断视图中是否存在这个字段
                if (dsSchema.Tables[0].Columns[str] != null)
                {
                    //判断字段是否存在MaxLenght 先给存在MaxLenght的赋值在进行其它操作
                    if (dsSchema.Tables[0].Columns[str].MaxLength != 2147483647)//表示该字段不存在MaxLenght属性如nvarchar(max) ntext
                    {
                        MinoLix.EMData.SysBaseViewFindConfig baseView = null;
                        EntitySet<MinoLix.EMData.SysBaseViewFindConfig> BaseViewEnttity = baseSet;
                        // Matches on both ViewName and FieleName; a config row with no matching
                        // entity, or with WithFindField false, adds nothing.
                        baseView = BaseViewEnttity.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { this.ViewName, str });
                        if (baseView != null && baseView.WithFindField == true)
                        {
                            AddFieldMetaToList(xmlDoc, strDataType, strdataLen, dcc[str], baseView == null ? dcc[str].ColumnName : this.GetViewCaption(baseView));
                        }

                    }
                }
            }


        }
        else
        {
            // Fallback path: every bounded-length schema column in table order, each captioned
            // with its own trimmed name.
            for (int j = 0; j < dsSchema.Tables[0].Columns.Count; j++)
            {
                if (dsSchema.Tables[0].Columns[j].MaxLength != 2147483647)//表示该字段不存在MaxLenght属性如nvarchar(max) ntext
                {
                    this.AddFieldMetaToList(xmlDoc, strDataType, strdataLen, dcc[j], dcc[j].ToString().Trim());
                }
            }
        }
        if (dcc.Contains("修改日期"))
        {
            display = "block";
        }
        // Both lists end with a trailing comma and stay index-aligned with the options; e.g. a
        // String column of length 50 followed by an Int32 column (MaxLength -1 by ADO.NET default)
        // gives lengths "50,-1," and types "string,int32,".
        Hid_FieldMaxlenList.Value = strdataLen.ToString();
        Hid_FieldTypeList.Value = strDataType.ToString();
    }

    /// <summary>
    /// 根据视图与字段 从配置表信息中获取字段的中文描述 英文描述或日语描述
    /// </summary>
    /// <param name="BaseView"></param>
    /// <returns></returns>
    private string GetViewCaption(MinoLix.EMData.SysBaseViewFindConfig BaseView)
    {
        string strResult = "";
        switch (this.Language)
        {
            case "Chinese":
                strResult = BaseView.Chinese;
                break;
            case "FanTi":
                strResult = BaseView.FanTi;
                break;
            case "English":
                strResult = BaseView.English;
                break;
            default:
                strResult = BaseView.Chinese;
                break;
        }
        return strResult;

    }
    /// <summary>
    /// Records one field in three parallel places: an option whose value is the column name and
    /// whose text is the caption, the lowercased CLR type name, and MaxLength, each list entry
    /// followed by a comma.
    /// </summary>
    private void AddFieldMetaToList(XmlDocument xmlDoc, StringBuilder sbType, StringBuilder sblen, DataColumn DCol, string FieldCaption)
    {
        this.strDataXml += "<option value='" + DCol.ColumnName + "'>" + FieldCaption + "</option>";
        sbType.Append(DCol.DataType.Name.ToString().ToLower());
        sbType.Append(",");
        sblen.Append(DCol.MaxLength.ToString());
        sblen.Append(",");

    }


    /// <summary>
    /// 异常信息与界面语言
    /// </summary>
    private void ClientReJs()
    {
        // Texts come from the application-level language cache; each local below holds a default
        // that getLanguageref receives by reference, as both the caption and the title.
        EMDataCache.EMClientDataCache Ed = new EMDataCache.EMClientDataCache();
        Ed.DataCacheContainer = this.Application;
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> uiLanguage = Ed.EMUILanguage;
        EMLanguageManage emLanguage = new EMLanguageManage(this.Language, uiLanguage);
        string strFind_1078 = "请填写查询条件！";
        string strFind_1079 = "请选择查询字段！";
        string strFind_1906 = "请选择查询运算符!";
        string strFind_1153 = "请填写整数！";
        string strFind_705 = "请填写数字！";
        string strFind_1152 = "请填写日期格式,格式为:2000-01-01!";
        string strFind_1904 = "最大日期不能大于或等于2079-01-01";
        string strFind_1905 = "最小日期不能小于或等于1900-01-01";
        string strFind_1082 = "请输入 false 或 true ";
        string strFind_1041 = "等于";
        string strFind_1040 = "大于";
        string strFind_1042 = "小于";
        string strFind_1043 = "不等于";
        string strFind_1044 = "大于等于";
        string strFind_1045 = "小于等于";
        string strFind_1046 = "空";
        string strFind_1047 = "非空";
        string strFind_1048 = "包含";
        emLanguage.getLanguageref(1078, ref strFind_1078, ref strFind_1078);
        emLanguage.getLanguageref(1079, ref strFind_1079, ref strFind_1079);
        emLanguage.getLanguageref(1906, ref strFind_1906, ref strFind_1906);
        emLanguage.getLanguageref(1153, ref strFind_1153, ref strFind_1153);
        emLanguage.getLanguageref(705, ref strFind_705, ref strFind_705);
        emLanguage.getLanguageref(1152, ref strFind_1152, ref strFind_1152);
        emLanguage.getLanguageref(1904, ref strFind_1904, ref strFind_1904);
        emLanguage.getLanguageref(1905, ref strFind_1905, ref strFind_1905);
        emLanguage.getLanguageref(1082, ref strFind_1082, ref strFind_1082);
        emLanguage.getLanguageref(1041, ref strFind_1041, ref strFind_1041);
        emLanguage.getLanguageref(1040, ref strFind_1040, ref strFind_1040);
        emLanguage.getLanguageref(1042, ref strFind_1042, ref strFind_1042);
        emLanguage.getLanguageref(1043, ref strFind_1043, ref strFind_1043);
        emLanguage.getLanguageref(1044, ref strFind_1044, ref strFind_1044);
        emLanguage.getLanguageref(1045, ref strFind_1045, ref strFind_1045);
        emLanguage.getLanguageref(1046, ref strFind_1046, ref strFind_1046);
        emLanguage.getLanguageref(1047, ref strFind_1047, ref strFind_1047);
        emLanguage.getLanguageref(1048, ref strFind_1048, ref strFind_1048);

        //按钮
        emLanguage.getLanguageref(272, ref strFind, ref strFind);
        emLanguage.getLanguageref(273, ref strLikeFind, ref strLikeFind);
        emLanguage.getLanguageref(274, ref strFindAll, ref strFindAll);
        emLanguage.getLanguageref(1907, ref strNewFind, ref strNewFind);
        // Only the new-or-edited button gets its caption assigned here; the other button texts
        // stay in their public fields.
        this.cmdNewAddEditData.Value = strNewFind;
        // The texts are pasted between double quotes as they are, producing one global find_
        // variable per message ID, e.g. find_1078 for ID 1078.
        StringBuilder script = new StringBuilder();
        script.Append("<script type='text/javascript'>");
        //异常信息代换
        script.Append("var find_1078 = \"" + strFind_1078 + "\";");
        script.Append("var find_1079 = \"" + strFind_1079 + "\";");
        script.Append("var find_1906 = \"" + strFind_1906 + "\";");
        script.Append("var find_1153 = \"" + strFind_1153 + "\";");
        script.Append("var find_705 = \"" + strFind_705 + "\";");
        script.Append("var find_1152 = \"" + strFind_1152 + "\";");
        script.Append("var find_1904 = \"" + strFind_1904 + "\";");
        script.Append("var find_1905 = \"" + strFind_1905 + "\";");
        script.Append("var find_1082 = \"" + strFind_1082 + "\";");

        script.Append("var find_1041 = \"" + strFind_1041 + "\";");
        script.Append("var find_1040 = \"" + strFind_1040 + "\";");
        script.Append("var find_1042 = \"" + strFind_1042 + "\";");
        script.Append("var find_1043 = \"" + strFind_1043 + "\";");
        script.Append("var find_1044 = \"" + strFind_1044 + "\";");
        script.Append("var find_1045 = \"" + strFind_1045 + "\";");
        script.Append("var find_1046 = \"" + strFind_1046 + "\";");
        script.Append("var find_1047 = \"" + strFind_1047 + "\";");
        script.Append("var find_1048 = \"" + strFind_1048 + "\";");
        script.Append("</script>");
        this.SearchRemind = script.ToString();

    }
    #endregion
}

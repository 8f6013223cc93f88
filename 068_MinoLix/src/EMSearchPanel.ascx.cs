/*
 * Builds the list of searchable fields for a search panel, plus the localized text its client
 * script uses. On the first request, Page_Load runs CreateSearchFieldList to fill an XML document
 * with one Row per searchable column and stores the result in strDataXml. It then calls
 * ClientReJs, which localizes the button captions and writes a script block into SearchRemind. The
 * candidate columns come from ViewSchemaXml. When per-view find configuration exists in an
 * EMClientDataCache backed by Application state, it filters and orders them. Column types and
 * lengths go into two hidden fields as comma-terminated lists in the same order as the Row
 * elements. ViewName and ViewSchemaXml must be set before the control loads.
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
using MinoLix.Util.DS;
using MinoLix.EMData;
using Mirono.DEO.Typed;
using MinoLix.Util.Xml;
using System.Xml;
using EMDataCache;

public partial class EMSearchPanel : System.Web.UI.UserControl
{
    #region 变量

    private string viewName;
    private int functionID;
    private DataSet _ViewSchemaXml;
    private string strLanguage;
    private string _ClientInstanceName;
    //匹配类型
    public enum FindMode { GUID, Xml };
    private FindMode _SearchMode;
    //(私有)配置查询字段集
    private DataSet _SysBaseViewFindConfigDataSet;
    //GridView相对路径 可能会有修改
    private string gridURL;
    //是否有更改日期
    private string display="none";
    private string _guid;
    //查询提示
    public string SearchRemind = "";
    /// <summary>
    /// Set on first load to the OuterXml of the field document, holding one Row with ColName and
    /// Caption per searchable column.
    /// </summary>
    public string strDataXml;

    #endregion

    #region 属性
    /// <summary>
    /// Keys the find configuration lookup. If it is null or empty, CreateSearchFieldList returns at
    /// once, and the XML and hidden fields get no entries.
    /// </summary>
    public string ViewName
    {
        get
        {
            return viewName;
        }
        set
        {
            viewName = value;
        }
    }

    public int FunCode
    {
        get
        {
            return functionID;
        }
        set
        {
            functionID = value;
        }
    }
    /// <summary>
    /// Its first table's columns are the candidate search fields. It must be non-null whenever
    /// ViewName is set, or CreateSearchFieldList throws.
    /// </summary>
    public DataSet ViewSchemaXml
    {
        get
        {
            return _ViewSchemaXml;
        }
        set
        {
            _ViewSchemaXml = value;
        }
    }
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
    public string ClientInstanceName
    {
        get
        {
            return _ClientInstanceName;
        }
        set
        {
            _ClientInstanceName = value;
        }
    }
    public FindMode SearchMode
    {
        set { _SearchMode = value; }
        get { return _SearchMode; }
    }

    public DataSet SysBaseViewFindConfigDataSet
    {
        set { _SysBaseViewFindConfigDataSet = value; }
        get { return _SysBaseViewFindConfigDataSet; }
    }

    public string GridURL
    {
        set { gridURL = value; }
        get { return gridURL; }
    }
    /// <summary>
    /// Holds a CSS display value that starts as none. CreateSearchFieldList switches it to block
    /// when the schema has a 修改日期 column, and Page_Load reads it right afterwards to show or hide
    /// cmdNewAddEditData.
    /// </summary>
    public string Display
    {
        set { display = value; }
        get { return display; }
    }
    public string OlderGUID
    {
        set { _guid = value; }
        get { return _guid; }
    }
    #endregion

    #region  控件初始化方法
    /// <summary>
    /// Default captions that ClientReJs replaces by language lookup. Since Page_Load calls
    /// ClientReJs only when the request is not a postback, that is the only request where they are
    /// looked up.
    /// </summary>
    public string strFind = "查询";
    public string strLikeFind = "模糊";
    public string strFindAll = "全部";
    public string strNewFind = "最新增改";
    public string txtDateTime;
    /// <summary>
    /// 控件初始化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The field document is built from the literal root text, so strDataXml holds only the
            // root when no column qualifies.
            string sRowXml = "<root></root>";
            XmlDocument xmlDoc = XmlOperator.Load(sRowXml, XmlOperator.LoadMode.FilePath);
            // Must run before the display check below, because it is what may switch display to
            // block.
            CreateSearchFieldList(SelFieldTypeMsg, SelFieldMaxLengthMsg, xmlDoc);
            strDataXml = xmlDoc.OuterXml;
            ClientReJs();
            //设置日期控件的默认值到三天前。
            txtDateTime = DateTime.Now.AddDays(-3).ToString();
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

    /// <summary>
    /// 构建查询
    /// </summary>
    /// <param name="SelFieldTypeMsgControl">存储字段类型</param>
    /// <param name="SelMaxLengthMsgControl">存储字段详细</param>
    public void CreateSearchFieldList(HtmlSelect SelFieldTypeMsgControl, HtmlSelect SelMaxLengthMsgControl, XmlDocument xmlDoc)
    {
        // No view means no fields: the hidden fields keep their previous values and the document
        // stays as loaded.
        if (string.IsNullOrEmpty(this.ViewName))
        {
            return;
        }
        if (_ViewSchemaXml == null)
        {
            throw new Exception("没有赋值");
        }
        DataSet viewSchema = this._ViewSchemaXml;

        //存储字段类名
        StringBuilder _SelFieldTypeMsgControl = new StringBuilder();
        //存储字段Max
        StringBuilder _SelMaxLengthMsgControl = new StringBuilder();

        //字段集
        DataColumnCollection cloCollection = viewSchema.Tables[0].Columns;
        // If the configuration lookup throws, the exception is swallowed and the local stays null,
        // which sends control to the fallback branch listing every column.
        DataSet SysBaseViewFindConfigDataSet = null;
        EMClientDataCache _EMClientDataCache = new EMClientDataCache();
        _EMClientDataCache.DataCacheContainer = Application;
        try
        {
            SysBaseViewFindConfigDataSet = _EMClientDataCache.SysBaseViewFindConfig.FindAllToDataSet("ViewName", this.ViewName);
        }
        catch
        {
        }
        // The entity set for the same view is used below to check WithFindField and pick a
        // localized caption for each configured field.
        Mirono.DEO.Typed.EntitySet<SysBaseViewFindConfig> SysBaseViewFindConfigSet = _EMClientDataCache.SysBaseViewFindConfig.SelectEntitySet("ViewName", this.ViewName);
        // With configuration, only configured fields are listed, in 序号 order. Without it, every
        // schema column is listed in schema order.
        if (!DataSetUtil.IsNullOrEmpty(SysBaseViewFindConfigDataSet))
        {
            //按序号排序。
            DataView dv = SysBaseViewFindConfigDataSet.Tables[0].DefaultView;
            // Sorting the DataView leaves the underlying table's row order unchanged; the loop
            // reads rows through the view.
            dv.Sort = "序号";
            for (int iRow = 0; iRow < dv.Count; iRow++)
            {
                string strFieldName = dv[iRow]["字段名称"].ToString();
                //判断默认视图列 和视图配置列(字段名称)是否相同
                if (viewSchema.Tables[0].Columns[strFieldName] != null && viewSchema.Tables[0].Columns[strFieldName].MaxLength != int.MaxValue)
                {
                    SysBaseViewFindConfig Var = null;
                    // A field is listed only when a matching entity exists with WithFindField
                    // true. Configured rows whose column is missing from the schema, or whose
                    // MaxLength is int.MaxValue, are skipped before this lookup.
                    Var = SysBaseViewFindConfigSet.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { this.ViewName, strFieldName });
                    if (Var != null && Var.WithFindField)
                    {
                        AddFieldMetaToList(xmlDoc,_SelFieldTypeMsgControl, _SelMaxLengthMsgControl, cloCollection[strFieldName], Var != null ? GetViewCaption(Var) : cloCollection[strFieldName].ColumnName);
                    }
                }
            }
        }
        else
        {
            for (int iRow = 0; iRow < viewSchema.Tables[0].Columns.Count; iRow++)
            {
                // Columns reporting a MaxLength of int.MaxValue are left out of the search list.
                if (viewSchema.Tables[0].Columns[iRow].MaxLength != int.MaxValue)
                {
                    // The caption here is the trimmed column name, since there is no configuration
                    // to supply a localized one.
                    AddFieldMetaToList(xmlDoc, _SelFieldTypeMsgControl, _SelMaxLengthMsgControl, cloCollection[iRow], cloCollection[iRow].ToString().Trim());
                }
            }

        }
        //判断是否存在修改日期
        if (cloCollection.Contains("修改日期"))
        {
            this.display = "block";
        }
        // Both lists end with a trailing comma. For example, a string column of length 50 followed
        // by an Int32 column without a set length gives types "string,int32," and lengths
        // "50,-1,".
        Hid_FieldMaxlenList.Value = _SelMaxLengthMsgControl.ToString();
        Hid_FieldTypeList.Value = _SelFieldTypeMsgControl.ToString();
    }

    //获得相应语言环境的caption
    private string GetViewCaption(SysBaseViewFindConfig BaseView)
    {
        string strCaption = "";
        // Language "FanTi" and "English" pick their own caption. Any other value, including null,
        // falls back to the Chinese caption.
        switch (this.Language)
        {
            case "FanTi":
                strCaption = BaseView.FanTi;
                break;
            case "English":
                strCaption = BaseView.English;
                break;
            default:
                strCaption = BaseView.Chinese;
                break;
        }
        return strCaption;
    }

    /// <summary>
    /// 添加字段 到xml,以及字段类型，字段长度
    /// </summary>
    /// <param name="sbType">存储字段类型</param>
    /// <param name="sblen">存储字段长度</param>
    /// <param name="DCol">字段</param>
    /// <param name="FieldCaption">显示字段</param>
    void AddFieldMetaToList(XmlDocument xmlDoc, StringBuilder sbType, StringBuilder sblen, DataColumn DCol, string FieldCaption)
    {
        string Row = "";
        // The column name and caption are joined into the row's inner XML as raw text. Each call
        // also appends one entry to each list, keeping the Row elements, types and lengths at
        // matching positions.
        Row = "<ColName>" + DCol.ColumnName + "</ColName><Caption>" + FieldCaption + "</Caption>";
        XmlOperator.AddXmlNode(xmlDoc,"Row",Row);


        // Uses the CLR type name in lower case, so Int32 becomes int32 and DateTime becomes
        // datetime.
        sbType.Append(DCol.DataType.Name.ToString().ToLower());
        sbType.Append(",");
        sblen.Append(DCol.MaxLength.ToString());
        sblen.Append(",");
    }

    /// <summary>
    /// Resolves localized messages and operator names through EMLanguageManage, using the Language
    /// property and the cached UI language data. It then builds a script that declares one find_
    /// variable per message and stores it in SearchRemind.
    /// </summary>
    private void ClientReJs()
    {
        EMClientDataCache _EMClientDataCache = new EMClientDataCache();
        _EMClientDataCache.DataCacheContainer = Application;
        EMLanguageManage D = new EMLanguageManage(this.Language, _EMClientDataCache.EMUILanguage);
        #region   js提示信息 语言文字
        string s1078 = "请填写查询条件！";
        string s1079 = "请选择查询字段！";
        string s1908 = "请选择查询运算符!";
        string s1153 = "请填写整数！";
        string s705 = "请填写数字！";
        string s1152 = "请填写日期格式,格式为:2000-01-01!";

        string s1904 = "最大日期不能大于或等于2079-01-01";
        string s1905 = "最小日期不能小于或等于1900-01-01";

        string s1082 = "请输入 false 或 true ";


        string w1041 = "等于";
        string w1040 = "大于";
        string w1042 = "小于";
        string w1043 = "不等于";
        string w1044 = "大于等于";
        string w1045 = "小于等于";
        string w1046 = "空";
        string w1047 = "非空";
        string w1048 = "包含";
        // Each lookup receives its Chinese default by reference, under the numeric id shown.
        D.getLanguageref(1078, ref  s1078, ref s1078);
        D.getLanguageref(1079, ref s1079, ref s1079);
        D.getLanguageref(1906, ref s1908, ref s1908);
        D.getLanguageref(1153, ref s1153, ref s1153);
        D.getLanguageref(705, ref s705, ref s705);
        D.getLanguageref(1152, ref s1152, ref s1152);
        D.getLanguageref(1904, ref s1904, ref s1904);
        D.getLanguageref(1905, ref s1905, ref s1905);
        D.getLanguageref(1082, ref s1082, ref s1082);





        D.getLanguageref(1041, ref w1041, ref w1041);
        D.getLanguageref(1040, ref w1040, ref w1040);
        D.getLanguageref(1042, ref w1042, ref w1042);
        D.getLanguageref(1043, ref w1043, ref w1043);
        D.getLanguageref(1044, ref w1044, ref w1044);
        D.getLanguageref(1045, ref w1045, ref w1045);
        D.getLanguageref(1046, ref w1046, ref w1046);
        D.getLanguageref(1047, ref w1047, ref w1047);
        D.getLanguageref(1048, ref w1048, ref w1048);


        //按钮
        D.getLanguageref(272, ref strFind, ref strFind);
        D.getLanguageref(273, ref strLikeFind, ref strLikeFind);
        D.getLanguageref(274, ref strFindAll, ref strFindAll);
        D.getLanguageref(1907, ref strNewFind, ref strNewFind);
        // The new-or-changed button shows the caption resolved just above, whether or not
        // Page_Load later hides it.
        this.cmdNewAddEditData.Value = strNewFind;
        #endregion

        // Each value is placed between double quotes in a JavaScript string literal exactly as
        // resolved.
        StringBuilder sb = new StringBuilder();
        sb.Append("<script type='text/javascript'>");
        sb.Append("var find_1078 = \"" + s1078 + "\";");
        sb.Append("var find_1079 = \"" + s1079 + "\";");
        sb.Append("var find_1906 = \"" + s1908 + "\";");

        sb.Append("var find_1153 = \"" + s1153 + "\";");
        sb.Append("var find_705 = \"" + s705 + "\";");
        sb.Append("var find_1152 = \"" + s1152 + "\";");

        sb.Append("var find_1904 = \"" + s1904 + "\";");
        sb.Append("var find_1905 = \"" + s1905 + "\";");



        sb.Append("var find_1082 = \"" + s1082 + "\";");

        sb.Append("var find_1041 = \"" + w1041 + "\";");
        sb.Append("var find_1040 = \"" + w1040 + "\";");
        sb.Append("var find_1042 = \"" + w1042 + "\";");
        sb.Append("var find_1043 = \"" + w1043 + "\";");
        sb.Append("var find_1044 = \"" + w1044 + "\";");
        sb.Append("var find_1045 = \"" + w1045 + "\";");
        sb.Append("var find_1046 = \"" + w1046 + "\";");
        sb.Append("var find_1047 = \"" + w1047 + "\";");
        sb.Append("var find_1048 = \"" + w1048 + "\";");

        sb.Append("</script>");

        // Stored on a public field rather than registered with the page, so it appears in the
        // output only where the control's markup writes SearchRemind.
        this.SearchRemind = sb.ToString();
    }
    #endregion
}

/*
 * Drives the add and edit form for a single clause part of a contract template. Page_Load needs a
 * numeric GNID, reads type and tid, then reads id and calls InitializeAddType, or reads partid and
 * calls InitializeEditType. Both methods look up the clause type and build the itemPartType select
 * markup into ItemTypeString. Both finish with InitializeSysVarTable, which fills the table and
 * column dropdowns a variable can refer to. The public fields collect the values read along the
 * way, and link is the one service access object all methods share.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MinoLix.FormatDraft;
using MinoLix.Util.Xml;
using System.Xml;
using System.Text;


public partial class WebPage_FormatHTDraft_MangerItemPart : EMFormatDraft, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden inputType;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox chkNewPara;
    protected System.Web.UI.HtmlControls.HtmlSelect selectTableName;
    protected System.Web.UI.HtmlControls.HtmlSelect VarUseingTableSelect;
    protected System.Web.UI.HtmlControls.HtmlSelect selectName;
    protected System.Web.UI.HtmlControls.HtmlSelect WareUsingTableSelect;
    protected System.Web.UI.HtmlControls.HtmlInputText SelectOption;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    public string DetailString = "";
    public string ProductString = "";
    public string partContent = "";      //条款段的内容
    public string varName = "";          //变量名称
    public string varLength = "20";      //变量长度
    public string description = "";       //变量说明
    public string ItemTypeString = "";    //标识是文本条款还是变量条款的字符串
    public string Tid;               //模板编号
    public int Id;                   //条款编号
    public int varID;                //当前条款段编号
    public int itemID;               //当前变量编号
    public string HTItemTypeString = ""; //标识条款
    public string varCaption = "";       //变量性质
    public string partType = "";         //条款段的类型
    public string ItemType;
    public string CellGUID;
    public string VarType = "";
    /// <summary>
    /// Set from the GNID query value and passed to each category-service lookup in
    /// InitializeSysVarTable.
    /// </summary>
    public int GNID ;
    public string UsingTableName = "";   //变量引用数据表名称
    public string MastTableKeyField;//表格主表的关键字段名称
    private string pubString = "";        //表格变量引用的表格列名称，用于确定改变量选定的范围
    private string CurrentUsingTableName = "";//当前变量引用的数据表或视图名称
    private string MainTableName;   //表格主表的名称

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    /// <summary>
    /// Created with each page instance and shared by every service lookup below.
    /// </summary>
    AccessROServer link = new AccessROServer();
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.ItemType = Request.QueryString["ItemType"];
        this.CellGUID = Request.QueryString["cellguid"];
        // A missing or non-numeric GNID stops the page here with an alert, before type, tid or any
        // service is used.
        try
        {
            this.GNID = int.Parse(Request.QueryString["GNID"]);
        }
        catch
        {
            Response.Write("<script type='text/javascript'>alert('模板配置错误，尚未指定要使用的模板！')</script>");
            return;
        }
        // The type parameter must be present, since ToString on a missing value throws. Its value
        // is also mirrored into the inputType hidden field.
        string str = Request.QueryString["type"].ToString();
        this.inputType.Value = Request.QueryString["type"].ToString();
        this.Tid = Request.QueryString["tid"].ToString();
        if (str != null)
        {
            // Only "add" and "edit" do anything. Add reads the clause id from id, edit reads the
            // part id from partid, and any other type leaves the form unfilled.
            if (!(str == "add"))
            {
                if (!(str == "edit"))
                {
                    return;
                }
            }
            else
            {
                this.Id = Convert.ToInt32(Request.QueryString["id"].ToString());
                this.InitializeAddType();
                return;
            }
            this.varID = Convert.ToInt32(Request.QueryString["partid"].ToString());
            this.InitializeEditType();
        }
    }
    /// <summary>
    /// 初始化变量所引用的系统表格（系统名称，业务功能名称或模块名称，所创建的数据表或视图名称），当前变量使用的表格，变量引用字段
    /// </summary>
    /// <param name="UsingTableName">变量引用数据库中的表格的名称</param>
    /// <param name="UsingTableField">变量引用数据表的字段</param>
    private void InitializeSysVarTable(string UsingTableName, string UsingTableField, string ItemType)
    {
        string strMsg = "";
        string sXmlConSource = "";
        string xmlPath = "";
        string sXmlConSourceCom = "";
        IContractCategoryService servary = link.GetCategoryServer();
        // Fetches the function's browse data for "admin" with an empty key. This returns the main
        // record as XML plus a path to an XML file that lists the related tables and views. Each
        // failure below writes strMsg as an alert script and stops filling the lists.
        if (servary.GetDataRecordByFunIdAndKeyVal(this.GNID, "", "Browse", "admin", out sXmlConSource, out xmlPath, out strMsg))
        {
            if (servary.GetCompanyInfor(out sXmlConSourceCom, out strMsg))
            {
                DataSet dsTableandView = new DataSet();//中间储存表
                dsTableandView = DSXmlConvertor.GetDSFromXml(sXmlConSource);
                // The document's child node at index 1 is taken as the container; each of its
                // children becomes one table or view, named after its element.
                XmlDocument doctable = XmlOperator.Load(xmlPath);
                int intcount = doctable.ChildNodes[1].ChildNodes.Count;
                // One extra slot at the end holds the company information. Example: with 3 child
                // elements the arrays have length 4, indices 0 to 2 come from the XML, and index 3
                // is the company table named 公司信息表.
                DataSet[] TableOrVieworder = new DataSet[intcount + 1];
                string[] TableOrViewName = new string[intcount + 1];
                for (int i = 0; i < intcount + 1; i++)
                {
                    if (i == intcount)
                    {
                        TableOrVieworder[i] = DSXmlConvertor.GetDSFromXml(sXmlConSourceCom);
                        TableOrViewName[i] = "公司信息表";
                    }
                    else
                    {
                        //新的数据表从XML中生成DATAset;
                        TableOrVieworder[i] = DSXmlConvertor.GetDSFromXml(doctable.ChildNodes[1].ChildNodes[i].OuterXml);
                        TableOrViewName[i] = doctable.ChildNodes[1].ChildNodes[i].Name;
                    }

                }
                //为变量使用的表格赋值
                foreach (string TableorVIEWnam in TableOrViewName)
                {
                    ListItem listItem = new ListItem();
                    listItem.Text = TableorVIEWnam;
                    listItem.Value = TableorVIEWnam;
                    // The entry equal to UsingTableName is preselected and becomes
                    // CurrentUsingTableName. When UsingTableName is empty, as in add mode, no
                    // named entry matches.
                    if (TableorVIEWnam == UsingTableName)
                    {
                        listItem.Selected = true;
                        this.CurrentUsingTableName = TableorVIEWnam;
                    }
                    this.VarUseingTableSelect.Items.Add(listItem);
                    this.WareUsingTableSelect.Items.Add(listItem);
                }
                //获取当前功能也所引用的主表，以便从主表中选择变量
                if (servary.GetSysModuleListByGNID(this.GNID, out sXmlConSource, out strMsg))
                {
                    DataSet dsSysModule = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(sXmlConSource);
                    // Only the first module row is read, giving the main table name and its key
                    // field.
                    this.MainTableName = dsSysModule.Tables[0].Rows[0]["数据表名称"].ToString();
                    this.MastTableKeyField = dsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();
                    // With no table chosen yet, every clause type except 草案商品表格条款 defaults to the
                    // main table. That type keeps an empty current table and falls back further
                    // down.
                    if (UsingTableName == "" && ItemType != "草案商品表格条款")
                    {
                        this.CurrentUsingTableName =this.MainTableName;
                    }
                    ListItem lisoting = new ListItem();
                    lisoting.Text = MainTableName;
                    lisoting.Value = MainTableName;
                    // The main table entry is selected when it is the referenced table, or when no
                    // table was passed but a current table has been set, as the default above
                    // does.
                    if (MainTableName == UsingTableName)
                    {
                        this.CurrentUsingTableName = MainTableName;
                        lisoting.Selected = true;
                    }
                    else if (UsingTableName == "" && this.CurrentUsingTableName != "")
                    {
                        lisoting.Selected = true;
                    }
                    // The main table is appended only to VarUseingTableSelect, after the related
                    // tables, and not to WareUsingTableSelect.
                    this.VarUseingTableSelect.Items.Add(lisoting);
                }
                else
                {
                    Response.Write("<script type='text/javascript'>alert('" + strMsg + "')</script>");
                    return;
                }
                //为作为当前使用的表格的列赋值
                if (this.CurrentUsingTableName == MainTableName)//主表
                {
                    // Columns come from the DataSet of the first lookup and go only to
                    // selectTableName.
                    foreach (DataColumn col in dsTableandView.Tables[0].Columns)
                    {
                        // String columns whose MaxLength exceeds 200000000 and byte[] columns are
                        // left out. A column with the default MaxLength of -1 stays listed.
                        if (col.MaxLength > 200000000 && col.DataType.Name.ToLower() == "string")
                        {
                            continue;
                        }
                        if (col.DataType.Name.ToLower() == "byte[]")
                        {
                            continue;
                        }
                        string name = col.ColumnName;
                        ListItem listItemVar = new ListItem();
                        listItemVar.Text = name;
                        listItemVar.Value = name;
                        // The column equal to UsingTableField is preselected. In edit mode that is
                        // the variable name or, for 草案商品表格变量, the stored referenced column name.
                        if (name == UsingTableField)
                        {
                            listItemVar.Selected = true;
                        }
                        this.selectTableName.Items.Add(listItemVar);
                    }
                }
                else
                {
                    // Finds the current table's position among the related tables; the last entry,
                    // the company table, can also match.
                    int currentTable = -1;
                    for (int i = 0; i < TableOrViewName.Length; i++)
                    {
                        if (TableOrViewName[i] == this.CurrentUsingTableName)
                        {
                            currentTable = i;
                            break;
                        }
                    }
                    // With no current table, as for 草案商品表格条款 in add mode, the first entry is used:
                    // the first XML table, or the company table when the XML has no children.
                    if (this.CurrentUsingTableName == "" && TableOrVieworder.Length > 0)
                    {
                        currentTable = 0;
                    }
                    // A named table that is neither the main table nor in the list ends with an
                    // alert, and no columns are added.
                    if (currentTable == -1)
                    {
                        Response.Write("<script type='text/javascript'>alert('未找到配置相关的从表，请检查数据库！')</script>");
                        return;
                    }
                    // Columns of the chosen related table fill both selectTableName and
                    // selectName, with the same skipping and preselection rules as for the main
                    // table.
                    foreach (DataColumn col in TableOrVieworder[currentTable].Tables[0].Columns)
                    {
                        if (col.MaxLength > 200000000 && col.DataType.Name.ToLower() == "string")
                        {
                            continue;
                        }
                        if (col.DataType.Name.ToLower() == "byte[]")
                        {
                            continue;
                        }
                        string name = col.ColumnName;
                        ListItem listItemVar = new ListItem();
                        listItemVar.Text = name;
                        listItemVar.Value = name;
                        if (name == UsingTableField)
                        {
                            listItemVar.Selected = true;
                        }
                        this.selectTableName.Items.Add(listItemVar);
                        this.selectName.Items.Add(listItemVar);
                    }
                }
            }
            else
            {
                Response.Write("<script type='text/javascript'>alert('" + strMsg + "')</script>");
                return;
            }

        }
        else
        {
            Response.Write("<script type='text/javascript'>alert('" + strMsg + "')</script>");
        }
        
    }
    /// <summary>
    /// 初始化条款段的添加操作被调用的方法
    /// </summary>
    private void InitializeAddType()
    {
        StringBuilder sbHTML = new StringBuilder();
        // Id must be positive; otherwise ItemTypeString stays empty and no dropdowns are filled.
        if (Id > 0)
        {
            string strMsg;
            string sXmlCon;
            IContractItemService access = link.GetItemServer();
            if (access.GetItemType(Id, Tid, out strMsg, out sXmlCon))
            {
                // The clause type is read from the first returned row, so the lookup must return
                // at least one row.
                DataTable dataTable = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(sXmlCon).Tables[0];
                // Each clause type gets its own itemPartType select. 文本条款 and 布局表格条款 offer text or
                // variable with Select1Change, 草案商品表格条款 offers only a variable with
                // selectvardraft, and 自由表格条款 only a variable with selectvarfree. Any other type
                // gets no select.
                if (dataTable.Rows[0]["条款类型"].ToString() == "文本条款")
                {
                    sbHTML.Append("<select id=\"select1\" style=\"WIDTH: 405px; height:25px\" onchange=\"Select1Change()\" name=\"itemPartType\"><option value=\"文本\">文本</option><option value=\"变量\" >变量</option></select>");
                }
                if (dataTable.Rows[0]["条款类型"].ToString() == "草案商品表格条款")
                {
                    sbHTML.Append("<select id=\"select2\" style=\"WIDTH: 405px; height:25px\" onchange=\"selectvardraft()\" name=\"itemPartType\"><option value=\"变量\">变量</option></select>");
                }
                if (dataTable.Rows[0]["条款类型"].ToString() == "自由表格条款")
                {
                    sbHTML.Append("<select id=\"select3\" style=\"WIDTH: 405px; height:25px\" onchange=\"selectvarfree()\" name=\"itemPartType\"><option value=\"变量\">变量</option></select>");
                }
                if (dataTable.Rows[0]["条款类型"].ToString() == "布局表格条款")
                {
                    sbHTML.Append("<select id=\"select1\" style=\"WIDTH: 405px; height:25px\" onchange=\"Select1Change()\" name=\"itemPartType\"><option value=\"文本\">文本</option><option value=\"变量\" >变量</option></select>");
                }
                this.HTItemTypeString = dataTable.Rows[0]["条款类型"].ToString();
                ItemTypeString = sbHTML.ToString();
                // No table or field is passed yet, so the dropdowns get their defaults from the
                // clause type alone.
                this.InitializeSysVarTable("", "",dataTable.Rows[0]["条款类型"].ToString());
            }
            else
            {
                // Errors here are registered as a startup script, whereas InitializeSysVarTable
                // writes them straight into the response.
                Page.ClientScript.RegisterStartupScript(typeof(string), System.Guid.NewGuid().ToString(), "alert('" + strMsg + "')", true);  
            }
        }
    }
    /// <summary>
    /// 初始化条款段的编辑操作
    /// </summary>
    private void InitializeEditType()
    {
        StringBuilder sbHTML = new StringBuilder();
        string strMsg = "";
        string sXmlCon = "";
        // varID comes from partid; a value of zero or less leaves the form unfilled.
        if (varID > 0)
        {
            IContractItemService access = link.GetItemServer();
            if (access.GetPartID(varID, this.Tid, out strMsg, out sXmlCon))
            {
                DataTable table = DSXmlConvertor.GetDSFromXml(sXmlCon).Tables[0];
                if (table.Rows.Count > 0)
                {
                    this.chkNewPara.Checked = Convert.ToBoolean(table.Rows[0]["是否新建段落"]);
                    // Tid and Id are replaced by the part's own template and clause numbers, so
                    // the later lookups use the stored values rather than the query's tid.
                    this.Tid = table.Rows[0]["合同模板编号"].ToString();
                    this.Id = Convert.ToInt32(table.Rows[0]["条款编号"].ToString());
                    DataSet dataSet;
                    // The clause type from GetItemType goes only into HTItemTypeString. The select
                    // markup below is chosen from the part row's own 条款类型 column.
                    if (access.GetItemType(this.Id, this.Tid, out strMsg, out sXmlCon))
                    {
                        dataSet = DSXmlConvertor.GetDSFromXml(sXmlCon);
                        this.HTItemTypeString = dataSet.Tables[0].Rows[0]["条款类型"].ToString();
                    }
                    else
                    {
                        // On failure the alert is registered and the method returns before any
                        // markup or dropdown is built.
                        Page.ClientScript.RegisterStartupScript(typeof(string), System.Guid.NewGuid().ToString(), "alert('" + strMsg + "')", true); 
                        return;
                    }
                    //如果条款类型为文本条款，则考虑是否需要添加新的文本类别或变量类别
                    if (table.Rows[0]["条款类型"].ToString() == "文本条款" || table.Rows[0]["条款类型"].ToString()=="布局表格条款")
                    {
                        // For text and layout clauses, the stored 条款段类型 decides the preselected
                        // option: 文本 selects the text option, and anything else selects the
                        // variable option.
                        if (table.Rows[0]["条款段类型"].ToString() == "文本")
                        {
                            sbHTML.Append("<select id=\"select1\" style=\"WIDTH: 405px; height:25px\" onchange=\"Select1Change()\" name=\"itemPartType\"><option value=\"文本\" selected=\"selected\">文本</option><option value=\"变量\" >变量</option></select>");
                        }
                        else
                        {
                            sbHTML.Append("<select id=\"select1\" style=\"WIDTH: 405px; height:25px\" onchange=\"Select1Change()\" name=\"itemPartType\"><option value=\"文本\">文本</option><option value=\"变量\" selected=\"selected\">变量</option></select>");
                        }
                    }
                    else if (table.Rows[0]["条款类型"].ToString() == "草案商品表格条款")
                    {
                        sbHTML.Append("<select id=\"select2\" style=\"WIDTH: 405px; height:25px\" onchange=\"selectvardraft()\" name=\"itemPartType\"><option value=\"变量\">变量</option></select>");
                    }
                    else
                    {
                        // Unlike add mode, every other clause type, not only 自由表格条款, gets the
                        // free-table select here.
                        sbHTML.Append("<select id=\"select3\" style=\"WIDTH: 405px; height:25px\" onchange=\"selectvarfree()\" name=\"itemPartType\"><option value=\"变量\">变量</option></select>");
                    }
                    ItemTypeString = sbHTML.ToString();
                    this.partContent = table.Rows[0]["条款段内容"].ToString();
                    this.partType = table.Rows[0]["条款类型"].ToString();
                    IContractVarService access2 = this.link.GetVarServer();
                    string strMsg2 = "";
                    string sXmlCon2 = "";
                    string strPubstring = "";
                    //如果条款段类型为变量，则获取相应的变量值
                    if (Convert.ToInt32(table.Rows[0]["变量编号"].ToString()) > 0)
                    {
                        this.itemID = Convert.ToInt32(table.Rows[0]["变量编号"].ToString());
                        access2.GetTemplateItemVarID(Convert.ToInt32(table.Rows[0]["变量编号"].ToString()), this.Tid, out strMsg2, out sXmlCon2);
                        DataTable table2 = DSXmlConvertor.GetDSFromXml(sXmlCon2).Tables[0];
                        this.varName = table2.Rows[0]["变量名称"].ToString();
                        this.pubString = table2.Rows[0]["引用表格列名称"].ToString();
                        this.varLength = table2.Rows[0]["长度"].ToString();
                        this.description = table2.Rows[0]["说明"].ToString();
                        this.varCaption = table2.Rows[0]["变量性质"].ToString();
                        this.SelectOption.Value = table2.Rows[0]["下拉框选项"].ToString();
                        this.VarType = table2.Rows[0]["变量类型"].ToString();
                        this.UsingTableName = table2.Rows[0]["引用表格名称"].ToString();
                        // For 草案商品表格变量, the column to preselect is the stored 引用表格列名称; for any
                        // other kind it is the variable name itself. For example, a variable named
                        // Amount preselects a column named Amount.
                        if (this.varCaption == "草案商品表格变量")
                        {
                            strPubstring = this.pubString;
                        }
                        else
                        {
                            strPubstring = this.varName;
                        }
                        
                    }
                    // With no variable both arguments are empty, so the dropdowns take the same
                    // defaults as in add mode for this clause type.
                    this.InitializeSysVarTable(this.UsingTableName, strPubstring,this.partType);
                    
                }
            }
        }
    }
}

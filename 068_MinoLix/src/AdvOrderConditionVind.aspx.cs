/*
 * Builds the dialog where a user picks one sort field and its direction. Page_Load first runs the
 * base load, then InitPage fills FieldNameSelect from the current module's view schema. Each
 * column is given its language-specific caption from the cached find config when there is one. In
 * edit mode, InitPage also selects the field and order type saved in a stored row. InitUI then
 * fills the public caption strings, and InitJsVar registers the client-side message variables. All
 * cached data comes from a wrapper that is rebuilt over the Application state on each use.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;

using System.Xml;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.LoginLogic;
using MinoLix.Javascript;
using Mirono.DEO;
using Mirono.DEO.Typed;
using ContractMgrService.Search;

public partial class AdvOrderConditionVindPage : EMSessionPage
{
    #region 多语言定义
    //外部直接读
    public string strFieldShowName; //字段显示名称
    public string strOrderType;     //排序方式
    public string strAsc;           //升序
    public string strDesc;          //降序
    public string strClose;         //关闭
    public string strOk;            //确定
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Put user code to initialize the page here
        this.InitPage();
        this.InitUI();
        this.InitJsVar();
    }

    public void InitUI()
    {
        // Both out arguments name the same field, so each field keeps whichever of the two outputs
        // GetEMLanguage writes last.
        this.GetEMLanguage(102002, out strFieldShowName, out strFieldShowName);
        this.GetEMLanguage(375, out strOrderType, out strOrderType);
        this.GetEMLanguage(1129, out strAsc, out strAsc);
        this.GetEMLanguage(1128, out strDesc, out strDesc);
        this.GetEMLanguage(124, out strClose, out strClose);
        this.GetEMLanguage(100, out strOk, out strOk);
    }

    /// <summary>
    /// 初始化JS变量
    /// </summary>
    public void InitJsVar()
    {
        //提示信息
        MinoLix.Language.LanguageBase languageBase = new MinoLix.Language.LanguageBase();
        // Each entry pairs a numeric language key with Chinese default text, and the operator
        // built below turns the whole list into script variables for the current Language.
        languageBase.Add(102009, "请选择排序字段");
        languageBase.Add(102010, "已经设置排序方式！");
        languageBase.Add(102011, "请输入查询条件值!");
        languageBase.Add(102013, "您只能填写[true] 或 [false]!");
        languageBase.Add(102014, "只能输入左括号(");
        languageBase.Add(102015, "只能输入右括号)");
        

        //注册错误消息
        RegisterLanguageVariableOperator rglvOperator = new RegisterLanguageVariableOperator(languageBase, this.UILanguageEntity, this.Language);
        // A new Guid key is used on each call, so ClientScriptManager never treats this block as a
        // duplicate of one already registered for typeof(string).
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rglvOperator.GetJsVarList());
    }

    /// <summary>
    /// 初始化页面信息
    /// </summary>
    private void InitPage()
    {
        JavaScriptAdapter adapter = JavaScriptAdapter.UniqueInstance;
        // The shared adapter is pointed at this page's Response before any of the Alert or Excute
        // calls below.
        adapter.Initiator = this.Response;

        // The grid is created up front but only used in the edit branch, where it loads the saved
        // order rows.
        SearchGrid searchGrid = SearchGridFactory.Create("Order");

        EMDataCache.EMClientDataCache clientDataCache = new EMDataCache.EMClientDataCache();
        clientDataCache.DataCacheContainer = Application;
        

        // With no module list cached, the user only gets an alert and the method returns with the
        // field list unfilled; unlike the config check below, it does not also run cmd_Close.
        if (clientDataCache.SysModuleList == null)
        {
            adapter.Alert("SysModuleList表没有数据!");
            return;
        }
        else
        {
            if (clientDataCache.SysBaseViewFindConfig == null)
            {
                adapter.Alert("BaseViewFindConfig表没有数据！");
                adapter.Excute("cmd_Close();");
                return;
            }

            string dataViewName = clientDataCache.SysModuleList.FindFirst("FunctionID", EMModuleInfo.FunCode).DataViewName;
            SysBaseViewFindConfig[] colsNameConfig = clientDataCache.SysBaseViewFindConfig.FindAll("FunctionCode", EMModuleInfo.FunCode);

            //加“,”为了下面的判断
            StringBuilder sbType = new StringBuilder();
            StringBuilder sblen = new StringBuilder();
            sbType.Append(",");
            sblen.Append(",");
            DataSet dsSchema1 = DataSetCommon.GetViewSchema(EMModuleInfo.FunCode);

            this.FieldNameSelect.Items.Clear();
            // The placeholder item goes first, so field entries start at index 1.
            this.FieldNameSelect.Items.Add(new ListItem("请选择"));

            for (int i = 0; i < dsSchema1.Tables[0].Columns.Count; i++)
            {
                DataColumn DCol = dsSchema1.Tables[0].Columns[i];
                // Columns whose MaxLength is 200000000 or more are left out of the choices, while
                // columns reporting -1 still pass.
                if (DCol.MaxLength < 200000000)
                {
                    // Substring(7) strips the "System." prefix from the type's full name, for
                    // example "System.Int32" becomes "int32".
                    string dataType = DCol.DataType.ToString().Substring(7).ToLower();

                    string strFieldName2 = DCol.ColumnName;
                    string fieldAlias2 = strFieldName2;

                    // The lookup key pairs the module's FunCode with the column name, and it uses
                    // a fresh cache wrapper from getClientDataCache.
                    SysBaseViewFindConfig conditionConfig = this.getClientDataCache().SysBaseViewFindConfig.FindFirst(new string[] { "GNID", "FieleName"}, new object[] { EMModuleInfo.FunCode, strFieldName2 });

                    if (conditionConfig != null)
                    {
                        fieldAlias2 = (conditionConfig.GetValue(Language)).ToString(); 
                    }

                    // An empty configured caption, like a missing config row, falls back to the
                    // raw column name.
                    if (string.IsNullOrEmpty(fieldAlias2))
                    {
                        fieldAlias2 = strFieldName2;
                    }
                    ModelFieldHelper.AddFieldMetaToList(FieldNameSelect, sbType, sblen, DCol, fieldAlias2);
                }
            }
            // Edit mode is entered only when the XmlParam exists and carries EditRowIndex;
            // OpenType tells the client side which mode is open.
            if (XmlParam != null && XmlParam.GetParamValue("EditRowIndex") != null)
            {
                this.OpenType.Value = "Edit";
                int rowIndex = Convert.ToInt32(XmlParam.GetParamValue("EditRowIndex"));
                searchGrid.UserId = this.UserID;
                // The key joins FunCode, the user id and "Order", so a module "F1" and user "u7"
                // read the temp rows stored under "F1u7Order".
                searchGrid.ApplicationKey = EMModuleInfo.FunCode + this.UserID + "Order";
                DataSet dsAdvCondition = searchGrid.LoadTempDs();
                // The chosen row comes back as an XML string, and the two nodes read below are
                // taken from it.
                string rowData = DataSetCommon.GetRowDataFromDataSet(dsAdvCondition, rowIndex);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(rowData);
                //设置当前选择的字段
                string fieldName = XmlOperator.GetInnerText(xmlDoc, "字段名称");
                for (int i = 0; i < this.FieldNameSelect.Items.Count; i++)
                {
                    // The field is matched on item Value, the column name; if nothing matches, the
                    // selection stays where it was.
                    if (this.FieldNameSelect.Items[i].Value == fieldName)
                    {
                        this.FieldNameSelect.SelectedIndex = i;
                        break;
                    }

                }
                //设置当前选择的字段的排序方式
                string OrderType = XmlOperator.GetInnerText(xmlDoc, "排序方式");
                for (int i = 0; i < this.OrderTypeSelect.Items.Count; i++)
                {
                    // The order type is matched on the option's displayed Text, not its Value.
                    if (this.OrderTypeSelect.Items[i].Text == OrderType)
                    {
                        this.OrderTypeSelect.SelectedIndex = i;
                        break;
                    }

                }
            }
        }
    }
    /// <summary>
    /// Each call returns a new wrapper, but every wrapper reads the same Application state, so no
    /// cache data is held here.
    /// </summary>
    private EMDataCache.EMClientDataCache getClientDataCache()
    {
        EMDataCache.EMClientDataCache clientDataCache = new EMDataCache.EMClientDataCache();
        clientDataCache.DataCacheContainer = Application;
        return clientDataCache;
    }
}

/*
 * Shows a group-summary result and saves it for later report use. Page_Load reads the schema id
 * and size from the page's XML parameters and then calls BindData on every request, which the
 * grid's custom callback also does. BindData loads the stored group condition and asks the summary
 * service for SQL plus serialized parameters. It runs the query, replaces empty cells with
 * type-based fillers, binds the grid and formats decimal columns. The saving step appends the
 * result XML to the session condition document and stores it under a new GUID, whose value goes to
 * a hidden field for the client.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using DevExpress.Web;
using MinoLix.Javascript;
using System.Xml;
using MinoLix.GroupSummary;
using System.IO;
using System.Xml.Serialization;
using EMDataCache;
using MinoLix.Language;
using MinoLix.Util.DS;
using RalroRia.Webs.EntityClass;

public partial class GroupResultContentPage :EMSessionPage
{
    /// <summary>
    /// Created at the start of Page_Load, so it exists before BindData or the callback handler uses
    /// it.
    /// </summary>
    private AccessROServer aros; //用于整个页面

    #region 变量定义
    public int Width = 0;
    public int Height = 0;
    public string strRestLst;
    public string strOtFile;
    public string strOtGraphic;
    /// <summary>
    /// Default titles that InitUI replaces with localized text on the first load.
    /// </summary>
    public string strGridTitle = "表格结果";
    public string strChartTitle = "图表结果";
    #endregion
    #region 页面事件
    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            aros = new AccessROServer();

            this.txtGUID.Value = this.GUID;
            this.txtUserId.Value = this.UserID;
            this.hidSchemaID.Value = this.XmlParam.GetParamValue("schemaID");
            // int.Parse throws when "width" or "height" is missing or not numeric, and the catch
            // below turns that into an alert. Example: a height of 600 gives Height 515.
            this.Width = int.Parse(this.XmlParam.GetParamValue("width"));
            this.Height = int.Parse(this.XmlParam.GetParamValue("height")) - 85;
            this.txtFuncCode.Value = EMModuleMain.EMModuleInfo.FunCode.ToString();
            
            this.BindData();
            if (!this.IsPostBack)
            {
                this.InitUI();
            }
        }
        catch (Exception ex)
        {
            this.Warning(ex.Message);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitUI()
    {
        this.GetEMLanguage(392, out strRestLst, out strRestLst);   
        this.GetEMLanguage(9810136, out strGridTitle, out strGridTitle);
        this.GetEMLanguage(9810137, out strChartTitle, out strChartTitle);
        this.GetEMLanguage(502, out strOtFile, out strOtFile);

        
        MinoLix.Language.LanguageBase vLanguage = new MinoLix.Language.LanguageBase();
        vLanguage.Add(105008, "没有汇总结果!");
        RegisterLanguageVariableOperator vOperator
            = new RegisterLanguageVariableOperator(vLanguage, UILanguageEntity, Language);
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
            vOperator.GetJsVarList());
    }

    /// <summary>
    /// 错误提示
    /// </summary>
    /// <param name="msg"></param>
    protected void Warning(string msg)
    {
        JavaScriptAdapter utils =JavaScriptAdapter.UniqueInstance;
        utils.Initiator = this.Response;
        this.Logger.Debug(msg);
        utils.Alert(msg);
    }

    /// <summary>
    /// Grid回调
    /// </summary>
    protected void GroupResultGridView_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        this.BindData();
    } 
    #endregion
    #region 私有方法
    /// <summary>
    /// 绑定汇总结果
    /// </summary>
    private void BindData()
    {
        string groupTypeXml = "";
        DataSet result = new DataSet();
        // The condition key combines function code, user id and a fixed suffix, so each user has a
        // separate group condition per module.
        string emConSessionKey = this.EMModuleInfo.FunCode.ToString() + this.UserID + "GroupCondition";
        GroupConditionVindicator cv= new GroupConditionVindicator(this.Language, this.Application, this.EMModuleInfo.FunCode, this.EMModuleInfo.ViewName);
        cv.ApplicationKey = emConSessionKey;
        groupTypeXml = cv.GetDataXml();
        result = this.GetGroupResult(this.GUID, groupTypeXml, this.Language);

        this.ASPxGridView1.DataSource = result;
        this.ASPxGridView1.DataBind();

        // Continuing the example, Height 515 gives a scroll area of 505; the large page size keeps
        // nearly all rows on one page.
        this.ASPxGridView1.Settings.VerticalScrollableHeight = this.Height - 10;
        this.ASPxGridView1.SettingsPager.PageSize = 5000;

        //处理小数点位数
        int decimalAccuracy = 2;
        EMDataCache.EMClientDataCache cache = new EMClientDataCache();
        cache.DataCacheContainer = this.Application;
        if (cache.SysEMGlobalConfig != null )
        {
            decimalAccuracy = cache.SysEMGlobalConfig[0].DecimalAccuracy;
        }
        // Decimal and double columns are shown with the "n" format; with accuracy 2 this is "n2",
        // for example 1234.5 shows as 1,234.50. Each such column must exist in the grid under the
        // same name, or the cast fails.
        foreach (DataColumn colum in result.Tables[0].Columns)
        {
            if (colum.DataType.Name.ToLower() == "decimal" || colum.DataType.Name.ToLower() == "double")
            {
                ((GridViewDataTextColumn)this.ASPxGridView1.Columns[colum.ColumnName]).PropertiesEdit.DisplayFormatString = "n" + decimalAccuracy;
            }
        }
        this.GetGroupResult(result);
    }

    /// <summary>
    /// 将前台返回的数据保存到Session中
    /// </summary>
    private void GetGroupResult(DataSet groupResult)
    {
        string ResultDataXml = "";
        DataSet ds = groupResult;
        ds.DataSetName = "Result"; 
        // An empty result saves nothing and leaves txtResultGUID unchanged, but the count of 0 is
        // still written.
        if (ds.Tables[0].Rows.Count > 0)
        {
            ResultDataXml = DataSetCommon.GetDataSetXMLWithSchema(ds);
            // Only the text from character 41 on is inserted as inner XML of the new DataXml node.
            ResultDataXml = ResultDataXml.Substring(41);
            string EMSession = GetEMSession(this.GUID);
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops the loaded document from fetching external resources.
            xmlDoc.XmlResolver = null;

            xmlDoc.LoadXml(EMSession);
            // The stored condition must contain an XmlConditionGroup element; otherwise node is
            // null and AppendChild throws.
            XmlNode node = xmlDoc.GetElementsByTagName("XmlConditionGroup").Item(0);
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "DataXml", "");
            dataNode.InnerXml = ResultDataXml;
            node.AppendChild(dataNode);

            Guid newGuid = Guid.NewGuid();
            string ResultReportGUID = newGuid.ToString();
            string message;
            AccessROServer _AR = new AccessROServer();
            // The combined document is stored under a freshly generated GUID; on failure, the
            // service message is alerted and the result count is left unset.
            if (!_AR.CreateGUID().SaveSearchCondition(ResultReportGUID, xmlDoc.OuterXml, out message))
            {
                JavaScriptAdapter utils = JavaScriptAdapter.UniqueInstance;
                utils.Initiator = this.Response;
                utils.Alert(message);
                return;
            }

            this.txtResultGUID.Value = ResultReportGUID;
        }
        this.txtResultCount.Value = ds.Tables[0].Rows.Count.ToString();
    }

    /// <summary>
    /// 汇总产生
    /// </summary>
    private DataSet GetGroupResult(string GUID, string groupTypeXml,string language)
    {
        DataSet result = new DataSet();
        string groupSql = ""; string err = "";string paraList="";
        // The service turns the page GUID and group XML into SQL text plus an XML-serialized
        // parameter list; on failure the user is alerted, the parent frame steps back, and the
        // response is ended.
        if(!aros.GetGroupSummaryService().GetCommonQueryByGUID(GUID, groupTypeXml, out groupSql,out paraList, out err))
        {
            JavaScriptAdapter utils = JavaScriptAdapter.UniqueInstance;
            utils.Initiator = this.Response;
            utils.Alert(err);
            utils.Excute("window.parent.PrevStep();");
            Response.End(); 
        }

        // The parameter list must be XML for List<EMSerialPara>, or deserialization throws.
        XmlSerializer serializer = new XmlSerializer(typeof(List<EMSerialPara>));
        StringReader sr = new StringReader(paraList);
        List<EMSerialPara> parList= serializer.Deserialize(sr) as List<EMSerialPara>;
        EMClientQuery EMQuery = new EMClientQuery();
        result = EMQuery.GetDataset(groupSql, parList);
        FillDSNullField(result);

        return result;
    }

    private void FillDSNullField(DataSet ds)
    {
        DataTable dtTemp = ds.Tables[0];

        // Walks every cell of the first table and treats DBNull and empty text alike.
        for (int i = 0, j = dtTemp.Rows.Count; i < j; i++)
        {
            DataRow dr = dtTemp.Rows[i];
            for (int m = 0; m < dtTemp.Columns.Count; m++)
            {
                object obj = dr[m];
                if (obj == System.DBNull.Value || obj.ToString() == "")
                {
                    // The match uses the lowercased CLR type name: String cells get "未填充",
                    // DateTime cells get 1900-1-1, numeric cells get 0, Boolean cells get false,
                    // and any other type gets "未填充".
                    switch (dtTemp.Columns[m].DataType.Name.ToLower())
                    {
                        case "string":
                            dr[m] = "未填充";
                            break;
                        case "datetime":
                            dr[m] = "1900-1-1";
                            break;
                        case "int":
                        case "int32":
                        case "int64":
                        case "single":
                        case "double":
                        case "money":
                        case "decimal":
                            dr[m] = 0;
                            break;
                        case "boolean":
                            dr[m] = false;
                            break;
                        default:
                            dr[m] = "未填充";
                            break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// 获取Session中的值
    /// </summary>
    /// <returns>返回Session中的值</returns>
    private string GetEMSession(string guid)
    {
        string value = "";
        AccessROServer _AR = new AccessROServer();
        string errMsg = "";
        // Loads the stored condition XML for the GUID and raises the service's error text on
        // failure, which Page_Load's catch shows as an alert.
        if (!_AR.CreateGUID().GetSearchCondition(guid, out value, out errMsg))
        {
            throw new Exception(errMsg);
        }
        return value;
    }

    private EMClientDataCache getClientDataCache()
    {
        // Returns a cache bound to the application state, as BindData builds inline for the global
        // config.
        EMClientDataCache clientDataCache = new EMClientDataCache();
        clientDataCache.DataCacheContainer = this.Application;
        return clientDataCache;
    }
    #endregion
}

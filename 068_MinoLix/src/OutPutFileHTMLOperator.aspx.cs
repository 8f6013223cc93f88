/*
 * Writes a grid's data straight into the response as a bordered HTML table. Page_Load builds the
 * DataSet through GetOutputDataDS and then calls ExportHtml, which renders only the first table.
 * GetOutputDataDS first looks for a DataXml node in the session XML and only queries the grid
 * store when there is none. Column headers are looked up in the cached view configuration by the
 * module's view name.
 */
using System; 
using System.Web; 
using System.Web.SessionState; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls;  
using System.Data;
using System.Xml;
using MinoLix.Util.Xml; 
using MinoLix.EMDBDControl; 
using MinoLix.DynamicEntity.EMDataSetBase;

public partial class EMSoft_OtherModule_OutPutFile_OutPutFileHTMLOperator : EMSessionNotCheckUserPage
{
    #region 变量申明区
    public DataSet outPutDataSet;
    public string titleText;
    public string outputType;
    public string closeText= "关闭";
    public string closeTitle;
    public string enterText = "确定";
    #endregion

    #region Public Properties
     protected new System.Web.Profile.DefaultProfile Profile
     {
         get
         {
             return (System.Web.Profile.DefaultProfile)Context.Profile;
         }
     }
     protected new HttpApplication ApplicationInstance
     {
         get
         {
             return Context.ApplicationInstance;
         }
     }
     #endregion

    #region 事件类函数
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        GUID = GUID;
        outPutDataSet = GetOutputDataDS();

        #region 显示label内容
        string strTitle = "导入Excel";
        string strCloseTitle = "导入Excel";
        GetEMLanguageRef(936, ref strTitle, ref strCloseTitle);
        #endregion
        ExportHtml();
    }
    #endregion

    #region 外抛函数区
    /// <summary>
    /// Tries the session XML first: when it has a DataXml node, the first node's inner XML is
    /// parsed into the DataSet. Otherwise the grid data for this page's GUID is fetched and the
    /// returned XML is parsed the same way. The row count, ordering and condition outputs are not
    /// used here.
    /// </summary>
    public  DataSet GetOutputDataDS()
    {
        DataSet dsout = new DataSet();
        XmlDocument sd = this.SessionXml;
        if (XmlOperator.GetNodeList(sd, "DataXml").Count > 0)
        {
            dsout = DSXmlConvertor.GetDSFromXml(XmlOperator.GetNodeList(sd, "DataXml").Item(0).InnerXml);
        }
        else
        {
            int rows = 0;
            string DsXML = "";
            string strOrderBy = "";
            string strCondition = "";
            EMDBOperateDController EDBD = new EMDBOperateDController();
            EDBD.getGridData(GUID, -100, out rows, out strOrderBy, out DsXML, out strCondition);
            dsout = DSXmlConvertor.GetDSFromXml(DsXML);
        }
        return dsout;
    }
    #endregion

    #region 生成HTML文件
    #region 将Excel文件换成HTML文件
    /// <summary>
    /// Every piece of the table goes through Response.Write as it is built. The result is a grey
    /// header row followed by one row per data row, with cells in column order. It reads Tables[0],
    /// so the DataSet must hold at least one table.
    /// </summary>
    private string ExportHtml()
    {
        string Value = "";  
        EMDataCache.EMClientDataCache ClientDataCache = new EMDataCache.EMClientDataCache();
        ClientDataCache.DataCacheContainer = Application;

        var entitySet = ClientDataCache.SysBaseViewFindConfig;
        {
            string viewName = this.EMModuleInfo.ViewName;

            Response.Write("<table border='1' cellpadding='0' cellspacing='0' style='font-size:13px'>");

            Response.Write("<tr style='background-color:#808080; color:white'>");

           
            for (int i = 0; i < outPutDataSet.Tables[0].Columns.Count; i++)
            {
                // The lookup matches both the module's view name and the column name. A match
                // gives the header its Chinese caption; with no match the raw column name is
                // shown.
                var result = entitySet.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { viewName, outPutDataSet.Tables[0].Columns[i].ToString() });
                {
                    Response.Write("<td nowrap='nowrap'>");
                    if (result == null)
                        Response.Write("&nbsp;&nbsp;&nbsp" + outPutDataSet.Tables[0].Columns[i].ColumnName + "&nbsp;&nbsp;&nbsp");
                    else
                        Response.Write("&nbsp;&nbsp;&nbsp" + result.Chinese + "&nbsp;&nbsp;&nbsp");
                    Response.Write("</td>");
                }
            }
            Response.Write("</tr>");
            for (int outrow = 0; outrow < outPutDataSet.Tables[0].Rows.Count; outrow++)
            {
                Response.Write("<tr>");
                for (int inrow = 0; inrow < outPutDataSet.Tables[0].Columns.Count; inrow++)
                {
                    // A DBNull cell or one whose text is empty is written as a single &nbsp;, so
                    // the cell is never empty. Any other value is HTML-encoded before it goes out.
                    if (DBNull.Value == outPutDataSet.Tables[0].Rows[outrow][inrow] || string.IsNullOrEmpty(outPutDataSet.Tables[0].Rows[outrow][inrow].ToString()))
                        Value = "&nbsp;";
                    else
                    {
                        Value = HttpUtility.HtmlEncode(outPutDataSet.Tables[0].Rows[outrow][inrow].ToString());
                    }
                    Response.Write("<td nowrap='nowrap'>");
                    Response.Write(Value + "&nbsp;&nbsp;</td>");
                }
                Response.Write("</tr>");
            }
            Response.Write("</table>");

            return Value;

        }
        
        
        
    }
    #endregion
    #endregion
}

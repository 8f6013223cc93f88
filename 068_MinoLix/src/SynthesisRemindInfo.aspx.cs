/*
 * Builds the HTML for a summary reminder table on the first load. It fetches per-item counts for
 * the user, the list of reminder items and the session's cached permissions. Only items whose
 * EMGNID matches a FunctionID with at least one right set are kept. Each kept item becomes two
 * cells, a caption in the user's language and a count link that opens the item on double-click,
 * three items to a row. A spacer row shrinks by 20 pixels for each table row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text; 
using MinoLix.EMData;
using MinoLix.CreateSearchDataXml;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using EMDataCache;
using Mirono.DEO.Typed;

public partial class EMSoft_OtherModule_SysRemind_RemindInfo_SynthesisRemindInfo : EMSessionPage
{
    /// <summary>
    /// First receives the count XML from GetSysRemindCount. When the item list loads, it is
    /// overwritten with the generated table markup.
    /// </summary>
    public string strContractXml = "";
    private EMGetSearchDataXml GetSearchGUID = new EMGetSearchDataXml();
    EMClientDataCache clientCache = new EMClientDataCache();

    public string strPorobject = "";
    public string strContract = "";

    protected HtmlInputHidden txtLanguage;
    protected HtmlInputHidden hidGUID;
    protected HtmlTableRow trSpace;
    protected HtmlForm form1;

    /// <summary>
    ///应用程序的 Profile。内置的 ASP.NET 代码提供对此 Profile 中类型化
    ///属性的访问。
    ///</summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///应用程序的 ApplicationInstance。内置的 ASP.NET 代码提供对此 ApplicationInstance 中类型化
    ///属性的访问。
    ///</summary>
    protected new global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        //必须调用基类 Page_Load 因为他缓存的CurrentUserID
        base.Page_Load(sender, e);
        
        this.hidGUID.Value = base.GUID;

         // Set on every request, before CreateTable reads the permission set through it.
         clientCache.DataCacheContainer = Application;

        if (!this.Page.IsPostBack)
        {
            
            string strLanguage = this.EMSessionBaseInfo.Language;
            string strUserCode = UserID;
            string strGUID = GUID;
            GetEMLanguageRef(318, ref strPorobject, ref strPorobject);

            GetEMLanguageRef(319, ref strContract, ref strContract);

            

            string strTiao = "条";
            string strGong = "共";
            string strTDTitle = "双击打开";

            GetEMLanguageRef(1169, ref strTiao, ref strTiao);
            GetEMLanguageRef(1168, ref strGong, ref strGong);
            GetEMLanguageRef(1170, ref strTDTitle, ref strTDTitle);

            CreateTable(strLanguage, strUserCode, strGUID, strTiao, strGong, strTDTitle);
        }
    }
    /// <summary>
    /// 生成table
    /// </summary>
    /// <param name="strLanguage"></param>
    /// <param name="strUserCode"></param>
    /// <param name="strGUID"></param>
    private void CreateTable(string strLanguage, string strUserCode, string strGUID, string strTiao, string strGong, string strTDTitle)
    {
        
        
        //添加综合提醒的表tab
        MinoLix.EMRemind.EMRemindServer sysRemindObj = new MinoLix.EMRemind.EMRemindServer();
        string errMsg;
        //得到明细提醒数量
        sysRemindObj.GetSysRemindCount(strUserCode, "EMGetSpecifyEmployeeIntegraRemind", out this.strContractXml, out errMsg);

        // The counts come back as one row whose columns are named after each item's ProjectName;
        // the loop below reads an item's count from row 0 by that name.
        DataSet tempSetNum = OperateDataSet.ToDataSet(this.strContractXml);

        //拿到用户权限
        EntitySet<MinoLix.EMData.PopedomOperate> infoSet = null;
        this.clientCache.LoadPersonalData("Popedom" + EMSessionID, out infoSet);
        
        // tmpRow counts the items in the row being built, from 0 to 3. tmpRowEnd counts the rows
        // opened and drives the spacer height.
        int tmpRow = 0;
        //拿到权限对应的功能权限数据集

       
        int tmpRowEnd = 0; ;
        MinoLix.EMRemind.EMRemindServer dr = new MinoLix.EMRemind.EMRemindServer();
        string strXmlFormatData;
        string tmpstrErrMsg;

        if (dr.GetSynthesisRemindBySoftName("EMGetSpecifyEmployeeIntegraRemind", out strXmlFormatData, out tmpstrErrMsg))
        {
            DataSet tmpDataSource = OperateDataSet.ToDataSet(strXmlFormatData);

            StringBuilder SBSA = new StringBuilder();
            int intPage = 0;
            for (int j = 0; j < tmpDataSource.Tables[0].Rows.Count; j++)
            {
                // infoSet is null if no permissions are cached for this session, and no item is
                // then shown; int.Parse throws if EMGNID is not numeric.
                MinoLix.EMData.PopedomOperate row = infoSet == null ? null : infoSet.FindFirst("FunctionID", int.Parse(tmpDataSource.Tables[0].Rows[j]["EMGNID"].ToString()));

                if (row != null)
                {
                    // Any one of the six rights is enough for the item to be shown.
                    if ((row.Add || row.Browse || row.Complement || row.Delete || row.Modify || row.Output))
                    {

                        // A new tr opens only when the previous row has been closed or none has
                        // started.
                        if (tmpRow == 0)
                        {
                            tmpRowEnd++;
                            SBSA.Append("<tr style=\"height:20px;border-top-color:Gray; border-bottom-color:Gray; border-left-color:Gray; border-right-color:Gray;\" >");
                        }
                        tmpRow++;
                        SBSA.Append("<td>&nbsp;&nbsp;");
                        // The language code doubles as the name of the column that holds the
                        // item's caption in that language.
                        SBSA.Append(tmpDataSource.Tables[0].Rows[j][strLanguage].ToString());
                        SBSA.Append("</td>");
                        // A double-click calls OpenPage with '-1', the ProjectName, the EMGNID,
                        // the GUID, the language and the user code, all as string arguments.
                        SBSA.Append("<td style=\"cursor:hand;\" title=\"" + strTDTitle + "\" align='center' ondblclick=\"OpenPage('-1','" + tmpDataSource.Tables[0].Rows[j]["ProjectName"].ToString() + "','" + tmpDataSource.Tables[0].Rows[j]["EMGNID"].ToString() + "','" + strGUID + "','" + strLanguage + "','" + strUserCode + "')\"><u>");
                        SBSA.Append(strGong+" ");
                        SBSA.Append("<span style=\"color:red;\">" + tempSetNum.Tables[0].Rows[0][tmpDataSource.Tables[0].Rows[j]["ProjectName"].ToString()].ToString() + "</span>");
                        SBSA.Append(" "+strTiao);
                        SBSA.Append("</u></td>");

                        // After the third item the row closes and the counter resets, so 7 shown
                        // items give rows of 3, 3 and 1, with tmpRowEnd at 3.
                        if (tmpRow == 3)
                        {
                            SBSA.Append("</tr>");
                            tmpRow = 0;
                        }
                    }
                }
            }

            // A partial last row is padded to six cells. One item (2 cells) gets four empty cells
            // and two items (4 cells) get two, then the row is closed.
            if (tmpRow == 1)
            {
                SBSA.Append("<td>");
                SBSA.Append("</td>");
                SBSA.Append("<td>");
                SBSA.Append("</td>");
                SBSA.Append("<td>");
                SBSA.Append("</td>");
                SBSA.Append("<td>");
                SBSA.Append("</td>");
                SBSA.Append("</tr>");
            }
            else if (tmpRow == 2)
            {
                SBSA.Append("<td>");
                SBSA.Append("</td>");
                SBSA.Append("<td>");
                SBSA.Append("</td>");
                SBSA.Append("</tr>");
            }
            // The spacer is 200 pixels minus 20 per row, so 3 rows give 140px and 10 rows give
            // 0px.
            this.trSpace.Style.Add("height", (200 - tmpRowEnd * 20).ToString() + "px");
            this.strContractXml = SBSA.ToString();
        }
    }
}

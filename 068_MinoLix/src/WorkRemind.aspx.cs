/*
 * Shows the current user's work reminders in a DevExpress grid. The grid is bound on every request
 * from a DataSet held in Application state under the user's ID plus "-work" when one is present,
 * and otherwise from the reminder service. Only on the first load are styles applied, column
 * widths and scroll height set, and the hidden reminder-days field filled from the user's personal
 * settings.
 */
using System;
using System.Data; 
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;
using DevExpress.Web;
using EMDataCache;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.Javascript;
using Mirono.DEO.Typed;

public partial class Help_WorkRemind : EMSessionPage
{
    protected HtmlInputHidden txtRefDatetime;
    protected HtmlButton remindCmd;
    protected HtmlButton closeCmd;
    protected HtmlGenericControl div_line;
    protected ASPxGridView workRemindGrid;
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

    /// <summary>
    /// 页面加载 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //必须调用基类 Page_Load 因为他缓存的CurrentUserID
        base.Page_Load(sender, e);

        int containHeight = 350;
        string UserId = EMSessionBaseInfo.CurrentUserID;
        // Binding runs before the IsPostBack check, so postbacks and callbacks also get the data
        // source, not only the first load.
        BindGridData(UserId);
        if (!this.Page.IsPostBack)
        {
            DevStyles.Controls.Add(workRemindGrid);
            DevStyles.LoadStyle();
            getRefurbishDate(UserId);
            ModifyGridColwidth();
            this.workRemindGrid.Settings.VerticalScrollableHeight = containHeight;
        }
    }

    /// <summary>
    /// 取得工作提醒并绑定值到对应的Grid上
    /// </summary>
    private void BindGridData(string strUserId)
    {
        DataSet tempDs = new DataSet();
        // Application state is shared by all sessions, so the key includes the user ID; user U01
        // reads "U01-work".
        string tempID = strUserId + "-work";
        if (Application[tempID] == null)
        {
            RemindService_SerWrap remServiceWrap = new RemindService_SerWrap();
            string strXmlFormatData;
            string strErrMsg;

            if (remServiceWrap.GetWorkRemind(strUserId, out strXmlFormatData, out strErrMsg))
            {
                tempDs = DSXmlConvertor.GetDSFromXml(strXmlFormatData);
            }
            else
            {
                //alert语句
                JavaScriptAdapter jsPopWindow = JavaScriptAdapter.UniqueInstance;
                jsPopWindow.Initiator = this.Response;
                jsPopWindow.Alert(strErrMsg);
                // On a service failure an alert is written and the method returns before any data
                // source is set on the grid.
                return;
            }
        }
        else
        {
            tempDs = (DataSet)Application[tempID];
        }

        this.workRemindGrid.DataSource = tempDs;
        this.workRemindGrid.KeyFieldName = "编号";
        this.workRemindGrid.DataBind();

    }


    /// <summary>
    /// 修改grid列宽
    /// </summary>        
    private void ModifyGridColwidth()
    {
        for (int i = 0; i < this.workRemindGrid.Columns.Count; i++)
        {
            // Every column gets the same fixed width of 200, whatever its content.
            workRemindGrid.Columns[i].Width = 200;
        }
    }
    /// <summary>
    /// 得到提醒天数
    /// </summary>
    /// <param name="strUserID"></param>
    private void getRefurbishDate( string strUserID)
    {
        EMClientDataCache clientCache = new EMClientDataCache();
        clientCache.DataCacheContainer = Application;
        // The default is 7 days. If a personal config entry exists for the current user, its
        // DefaultRemindAheadDateNumber is written to the hidden field instead.
        string Alrt = "7";
        EntitySet<SysEMPersonalityConfig> infoSet = null;
        clientCache.LoadPersonalData("SysEMPersonalityConfig" + EMSessionID, out infoSet);
        if (infoSet != null)
        {
            MinoLix.EMData.SysEMPersonalityConfig sysEMPersonalityConfig = infoSet.FindFirst("UserID", EMSessionBaseInfo.CurrentUserID);
            if (sysEMPersonalityConfig != null)
            {
                Alrt = sysEMPersonalityConfig.DefaultRemindAheadDateNumber.ToString();
            }
        }
        this.txtRefDatetime.Value = Alrt;
    }
}

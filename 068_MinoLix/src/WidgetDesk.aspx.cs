/*
 * Code-behind for the widget desktop. On the first request it works out the widths, builds one div
 * per layout container and places the current user's widgets inside them. It then copies the
 * session XML, user ID, GUID, language and session ID into hidden fields for client script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using MinoLix.EMData;

public partial class WebPage_Remind_WidgetDesk : EMSessionPage
{
    public int iW, iH, mainWidth;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            iH = this.PageHeight;
            // The desktop is 4 pixels narrower than the page, and containers lose 30 more; for
            // example, a page width of 1000 gives iW 996 and mainWidth 966.
            iW = this.PageWidth - 4;
            this.hidPH.Value = this.PageHeight.ToString();
            this.hidPW.Value = this.PageWidth.ToString();
            //创建div
            mainWidth = this.iW - 30;
            CreatDiv();
            hidSessionXml.Value = this.SessionXml.OuterXml;
            hidCurrentUserID.Value = this.UserID;
            hidGUID.Value = this.GUID;
            hidlanguage.Value = this.Language;
            hidSessionID.Value = this.EMSessionID;
        }
    }

    /// <summary>
    /// 创建容器
    /// </summary>
    private void CreatDiv()
    {
        EMLayOutDataBiz EmLayOutBiz = new EMLayOutDataBiz(Application);
        List<EMLayOutContainer> ContainerList = EmLayOutBiz.GetContainerList();//获取所有的容器
        List<EMLayOutWidget> WidgetList = EmLayOutBiz.GetWidgetList(this.UserID);//获取该用户的所有小部件
        // Containers are added in the order GetContainerList returns them. A container with no
        // widgets for this user is still added, empty.
        foreach (EMLayOutContainer container in ContainerList)
        {
            HtmlGenericControl MainDiv = new HtmlGenericControl();
            MainDiv = container.CreatContainerDiv(mainWidth);
            FindWidgetList fw = new FindWidgetList(container.ContainerId);
            // The predicate from FindWidgetList picks this container's widgets out of the user's
            // full list, keeping their list order.
            List<EMLayOutWidget> thisList = WidgetList.FindAll(fw.IsInThis);//获取在该容器中的小部件
            foreach (EMLayOutWidget widget in thisList)
            {
                // Each widget receives the session XML, GUID and Application cache before
                // CreateWidgetDiv, which builds the widget's div from them.
                widget.SessionXml = this.SessionXml;
                widget.GUID = this.GUID;
                widget.DataCacheContainer = this.Application;
                HtmlGenericControl widgetdiv = new HtmlGenericControl();
                // Widgets are sized to their container's own Width, not to mainWidth.
                widgetdiv = widget.CreateWidgetDiv(container.Width);//使用不同的方法初始化Widgetid中保存的数据
                MainDiv.Controls.Add(widgetdiv);
            }
            this.divMain.Controls.Add(MainDiv);
        }
    }
}

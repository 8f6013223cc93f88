/*
 * Renders a reminder panel as an HTML table of links for the widget assigned through Widget, which
 * must be set before CreateContent is called. CreateTable reads the user and language from the
 * widget's session XML. It fetches per-project counts and the reminder configuration from
 * EMRemindServer, then keeps only the items the user has rights to, using permissions from the
 * client data cache. When the server reports no configuration, its alternative result text is
 * returned unchanged instead of a table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using MinoLix.EMGeneral;
using MinoLix.EMRemind;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using EMDataCache;

public class sysRemindBuilder : IContentBuilder
{
    private EMLayOutWidget _widget;
    public EMLayOutWidget Widget
    {
        set { _widget = value; }
        get { return _widget; }
    }

    public HtmlControl CreateContent()
    {
        HtmlGenericControl content = new HtmlGenericControl();
        content.InnerHtml = CreateTable("条", "共", "单击打开"); ;
        return content;
    }

    private string CreateTable(string strTiao, string strGong, string strTDTitle)
    {
        string CurrentUser = XmlOperator.GetInnerText(Widget.SessionXml, "CurrentUser");
        string Language = XmlOperator.GetInnerText(Widget.SessionXml, "Language");
        EMClientDataCache eMClientDataCache = new EMClientDataCache();
        eMClientDataCache.DataCacheContainer = Widget.DataCacheContainer;
        string strResult = "";
        string strInstanceName = "EMGetSpecifyEmployeeIntegraRemind";
        try
        {
            // Any failure reading XmlSearchGroup is swallowed, leaving the default instance name
            // in place.
            strInstanceName = XmlOperator.GetInnerText(XmlOperator.Load(Widget.XmlSearchGroup), "InstanceName");
        }
        catch (Exception e)
        { 
        }
        // An InstanceName equal to this class's own name is replaced by the default instance.
        if (strInstanceName == "sysRemindBuilder")
        {
            strInstanceName = "EMGetSpecifyEmployeeIntegraRemind";
        }
        EMRemindServer sysRemind = new EMRemindServer();
        string strMsg;
        sysRemind.GetSysRemindCount(CurrentUser, strInstanceName, out strResult, out strMsg);
        System.Data.DataSet dsCount = OperateDataSet.ToDataSet(strResult);
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.PopedomOperate> oEntityPopedom = null;
        // Permissions are read for each session, keyed by Popedom followed by the SessionID.
        eMClientDataCache.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + XmlOperator.GetInnerText(Widget.SessionXml, "SessionID"), out oEntityPopedom);

        EMRemindServer eMRemindServer = new EMRemindServer();
        string msg;
        string localResult;
        // On true, msg carries the configuration as DataSet XML. On false, localResult holds the
        // text that is returned as is.
        bool remind = eMRemindServer.GetSynthesisRemindBySoftName(strInstanceName,out msg,out localResult);//从服务器获取配置情况
        if(remind)//有智能提醒内容
        {
             System.Data.DataSet localDs = OperateDataSet.ToDataSet(msg);
            // No configured rows yields an empty string, so the widget shows nothing.
            if (DataSetUtil.IsEmptyRows(localDs))
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            builder.Append("<table cellpadding=\"1\" cellspacing=\"1\" border=\"0\" width=\"99%\"><tr align=\"left\">");
            int j = 0;
            for (int i = 0; i < localDs.Tables[0].Rows.Count; i++)
            {
                // Throws if EMGNID is not an integer; with no permission set in the cache no item
                // is shown.
                MinoLix.EMData.PopedomOperate popedomOperate = oEntityPopedom == null ? null : oEntityPopedom.FindFirst("FunctionID", int.Parse(localDs.Tables[0].Rows[i]["EMGNID"].ToString()));
                if(popedomOperate != null)
                {
                    // An item is listed if the user has any one of the six rights for its
                    // function.
                    if (popedomOperate.Add || popedomOperate.Browse || popedomOperate.Complement || popedomOperate.Delete || popedomOperate.Modify || popedomOperate.Output)
                    {
                        // j counts cells in the current row, and every two cells close the row and
                        // open a new one. With three permitted items, the first row gets two cells
                        // and the second row gets one.
                        if (j == 2)
                        {
                            builder.Append("</tr><tr align=\"left\">");
                            j = 0;
                        }
                        DataRow localDataRow = localDs.Tables[0].Rows[i];
                        builder.Append("<td style=\"width:49%;align:left\">");
                        builder.Append("<a style=\"cursor:hand;text-decoration:underline;\" href=\"javascript:void(0);\" title=\"" + strTDTitle + "\" onclick=\"OpenPage('-1','" + localDataRow["ProjectName"].ToString() + "','" + localDataRow["EMGNID"].ToString() + "','"
                                    + Widget.GUID + "','" + Language + "','" + CurrentUser + "')\" >");
                        builder.Append("<img style='border:none;' src='../Images/P_leftbtn.gif' /> ");
                        // The label comes from the column named by the session's Language value.
                        // The count comes from the column named by ProjectName in the first row of
                        // the count set. A missing column makes the DataRow indexer throw.
                        builder.Append(localDataRow[XmlOperator.GetInnerText(Widget.SessionXml, "Language")].ToString() + "(");
                        builder.Append(dsCount.Tables[0].Rows[0][localDataRow["ProjectName"].ToString()].ToString());
                        builder.Append(")</a></td>");

                        j++;
                    }
                }
            }
            // An odd cell count is padded with one empty cell, so three items end with one link
            // and one blank. With no permitted items, the table holds a single empty row.
            if (j == 1)
            {
                builder.Append("<td></td>");
            }
            builder.Append("</tr></table>");
            return builder.ToString();
        }
        else//只有服务端信息
        {
            return localResult;
        }
    }
}

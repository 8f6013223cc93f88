/*
 * Draws the Gantt chart for the node plan named by the NodePlanID parameter. The container and the
 * chart are sized from the page size and the chart colours are fixed. The radio list picks a day,
 * week or month view. The gantt service returns project, detail and action XML, which becomes
 * three DataSets on a DataAdapter; the adapter builds a Project, and the generated HTML fills the
 * container. A failed service call only shows an alert. A failed build, or any other exception,
 * shows an alert and removes the active tab in the parent frame.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using MinoLix.ProjectNodeGantt;
public partial class WebPage_ProjectNodeGantt_ProjectNodeGanttPage : EMSessionPage
{
    private AccessROServer link = new AccessROServer();
    private string NodePlanID;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            NodePlanID = XmlParam.GetParamValue("NodePlanID");
            this.ganttContent.Style["width"] = PageWidth.ToString() + "px";
            // The container is 40px shorter than the page and the chart is 150px shorter; with
            // PageHeight 800 that gives a 760px container holding a 650px chart.
            this.ganttContent.Style["height"] = Convert.ToString(PageHeight - 40) + "px";

            //根据条件设置视图显示
            MinoLix.ProjectNodeGantt.Gantt ganttShow = new

            MinoLix.ProjectNodeGantt.Gantt();
            ganttShow.Height = PageHeight - 150;
            ganttShow.Width = PageWidth;
            ganttShow.ActionColor = "Green";
            ganttShow.ProgressColor = "Red";
            ganttShow.TaskColor = "Blue";
            ganttShow.BarHeight = 10;
            ganttShow.CellHeight = 40;
            ganttShow.CellWidth = 30;
            //获取视图显示类型
            link = new AccessROServer();
 
            // A value other than "1", "2" or "3" leaves the Gantt object's own default view mode.
            switch (rblViewMode.SelectedValue)
            {
                case "1":
                    ganttShow.ViewMode = MinoLix.ProjectNodeGantt.Gantt.ViewStyle.Day;
                    break;
                case "2":
                    ganttShow.ViewMode = MinoLix.ProjectNodeGantt.Gantt.ViewStyle.Week;
                    break;
                case "3":
                    ganttShow.ViewMode = MinoLix.ProjectNodeGantt.Gantt.ViewStyle.Month;
                    break;
            }
            //数据适配器生成项目信息
            MinoLix.ProjectNodeGantt.DataAdapter dataAdapter = new MinoLix.ProjectNodeGantt.DataAdapter();
            string projectXml, projectDetailXml, projectActionXml;
            string msg;
            // The call fills the three XML strings and msg. On failure the message is alerted and
            // the method returns without removing the tab.
            if (link.GetGanttService().GetGanttDS(this.NodePlanID, out projectXml, out projectDetailXml,out projectActionXml, out msg))
            {
                System.Data.DataSet projectDs = new DataSet();             
            }
            else
            {
                // JavaScriptStringEncode escapes the message so it stays inside the single-quoted
                // alert literal.
                Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
                return;
            }
            // Each XML string becomes the DataSet for its role; Create reads these three DataSets
            // to build the Project.
            dataAdapter.ProjectDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(projectXml);
            dataAdapter.ProjectDetailDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(projectDetailXml);
            dataAdapter.ProjectActionDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(projectActionXml);

            Project tempProject;
            // If the adapter cannot build a Project, its message is thrown so the catch below
            // alerts it and closes the tab.
            if (dataAdapter.Create(out tempProject, out msg))
            {
                ganttShow.CurrentProject = tempProject;
                this.ganttContent.InnerHtml = ganttShow.GenarateGantt();
            }
            else
            {
                throw new Exception(msg);
            }
        }
        catch (Exception ex)
        {
            // Any exception in the load ends here, after which the parent frame's active tab is
            // removed.
            Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');parent.extTabs.remove(parent.extTabs.activeTab);</script>");
        }

    }
}

/*
 * Builds the XML for a Gantt chart from a project plan. Project, detail and action data sets come
 * from the caller or from a remote Gantt service, are turned into a Project, and then category,
 * process, data table and task elements are appended to one chart root. GenerateDataXml fixes the
 * call order: the date range computed from the project feeds the time categories. Process ids,
 * data table rows and task processIds depend on walking TaskList in the same order. Each task gets
 * a planned bar, and where the action at the same list position is non-null it also gets an actual
 * bar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml.Linq;

using MinoLix.ProjectNodeGantt;

public class FusionChartGantt
{
    private AccessROServer link;

    /// <summary>
    /// Overall chart range, filled by GetDataInfo and read by GenerateCategories to lay out the
    /// time header.
    /// </summary>
    private DateTime sTime;
    private DateTime eTime;

    /// <summary>
    /// Built by CreateProject; every Generate step reads its TaskList and ActionList.
    /// </summary>
    private Project project;
    /// <summary>
    /// Chart root created in the constructor with display attributes; each Generate step appends
    /// one child, so child order follows the call order in GenerateDataXml.
    /// </summary>
    private XElement root;

    private string nodePlanId;

    /// <summary>
    /// Fixed en-US culture so the short date pattern "d" writes the month first, in line with the
    /// month-first dateFormat on the chart root, whatever the server culture is.
    /// </summary>
    private System.Globalization.CultureInfo ci;

    public DataSet ProjectDS { get; set; }
    public DataSet ProjectDetailDS { get; set; }
    public DataSet ProjectActionDS { get; set; }

    /// <summary>
    /// 1 selects weekly categories and 2 monthly ones; the constructor sets 2, and any other value
    /// leaves the categories element without children.
    /// </summary>
    public int viewMode {get;set;}

    public FusionChartGantt(string nodePlanId)
    {
        link = new AccessROServer();
        root = new XElement("chart",
            new XAttribute("dateFormat", "mm/dd/yyyy"),              //指定传过来的日期格式
            new XAttribute("hoverCapBorderColor", "2222ff"),         //文本框边框颜色，指鼠标移动到时间上方时出现的文本框
            new XAttribute("hoverCapBgColor", "e1f5ff"),             //文本框背景色
            new XAttribute("ganttWidthPercent", "70"),               //甘特图的宽度所占的百分比
            new XAttribute("ganttLineAlpha", "80"),                  //项目之间的连接线的透明度，取值范围（0-100）
            new XAttribute("canvasBorderColor", "555555"),           //整张图的边框的颜色
            new XAttribute("canvasBorderThickness", "0"),            //整张图的边框的厚度
            new XAttribute("gridBorderColor", "4567aa"),             //网格边框颜色
            new XAttribute("gridBorderAlpha", "20"),                 //网格边框透明度，取值范围（0-100）
            new XAttribute("extendCategoryBg", "0"),                 //如果时间类型数据大于类型指定的宽度是否按类型指定的宽度显示，0表示按类型显示
            new XAttribute("canvasBgColor", "ffffff")                //整张图的背景色
            );
        this.viewMode = 2;
        this.nodePlanId = nodePlanId;

        ci = new System.Globalization.CultureInfo("en-US");
    }

    public XDocument GenerateDataXml()
    {
        // If all three data sets were supplied by the caller, the remote call is skipped. In that
        // case project is built directly from the supplied data sets.
        if (ProjectDS == null || ProjectDetailDS == null || ProjectActionDS == null)
            GetData();
        else
            CreateProject();

        // Must run after the project exists and before GenerateCategories, which needs sTime and
        // eTime.
        GetDataInfo();
        GenerateCategories();
        GenerateProcesses();
        GenerateDataTable();
        GenerateTasks();

        // A new document is returned on each call, but it wraps the same root element.
        XDocument xml = new XDocument();
        xml.Add(root);
        return xml;
    }

    private void GetData()
    {
        string projectXML = "";
        string projectDetailXML = "";
        string projectActionXML = "";
        string errMsg = "";

        // The data sets are filled and the project is built only when the service reports success.
        if (link.GetGanttService().GetGanttDS(nodePlanId, out projectXML, out projectDetailXML, out projectActionXML, out errMsg))
        {
            ProjectDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(projectXML);
            ProjectDetailDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(projectDetailXML);
            ProjectActionDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(projectActionXML);

            CreateProject();
        }
    }

    private void CreateProject()
    {
        string errMsg;
        // The adapter receives the same three DataSet references this object holds.
        var da = new MinoLix.ProjectNodeGantt.DataAdapter
        {
            ProjectDS = this.ProjectDS,
            ProjectDetailDS = this.ProjectDetailDS,
            ProjectActionDS = this.ProjectActionDS
        };

        // A failed conversion is raised as an exception carrying the adapter's message, which
        // stops GenerateDataXml before any chart element is added.
        if (!da.Create(out project, out errMsg))
            throw new Exception(errMsg);
    }

    private void GetDataInfo()
    {
        // ActionList may hold null entries, which are filtered out; Min and Max on an empty
        // sequence throw InvalidOperationException, so at least one non-null action and one task
        // are needed.
        DateTime minActionTime = project.ActionList.Where(a => a != null).Min(a => a.StartTime);
        DateTime maxActionTime = project.ActionList.Where(a => a != null).Max(a => a.EndTime);
        DateTime minTaskTime = project.TaskList.Min(t => t.StartTime);
        DateTime maxTaskTime = project.TaskList.Max(t => t.EndTime);

        // The range is the widest of the project's own dates, the earliest action and task starts
        // and the latest action and task ends.
        sTime = new List<DateTime> { 
            project.StartTime,
            minActionTime,
            minTaskTime
        }.Min();

        eTime = new List<DateTime> { 
            project.EndTime,
            maxActionTime,
            maxTaskTime
        }.Max();

        if (project.ActionList.Any(a => a != null && a.EndTime.Date > eTime.Date))
        {
            long maxTime = project.ActionList.Max(a => a != null ? a.EndTime.Date.ToFileTime() : 0);

            global::Action act = project.ActionList.Where(a => a != null && a.EndTime.Date.ToFileTime() == maxTime).First();
            eTime = act.EndTime;
        }
    }

    private void GenerateCategories()
    {
        XElement catelist = new XElement("categories", new XAttribute("bgColor", "dbdedd"));


        int type = viewMode;
        switch (type)
        {
            case 1:
                // ((int)DayOfWeek + 6) % 7 counts days back to Monday: Sunday is 0 and gives 6,
                // Monday gives 0, Wednesday is 3 and gives 2, so tmDate is the Monday on or before
                // sTime, keeping its time of day.
                DateTime tmDate = sTime.AddDays(-(((int)sTime.DayOfWeek + 6) % 7));
                TimeSpan ts = eTime - tmDate;
                // Whole weeks from that Monday plus one: if eTime is 20 days later, 20 / 7 = 2 and
                // wkCount is 3, covering days 0 through 20.
                int wkCount = ts.Days / 7 + 1;

                var dd = tmDate;
                for (int wk = 0; wk < wkCount; wk++)
                {
                    // Each category runs from Monday to Sunday, and its name joins both dates.
                    XElement cate = new XElement("category",
                        new XAttribute("start", dd.ToString("d", ci)), 
                        new XAttribute("end", dd.AddDays(6).ToString("d", ci)),
                        new XAttribute("align", "center"),
                        new XAttribute("isBold", "1"),
                        new XAttribute("name", dd.ToString("d", ci) + " 至 " + dd.AddDays(6).ToString("d", ci))
                        );
                    catelist.Add(cate);
                    
                    dd = dd.AddDays(7);
                }

                break;
            case 2:
                DateTime monSt = new DateTime(sTime.Year, sTime.Month, 1);
                DateTime monEt = new DateTime(eTime.Year, eTime.Month, 1);
                // Inclusive month count: starting in November and ending in February of the next
                // year gives 12 + 2 - 11 + 1 = 4.
                int monCount = (monEt.Year - monSt.Year) * 12 + monEt.Month - monSt.Month + 1;

                var dm = monSt;
                for (int wk = 0; wk < monCount; wk++)
                {
                    // The end is the day before the next month's first day, which is the month's
                    // last day.
                    XElement cate = new XElement("category",
                        new XAttribute("start", dm.ToString("d", ci)), 
                        new XAttribute("end", dm.AddMonths(1).AddDays(-1).ToString("d", ci)),
                        new XAttribute("align", "center"),
                        new XAttribute("isBold", "1"),
                        new XAttribute("name", dm.ToString("M").Substring(0, 2))
                        );
                    catelist.Add(cate);
                    dm = dm.AddMonths(1);
                }

                break;
        }

        root.Add(catelist);
    }

    private void GenerateProcesses()
    {
        XElement processes = new XElement("processes",
            new XAttribute("headerText", "任务"),
            new XAttribute("fontColor", "000000"),
            new XAttribute("fontSize", "10"),
            new XAttribute("isAnimated", "1"),
            new XAttribute("headerVAlign", "right"),
            new XAttribute("headerbgColor", "dbdedd"),
            new XAttribute("align", "left"),
            new XAttribute("headerFontSize", "12"),
            new XAttribute("headerFontColor", "000000")
            );

        // Process ids start at 1 in TaskList order; GenerateTasks reuses the same numbering for
        // processId.
        int id = 1;
        foreach (Task task in project.TaskList)
        {
            XElement process = new XElement("process",
                new XAttribute("Name", task.TaskName),
                new XAttribute("id", id)
                );
            processes.Add(process);
            id++;
        }

        root.Add(processes);
    }
    
    private void GenerateDataTable()
    {
        XElement datatable = new XElement("dataTable",
            new XAttribute("showProcessName", "1"),
            new XAttribute("nameAlign", "left"),
            new XAttribute("fontColor", "000000"),
            new XAttribute("fontSize", 10),
            new XAttribute("isBold", "1"),
            new XAttribute("headerbgColor", "dbdedd"),
            new XAttribute("align", "left"),
            new XAttribute("vAlign", "right"),
            new XAttribute("headerFontSize", 11),
            new XAttribute("headerFontColor", "000000")
            );

        XElement stime = new XElement("dataColumn",
            new XAttribute("width", "60"),
            new XAttribute("headerText", "开始时间"),
            new XAttribute("isBold", "0"),
            new XAttribute("bgColor", "eeeeee"),
            new XAttribute("headerColor", "ffffff")
            );

        // One text per task in TaskList order, so each row lines up with the process at the same
        // position.
        foreach (Task task in project.TaskList)
        {
            XElement text = new XElement("text",
                new XAttribute("label", task.StartTime.ToString("d", ci))
                );
            stime.Add(text);
        }

        datatable.Add(stime);

        XElement etime = new XElement("dataColumn",
            new XAttribute("width", "60"),
            new XAttribute("headerText", "结束时间"),
            new XAttribute("isBold", "0"),
            new XAttribute("bgColor", "eeeeee"),
            new XAttribute("headerColor", "ffffff")
            );

        // Same order as the start column, so both cells of a row belong to one task.
        foreach (Task task in project.TaskList)
        {
            XElement text = new XElement("text",
                new XAttribute("label", task.EndTime.ToString("d", ci))
                );
            etime.Add(text);
        }

        datatable.Add(etime);

        root.Add(datatable);
    }

    private void GenerateTasks()
    {
        XElement tasks = new XElement("tasks", new XAttribute("width", "10"));

        int id = 1;
        foreach (Task task in project.TaskList)
        {
            // Planned bar for each task. Its id has the suffix "-1" so it differs from the actual
            // bar's id for the same process. Its topPadding of 5, against 19 for the actual bar,
            // stacks the two bars within one row.
            XElement taskplan = new XElement("task",
            new XAttribute("name", "预计进度"),
            new XAttribute("processId", id),
            new XAttribute("start", task.StartTime.ToString("d", ci)),
            new XAttribute("end", task.EndTime.ToString("d", ci)),
            new XAttribute("id", id.ToString() + "-1"),
            new XAttribute("color", "0c74f4"),
            new XAttribute("height", "10"),
            new XAttribute("topPadding", "5"),
            new XAttribute("animation", "0")
            );
            id++;

            tasks.Add(taskplan);
        }

        // ActionList is matched to TaskList by position. The id restarts at 1 and advances for
        // every entry, null or not. A null action therefore leaves its process without an actual
        // bar, and later actions keep their alignment.
        id = 1;
        foreach (global::Action act in project.ActionList)
        {
            if (act != null)
            {
                XElement taskact = new XElement("task",
                new XAttribute("name", "实际进度"),
                new XAttribute("processId", id),
                new XAttribute("start", act.StartTime.ToString("d", ci)),
                new XAttribute("end", act.EndTime.ToString("d", ci)),
                new XAttribute("id", id.ToString()),
                new XAttribute("color", "19d15f"),
                new XAttribute("height", "10"),
                new XAttribute("topPadding", "19"),
                new XAttribute("alpha", "100")
            );

                tasks.Add(taskact);
            }
            id++;
        }

        root.Add(tasks);
    }

    private void GenerateConnectors()
    {
    }

}

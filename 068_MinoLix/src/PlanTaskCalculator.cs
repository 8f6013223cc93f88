/*
 * Works out scheduling values for a plan or one of its tasks and returns them as a map from
 * configured field name to string value. Calculate reads the FunCode from the request XML and
 * loads the module's plan/task configuration row into configDR. InitFieldConfig then turns that
 * row into the field and table names every other method uses, so that order must hold before any
 * calculation. The request goes to SimpleCalculate when it carries its own "任务编制方式" value, and
 * otherwise to CalculateByWorkHour or CalculateByTime, chosen by the mode stored on the plan
 * record. The task paths read plan and task records through bl and convert between hours and dates
 * with EMWorkDayBiz.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using MinoLix.Util.Xml;
using EMOnWorkTime;

public class PlanTaskCalculator
{
    /// <summary>
    /// Data access for plans, tasks, non-working days and work-time spans; it is created once per
    /// calculator and reused by every calculation.
    /// </summary>
    private PlanTaskCalculationBL bl;
    /// <summary>
    /// 配置表记录
    /// </summary>
    private DataRow configDR;
    /// <summary>
    /// 计划开始时间字段
    /// </summary>
    private string pStartTime;
    /// <summary>
    /// 计划完成时间字段
    /// </summary>
    private string pEndTime;
    /// <summary>
    /// 计划工时字段
    /// </summary>
    private string pEffort;
    /// <summary>
    /// 任务开始时间字段
    /// </summary>
    private string tStartTime;
    /// <summary>
    /// 任务完成时间字段
    /// </summary>
    private string tEndTime;
    /// <summary>
    /// 计划编号字段
    /// </summary>
    private string pKeyField;
    /// <summary>
    /// 任务上级ID字段
    /// </summary>
    private string tSuperior;
    /// <summary>
    /// 任务前置任务字段
    /// </summary>
    private string tPredecessor;
    /// <summary>
    /// 任务依赖关系字段
    /// </summary>
    private string tDependency;
    /// <summary>
    /// 任务大纲级别字段
    /// </summary>
    private string tIndent;
    /// <summary>
    /// 任务工时字段
    /// </summary>
    private string tEffort;
    /// <summary>
    /// 任务前置时间字段
    /// </summary>
    private string tLagTime;
    /// <summary>
    /// 任务表名
    /// </summary>
    private string tTableName;
    /// <summary>
    /// 任务主键字段
    /// </summary>
    private string tKeyFieldName;
    /// <summary>
    /// 任务序号
    /// </summary>
    private string tOrderField;

    /// <summary>
    /// 构造函数
    /// </summary>
    public PlanTaskCalculator()
    {
        bl = new PlanTaskCalculationBL();
    }

    /// <summary>
    /// 初始化配置字段
    /// </summary>
    public void InitFieldConfig()
    {
        // configDR is assigned only in Calculate, so this must run after that assignment. Each
        // value read here is a column or element name, not data, and is later used to look up XML
        // elements, DataRow columns and result keys.
        pStartTime = configDR.EMGet<string>("P_StartTimeField");
        pEndTime = configDR.EMGet<string>("P_EndTimeField");
        pEffort = configDR.EMGet<string>("P_EffortField");
        tStartTime = configDR.EMGet<string>("T_StartTimeField");
        tEndTime = configDR.EMGet<string>("T_EndTimeField");
        pKeyField = configDR.EMGet<string>("PlanKeyFieldName");
        tSuperior = configDR.EMGet<string>("T_SuperiorField");
        tPredecessor = configDR.EMGet<string>("T_PredecessorField");
        tDependency = configDR.EMGet<string>("T_DependencyField");
        tIndent = configDR.EMGet<string>("T_IndentField");
        tEffort = configDR.EMGet<string>("T_EffortField");
        tLagTime = configDR.EMGet<string>("T_LagTimeField");
        tTableName = configDR.EMGet<string>("TaskTableName");
        tKeyFieldName = configDR.EMGet<string>("TaskKeyFieldName");
        tOrderField = configDR.EMGet<string>("T_OrderField");
    }

    /// <summary>
    /// 计算传入的数据集
    /// </summary>
    /// <param name="inputXmlData">传入的xml数据</param>
    /// <returns>计算返回的记录</returns>
    public Dictionary<string, string> Calculate(string inputXmlData)
    {
        Dictionary<string, string> ret = new Dictionary<string, string>();
        XmlDocument doc = new XmlDocument();
        // With no resolver set, LoadXml does not fetch external DTDs or entities referenced by the
        // request.
        doc.XmlResolver = null;
        doc.LoadXml(inputXmlData);
        // int.Parse throws if FunCode is missing or not a number, which aborts the calculation
        // before any configuration is read.
        int funCode = int.Parse(XmlOperator.GetInnerText(doc, "FunCode"));

        //获取配置
        configDR = GetPlanTaskConfig(funCode);
        InitFieldConfig();//初始化配置字段
        DSXmlConvertor.GetDSFromXml(XmlOperator.GetInnerXml(doc, "DataSetXml"));

        // A "任务编制方式" element in the request marks a plan-level calculation, which SimpleCalculate
        // handles without reading the stored plan.
        if (!string.IsNullOrEmpty(XmlOperator.GetInnerText(doc, "任务编制方式")))
        {
            ret = SimpleCalculate(doc);
            return ret;
        }
        string generalID = XmlOperator.GetInnerText(doc, configDR.EMGet<string>("PlanKeyFieldName"));
        string mode = GetPlanMode(generalID,
                    configDR.EMGet<string>("PlanTableName"),
                    configDR.EMGet<string>("PlanKeyFieldName"));
        // A stored mode other than "按工时" or "按时间" leaves ret empty.
        if (mode == "按工时")
        {
            ret = CalculateByWorkHour(doc);
        }
        else if (mode == "按时间")
        {
            ret = CalculateByTime(doc);
        }

        return ret;
    }

    /// <summary>
    /// Returns exactly one entry. In "按时间" mode it is the plan effort computed from start and end;
    /// in "按工时" mode it is the plan end computed from start and effort. Any other mode returns an
    /// empty map.
    /// </summary>
    private Dictionary<string, string> SimpleCalculate(XmlDocument doc)
    {
        Dictionary<string, string> ret = new Dictionary<string, string>();
        string mode = XmlOperator.GetInnerText(doc, "任务编制方式");

        // The work calendar is built from non-working days and daily work-time spans, so the hours
        // counted below are calendar working hours rather than elapsed hours.
        EMWorkDayBiz workDayBiz = new EMWorkDayBiz(bl.GetNoWorkDays(), bl.GetWorkTimeSpanDS());

        if (mode == "按时间")
        {
            string pSTimeStr = XmlOperator.GetInnerText(doc, pStartTime);
            if (string.IsNullOrEmpty(pSTimeStr))
            {
                throw new Exception("请填写" + pStartTime);
            }
            DateTime pSTime = DateTime.Parse(pSTimeStr);

            string pETimeStr = XmlOperator.GetInnerText(doc, pEndTime);
            if (string.IsNullOrEmpty(pETimeStr))
            {
                throw new Exception("请填写" + pEndTime);
            }
            DateTime pETime = DateTime.Parse(pETimeStr);
            TimeSpan ts = workDayBiz.GetWorkOnTime(workDayBiz.GetWorkDays(pSTime, pETime));
            // Example: 7.5 working hours becomes "7.50"; ToString uses the current culture, so the
            // decimal separator follows the server's culture.
            ret.Add(pEffort, ts.TotalHours.ToString("F2"));
        }
        else if (mode == "按工时")
        {

            string pSTimeStr = XmlOperator.GetInnerText(doc, pStartTime);
            if (string.IsNullOrEmpty(pSTimeStr))
            {
                throw new Exception("请填写" + pStartTime);
            }
            DateTime pSTime = DateTime.Parse(pSTimeStr);

            string pEffortStr = XmlOperator.GetInnerText(doc, pEffort);
            if (string.IsNullOrEmpty(pEffortStr))
            {
                throw new Exception("请填写" + pEffort);
            }
            double pEffortDouble = double.Parse(pEffortStr);

            // The end comes from GetWorkDate, which advances the start by the effort counted as
            // hours on the work calendar.
            DateTime pETime = workDayBiz.GetWorkDate(pSTime, pEffortDouble, TimeSpanType.HourSpan);
            ret.Add(pEndTime, pETime.ToString());
        }

        return ret;
    }

    /// <summary>
    /// 按时间计算
    /// </summary>
    /// <param name="doc"></param>
    /// <returns></returns>
    private Dictionary<string, string> CalculateByTime(XmlDocument doc)
    {
        // Takes the task's own start and end from the request and returns its indent level, order
        // number and effort, plus lag time for the recognised dependency types.
        Dictionary<string, string> ret = new Dictionary<string, string>();
        #region 首先判断这个这个任务的开始时间结束时间是否在计划时间范围内
        DateTime TSTime = new DateTime();
        DateTime TETime = new DateTime();
        // Start and end must both parse and be in order; an empty element fails TryParse and
        // raises the same error as a malformed one.
        if (!DateTime.TryParse(XmlOperator.GetInnerText(doc, tStartTime), out TSTime))
        {
            throw new Exception(tStartTime + "有错！");
        }
        if (!DateTime.TryParse(XmlOperator.GetInnerText(doc, tEndTime), out TETime))
        {
            throw new Exception(tEndTime + "有错！");
        }
        if (TSTime > TETime)
        {
            throw new Exception(tStartTime + "必须小于" + tEndTime);
        }

        DateTime PSTime = new DateTime();
        DateTime PETime = new DateTime();

        string generalID = XmlOperator.GetInnerText(doc, pKeyField);

        GetStartEndTime(generalID, "计划", out PSTime, out PETime);

        // The task must lie wholly inside the plan's stored start and end; touching either bound
        // is allowed.
        if (TSTime < PSTime || TETime > PETime)
        {
            throw new Exception("任务时间超出计划时间！");
        }
        #endregion

        string superiorStr = XmlOperator.GetInnerText(doc, tSuperior);
        string preStr = XmlOperator.GetInnerText(doc, tPredecessor);
        string dependStr = XmlOperator.GetInnerText(doc, tDependency);

        //获取大纲级别
        int level = GetIndentLevel(generalID, superiorStr);
        ret.Add(tIndent, level.ToString());

        //任务序号 
        int order = GetTaskOrder(generalID, superiorStr) + 1;
        ret.Add(tOrderField, order.ToString());

        DateTime STimeCurrent = new DateTime();
        DateTime ETimeCurrent = new DateTime();
        DateTime STimeDepend = new DateTime();
        DateTime ETimeDepend = new DateTime();


        // The four blocks below split on whether a predecessor and a superior are given, and only
        // one of them applies. Each sets STimeCurrent and ETimeCurrent to the reference range the
        // lag is measured from, and ETimeDepend to the latest allowed end. With both given, "无关"
        // uses the superior's range; any other dependency uses the predecessor's range, bounded by
        // the superior's end.
        if (!string.IsNullOrEmpty(preStr) && !string.IsNullOrEmpty(superiorStr))
        {
            //获取依赖的时间范围
            if (dependStr == "无关")
            {
                GetStartEndTime(superiorStr, "任务", out STimeCurrent, out ETimeCurrent);
                ETimeDepend = ETimeCurrent;
            }
            else
            {
                GetStartEndTime(preStr, "任务", out STimeCurrent, out ETimeCurrent);
                GetStartEndTime(superiorStr, "任务", out STimeDepend, out ETimeDepend);
            }
        }
        // With a predecessor but no superior, "无关" measures from the plan's range; any other
        // dependency measures from the predecessor and is bounded by the plan's end.
        if (!string.IsNullOrEmpty(preStr) && string.IsNullOrEmpty(superiorStr))
        {
            //获取依赖的时间范围
            if (dependStr == "无关")
            {
                GetStartEndTime(generalID, "计划", out STimeCurrent, out ETimeCurrent);
                ETimeDepend = ETimeCurrent;
            }
            else
            {
                GetStartEndTime(preStr, "任务", out STimeCurrent, out ETimeCurrent);
                GetStartEndTime(generalID, "计划", out STimeDepend, out ETimeDepend);
            }
        }
        // Without a predecessor the dependency value is not consulted. The superior's range, or
        // else the plan's own range, serves as both reference and bound.
        if (string.IsNullOrEmpty(preStr) && !string.IsNullOrEmpty(superiorStr))
        {
            GetStartEndTime(superiorStr, "任务", out STimeCurrent, out ETimeCurrent);
            ETimeDepend = ETimeCurrent;
        }
        if (string.IsNullOrEmpty(preStr) && string.IsNullOrEmpty(superiorStr))
        {
            STimeCurrent = PSTime;
            ETimeCurrent = PETime;
            ETimeDepend = PETime;
        }

        EMWorkDayBiz workDayBiz = new EMWorkDayBiz(bl.GetNoWorkDays(), bl.GetWorkTimeSpanDS());

        //计算工时
        List<EMWorkDay> listWorkDays = workDayBiz.GetWorkDays(TSTime, TETime);
        TimeSpan ts = workDayBiz.GetWorkOnTime(listWorkDays);
        ret.Add(tEffort, ts.TotalHours.ToString("F2"));
        //计算前置时间
        if (dependStr == "开始开始" || dependStr == "无关")
        {
            if (TSTime < STimeCurrent)
            {
                throw new Exception(tStartTime + "设置不合理！");
            }
            if (TETime > ETimeDepend)
            {
                throw new Exception(tEndTime + "设置不合理！");
            }
            //计算前置时间

            TimeSpan lagTime = workDayBiz.GetWorkOnTime(workDayBiz.GetWorkDays(STimeCurrent, TSTime));
            ret.Add(tLagTime, lagTime.TotalHours.ToString("F2"));
        }
        else if (dependStr == "结束开始")
        {
            if (TSTime < STimeCurrent)
            {
                throw new Exception(tStartTime + "设置不合理！");
            }
            if (TETime > ETimeDepend)
            {
                throw new Exception(tEndTime + "设置不合理！");
            }
            if (ETimeCurrent > TSTime)
            {
                throw new Exception(tStartTime + "设置不合理！");
            }
            //计算前置时间
            TimeSpan tsLagTime = workDayBiz.GetWorkOnTime(workDayBiz.GetWorkDays(ETimeCurrent, TSTime));
            ret.Add(tLagTime, tsLagTime.TotalHours.ToString("F2"));
        }

        return ret;
    }
    /// <summary>
    /// 按工时计算
    /// </summary>
    /// <param name="doc"></param>
    /// <returns></returns>
    private Dictionary<string, string> CalculateByWorkHour(XmlDocument doc)
    {
        // Takes lag and effort hours from the request and derives the task start and end from the
        // same reference ranges as CalculateByTime. It returns indent level, order number, start
        // and end.
        Dictionary<string, string> ret = new Dictionary<string, string>();
        DateTime PSTime = new DateTime();
        DateTime PETime = new DateTime();
        string generalID = XmlOperator.GetInnerText(doc, pKeyField);
        GetStartEndTime(generalID, "计划", out PSTime, out PETime);
        string superiorStr = XmlOperator.GetInnerText(doc, tSuperior);
        string preStr = XmlOperator.GetInnerText(doc, tPredecessor);
        string dependStr = XmlOperator.GetInnerText(doc, tDependency);
        // double.Parse throws if either the lag element or the effort element is empty or not a
        // number.
        double dblLagTime = double.Parse(XmlOperator.GetInnerText(doc, tLagTime));
        double dblEffort = double.Parse(XmlOperator.GetInnerText(doc, tEffort));
        // A zero effort is rejected before any level, order or range lookups.
        if (dblEffort == 0)
        {
            throw new Exception(tEffort + "不能为0！");
        }
        #region 计算大纲级，序号
        int level = GetIndentLevel(generalID, superiorStr);
        ret.Add(tIndent, level.ToString());

        //任务序号 
        int order = GetTaskOrder(generalID, superiorStr) + 1;
        ret.Add(tOrderField, order.ToString());
        #endregion

        #region 计算正确的开始结束时间
        //获取当前任务的时间
        DateTime STimeCurrent = new DateTime();
        DateTime ETimeCurrent = new DateTime();
        //获取依赖的任务时间
        DateTime STimeDepend = new DateTime();
        DateTime ETimeDepend = new DateTime();

        #region 取得开始和结束时间
        // Same case split as CalculateByTime: the reference range and the ETimeDepend bound are
        // chosen by whether a predecessor and a superior are present, and by the dependency value.
        if (!string.IsNullOrEmpty(preStr) && !string.IsNullOrEmpty(superiorStr))
        {
            //获取依赖的时间范围
            if (dependStr == "无关")
            {
                GetStartEndTime(superiorStr, "任务", out STimeCurrent, out ETimeCurrent);
                ETimeDepend = ETimeCurrent;
            }
            else
            {
                GetStartEndTime(preStr, "任务", out STimeCurrent, out ETimeCurrent);
                GetStartEndTime(superiorStr, "任务", out STimeDepend, out ETimeDepend);
            }
        }
        if (!string.IsNullOrEmpty(preStr) && string.IsNullOrEmpty(superiorStr))
        {
            //获取依赖的时间范围
            if (dependStr == "无关")
            {
                GetStartEndTime(generalID, "计划", out STimeCurrent, out ETimeCurrent);
                ETimeDepend = ETimeCurrent;
            }
            else
            {
                GetStartEndTime(preStr, "任务", out STimeCurrent, out ETimeCurrent);
                GetStartEndTime(generalID, "计划", out STimeDepend, out ETimeDepend);
            }
        }
        if (string.IsNullOrEmpty(preStr) && !string.IsNullOrEmpty(superiorStr))
        {
            GetStartEndTime(superiorStr, "任务", out STimeCurrent, out ETimeCurrent);
            ETimeDepend = ETimeCurrent;
        }
        if (string.IsNullOrEmpty(preStr) && string.IsNullOrEmpty(superiorStr))
        {
            STimeCurrent = PSTime;
            ETimeCurrent = ETimeDepend = PETime;
        }
        #endregion
        #region 计算开始和结束时间

        EMWorkDayBiz workDayBiz = new EMWorkDayBiz(bl.GetNoWorkDays(), bl.GetWorkTimeSpanDS());
        DateTime TSTime = new DateTime();//任务开始时间
        DateTime TETime = new DateTime();//任务完成时间
        // Start-start tasks, "无关" tasks and tasks with no predecessor start lag working hours
        // after the reference start; "结束开始" tasks start lag hours after the reference end.
        if (dependStr == "开始开始" || dependStr == "无关" || string.IsNullOrEmpty(preStr))
        {
            TSTime = workDayBiz.GetWorkDate(STimeCurrent, dblLagTime, TimeSpanType.HourSpan);
        }
        else if (dependStr == "结束开始")
        {
            TSTime = workDayBiz.GetWorkDate(ETimeCurrent, dblLagTime, TimeSpanType.HourSpan);
        }
        ret.Add(tStartTime, TSTime.ToString());

        // The end is the start plus the effort in working hours, and an end later than ETimeDepend
        // raises an error instead of returning. Dates are written with DateTime.ToString, so their
        // format follows the current culture.
        TETime = workDayBiz.GetWorkDate(TSTime, dblEffort, TimeSpanType.HourSpan);
        if (TETime > ETimeDepend)
        {
            throw new Exception(tEndTime + "超出预期时间！");
        }
        ret.Add(tEndTime, TETime.ToString());
        #endregion

        #endregion

        return ret;
    }

    /// <summary>
    /// Reads the stored "任务编制方式" from the first matching plan row. If there is no row it raises an
    /// error, so a plan record must exist before its tasks are calculated.
    /// </summary>
    private string GetPlanMode(string planID, string tableName, string keyField)
    {
        DataSet planDS = bl.GetPlanByID(tableName, keyField, planID);
        if (!planDS.IsEmptyRows())
        {
            return planDS.Tables[0].Rows[0].EMGet<string>("任务编制方式");
        }
        else
        {
            throw new Exception("获取计划数据出错！");
        }
    }

    /// <summary>
    /// 计算大纲级别
    /// </summary>
    /// <param name="planID"></param>
    /// <param name="superiorID"></param>
    /// <returns></returns>
    private int GetIndentLevel(string planID, string superiorID)
    {
        // A task with no superior is top level and gets 1. Otherwise the loop climbs one ancestor
        // per call until GetTaskSuperiorID returns an empty string. Example: take superior A,
        // whose own superior is B, with B having none. The first lookup on A returns B, giving
        // level 2; the lookup on B returns empty, the level becomes 3 and the loop ends.
        if (string.IsNullOrEmpty(superiorID))
        {
            return 1;
        }

        string nextSuperiorID = bl.GetTaskSuperiorID(
                                    configDR.EMGet<string>("PlanKeyFieldName"),
                                    planID,
                                    tSuperior,
                                    tTableName,
                                    tKeyFieldName,
                                    superiorID);

        int level = 2;

        while (nextSuperiorID != string.Empty)
        {
            nextSuperiorID = bl.GetTaskSuperiorID(
                                        configDR.EMGet<string>("PlanKeyFieldName"),
                                        planID,
                                        tSuperior,
                                        tTableName,
                                        tKeyFieldName,
                                        nextSuperiorID);
            level = level + 1;
        }

        return level;
    }


    /// <summary>
    /// 获取开始结束时间
    /// </summary>
    /// <param name="generalID">计划或者任务ID</param>
    /// <param name="type"></param>
    /// <param name="pSTime"></param>
    /// <param name="pETime"></param>
    private void GetStartEndTime(string generalID, string type,
        out DateTime pSTime, out DateTime pETime)
    {
        DataSet planDs = new DataSet();
        // type selects both the table and which configured start and end field names apply: "计划"
        // uses the plan table and plan fields, and "任务" uses the task table and task fields.
        if (type == "计划")
        {
            planDs = bl.GetPlanByID(configDR.EMGet<string>("PlanTableName"), configDR.EMGet<string>("PlanKeyFieldName"), generalID);
        }
        else if (type == "任务")
        {
            planDs = bl.GetTaskByID(tTableName, tKeyFieldName, generalID);
        }

        // If no row matches, an error naming the type is raised; only the first row is used.
        if (planDs.IsEmptyRows())
        {
            throw new Exception("无法找到" + type + "数据");
        }
        DataRow planDr = planDs.Tables[0].Rows[0];
        string strTstart = type == "计划" ? pStartTime : tStartTime;
        string strTend = type == "计划" ? pEndTime : tEndTime;

        // The times are read from the row as text and parsed here; an unparseable value raises an
        // error instead of returning a default.
        if (!DateTime.TryParse(planDr.EMGet<string>(strTstart), out pSTime))
        {
            throw new Exception("转换" + type + "开始时间出错！");
        }
        if (!DateTime.TryParse(planDr.EMGet<string>(strTend), out pETime))
        {
            throw new Exception("转换" + type + "完成时间出错！");
        }

    }



    /// <summary>
    /// The gnid is tried first as a task module's id and then as a plan module's id, so the same
    /// configuration row serves both kinds of module; finding neither raises an error.
    /// </summary>
    private DataRow GetPlanTaskConfig(int gnid)
    {
        ProjectNodePlanBL nodePlanBl = new ProjectNodePlanBL();
        DataSet ds = new DataSet();
        //首先获取模块配置数据
        ds = nodePlanBl.GetPlanTaskTurnOnCfgByTaskGNID(gnid);
        if (ds.IsEmptyRows())
        {
            //如果没有获取到，说明本模块不是计划任务模块，根据gnid查计划模块配置
            ds = nodePlanBl.GetPlanTaskTurnOnCfgByPlanGNID(gnid);
            //如果再没有，说明系统有问题
            if (ds.IsEmptyRows())
            {
                throw new Exception("未找到模块配置数据！");
            }
        }
        return ds.Tables[0].Rows[0];
    }

    private int GetTaskOrder(string planID, string superiorID)
    {
        // Passes the whole configuration row to bl rather than the individual field names.
        return bl.GetMaxOrderBySuperior(this.configDR, planID, superiorID);
    }
}

/// <summary>
/// 保存数据库名称
/// </summary>
public class DBTableName
{
    /// <summary>
    /// 【EMSLDevChartConfig】表名
    /// </summary>
    public static readonly string TB_EMSLDCC = "EMSLDevChartConfig";
    /// <summary>
    /// 【EMSLDevChartDataConfig】表名
    /// </summary>
    public static readonly string TB_EMSLDCDC = "EMSLDevChartDataConfig";
    /// <summary>
    /// 【EMSLSysReminds】表名
    /// </summary>
    public static readonly string TB_EMSLSR = "EMSLSysReminds";
    /// <summary>
    /// 【EMSLSysRemindsUserConfig】表名
    /// </summary>
    public static readonly string TB_EMSLSRUC = "EMSLSysRemindsUserConfig";
    /// <summary>
    /// 【EMSLWidgetConfig】表名
    /// </summary>
    public static readonly string TB_EMSLWC = "EMSLWidgetConfig";
    /// <summary>
    /// 【EMSLWidgetUserConfig】表名
    /// </summary>
    public static readonly string TB_EMSLWUC = "EMSLWidgetUserConfig";
    /// <summary>
    /// 【EMSynthesisRemind】表名
    /// </summary>
    public static readonly string TB_EMSR = "EMSynthesisRemind";
    /// <summary>
    /// 【SysModuleList】表名
    /// </summary>
    public static readonly string TB_SML = "SysModuleList";
    /// <summary>
    /// 【EMModulePopedomFieldConfig】表名
    /// </summary>
    public static readonly string TB_EMMPFC = "EMModulePopedomFieldConfig";
    /// <summary>
    /// 【EMSLInfoSequenceBuilder】表名
    /// </summary>
    public static readonly string TB_EMSLISB = "EMSLInfoSequenceBuilder";    
    /// <summary>
    /// 【EMFlowControlPos】表名
    /// </summary>
    public static readonly string TB_EMFCP = "EMFlowControlPos";
    /// <summary>
    /// 【SysModuleAssociateConfig】表名
    /// </summary>
    public static readonly string TB_SMAC = "SysModuleAssociateConfig";
    /// <summary>
    /// 【EMSLMainBizAssModuleView】视图名
    /// </summary>
    public static readonly string VIEW_EMSLMBAMV = "EMSLMainBizAssModuleView";
    /// <summary>
    /// 【EMSLWidgetView】视图名
    /// </summary>
    public static readonly string VIEW_EMSLWV = "EMSLWidgetView";
    /// <summary>
    /// 【EMSLDevChartConfigView】视图名
    /// </summary>
    public static readonly string VIEW_EMSLDCCV = "EMSLDevChartConfigView";
	/// <summary>
    /// 员工视图
    /// </summary>
    public static readonly string VIEW_YGST = "员工视图";
    /// <summary>
    /// 节点操作视图
    /// </summary>
    public static readonly string VIEW_PO = "PopedomOperate";
    /// <summary>
    /// 获取指定员工的任务统计信息
    /// </summary>
    public static readonly string PRO_EMSEIR = "EMGetSpecifyEmployeeIntegraRemind";
}

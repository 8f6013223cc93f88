/// <summary>
/// Values run 1 to 6 in declared order; inserting a member renumbers those after it.
/// </summary>
public enum ExecProcedureExecOpportunityEnum
{
	BeforEdit = 1,
	AfterSave,
	BeforDelete,
	AfterDelete,
	AfterWorkFlowFinish,
	WFFinished
}

/// <summary>
/// Values run 1 to 5 in declared order; inserting a member renumbers those after it.
/// </summary>
public enum ExecProcedureExecOpportunityEnum
{
	BeforEdit = 1,
	AfterSave,
	BeforDelete,
	AfterDelete,
	AfterWorkFlowFinish
}

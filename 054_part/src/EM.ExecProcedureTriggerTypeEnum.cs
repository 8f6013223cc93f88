/// <summary>
/// Two trigger codes with explicit values, BtnTrigger 1 and AutoTrigger 0, so reordering keeps
/// them.
/// </summary>
public enum ExecProcedureTriggerTypeEnum
{
	BtnTrigger = 1,
	AutoTrigger = 0
}

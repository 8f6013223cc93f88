/// <summary>
/// Nine codes valued 1 to 9 in declared order; inserting a member renumbers those after it.
/// </summary>
public enum EMWFTypeEnum
{
	NoneWorkFlow = 1,
	FreeWorkFlow,
	GDWorkFlow,
	FormWorkFlow,
	GudingliuWF,
	WeichuangyiWF,
	FreeType,
	MixType,
	NoType
}

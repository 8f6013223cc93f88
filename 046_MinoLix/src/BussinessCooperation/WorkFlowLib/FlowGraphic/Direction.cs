/*
 * Encodes horizontal direction as a sign, LEFT -1 and RIGHT 1.
 */
namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
	internal enum Direction
	{  
		LEFT=-1,RIGHT=1
	}
}

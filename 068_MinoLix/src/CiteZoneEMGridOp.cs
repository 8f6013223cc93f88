/*
 * Declares an empty public class whose parameterless constructor does nothing.
 */
using MinoLix.Util;

public class CiteZoneEMGridOp
{
    public CiteZoneEMGridOp()
	{
    }
}

/*
 * Two remote calls each take a GNID and string id, returning success, output and error strings.
 */
using System;
using System.Web;
using RemObjects.SDK;

namespace MinoLix.Rem.RecEdition
{
	[InterfaceClass]
	public interface IRecEdtionRem
	{
		bool GetEditionInfo(Int32 GNID, string SourceID, out string outStr, out string ErrMsg);
		
		bool GetDetailEditionInfoByID(Int32 GNID, string ID, out string outStr, out string ErrMsg);
	}
}

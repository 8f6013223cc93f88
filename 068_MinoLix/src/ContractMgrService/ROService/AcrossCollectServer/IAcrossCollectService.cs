/*
 * Remote contract for the across-collect service, built on IROService. Every operation returns a
 * Boolean success flag and reports problems through an errMsg out string. Lookup operations also
 * return their data as an out string, either XML or a plain string. AcrossCollectService_Proxy
 * implements it over the network.
 */
namespace ContractMgrService.ROService.AcrossCollectServer
{
	using RemObjects.SDK;
	using RemObjects.SDK.Types;

	#region Interfaces
	// AcrossCollectService Interface
	public interface IAcrossCollectService : IROService
	{
		bool GetViewSchema(string viewName, out string outXml, out string errMsg);
		bool GetOutFieldList(string funId, string userId, out string outStr, out string errMsg);
		bool GetSearchFieldList(string funId, out string outStr, out string errMsg);
		bool GetAcrossCollectProjectList(string funId, string userId, out string outXml, out string errMsg);
		bool DeleteAcrossCollectProjectByID(string ID, out string errMsg);
		/// <summary>
		/// Update and Save take identical parameter lists, so a change to one signature normally
		/// has to be repeated in the other and in the proxy.
		/// </summary>
		bool UpdateAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg);
		bool SaveAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg);
	}
	#endregion
}

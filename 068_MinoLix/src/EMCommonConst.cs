/*
 * Holds application-wide settings as static fields filled from web config keys by InitConst. Until
 * InitConst runs, the fields keep their defaults. A missing key becomes an empty string.
 */
using System;

public static class EMCommonConst
{
    public const string ReportVersion_DotNet = "dotnet";
    public const string ReportVersion_Default = "";
    
    public static string UserCompanyCode = string.Empty;
    public static string UserOfficeVersion = string.Empty;
    public static bool CheckAssistanceState = false;
    public static string WorkFlowType = string.Empty;


    public static void InitConst()
    {
        UserCompanyCode = (EMWebCommonTool.GetWebconfigKeyObj("UserCompanyCode") == null) ? "" :
                EMWebCommonTool.GetWebconfigKeyObj("UserCompanyCode").ToString();
        UserOfficeVersion = (EMWebCommonTool.GetWebconfigKeyObj("UserOfficeVersion") == null) ? "" :
                   EMWebCommonTool.GetWebconfigKeyObj("UserOfficeVersion").ToString();

        string strTemp = ((EMWebCommonTool.GetWebconfigKeyObj("CheckAssistanceState") == null) ? "" :
            EMWebCommonTool.GetWebconfigKeyObj("CheckAssistanceState").ToString());
        // Only the text "true", in any letter case, sets the flag. Any other value leaves it as it
        // was rather than resetting it to false.
        if (strTemp.ToLower() == "true") 
        {
            CheckAssistanceState = true;
        }
        WorkFlowType = (EMWebCommonTool.GetWebconfigKeyObj("WorkFlowMode") == null) ? "" :
            EMWebCommonTool.GetWebconfigKeyObj("WorkFlowMode").ToString();
    }

    /// <summary>
    /// Returns "dotnet" whatever iFunc is.
    /// </summary>
    public static string GetReportVersion(int iFunc)
    {
        return ReportVersion_DotNet;
    }
}

/*
 * Takes a body of the form "<field GNID>-<module GNID list>" and passes both parts to the remote
 * UpdateConfig service. It answers with "1" on success, or "0" followed by a message on failure.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;

public class FunModuleMulSearchHandler : MinoLix.Handler.HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;

        AccessROServer access = new AccessROServer();
        ContractMgrService.ROService.FunModuleMulSearchDefField.IFunModuleMulSearchDefFieldService svc = access.GetFunModuleMulSearchDefFieldService();
        StreamReader sr = new StreamReader(request.InputStream);
        string xmlContent = sr.ReadToEnd();
        int fieldGNID; 
        // Example: "12-3,4,5," gives fieldGNID 12 and funModuleGnIDs "3,4,5,", which is trimmed to
        // "3,4,5"; any text after a second '-' is dropped.
        if (!int.TryParse(xmlContent.Split(new char[] { '-' })[0], out fieldGNID))
        {
            context.Response.Write("0功能编号错误！");
            return;
        }
        string funModuleGnIDs = xmlContent.Split(new char[] { '-' })[1];
        string updateFieldsString = funModuleGnIDs.TrimEnd(new char[] { ',' });
        string errMsg = "";
        if (!svc.UpdateConfig(fieldGNID, updateFieldsString, out errMsg))
        {
            context.Response.Write("0" + errMsg);
            return; 
        }
        context.Response.Write("1");

    } 
}

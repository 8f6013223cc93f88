/*
 * Handles an AJAX request: it calls SetValue on the context, then writes the string from
 * ContractDraftdDisposer.ReturnAjaxValue straight to the response.
 */
using System.Web;
using MinoLix.Handler;
using RalroRiaV11;

public class ZenvaLorHandler : HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        this.SetValue(context);

        ContractDraftdDisposer contractDraftdDisposer = new ContractDraftdDisposer();

        context.Response.Write(contractDraftdDisposer.ReturnAjaxValue(context));
    }
}

/*
 * Reads the whole request body as text and hands it to UrlValidateOperator.RegisterUrl, and writes
 * nothing to the response.
 */
using MinoLix.Handler;
using System.Web;

public class UrlValidateOperatorHandle : HandlerBaseClass
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected  void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;

        HttpResponse response = context.Response;

        HttpApplicationState application = context.Application;

        // The body is decoded with StreamReader's default encoding, UTF-8, unless a byte-order
        // mark says otherwise.
        System.IO.StreamReader sr = new System.IO.StreamReader(request.InputStream);

        string sMsgIn = sr.ReadToEnd();

        string sUrlInfo = context.Request.Url.ToString();

        UrlValidateOperator.RegisterUrl(sMsgIn); 

    }
}

/*
 * Reads the whole request body as text with a default StreamReader and passes it to
 * WorkFlowWatchBL.DoProcess. The returned object's ToString result is written as the response.
 */
using MinoLix.WorkFlow.BL;
using System.Web;

public class WorkFlowWatchHandler  : MinoLix.Handler.HandlerBaseClass
{
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        HttpResponse  res = context.Response;
        HttpApplicationState app = context.Application;

        System.IO.StreamReader sr = new System.IO.StreamReader(req.InputStream);
        string jsonData = sr.ReadToEnd();

        object re = new WorkFlowWatchBL().DoProcess(jsonData);

        res.Write(re.ToString());

    }
}

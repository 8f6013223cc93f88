/*
 * Reads the request body as XML, runs a batch balance plan over it and writes the plan's result
 * string back as the response. The plan's data cache is backed by application state, and its
 * language comes from the request's language element.
 */
using System.Web;
using EMDataCache;
using MinoLix.Util.Xml;
using System.IO;
using System.Xml;
using MinoLix.EMBatchBalancePlan;

public class BatchBalanceHandler : MinoLix.Handler.HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        HttpResponse rep = context.Response;
        HttpApplicationState app = context.Application;
        StreamReader read = new StreamReader(req.InputStream);

        string xml = read.ReadToEnd();

        XmlDocument paramXml = XmlOperator.Load(xml);
        EMClientDataCache cache = new EMClientDataCache();
        cache.DataCacheContainer = app;
        MinoLix.EMBatchBalancePlan.EMBatchBalancePlan batchPlan = new EMBatchBalancePlan();
        batchPlan.clientDataCache = cache;

        batchPlan.Language = XmlOperator.GetInnerText(paramXml, @"language");
        rep.Write(batchPlan.ExecBatchBalancePlan(paramXml));
    }
}

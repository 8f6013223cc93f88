using System;
using System.Web;
using System.Data;
using System.IO;
using System.Collections.Generic;
using MinoLix.Util.Xml;
using MinoLix.BaseBusiness;
using MinoLix.DynamicEntity;
using Mirono.DEO;
using MinoLix.Handler;

/// <summary>
/// 处理分布式策划任务的HTTPHandler。
/// </summary>
public class PlanTaskCalculationHandler : HandlerBaseClass
{

    #region  IHttpHandler Members

    /// <summary>
    /// Enables processing of HTTP Web requests by a custom HttpHandler that implements the <see cref="T:System.Web.IHttpHandler"/> interface.
    /// </summary>
    /// <param name="context">An <see cref="T:System.Web.HttpContext"/> object that provides references to the intrinsic server objects (for example, Request, Response, Session, and Server) used to service HTTP requests.</param>
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        // The request body is the XML passed to the calculator as it stands.
        StreamReader reader = new StreamReader(request.InputStream);
        string strXml = reader.ReadToEnd();

        DataSet ds = new DataSet();
        ds.Tables.Add("Table");
        Dictionary<string, string> dic = new Dictionary<string, string>();
        try
        {
            PlanTaskCalculator calculator = new PlanTaskCalculator();
            dic = calculator.Calculate(strXml);
        }
        catch (Exception ex)
        {

            // Errors go back as plain text prefixed with "ERROR" instead of XML, so callers must
            // test for this prefix before parsing.
            response.Write("ERROR"+ex.Message);
            return;
        }
       
        int i = 0;
        // Builds a one-row table with one column per result key. For example {a:1, b:2} gives
        // columns a and b with row ("1","2"). An empty result yields a table with no columns and
        // no rows.
        foreach (KeyValuePair<string, string> pair in dic)
        {
            ds.Tables[0].Columns.Add(pair.Key);
            if (i == 0)
                ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
            ds.Tables[0].Rows[0][pair.Key] = pair.Value;
            i++;
        }
        response.Write(DSXmlConvertor.GetXmlFromDS(ds));
    }

    #endregion
}

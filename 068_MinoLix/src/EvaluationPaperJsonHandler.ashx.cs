/*
 * Serves a paged question grid as JSON. The grid is driven by "page" and "rows" request values and
 * answers with a total, page, records and rows envelope. ProcessRequest reads execMode, ExecType
 * and DataKey, opens an ApplicationDataSetStore keyed by DataKey over application state, and
 * routes to one of two helpers. GetQuestionJson returns one page of the cached question table. For
 * "edit" it first fills the cache from the remote evaluation-paper service on a miss.
 * EditQuestionJson changes or deletes one row of the cached table, then saves the whole DataSet
 * back into the store.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Text;
using MinoLix.DA;
using MinoLix.Util.Xml;
using MinoLix.BeldeVex;
using MinoLix.Handler;
using Newtonsoft.Json;

public class EvaluationPaperJsonHandler : HandlerBaseClass
{


    /// <summary>
    /// Assigned at the start of each ProcessRequest, before either helper uses it. Both helpers
    /// therefore read and write the store for the current request's DataKey.
    /// </summary>
    ApplicationDataSetStore applictionQuestion;


    

    public override void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "application/json";


        //请求方式
        string execMode = context.Request["execMode"];
        string execType = context.Request["ExecType"];
        string dataKey = context.Request["DataKey"];

        applictionQuestion = new ApplicationDataSetStore(dataKey, context.Application);

        // Any execMode other than the two cases below writes nothing to the response.
        switch (execMode)
        {
            //获取试题
            case "GetQuestionJson":
                context.Response.Write(GetQuestionJson(execType, context));
                break;
            //修改试题
            case "EditQuestionJson":
                context.Response.Write(EditQuestionJson(context));
                break;
            default:
                break;
        }
    }

    /// <summary>
    ///修改试题
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    private string EditQuestionJson(HttpContext context)
    {
        string id = context.Request.Form["id"];
        string type = context.Request.Form["oper"];
        // int.Parse throws if "page" or "rows" is missing or not numeric, so the request fails
        // before the store is touched.
        int page = int.Parse(context.Request["page"]); //页码
        int rows = int.Parse(context.Request["rows"]);
        int ids = -1;
        // For an id containing "jqg", Substring(4) drops the first four characters and parses the
        // rest as the absolute row index. No page offset is added.
        if (id.Contains("jqg"))
        {
            ids = int.Parse(id.Substring(4));
        }
        // Maps the grid's 1-based row id on the current page to an absolute row index, e.g. id 3,
        // page 2, rows 10 gives 2 + 10 = 12. Ids with the "jqg" prefix keep the value set above.
        else
        {
            ids = int.Parse(id) - 1 + (page - 1) * rows;
        }

        string messg = "";

        DataSet ds = applictionQuestion.Load(out messg);

        StringBuilder stringbuilder = new StringBuilder();

        if (ds != null)
        {
            // A negative or too-large index returns null before any row is changed or saved.
            if (ids < 0 || ids >= ds.Tables[0].Rows.Count)
            { return null; }

            if (type == "edit")
            {

                string calname = context.Request.Form["评测题权重"];
                string enname = context.Request.Form["评测题顺序"];

                DataTable dt = ds.Tables[0];

                // The two form strings are stored directly in the row's columns. Any conversion to
                // the column types is left to the DataTable.
                dt.Rows[ids]["评测题权重"] = calname;
                dt.Rows[ids]["评测题顺序"] = enname;

                // Page count is the ceiling of rows over page size, e.g. 23 rows at 10 per page
                // gives 2.3, rounded up to 3. A "rows" value of 0 yields infinity, and
                // Convert.ToInt32 then throws.
                int total = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(dt.Rows.Count) / rows));

                // Skip and Take pick out the requested page, e.g. page 2 with 10 rows skips 10 and
                // takes rows 11 to 20. Clone copies only the schema, so ndt holds just that page
                // when it is serialized.
                var rowss = dt.AsEnumerable().Skip(rows * (page - 1)).Take(rows);
                DataTable ndt = dt.Clone();
                foreach (DataRow item in rowss)
                {
                    ndt.ImportRow(item);
                }

                stringbuilder.Append("{\"total\":" + total);
                stringbuilder.Append(",\"page\":" + page);
                stringbuilder.Append(",\"records\":" + dt.Rows.Count);
                stringbuilder.Append(",\"rows\":");
                stringbuilder.Append(JsonConvert.SerializeObject(ndt));
                stringbuilder.Append("}");

                // The JSON is built before saving. If the save fails, that text is discarded and
                // null is returned.
                if (!applictionQuestion.Save(ds, out messg))
                { return null; }


            }
            else if (type == "del")
            {
                DataTable dt = ds.Tables[0];
                // After removal, "total" is set to the row count rather than a page count. The
                // reply sends page 1 with the whole table instead of a single page.
                dt.Rows.RemoveAt(ids);

                stringbuilder.Append("{\"total\":" + dt.Rows.Count);
                stringbuilder.Append(",\"page\":" + 1);
                stringbuilder.Append(",\"records\":" + dt.Rows.Count);
                stringbuilder.Append(",\"rows\":");
                stringbuilder.Append(JsonConvert.SerializeObject(dt));
                stringbuilder.Append("}");

                if (!applictionQuestion.Save(ds, out messg))
                { return null; }
            }

        }

        // Returns an empty string when the DataSet is null or when oper is neither "edit" nor
        // "del".
        return stringbuilder.ToString();

        
    }

    /// <summary>
    /// 获取试题
    /// </summary>
    /// <param name="type"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    private string GetQuestionJson(string type, HttpContext context)
    {
        string messg = "";
        int page = int.Parse(context.Request["page"]); //页码
        int rows = int.Parse(context.Request["rows"]);

        StringBuilder stringbuilder = new StringBuilder();

        // "add" reads only the cache. On a miss, nothing is appended and an empty string is
        // returned.
        if (type == "add")
        {
            DataSet ds = applictionQuestion.Load(out messg);
            if (ds != null)
            {
                DataTable dt = ds.Tables[0];

                var rowss = dt.AsEnumerable().Skip(rows * (page - 1)).Take(rows);
                DataTable ndt = dt.Clone();
                foreach (DataRow item in rowss)
                {
                    ndt.ImportRow(item);
                }

                int total = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(dt.Rows.Count) / rows));

                stringbuilder.Append("{\"total\":" + total);
                stringbuilder.Append(",\"page\":" + page);
                stringbuilder.Append(",\"records\":" + dt.Rows.Count);
                stringbuilder.Append(",\"rows\":");
                stringbuilder.Append(JsonConvert.SerializeObject(ndt));
                stringbuilder.Append("}");
            }
        }
        else if (type == "edit")
        {
            string testID = context.Request["TestID"];
            // Reads the same DataKey request value that keyed the store, and passes it on to the
            // remote service.
            string dataKey = context.Request["DataKey"];
            string dataXml = "";

            DataSet ds = applictionQuestion.Load(out messg);
            // On a cache miss, the questions are fetched from the remote service and cached. If
            // that call fails, ds stays null and null is returned.
            if (ds == null)
            {
                AccessROServer accessROServer = new AccessROServer();
                if (accessROServer.GetEvaluationPaperService().GetPartAndQuestions(testID, dataKey, out dataXml, out messg))
                {
                    ds = DSXmlConvertor.GetDSFromXml(dataXml);
                    // The result of this save is not checked, so the page is still served from ds
                    // even if caching fails.
                    applictionQuestion.Save(ds, out messg);
                }
            }

            if (ds == null)
            { return null; }

            DataTable dt = ds.Tables[0];

            var rowss = dt.AsEnumerable().Skip(rows * (page - 1)).Take(rows);
            DataTable ndt = dt.Clone();
            foreach (DataRow item in rowss)
            {
                ndt.ImportRow(item);
            }

            int total = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(dt.Rows.Count) / rows));

            stringbuilder.Append("{\"total\":" + total);
            stringbuilder.Append(",\"page\":" + page);
            stringbuilder.Append(",\"records\":" + dt.Rows.Count);
            stringbuilder.Append(",\"rows\":");
            stringbuilder.Append(JsonConvert.SerializeObject(ndt));
            stringbuilder.Append("}");
        }

        // Any ExecType other than "add" or "edit" returns an empty string.
        return stringbuilder.ToString();
    }
}

/*
 * An HTTP handler for real-time work reminders. It reads an XML request body and dispatches on its
 * ExecMode. "WorkRemind" fetches the user's reminders from RemindService_SerWrap as XML and turns
 * them into a DataSet. It then compares that DataSet with the copy cached in application state
 * under the key userid + "-work", and writes True when nothing changed or there is nothing to
 * show, or False after caching the new data. "DeleteWorkRemind" removes one row from that same
 * cached DataSet. The userid and context fields are filled in ProcessRequest before either helper
 * runs.
 */
using System;
using System.Data;
using System.IO;  
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using MinoLix.Util.DS; 
using MinoLix.Util.Xml; 

/// <summary>
/// 办公总汇实时提醒
/// </summary>
public class EMWorkRemind:MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// Per-request state: both are set at the start of ProcessRequest and read by the private
    /// helpers.
    /// </summary>
    string userid = "";
    HttpContext context = null;
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }
    public override void ProcessRequest(HttpContext context1)
    {
        context = context1;
        // The whole body is read as a string and parsed as XML, and UserID and ExecMode are taken
        // from it.
        StreamReader stream = new StreamReader(context.Request.InputStream);
        string parastring = stream.ReadToEnd();
        stream.Close();
        XmlDocument paraDoc = XmlOperator.Load(parastring);
        userid = XmlOperator.GetInnerText(paraDoc, "UserID");
        string execMode = XmlOperator.GetInnerText(paraDoc, "ExecMode");
        // An ExecMode that matches no case writes nothing to the response.
        switch (execMode)
        {
            case "WorkRemind":
                // Response.Write receives a bool, so the client sees the text "True" or "False".
                context.Response.Write(GetWorkRemind());
                break;
            case "DeleteWorkRemind":
                string key_val = XmlOperator.GetInnerText(paraDoc, "KeyVal");
                // This key must match the one built in GetWorkRemind, or the delete would target a
                // different cache entry.
                string appKey = userid + "-work";
                DelApplicationData(appKey, key_val);
                break;
            default:break;
        }
    

        
    }
    /// <summary>
    /// 删除在application对象中缓存的数据
    /// </summary>
    private void DelApplicationData(string appKey, string keyval)
    {
        DataSet RemindDsApp = context.Application[appKey] == null ? null : (DataSet)context.Application[appKey];
        if (RemindDsApp != null)
        {
            // Single quotes are doubled so the key works inside a DataTable.Select string literal;
            // for example, a'b becomes 'a''b'. Only the first matching row is removed.
            DataRow[] rows = RemindDsApp.Tables[0].Select("编号='" + (keyval ?? string.Empty).Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
                RemindDsApp.Tables[0].Rows.Remove(rows[0]);
            }
        }
        // The value is written back even when no DataSet was cached, which stores null under the
        // key.
        context.Application[appKey] = RemindDsApp;
    }
    /// <summary>
    /// 比较两个数据集是否相同，如果不同 使用新的数据集
    /// </summary>
    private bool CompareDataSet(DataSet RemindDsApp, DataSet RemindDs, string AppKey)
    {
        // Returns true only when the row counts match and every cell's string form is equal,
        // position by position, over the cached table's columns. Any difference stores RemindDs as
        // the new cache. For example, 2 cached rows against 3 new rows stores the new set and
        // returns false. An empty cache always takes the new set.
        if (!DataSetUtil.IsEmpty(RemindDsApp))
        {
            if (RemindDs.Tables[0].Rows.Count != RemindDsApp.Tables[0].Rows.Count)
            {
                context.Application[AppKey] = RemindDs;
                return false;
            }
            for (int j = 0; j < RemindDsApp.Tables[0].Rows.Count; j++)
            {
                for (int i = 0; i < RemindDsApp.Tables[0].Columns.Count; i++)
                {
                    if (RemindDsApp.Tables[0].Rows[j][i].ToString() != RemindDs.Tables[0].Rows[j][i].ToString())
                    {
                        context.Application[AppKey] = RemindDs;
                        return false;
                    }
                }
            }
        }
        else
        {
            context.Application[AppKey] = RemindDs;
            return false;
        }
        return true;
    }
    /// <summary>
    /// 办公总汇提醒
    /// </summary>
    private bool GetWorkRemind()
    {
        DataSet remindds = null;
        RemindService_SerWrap sw = new RemindService_SerWrap();
        string jtXml = "";
        string msg = "";
        // If the service call fails, remindds stays null, so the method returns true below and the
        // cache is left alone.
        if (sw.GetWorkRemind(userid, out jtXml, out msg))
        {
            remindds = DSXmlConvertor.GetDSFromXml(jtXml);
        }
        string appKey = userid + "-work";
        DataSet RemindDsApp = context.Application[appKey] == null ? null : (DataSet)context.Application[appKey];
        // An empty or missing result counts as "no change" and leaves any earlier cached DataSet
        // in place.
        if (remindds == null || remindds.Tables[0].Rows.Count == 0)
        {
            return true;
        }
        return CompareDataSet(RemindDsApp, remindds, appKey);
    }
}

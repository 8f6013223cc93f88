/*
 * Reads an XML request body holding a table name, a field name and a list of KeyFieldName nodes,
 * then calls DataBaseFieldUpdataBLL.DataBaseFieldUpdata once per key with that key's zero-based
 * position in the list; nothing is written to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Xml;
using System.Web.SessionState;
using MinoLix.Handler;

public class BaseDataSort : HandlerBaseClass
{
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
	{
        #region 得到模版
        AccessROServer ARS = new AccessROServer();
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;

        StreamReader sr = new StreamReader(request.InputStream);
        string strxml = sr.ReadToEnd();
        XmlDocument xmlDocumentJS = MinoLix.Util.Xml.XmlOperator.Load(strxml);
        XmlNodeList KeyFieldName = MinoLix.Util.Xml.XmlOperator.GetNodeList(xmlDocumentJS, "KeyFieldName");
        XmlNodeList TableName = MinoLix.Util.Xml.XmlOperator.GetNodeList(xmlDocumentJS, "TableName");
        XmlNodeList TableFieldName = MinoLix.Util.Xml.XmlOperator.GetNodeList(xmlDocumentJS, "TableFieldName");


        // Only the first TableName and TableFieldName nodes are read, so the body must contain at
        // least one of each.
        string tablename = TableName.Item(0).InnerText.Trim();
        string tablefieldname = TableFieldName.Item(0).InnerText.Trim();
        // Example: keys A, B and C produce calls with positions 0, 1 and 2, so the node order in
        // the request decides the number each key is given.
        for (int m = 0; m < KeyFieldName.Count; m++)
        {
            string keyfieldname = KeyFieldName.Item(m).InnerText.Trim();
            DataBaseFieldUpdataBLL dad = new DataBaseFieldUpdataBLL();
            dad.DataBaseFieldUpdata(tablename, m, tablefieldname, keyfieldname);
        }

        #endregion
    }


}

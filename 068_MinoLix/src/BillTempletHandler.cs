/*
 * Serves POST requests whose body is an XML document carrying an operatorType field, and writes a
 * plain-text result back. ProcessRequest reads the body, pulls the shared fields and dispatches to
 * one private helper per operation. Most helpers open an ApplicationDataSetStore keyed by the
 * AppGuidStore value and the HttpApplicationState, so the DataSet being edited lives in
 * application state across requests. Template-level operations hand the posted document, plus the
 * stored DataSet as XML, to the BillTempletBll instance; detail-row operations edit tables of the
 * stored DataSet directly. The helpers turn any exception into false, which ProcessRequest maps to
 * a failure message.
 */
using System;
using System.Web;
using System.Data;
using System.IO;
using System.Xml;
using MinoLix.BeldeVex;
using MinoLix.Handler;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

public class BillTempletHandler : HandlerBaseClass
{

    // 字段
    private BillTempletBll bl = null;

    /// <summary>
    /// Each handler instance builds its own BillTempletBll, which every template-level operation
    /// below goes through.
    /// </summary>
    public BillTempletHandler()
    {
        bl = new BillTempletBll();
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState app = context.Application;
        // The whole body is read as text and parsed once; the fields below are read up front for
        // every request, though each case uses only some of them.
        StreamReader sr = new StreamReader(request.InputStream);
        string xmlstr = sr.ReadToEnd();
        XmlDocument TDoc = XmlOperator.Load(xmlstr);

        string test = TDoc.ChildNodes.ToString();
        string datastr = "";
        string operatorType = XmlOperator.GetInnerText(TDoc, "operatorType");
        string Tguid = XmlOperator.GetInnerText(TDoc, "模版编号");
        string guid = XmlOperator.GetInnerText(TDoc, "AppGuidStore");
        string HeadTableName = XmlOperator.GetInnerText(TDoc, "DetailTableName");
        string rowindex = XmlOperator.GetInnerText(TDoc, "DetailIndex");
        // Each case maps its helper's boolean to a success or failure message, while getfather and
        // getdetail write the looked-up text itself. An operatorType matching no case leaves
        // datastr empty, so an empty body is written back.
        switch (operatorType)
        {
            case "add":
                if (this.SaveBillTemplet(guid, app, TDoc))
                {
                    datastr = "添加成功！";
                }
                else
                {
                    datastr = "添加失败！";
                }
                break;
            case "edit":
                if (this.EditBillTemplet(guid, app, TDoc))
                {
                    datastr = "修改成功！";
                }
                else
                {
                    datastr = "修改失败！";
                }
                break;
            case "delete":
                // Deletion goes to the business layer by the 模版编号 value and does not touch the
                // application-state DataSet.
                if (bl.ClearTemplate(Tguid))
                {
                    datastr = "删除成功！";
                }
                else
                {
                    datastr = "删除失败！";
                }
                break;
            case "addchild":
                if (this.AddDetailDate(guid, app, TDoc))
                {
                    datastr = "添加成功！";
                }
                else
                {
                    datastr = "添加失败！";
                }
                break;
            case "editchild":
                if (this.EditDetailDate(guid, app, rowindex, TDoc))
                {
                    datastr = "添加成功！";
                }
                else
                {
                    datastr = "添加失败！";
                }
                break;
            case "deldetaildate":
                // Here DetailTableName names the table in the stored DataSet and DetailIndex the
                // row to delete.
                if (this.DelDetailDate(guid, app, rowindex, HeadTableName))
                {
                    datastr = "删除成功！";
                }
                else
                {
                    datastr = "删除失败！";
                }
                break;
            case "getfather":
                datastr = this.GetFatherInfo(Tguid);
                break;
            case "getdetail":
                datastr = this.GetDetailInfo(Tguid);
                break;
        }

        response.Write(datastr);
    }

    /// <summary>
    /// Loads the DataSet stored under guid and passes it as XML to the business layer together with
    /// the posted document. A DataSet with no tables is passed as null rather than as an empty
    /// document. Returns true once the business call returns, and false if any step throws.
    /// </summary>
    private bool SaveBillTemplet(string guid, HttpApplicationState appliction, XmlDocument TDoc)
    {
        bool retn = false;
        try
        {
            ApplicationDataSetStore loader = new ApplicationDataSetStore(guid, appliction);
            string err = "";
            DataSet dsSettings = loader.Load(out err);
            XmlDocument dsXml = new XmlDocument();

            if (dsSettings.Tables.Count == 0)
            {
                dsXml = null;
            }
            else
            {
                dsXml = XmlOperator.Load(DSXmlConvertor.GetXmlFromDS(dsSettings));
            }


            bl.SaveBillTemplet(TDoc, dsXml);
            return retn = true;
        }
        catch (Exception ex)
        {
            return retn;
        }
    }

    /// <summary>
    /// Builds a root document with one DetailFunId element per stored DataSet that has rows.
    /// guidXml is cleaned with ReplaceSpeStr and parsed, and the inner text of each child of its
    /// first node is used as a store key. For example, children holding keys k1 and k2, where only
    /// k1's DataSet has rows, give a root with a single DetailFunId wrapping k1's DataSet XML.
    /// </summary>
    private XmlDocument GetBillTemplet(string guidXml, HttpApplicationState appliction)
    {
        System.Text.StringBuilder sbXml = new System.Text.StringBuilder();
        sbXml.Append("<root>");

        XmlDocument TDoc = XmlOperator.Load(StrOperator.ReplaceSpeStr(guidXml));

        for (int i = 0; i < TDoc.ChildNodes[0].ChildNodes.Count; i++)
        {
            ApplicationDataSetStore loader = new ApplicationDataSetStore(TDoc.ChildNodes[0].ChildNodes[i].InnerText, appliction);
            string err = "";
            DataSet dsSettings = loader.Load(out err);
            if (!DataSetUtil.IsEmptyRows(dsSettings))
            {
                sbXml.Append("<DetailFunId>");
                sbXml.Append(dsSettings.GetXml());
                sbXml.Append("</DetailFunId>");
            }
        }

        sbXml.Append("</root>");
        XmlDocument aTDoc = XmlOperator.Load(sbXml.ToString());
        return aTDoc;
    }

    /// <summary>
    /// Same loading and null-for-no-tables rule as SaveBillTemplet, but the pair goes to the
    /// business layer's EditBillTemplet.
    /// </summary>
    private bool EditBillTemplet(string guid, HttpApplicationState appliction, XmlDocument TDoc)
    {
        bool retn = false;
        try
        {
            ApplicationDataSetStore loader = new ApplicationDataSetStore(guid, appliction);
            string err = "";
            DataSet dsSettings = loader.Load(out err);
            XmlDocument dsXml = new XmlDocument();

            if (dsSettings.Tables.Count == 0)
            {
                dsXml = null;
            }
            else
            {
                dsXml = XmlOperator.Load(DSXmlConvertor.GetXmlFromDS(dsSettings));
            }


            bl.EditBillTemplet(TDoc, dsXml);
            return retn = true;
        }
        catch (Exception ex)
        {
            return retn;
        }
    }
    /// <summary>
    /// Converts the posted document to a DataSet and treats the first row of its first table as the
    /// new detail row. That table's name selects the stored table of the same name. A missing table
    /// or an empty posted table throws, so the method returns false.
    /// </summary>
    private bool AddDetailDate(string guid, HttpApplicationState appliction, XmlDocument TDoc)
    {
        bool retn = false;
        try
        {
            ApplicationDataSetStore loader = new ApplicationDataSetStore(guid, appliction);
            string err = "";
            DataSet dsSettings = loader.Load(out err);

            DataSet ds = DSXmlConvertor.GetDSFromXml(TDoc.OuterXml);
            DataRow drDesDataRow = ds.Tables[0].Rows[0];
            string tablename = ds.Tables[0].TableName;
            DataRow drTable = dsSettings.Tables[tablename].NewRow();
            // Only columns present in both tables are copied, and stored columns absent from the
            // post keep the new row's defaults. For example, stored columns A, B, C and posted
            // columns A, C leave B at its default.
            foreach (DataColumn dc in dsSettings.Tables[tablename].Columns)
            {
                if (ds.Tables[0].Columns.Contains(dc.ColumnName))
                {
                    drTable[dc.ColumnName] = drDesDataRow[dc.ColumnName];
                }
            }
            dsSettings.Tables[tablename].Rows.Add(drTable);
            return retn = true;
        }
        catch (Exception ex)
        {
            return retn;
        }

    }

    /// <summary>
    /// Like AddDetailDate, but it overwrites the existing row at zero-based position rowindex
    /// instead of adding one. A non-numeric or out-of-range index throws and yields false.
    /// </summary>
    private bool EditDetailDate(string guid, HttpApplicationState appliction, string rowindex, XmlDocument TDoc)
    {
        bool retn = false;
        try
        {
            ApplicationDataSetStore loader = new ApplicationDataSetStore(guid, appliction);
            string err = "";
            DataSet dsSettings = loader.Load(out err);
            DataSet ds = DSXmlConvertor.GetDSFromXml(TDoc.OuterXml);
            DataRow drDesDataRow = ds.Tables[0].Rows[0];
            string tablename = ds.Tables[0].TableName;
            int i = int.Parse(rowindex);
            DataRow drTable = dsSettings.Tables[tablename].Rows[i];
            foreach (DataColumn dc in dsSettings.Tables[tablename].Columns)
            {
                if (ds.Tables[0].Columns.Contains(dc.ColumnName))
                {
                    drTable[dc.ColumnName] = drDesDataRow[dc.ColumnName];
                }
            }
            return retn = true;
        }
        catch (Exception ex)
        {
            return retn;
        }

    }
    /// <summary>
    /// Calls Delete on the row at zero-based rowindex of the named table, then saves the DataSet
    /// back through the same store. DataRow.Delete removes a row still in the Added state outright
    /// and only marks other rows Deleted. As a result, positions used by later index-based calls
    /// can shift.
    /// </summary>
    private bool DelDetailDate(string guid, HttpApplicationState appliction, string rowindex, string tablename)
    {
        bool retn = false;
        try
        {
            ApplicationDataSetStore loader = new ApplicationDataSetStore(guid, appliction);
            string err = "";
            DataSet dsSettings = loader.Load(out err);
            int i = int.Parse(rowindex);
            dsSettings.Tables[tablename].Rows[i].Delete();
            loader.Save(dsSettings, out err);
            return retn = true;
        }
        catch (Exception ex)
        {
            return retn;
        }

    }
    /// <summary>
    /// Returns the 模板描述 column of the first row of the first table from GetBillByID. With no table
    /// or row the indexing throws, and since nothing here catches it, the exception leaves
    /// ProcessRequest.
    /// </summary>
    private string GetFatherInfo(string Tguid)
    {
        return bl.GetBillByID(Tguid).Tables[0].Rows[0]["模板描述"].ToString();

    }
    /// <summary>
    /// Same lookup as GetFatherInfo, reading the 从表描述 column instead.
    /// </summary>
    private string GetDetailInfo(string Tguid)
    {
        return bl.GetBillByID(Tguid).Tables[0].Rows[0]["从表描述"].ToString();
    }

}

/*
 * Serves the AJAX requests of a work-handover and delegation page. Every request first runs
 * ValidStoreOp.ValidStore. A request with a non-empty "action" query value is answered only by
 * preValidate. Any other request posts an XML body; its fields are read once, and the "MainName"
 * value picks a branch of one switch. Most branches either read and rewrite the delegation detail
 * DataSet that a BusinessSupplyDetailOp holds for a work ID, or call RoServer.WorkSupplyService().
 * Each branch writes a plain status string or grid HTML back to the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.Security;
using System.Web;
using System.Web.SessionState;
using System.IO;
using System.Web.UI;

using MinoLix.Handler;
using MinoLix.Util.Xml;

using WorkSupplyNameSpace;

public class WorkSupplyHandler : MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// One AccessROServer is made per handler instance, and ProcessRequest and preValidate share
    /// it; RefreshCiteUserEMGrid makes its own instance instead.
    /// </summary>
    private AccessROServer RoServer = null;
    public WorkSupplyHandler()
    {
        RoServer = new AccessROServer();
    }

    /// <summary>
    /// Only forwards to the base class, so a caller sees the same behaviour as base.SetValue.
    /// </summary>
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
    {
        ValidStoreOp vsOp = new ValidStoreOp(context.Application, context.Cache);
        // Runs before the action check, so the short validation requests also go through
        // ValidStore.
        vsOp.ValidStore();
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        System.Web.HttpApplicationState application = context.Application;

        //处理验证；
        string action = request.QueryString["action"];
        // Any non-empty action ends the request here, and the body is never read. preValidate
        // returns true for every action except "PreValidate", so any other action value gets "OK".
        if (!String.IsNullOrEmpty(action))
        {
            if (preValidate(context))
            {
                //验证通过；
                context.Response.Write("OK");
                return;
            }
            else
            {
                context.Response.Write("同一功能，同一代理人最多只能被代理两次！");
                return;
            }
        }

        // The whole body is read as one XML string, and every field below is pulled out up front,
        // whichever command is asked for.
        StreamReader sr = new StreamReader(request.InputStream);
        string strXml = sr.ReadToEnd();

        XmlDocument doc = XmlOperator.Load(strXml);

        string cmdType = XmlOperator.GetInnerText(doc, "MainName");
        string strWorkID = XmlOperator.GetInnerText(doc, "workid");
        string strWorkName = XmlOperator.GetInnerText(doc, "workname");
        string typeStr = XmlOperator.GetInnerText(doc, "typeString");
        string strXmlData = XmlOperator.GetInnerText(doc, "xmlData");
        int intIndex = 0;
        // The index is parsed only when present, and otherwise stays 0. int.Parse is outside every
        // try block, so a non-numeric index throws out of ProcessRequest before any branch runs.
        if (!String.IsNullOrEmpty(XmlOperator.GetInnerText(doc, "index")))
        {
            intIndex = int.Parse(XmlOperator.GetInnerText(doc, "index"));
        }

        string startFlag = XmlOperator.GetInnerText(doc, "startFlag");

        string strRemork = XmlOperator.GetInnerText(doc, "remork");
        string strCorpName = XmlOperator.GetInnerText(doc, "projectName");
        string strFunID = XmlOperator.GetInnerText(doc, "funID");
        string strFunName = XmlOperator.GetInnerText(doc, "funName");
        string strSupplyID = XmlOperator.GetInnerText(doc, "supplyID");
        string strSupplyPerson = XmlOperator.GetInnerText(doc, "supplyPerson");
        string strUserID = XmlOperator.GetInnerText(doc, "userid");
        string strMemo = XmlOperator.GetInnerText(doc, "memo");

        // A MainName that matches no case writes nothing to the response.
        switch (cmdType)
        {
            // Returns the detail grid HTML for a saved work item. An empty work ID returns an
            // empty body, and any exception, including a bad width or height, returns "error".
            case "GetWorkDetail":    //获取正常运行的时候的数据
                {
                    string strHtml = "";

                    try
                    {
                        if (!String.IsNullOrEmpty(strWorkID))
                        {
                            int width = Convert.ToInt32(XmlOperator.GetInnerText(doc, "width"));
                            int hight = Convert.ToInt32(XmlOperator.GetInnerText(doc, "hight"));

                            string strSchema = "";
                            string strData = "";
                            // Only the data XML is used to build the grid; the schema out value is
                            // not read.
                            RoServer.WorkSupplyService().GetWorkDetailView(strWorkID, out strSchema, out strData);
                            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strData);
                            EMGridDisply disply = new EMGridDisply();
                            MilaVan.EMGrid editGridView = disply.GetDetailEMGrid(ds, width, hight);
                            strHtml = editGridView.GetContentTableHtml();
                        }
                    }
                    catch
                    {
                        strHtml = "error";
                    }


                    context.Response.Write(strHtml);

                    break;
                }
            // Renders the working detail table held for this work ID as grid HTML, or "Error" if
            // anything throws.
            case "GetVritrlTable":   //得到当前同一工作方案的一个虚拟表；
                {
                    string strHtml = "";

                    try
                    {

                        BusinessSupplyDetailOp op = new BusinessSupplyDetailOp(strWorkID);
                        DataSet ds = op.GetSupplyDetailForStore();

                        EMGridDisply disply = new EMGridDisply();
                        MilaVan.EMGrid editGridView = disply.GetSuplyDetailEMGrid(ds);
                        strHtml = editGridView.GetContentTableHtml();

                    }

                    catch
                    {
                        strHtml = "Error";
                    }

                    context.Response.Write(strHtml);

                    break;
                }
            // Changes the working detail table and returns it re-rendered. typeStr "add" appends a
            // row, "edit" replaces the row at index, and any other value deletes the row at index.
            case "UpdateCachTable":  //刷新表格;
                {
                    string strHtml = "";

                    try
                    {

                        BusinessSupplyDetailOp op = new BusinessSupplyDetailOp(strWorkID);
                        DataSet ds = op.GetSupplyDetailForStore();
                        DataTable dt = ds.Tables[0];

                        if (typeStr == "add")
                        {
                            //检验表中是否有相同的记录；
                            if (!checkAlikeData(dt, Convert.ToInt16(strFunID)))
                            {
                                context.Response.Write("exists");
                                // This break sits inside the try but leaves the whole switch, so
                                // the response is just "exists" and no grid HTML follows.
                                break;
                            }

                            //新增一行;
                            DataRow rw = dt.NewRow();
                            rw["功能编号"] = Convert.ToInt32(strFunID);
                            rw["功能名称"] = strFunName;
                            rw["代理人编号"] = strSupplyID;
                            rw["代理人姓名"] = strSupplyPerson;
                            rw["代理变更记载"] = "";
                            rw["生效标志"] = true;
                            // The row is added to the table inside ds, and the set is saved back
                            // by op.Add(ds) further down.
                            dt.Rows.Add(rw);

                        }
                        else if (typeStr == "edit")
                        {
                            //检验表中是否有相同的记录；
                            if (Convert.ToInt32(dt.Rows[intIndex]["功能编号"]) != Convert.ToInt32(strFunID) && !checkAlikeData(dt, Convert.ToInt16(strFunID)))
                            {
                                context.Response.Write("exists");
                                break;

                            }

                            // The old entry is removed through the op by index. The replacement
                            // row is then appended with Rows.Add, not inserted at intIndex, and it
                            // carries the memo text, whereas a new row gets an empty record.
                            op.DeleteSupplayDetail(intIndex);
                            //编辑；
                            DataRow rw = dt.NewRow();
                            rw["功能编号"] = Convert.ToInt32(strFunID);
                            rw["功能名称"] = strFunName;
                            rw["代理人编号"] = strSupplyID;
                            rw["代理人姓名"] = strSupplyPerson;
                            rw["代理变更记载"] = strMemo;
                            rw["生效标志"] = true;
                            dt.Rows.Add(rw);
                        }
                        else
                        {
                            op.DeleteSupplayDetail(intIndex);
                        }

                        // Saves the changed set back for this work ID. The same set is then
                        // rendered, so the client receives the state that was saved.
                        op.Add(ds);

                        EMGridDisply disply = new EMGridDisply();
                        MilaVan.EMGrid editGridView = disply.GetSuplyDetailEMGrid(ds);
                        strHtml = editGridView.GetContentTableHtml();
                    }

                    catch
                    {
                        strHtml = "error";
                    }

                    context.Response.Write(strHtml);

                    break;
                }
            // The dates are parsed outside any try, so a bad date throws out of the handler. An
            // empty detail table returns "NoHave" and no service call is made.
            case "UpdateWorkDetail":
                {
                    DateTime endTime = Convert.ToDateTime(XmlOperator.GetInnerText(doc, "endTime"));
                    DateTime startTime = Convert.ToDateTime(XmlOperator.GetInnerText(doc, "startTime"));

                    bool rst = false;
                    string strValue = "";
                    BusinessSupplyDetailOp dtOp = new BusinessSupplyDetailOp(strWorkID);
                    DataTable table = dtOp.GetSupplyDetailForStore().Tables[0];
                    StringBuilder strBuilder = new StringBuilder();
                    StringBuilder strBuilderPerson = new StringBuilder();
                    List<String> list = new List<string>();

                    strBuilder.Append("<itemList>");
                    if (table.Rows.Count > 0)
                    {
                        // Builds an itemList XML string, one item per row. Names and record text
                        // are escaped with SecurityElement.Escape; IDs are written as they are.
                        // The proxy IDs are also gathered without repeats. Example: rows with
                        // proxies A, B, A give "A,B,", and TrimEnd later sends "A,B".
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            strBuilder.Append("<item>");
                            strBuilder.Append(String.Format("<functionID>{0}</functionID>", table.Rows[i]["功能编号"].ToString()));
                            strBuilder.Append(String.Format("<functionName>{0}</functionName>", SecurityElement.Escape(table.Rows[i]["功能名称"].ToString())));
                            strBuilder.Append(String.Format("<supplyID>{0}</supplyID>", table.Rows[i]["代理人编号"].ToString()));

                            if (!list.Contains(table.Rows[i]["代理人编号"].ToString()))
                            {
                                list.Add(table.Rows[i]["代理人编号"].ToString());
                                strBuilderPerson.Append(table.Rows[i]["代理人编号"].ToString() + ",");
                            }


                            strBuilder.Append(String.Format("<supplyName>{0}</supplyName>", SecurityElement.Escape(table.Rows[i]["代理人姓名"].ToString())));
                            strBuilder.Append(String.Format("<recode>{0}</recode>", SecurityElement.Escape(table.Rows[i]["代理变更记载"].ToString())));
                            strBuilder.Append("</item>");
                        }
                    }
                    else
                    {
                        strValue = "NoHave";
                        context.Response.Write(strValue);
                        break;
                    }

                    strBuilder.Append("</itemList>");

                    bool isOverFlag = false;
                    if (!String.IsNullOrEmpty(strWorkID))
                    {

                        // A startFlag of "-1" sets isOverFlag, and that one value is passed for
                        // both boolean parameters of the service call.
                        if (startFlag == "-1")
                        {
                            startFlag = "1";
                            isOverFlag = true;
                        }
                        rst = RoServer.WorkSupplyService().UpdateWorkDetail(strWorkID, startTime, endTime, strBuilderPerson.ToString().TrimEnd(','), isOverFlag, isOverFlag, strRemork, strBuilder.ToString(), out strValue);

                    }

                    // Whatever the service wrote to strValue is replaced, so the client only sees
                    // "True" or "False". An empty work ID gives "False", because rst stays false.
                    strValue = rst.ToString();
                    context.Response.Write(strValue);

                    break;
                }
            // Saves a new work item in two steps: AddWork stores the header, then AddWorkDetail is
            // called once per row. An empty detail table returns "NoHave", and exceptions are
            // logged through NLog at Debug level.
            case "AddWorkDetail":
                {
                    string strRst = "";
                    string errMsg = "";

                    try
                    {
                        DateTime endTime = Convert.ToDateTime(XmlOperator.GetInnerText(doc, "endTime"));
                        DateTime startTime = Convert.ToDateTime(XmlOperator.GetInnerText(doc, "startTime"));
                        DateTime recodeTime = Convert.ToDateTime(XmlOperator.GetInnerText(doc, "recodeTime"));

                        BusinessSupplyDetailOp dtOp = new BusinessSupplyDetailOp(strWorkID);
                        DataTable table = dtOp.GetSupplyDetailForStore().Tables[0];
                        StringBuilder strBuilder = new StringBuilder();
                        StringBuilder strBuilderPerson = new StringBuilder();
                        List<String> principleList = new List<string>();

                        strBuilder.Append("<itemList>");
                        if (table.Rows.Count > 0)
                        {
                            for (int i = 0; i < table.Rows.Count; i++)
                            {
                                strBuilder.Append("<item>");
                                strBuilder.Append(String.Format("<functionID>{0}</functionID>", table.Rows[i]["功能编号"].ToString()));
                                strBuilder.Append(String.Format("<functionName>{0}</functionName>", SecurityElement.Escape(table.Rows[i]["功能名称"].ToString())));
                                strBuilder.Append(String.Format("<supplyID>{0}</supplyID>", table.Rows[i]["代理人编号"].ToString()));

                                if (!principleList.Contains(table.Rows[i]["代理人编号"].ToString()))
                                {
                                    principleList.Add(table.Rows[i]["代理人编号"].ToString());
                                    strBuilderPerson.Append(table.Rows[i]["代理人编号"].ToString() + ",");
                                }


                                strBuilder.Append(String.Format("<supplyName>{0}</supplyName>", SecurityElement.Escape(table.Rows[i]["代理人姓名"].ToString())));
                                strBuilder.Append(String.Format("<recode>{0}</recode>", SecurityElement.Escape(table.Rows[i]["代理变更记载"].ToString())));
                                strBuilder.Append("</item>");
                            }
                        }
                        else
                        {
                            //若为空，则不往下进行；
                            strRst = "NoHave";
                            context.Response.Write(strRst);
                            // This break inside the try also leaves the switch, so only "NoHave"
                            // is written.
                            break;
                        }
                        strBuilder.Append("</itemList>");

                        bool isOverFlag = false;
                        if (startFlag == "-1")
                        {
                            startFlag = "1";
                            isOverFlag = true;
                        }

                        // DateTime.Now is passed next to the posted record time, and the
                        // comma-joined proxy list goes in as the person argument.
                        bool rst = RoServer.WorkSupplyService().AddWork(strWorkID, strWorkName, startTime, endTime, recodeTime, DateTime.Now, strBuilderPerson.ToString().TrimEnd(','), isOverFlag, isOverFlag, strRemork, out errMsg);

                        if (rst)
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            // The itemList built above is parsed again to drive the detail calls.
                            // The escaping done while building it keeps it well-formed, and
                            // InnerText hands back the unescaped values.
                            xmlDoc.LoadXml(strBuilder.ToString());
                            XmlNodeList items = xmlDoc.SelectNodes("/itemList/item");
                            bool detailsOk = true;

                            // Every item is attempted even after a failure. detailsOk records
                            // whether any call failed, so the reply is "ok" only if the header and
                            // all details succeed.
                            for (int i = 0; i < items.Count; i++)
                            {
                                rst = RoServer.WorkSupplyService().AddWorkDetail(
                                strWorkID,
                                items[i].SelectSingleNode("functionID").InnerText,
                                items[i].SelectSingleNode("functionName").InnerText,
                                items[i].SelectSingleNode("supplyID").InnerText,
                                items[i].SelectSingleNode("supplyName").InnerText,
                                items[i].SelectSingleNode("recode").InnerText,
                                "1",
                                out errMsg);
                                if (!rst)
                                {
                                    detailsOk = false;
                                }
                            }

                            strRst = detailsOk ? "ok" : "errMsg";
                        }
                        else
                        {
                            strRst = "errMsg";
                        }

                    }
                    catch (Exception error)
                    {
                        NLog.LogManager.GetCurrentClassLogger().Debug(error);
                        strRst = "errMsg";
                    }

                    context.Response.Write(strRst);
                    break;
                }
            // Returns the service result as "True" or "False"; with no work ID the call is skipped
            // and "False" is returned.
            case "UpdateWorkOverFlag":  //修改完成标志；
                {
                    string rst = "False";
                    string errMsg = "";

                    if (!String.IsNullOrEmpty(strWorkID))
                    {
                        rst = RoServer.WorkSupplyService().UpdateWorkOverFlag(strWorkID, out errMsg).ToString();
                    }

                    context.Response.Write(rst);

                    break;
                }

            // Serializes the current working detail set to XML and stores it as a reusable scheme
            // under the project and work names. An exception yields lowercase "false", while the
            // service result is written as "True" or "False".
            case "AddProject":   //增加方案
                {
                    string rst = "";

                    try
                    {
                        BusinessSupplyDetailOp dtOp = new BusinessSupplyDetailOp(strWorkID);

                        string schema = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dtOp.GetSupplyDetailForStore());
                        string strOut = "";

                        rst = RoServer.WorkSupplyService().AddProject(strCorpName, schema, "", strWorkName, "1", out strOut).ToString();
                    }
                    catch
                    {
                        rst = "false";

                    }

                    context.Response.Write(rst);

                    break;
                }
            // Loads a saved scheme by numeric id and appends its rows to the current working
            // table. Existing rows are kept, not replaced. This branch has no try, so a bad id or
            // a failed parse throws out of the handler.
            case "GetProjectID":
                {
                    string rst = "";
                    int Ptid = Convert.ToInt32(XmlOperator.GetInnerText(doc, "id"));

                    string schema = "";
                    string projectSchema = "";
                    bool result = RoServer.WorkSupplyService().GetProjectID(Ptid, out schema, out projectSchema);

                    if (result)
                    {
                        // The scheme XML is nested. The first row of the returned set holds, in
                        // column 方案内容, another DataSet XML, and the first table of that inner set
                        // supplies the rows to copy.
                        DataTable projectCon = DSXmlConvertor.GetDSFromXml(DSXmlConvertor.GetDSFromXml(projectSchema).Tables[0].Rows[0]["方案内容"].ToString()).Tables[0];

                        BusinessSupplyDetailOp dtOp = new BusinessSupplyDetailOp(strWorkID);
                        DataSet ds = dtOp.GetSupplyDetailForStore();
                        DataTable virtrlTable = ds.Tables[0];

                        foreach (DataRow row in projectCon.Rows)
                        {
                            DataRow newRow = virtrlTable.NewRow();
                            newRow["功能编号"] = row["功能编号"].ToString();
                            newRow["功能名称"] = row["功能名称"].ToString();
                            newRow["代理人编号"] = row["代理人编号"].ToString();
                            newRow["代理人姓名"] = row["代理人姓名"].ToString();
                            newRow["代理变更记载"] = "";
                            // Copied rows start with an empty change record and are marked in
                            // force, the same as rows added through UpdateCachTable.
                            newRow["生效标志"] = true;


                            virtrlTable.Rows.Add(newRow);
                        }

                        dtOp.Add(ds);
                    }

                    rst = result.ToString();

                    context.Response.Write(rst);

                    break;
                }
            // Answers whether any entry exists for the given proxy ID: "Exits" if the returned
            // table has rows, "OK" if it is empty, and "Error" if the service call fails.
            case "GetWorkSupplyID":   //得到当前用户设定的；
                {
                    string rst = "";
                    string outMsg = "";
                    string strData = "";

                    if (RoServer.WorkSupplyService().GetWorkSupplyID(strSupplyID, out outMsg, out strData))
                    {
                        //解析Schema;
                        DataTable dt = DSXmlConvertor.GetDSFromXml(strData).Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            rst = "Exits";
                        }
                        else
                        {
                            rst = "OK";
                        }
                    }
                    else
                    {
                        rst = "Error";
                    }

                    context.Response.Write(rst);

                    break;
                }
            // Fetches the work list for a user and view type and renders it with GetContractEMGrid
            // at the posted size; a failed call returns "Error".
            case "GetWork":
                {
                    string rst = "";
                    int viewType = Convert.ToInt32(XmlOperator.GetInnerText(doc, "viewType"));
                    string strView = "";
                    string strData = "";

                    if (RoServer.WorkSupplyService().GetWorkPerson(strUserID, viewType, out strView, out strData))
                    {
                        int gridWidth = Convert.ToInt32(XmlOperator.GetInnerText(doc, "width"));
                        int gridHeight = Convert.ToInt32(XmlOperator.GetInnerText(doc, "hight"));

                        MilaVan.EMGrid pickGrid = GetContractEMGrid(DSXmlConvertor.GetDSFromXml(strData), gridWidth, gridHeight);
                        rst = pickGrid.GetContentTableHtml();
                    }
                    else
                    {
                        rst = "Error";
                    }


                    context.Response.Write(rst);
                    break;
                }
            // Reports "existe" when any returned row has a 责任人 other than the current user. Single
            // quotes are doubled so the ID stays one string literal in the DataTable.Select
            // filter. Example: O'Neil becomes 'O''Neil'.
            case "GetWorkByPrincipleID":   //得到工作详情；
                {
                    string rst = "";

                    int viewType = Convert.ToInt32(XmlOperator.GetInnerText(doc, "viewType"));
                    string schema = "";
                    string strData = "";

                    if (RoServer.WorkSupplyService().GetWorkPerson(strUserID, viewType, out schema, out strData))
                    {
                        if (DSXmlConvertor.GetDSFromXml(strData).Tables[0].Select("责任人<>'" + (strUserID ?? "").Replace("'", "''") + "'").Length > 0)
                        {
                            rst = "existe";
                        }
                        else
                        {
                            rst = "Ok";
                        }
                    }
                    else
                    {
                        rst = "Error";
                    }


                    context.Response.Write(rst);
                    break;
                }
            // Updates one delegation entry, then resends the person list built from every row of
            // the working table. Int32.Parse throws on a non-numeric function ID. The body written
            // is empty whatever either call returns.
            case "UpdateWorkWeiTuo":  //修改人员的核对情况；
                {
                    string rst = "";
                    string strValue = "";

                    RoServer.WorkSupplyService().UpdateWorkWeiTuo(strWorkID, Int32.Parse(strFunID), strSupplyID, strSupplyPerson, strMemo, out strValue);

                    BusinessSupplyDetailOp dtOp = new BusinessSupplyDetailOp(strWorkID);
                    DataTable table = dtOp.GetSupplyDetailForStore().Tables[0];
                    StringBuilder strBuilderPerson = new StringBuilder();

                    // Unlike the other branches, this list keeps repeats and adds no trailing
                    // comma. Example: rows A, B, A give "A,B,A".
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        if (i == table.Rows.Count - 1)
                        {
                            strBuilderPerson.Append(table.Rows[i]["代理人编号"].ToString());
                        }
                        else
                        {
                            strBuilderPerson.Append(table.Rows[i]["代理人编号"].ToString() + ",");
                        }

                    }

                    RoServer.WorkSupplyService().UpdateWorkPerson(strWorkID, strBuilderPerson.ToString(), out strValue);

                    context.Response.Write(rst);

                    break;
                }
            // On success the service's out string is passed straight to the client; on failure the
            // reply is "error".
            case "StartWorkSupply":   //启动工作交接方案
                {
                    string rst = "";
                    string strValue = "";

                    if (RoServer.WorkSupplyService().StartWorkSupply(strUserID, strWorkID, out strValue))
                    {
                        rst = strValue;
                    }
                    else
                    {
                        rst = "error";
                    }

                    context.Response.Write(rst);

                    break;
                }
            // Same reply pattern as StartWorkSupply, passing work ID and user ID in the other
            // order.
            case "UpdateWorkSupplyFlag":   //修改结束标志
                {
                    string rst = "";
                    string strValue = "";
                    if (RoServer.WorkSupplyService().UpdateWorkSupplyFlag(strWorkID, strUserID, out strValue))
                    {
                        rst = strValue;
                    }
                    else
                    {
                        rst = "error";
                    }

                    context.Response.Write(rst);

                    break;
                }
            // Returns person-picker grid HTML, filtered by the search text and excluding the
            // current user. A non-numeric width or height throws out of the handler.
            case "RefreshCiteUserEMGrid":
                {
                    //变更人的责任人;
                    string strCurrentUserID = XmlOperator.GetInnerText(doc, "strCurrentUserID");
                    string txtSearchInfo = XmlOperator.GetInnerText(doc, "txtSearchInfo");
                    int GridWidth = Convert.ToInt32(XmlOperator.GetInnerText(doc, "GridWidth"));
                    int GridHeight = Convert.ToInt32(XmlOperator.GetInnerText(doc, "GridHeight"));

                    string strOutput = RefreshCiteUserEMGrid(txtSearchInfo, GridWidth, GridHeight, strCurrentUserID);
                    context.Response.Write(strOutput);

                    break;
                }

        }


    }

    /// <summary>
    /// Fetches every responsible person, keeps the rows whose employee number is not the current
    /// user's and whose name or post name contains the search text, and renders them as a read-only
    /// grid keyed by employee number.
    /// </summary>
    private string RefreshCiteUserEMGrid(string txtSearchInfo, int GridWidth, int GridHeight, string strCurrentUserID)
    {
        string strHtml = "";

        AccessROServer access = new AccessROServer();

        string schema = "";
        string data = "";
        access.WorkSupplyService().GetZrPerson(out schema, out data);
        DataSet dsNew = DSXmlConvertor.GetDSFromXml(data);

        // Null inputs become empty strings, and single quotes are doubled so they stay inside the
        // quoted literals of the Select expression. An empty search gives '%%', which matches
        // every non-null name or post name.
        string safeUserID = (strCurrentUserID ?? "").Replace("'", "''");
        string safeSearch = (txtSearchInfo ?? "").Replace("'", "''");

        //查询相对应的数据;
        DataRow[] rows = dsNew.Tables[0].Select("员工编号 <>'" + safeUserID + "' and (姓名 like '%" + safeSearch + "%' or 岗位名称 like '%" + safeSearch + "%')");

        //New一个DataSet;
        DataSet ds = new DataSet();
        // Clone copies only the columns. The selected rows still belong to the source table, and
        // DataTable.Rows.Add rejects a row owned by another table, so each row's values are copied
        // into a new row through ItemArray.
        ds.Tables.Add(dsNew.Tables[0].Clone());
        foreach (DataRow row in rows)
        {
            DataRow newRow = ds.Tables[0].NewRow();
            newRow.ItemArray = row.ItemArray;
            ds.Tables[0].Rows.Add(newRow);
        }

        MilaVan.EMGrid peron_Grid = new MilaVan.EMGrid();

        peron_Grid.ID = "person";
        peron_Grid.SourceData = ds;
        peron_Grid.Width = GridWidth;
        peron_Grid.ContentHeight = GridHeight;
        peron_Grid.IsEditGrid = false;
        peron_Grid.ClientInstanceName = "person";
        peron_Grid.KeyFieldName = "员工编号";
        peron_Grid.IsAppendDbClick = true;

        // Create is called after all properties are set and before the HTML is read, the same
        // order GetContractEMGrid uses.
        peron_Grid.Create();
        strHtml = peron_Grid.GetContentTableHtml();

        return strHtml;
    }

    //得到Pickcar相对应的表格；
    public MilaVan.EMGrid GetContractEMGrid(DataSet ds, int width, int hight)
    {
        // Builds a read-only grid over the given set, keyed by 业务代理编号. That key column is hidden,
        // and the 业务代理 column is given a width of 300.
        MilaVan.EMGrid EMGrid_Con = new MilaVan.EMGrid();

        EMGrid_Con.ID = "Test";
        EMGrid_Con.SourceData = ds;
        EMGrid_Con.Width = width;
        EMGrid_Con.ContentHeight = hight;
        EMGrid_Con.IsEditGrid = false;
        EMGrid_Con.ClientInstanceName = "Test";
        EMGrid_Con.KeyFieldName = "业务代理编号";
        EMGrid_Con.ControlHeadStyleSet["业务代理编号"].Visible = false;

        MilaVan.ControlStyle cs = new MilaVan.ControlStyle();
        cs.Width = 300;

        EMGrid_Con.AddControlStyleSet("业务代理", cs);



        EMGrid_Con.Create();

        return EMGrid_Con;
    }

    //检验是否已经存在相同的纪录;
    private bool checkAlikeData(DataTable dt, int funID)
    {
        // Returns true when no row has the given function ID and false as soon as one matches; the
        // loop does not stop early, and an empty table returns true. Example: IDs 3 and 5 with
        // funID 5 give false.
        bool result = true;

        if (dt.Rows.Count > 0)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (Convert.ToInt32(row["功能编号"]) == funID)
                {
                    result = false;
                }
            }
        }

        return result;
    }

    private bool preValidate(HttpContext context)
    {
        //业务代理人；只能被代理两次；
        HttpRequest request = context.Request;
        // Only the "PreValidate" action is checked; any other action falls through to return true.
        if (request.QueryString["action"].EMToString() == "PreValidate")
        {
            // Params searches the query string, form, cookies and server variables, so these
            // values may come from any of them.
            int gnID = request.Params["gnid"].EMTo<int>();
            string proxyUserID = request.Params["proxyUserID"].EMTo<string>();
            DateTime startTime = request.Params["beginTime"].EMTo<DateTime>();
            DateTime endTime = request.Params["endTime"].EMTo<DateTime>();

            string errMsg = string.Empty;
            string datatableSchema = string.Empty;

            // Asks the service for existing delegations of this function to this proxy that
            // overlap the given period, returned as DataSet XML.
            RoServer.WorkSupplyService().GetOverlapWorkSupply(gnID, proxyUserID, startTime, endTime, out errMsg, out datatableSchema);

            DataSet ds = new DataSet();
            ds.LoadFromXML(datatableSchema);

            // When IsEmptyRows reports true for the loaded set, the new delegation is allowed.
            if (ds.IsEmptyRows())
            {
                return true;
            }

            // Two or more overlaps refuse the request, and exactly one is allowed. Example: one
            // existing overlap gives true, so a second delegation passes, but a third finds two
            // rows and is refused.
            if (ds.Tables[0].Rows.Count >= 2)
            {
                //不允许；
                return false;
            }
        }

        return true;
    }
}

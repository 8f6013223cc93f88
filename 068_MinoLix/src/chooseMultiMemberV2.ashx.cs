/*
 * Serves an HTTP request for a multi-employee picker, picking its work from the main request
 * parameter. GetRemindID returns one remind's 审批意见 text, and GetNewAfterGuid stores a fresh
 * post-condition and returns its guid. Any other value reads an XML body, resolves the pre and aft
 * guids to condition XML, builds the main condition and merges the three into FullConditionXml. It
 * then loads the matching rows of 员工视图 and renders them as grid HTML. Each step writes instance
 * fields that the next step reads, so the Init methods must run in order, and reVal is written to
 * the response.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.Util.XmlCondition;
using MinoLix.Util.DS;

/// <summary>
///chooseMimberHandler 的摘要说明
/// </summary>
public class ChooseMultiMemberHandler : IHttpHandler
{
    //部门万能表联合唯一查询字段的值
    String strDepart = System.Configuration.ConfigurationManager.AppSettings["SearchDepList"];
    //实例化类对象
    WorkFlowClientAdapter serAcc = new WorkFlowClientAdapter();
    //与条件相关的变量
    private String PreConditionXml = null;
    private String guidPreCondition = null;
    private String AftConditionXml = null;
    private String guidAftCondition = null;
    private String MainConditionXml = null;
    private String FullConditionXml = null;
    //选择方式：部门或者岗位
    private String selectMode = null;
    private String errMsg = null;
    //视图名称
    string ViewName = "员工视图";
    //视图展示的列名列表，逗号分割
    string OutputFieldList = "员工编号,姓名,岗位编号,岗位名称,部门名称";
    System.Web.HttpContext Context;
    //方法返回值
    private string reVal = "";
    /// <summary>
    /// Starts as an empty DataSet, and this is what the grid binds when the condition query fails.
    /// </summary>
    System.Data.DataSet DSForGV = new System.Data.DataSet();
    public void ProcessRequest(System.Web.HttpContext context)
    {
        Context = context;
        //返回实例
        System.Web.HttpResponse response = context.Response;
        System.Web.HttpRequest request = context.Request;
        // The HttpRequest indexer also searches form fields, cookies and server variables, so the
        // dispatch key can come from any of them; the body's own main element read below is a
        // separate value.
        string submitType = request["main"];
        switch (submitType)
        {
            case "GetRemindID":
                GetMindByID();
                break;
            case "GetNewAfterGuid":
                GetNewAfterGuid();
                break;
            default:
                // 获取请求数据
                System.IO.StreamReader sr = new System.IO.StreamReader(request.InputStream);

                XmlDocument xmlDoc = new XmlDocument();   //处理Xml文件的类
                // Setting XmlResolver to null stops LoadXml from resolving external DTDs or
                // entities that the body refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(sr.ReadToEnd());

                // pre and aft hold guids of stored conditions rather than XML, and main holds a
                // typed string that InitMainConditionXml parses.
                guidPreCondition = XmlOperator.GetInnerText(xmlDoc, "pre");
                guidAftCondition = XmlOperator.GetInnerText(xmlDoc, "aft");
                MainConditionXml = XmlOperator.GetInnerText(xmlDoc, "main");
                selectMode = XmlOperator.GetInnerText(xmlDoc, "selectmode");
                //前置条件
                InitPreConditionXml();
                //后置条件
                InitAftConditionXml();
                //初始条件主条件
                InitMainConditionXml();
                //完全条件
                InitFullConditionXml();
                //获取数据集合
                InitDSForGV();
                BindGVData();
                break;
        }
        //输出
        response.Write(reVal);
    }

    public bool IsReusable
    {
        get
        {
            // Returning false makes ASP.NET create a new handler for each request, so the request
            // state kept in instance fields is not carried over.
            return false;
        }
    }

    //条件
    private void InitPreConditionXml()
    {
        if (!string.IsNullOrEmpty(guidPreCondition))
        {
            // On a failed lookup, errMsg goes to GetContidionPageUrl, and ProcessRequest still
            // carries on with the remaining steps.
            if (!serAcc.GetCommonModel().GetXmlCondition(guidPreCondition, out PreConditionXml, out errMsg))
            {
                GetContidionPageUrl(this.Context, errMsg);
                return;
            }
        }
    }

    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow emcs = new ContidionSoaWorkFlow();
        emcs.ExectueContidionSOA(context, alertMsg);

    }

    private void InitAftConditionXml()
    {
        if (!string.IsNullOrEmpty(guidAftCondition))
        {
            if (!serAcc.GetCommonModel().GetXmlCondition(guidAftCondition, out AftConditionXml, out errMsg))
            {
                GetContidionPageUrl(this.Context, errMsg);
                return;
            }
        }

    }

    private void InitMainConditionXml()
    {
        if (string.IsNullOrEmpty(MainConditionXml)) return;

        // Expects "type,value". Example: "KeyFieldVal,D01" with selectmode department becomes an
        // In condition on 部门编号 with value D01. Only the second comma-separated segment is used,
        // and a string without a comma makes arrayStr[1] throw.
        string[] arrayStr = MainConditionXml.Split(',');
        string conditionType = arrayStr[0];
        string keyfieldVal = arrayStr[1];

        if (conditionType == "KeyFieldVal")
        {
            string strFieldName = string.Empty;
            //是按部门选择,还是按岗位选择
            if (selectMode == "department")
            {
                strFieldName = "部门编号";
            }
            else
            {
                // Any selectmode other than department, including a missing one, filters by 岗位编号.
                strFieldName = "岗位编号";
            }

            XmlConditionBuilder conBui = new XmlConditionBuilder();

            conBui.AppendSelCondition(1, strFieldName,
                   EnumOperator.In, EnumFieldDataType.String, EnumConditionType.Value, keyfieldVal, 1, EnumLinkLogic.AND);
            MainConditionXml = conBui.GetXmlCondition();
        }
        //条件字符串
        else if (conditionType == "ConditionXml")
        {
            // The value after the comma is taken as ready-made condition XML. Any other type
            // leaves the original string in MainConditionXml, and InitFullConditionXml then
            // appends it as it is.
            MainConditionXml = keyfieldVal;
        }

    }

    private void InitFullConditionXml()
    {
        // The builder targets 员工视图 with OutputFieldList as its columns, and the pre, main and aft
        // conditions are appended in that order when present.
        XmlConditionBuilder conBuilder = new XmlConditionBuilder(ViewName, OutputFieldList);

        if (!string.IsNullOrEmpty(PreConditionXml))
        {
            conBuilder.AppendSelCondition(PreConditionXml);
        }
        if (!string.IsNullOrEmpty(MainConditionXml))
        {
            conBuilder.AppendSelCondition(MainConditionXml);
        }
        if (!string.IsNullOrEmpty(AftConditionXml))
        {
            conBuilder.AppendSelCondition(AftConditionXml);
        }

        // When none of the three conditions exists, FullConditionXml stays null, which makes
        // InitDSForGV fetch all employees.
        if (conBuilder.GetSelConditionCount() > 0)
        {
            FullConditionXml = conBuilder.GetXmlCondition();
        }
    }

    private void InitDSForGV()
    {
        string strXml = string.Empty;
        // This local errMsg hides the field, so only this query's own error decides the branch
        // below.
        string errMsg = string.Empty;

        if (string.IsNullOrEmpty(FullConditionXml))
        {
            serAcc.GetCommonModel().GetAllEmployeeInfo(out strXml, out errMsg);
        }
        else
        {
            serAcc.GetCommonModel().GetDSByXmlCondition(FullConditionXml, out strXml, out errMsg);

        }
        if (string.IsNullOrEmpty(errMsg))
        {
            DSForGV = DSXmlConvertor.GetDSFromXml(strXml);
        }
        else
        {
            // On error, DSForGV keeps its earlier value, and BindGVData still renders it.
            GetContidionPageUrl(this.Context, errMsg);
        }
    }

    private void BindGVData()
    {
        MilaVan.EMGrid gv = new MilaVan.EMGrid();
        gv.ID = "WFEmpGrid";
        gv.SourceData = DSForGV;
        gv.Width = 450;
        gv.ContentHeight = 370;
        gv.IsEditGrid = false;
        // The grid is keyed by 员工编号 under client name WFEmpGrid and hides the 岗位编号 column.
        gv.AddControlStyleSet("岗位编号", new MilaVan.ControlStyle { Visible = false });//岗位编号不显示
        gv.ClientInstanceName = "WFEmpGrid";
        gv.KeyFieldName = "员工编号";
        gv.IsAppendDbClick = true;
        gv.Create();
        reVal = gv.GetContentTableHtml();
    }

    #region 新提醒调用的方法
    public void GetNewAfterGuid()
    {
        string errMsg = "";
        string AfterGuid = "";
        XmlConditionBuilder afterBuilder = buildNewSearch();
        // On success the new condition's guid is the response; on failure the response is ERROR
        // followed by the message, so a caller can tell the two apart by that prefix.
        if (new WorkFlowClientAdapter().GetCommonModel().SaveXmlConditionToDB(afterBuilder.GetXmlCondition(), out AfterGuid, out errMsg))
            reVal = AfterGuid;
        else
            reVal = "ERROR" + errMsg;
    }



    //构建一个新的后置条件的搜索
    public XmlConditionBuilder buildNewSearch()
    {
        XmlConditionBuilder conBui = new XmlConditionBuilder();
        //不删
        conBui.AppendSelCondition(1, "在职标志",
            EnumOperator.Equal, EnumFieldDataType.Int,
            EnumConditionType.Value, "1", 1, EnumLinkLogic.AND);

        //创建参数值列表
        string[] arrayDepartmentValue = strDepart.Split(',');
        foreach (string departmentValue in arrayDepartmentValue)
        {
            conBui.AppendSelCondition(
                 1, "部门编号",
                 EnumOperator.Equal, EnumFieldDataType.String,
                 EnumConditionType.Value, departmentValue, 1, EnumLinkLogic.OR);
        }

        return conBui;

    }
    #endregion

    #region 获取提醒ID获取备注
    private void GetMindByID()
    {
        string errMSg = "";
        string xml = "";
        // remindID is read from HttpContext.Current rather than from the context that
        // ProcessRequest stored.
        string remindId = System.Web.HttpContext.Current.Request["remindID"];
        WorkFlowClientAdapter client = new WorkFlowClientAdapter();
        if (client.GetRemindByID(remindId, out errMSg, out xml))
        {
            DSForGV = DSXmlConvertor.GetDSFromXml(xml);
            // Reads 审批意见 from the first row of the first table; a failed call makes the response
            // the plain text error.
            reVal = DSForGV.Tables[0].Rows[0]["审批意见"].ToString();
        }
        else
        {
            reVal = "error";
        }

    }
    #endregion

}

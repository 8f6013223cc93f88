/*
 * Serves posted XML requests for module function configuration: ProcessRequest reads the whole
 * request body as an XML document, takes the operatorWay element to choose an action and hands the
 * document to that action. The two save actions call the configuration module service through the
 * AccessROServer link made for each request. They store a status code in the result field and then
 * refresh the SysModuleList data cached in application state, so later reads see the change. The
 * grid refresh returns JSON rows, while UpdateSML and JumpConfigWF write their answer straight to
 * the response. The result field is written to the response last, after the chosen action.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using Newtonsoft.Json;
using System.Xml;
using System.IO;
using System.Security;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using MinoLix.EMData;
using Newtonsoft.Json.Converters;
using EMDataCache;

public class ConfigFunctionModuleAttrHandler : HandlerBaseClass
{
    //实例化对象链接
    private AccessROServer link;
    /// <summary>
    /// Receives the service's error text through out parameters; nothing here writes it to the
    /// response.
    /// </summary>
    private string ErrMsg;
    /// <summary>
    /// Holds the text that ProcessRequest writes at the end; only the two save actions and the grid
    /// refresh set it.
    /// </summary>
    private string result;
    public ConfigFunctionModuleAttrHandler()
    {
    }
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        link = new AccessROServer();
        //request方法
        StreamReader sw = new StreamReader(Request.InputStream);
        string inputxml = sw.ReadToEnd();
        XmlDocument oDoc = XmlOperator.Load(inputxml);

        string strMethod = XmlOperator.GetInnerText(oDoc, "operatorWay");
        // An operatorWay value outside these five cases runs no action, so the response carries
        // only whatever result already holds.
        switch (strMethod)
        {
            case "SaveFunctionModelConfig":
                SaveFunctionModelConfig(oDoc);  //用于保存模块功能的配置
                // Runs after the save whether it produced "0", "1" or an error message, so the
                // cache is refreshed on every save attempt.
                RefreshCache(Application);          //刷新缓存
                break;
            case "SaveSpecificialFunctionModelConfig":
                SaveSpecificialFunctionModelConfig(oDoc);
                RefreshCache(Application);          //刷新缓存
                break;
            case "EMGridRefresh":
                RefreshEMGrid(oDoc);
                break;
            case "updateSML":
                UpdateSML(oDoc);
                break;
            case "JumpConfigWF":
                JumpConfigWF(oDoc,context);
                break;
        }

        // By this point UpdateSML and JumpConfigWF have already written their own text, and they
        // do not set this field.
        Response.Write(result);
    }

    #region 配置特殊功能
    /// <summary>
    /// 配置特殊模块
    /// </summary>
    /// <param name="oDoc"></param>
    private void SaveSpecificialFunctionModelConfig(XmlDocument oDoc)
    {
        string operatorName = XmlOperator.GetInnerText(oDoc, "operatorName");
        string strValue = XmlOperator.GetInnerText(oDoc, "value");
        try
        {
            // Reply codes: "0" when the service reports success, "1" when it returns false, and
            // the exception text when the call throws.
            if (link.GetConfigModuleService().UpdateSysModuleList(operatorName,strValue, out ErrMsg))
            {
                result = "0";
            }                
            else
            {
                result = "1";
            }
        }
        catch (Exception ex)
        {
            result = ex.Message;
        }       
    }

    #endregion

    #region 配置普通模块
    /// <summary>
    /// 用于保存模块功能的配置
    /// </summary>
    /// <param name="oDoc"></param>
    private void SaveFunctionModelConfig(XmlDocument oDoc)
    {
        string iD = XmlOperator.GetInnerText(oDoc, "ID");
        string functionType = XmlOperator.GetInnerText(oDoc, "operatorType");
        try
        {
            // The whole request XML, with operatorWay and the other control elements, is passed to
            // the service as the configuration. A non-numeric ID makes Convert.ToInt32 throw
            // inside the try, so its message becomes the reply.
            if (link.GetConfigModuleService().SaveDetailConfig(Convert.ToInt32(iD), oDoc.InnerXml, functionType, out ErrMsg))
            {
                result = "0";
            }
            else
            {
                result = "1";
            }
        }
        catch (Exception ex)
        {
            result = ex.Message;
        }
    }

    /// <summary>
    /// 异步刷新EasyUI的表格数据
    /// </summary>
    /// <param name="oDoc"></param>
    private void RefreshEMGrid(XmlDocument oDoc)
    {
        DataSet dataSet = new DataSet();
        string Language = XmlOperator.GetInnerText(oDoc, "language");
        try
        {
            dataSet = new ConfigFunctionModuleAttributeGrid().GetEMGConfigMouduleDS(Language);
            // Only the first table is serialized, wrapped as {"rows": [...]}, which is the shape
            // the grid reads. Any failure, including a data set with no tables, gives "-1".
            result = "{\"rows\":" + Newtonsoft.Json.JsonConvert.SerializeObject(dataSet.Tables[0], Newtonsoft.Json.Formatting.Indented) + "}";
        }
        catch
        {
            result = "-1";
        }
            
    }
    #endregion
    
    #region 门户查询提醒

    /// <summary>
    /// 修改提醒的配置表
    /// </summary>
    /// <param name="Document"></param>
    protected void UpdateSML(XmlDocument Document)
    {
        // These conversions run before the try. A flag other than true or false (case ignored) or
        // a non-numeric functionID therefore throws out of the handler instead of producing
        // "false".
        bool IsNotZS = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isNotZS"));
        bool IsNotAll = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isNotAll"));
        bool IsNotTX = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isNotTX"));
        string AllowState = XmlOperator.GetInnerText(Document, "allowState");
        string AllowContent = XmlOperator.GetInnerText(Document, "allowContent");
        if (AllowContent.Length > 0)
        {
            // Drops trailing commas from a comma-joined list, e.g. "3,5," becomes "3,5".
            AllowContent = AllowContent.TrimEnd(',');
        }
        int FunctionID = Convert.ToInt32(XmlOperator.GetInnerText(Document, "functionID"));
        bool IsNotAllow = Convert.ToBoolean(XmlOperator.GetInnerText(Document, "isNotAllow"));
        string AllowPeopEdit = XmlOperator.GetInnerText(Document, "allowPeopEdit");
        string ErrMsg = "";
        string result = "";
        string insertString = "";
        //构建xml
        try
        {
            if (AllowState == "-1")
            {
                // DBNull.Value.ToString() is an empty string, so the "-1" marker is stored as an
                // empty element.
                AllowState = DBNull.Value.ToString();
            }
            if (AllowContent == "-1")
            {
                AllowContent = DBNull.Value.ToString();
            }
            StringBuilder strsql = new StringBuilder();
            // Builds a one-row NewDataSet document. Bool values are written as True or False, and
            // the free-text fields go through SecurityElement.Escape so characters such as < and &
            // cannot break the XML.
            strsql.Append("<NewDataSet><table>");
            strsql.Append("<允许自由流审批人终审>" + IsNotZS + "</允许自由流审批人终审>");
            strsql.Append("<允许审批结果提醒所有参与人>" + IsNotAll + "</允许审批结果提醒所有参与人>");
            strsql.Append("<允许自由流终审提醒所有参与人>" + IsNotTX + "</允许自由流终审提醒所有参与人>");
            strsql.Append("<允许审批人给他人发提醒>" + IsNotAllow + "</允许审批人给他人发提醒>");
            strsql.Append("<审批状态字段>" + SecurityElement.Escape(AllowState) + "</审批状态字段>");
            strsql.Append("<提醒内容字段>" + SecurityElement.Escape(AllowContent) + "</提醒内容字段>");
            strsql.Append("<允许审批人修改>" + SecurityElement.Escape(AllowPeopEdit) + "</允许审批人修改>");
            strsql.Append("</table></NewDataSet>");
            insertString = strsql.ToString();
            if (link.GetConfigModuleService().UpdateModuleList(FunctionID, insertString, out ErrMsg))
            {
                result = "true";
            }
            else
            {
                result = "false";
            }
            // Writes "true" or "false" directly; the local result shadows the field, so the field
            // is left as it was.
            HttpContext.Current.Response.Write(result);
        }
        catch (Exception ex)
        {
            // The exception detail stays in the local ErrMsg; the caller only sees "false".
            ErrMsg = ex.ToString();
            result = "false";
            HttpContext.Current.Response.Write(result);
        }
    }
    #endregion

    #region 功能配置进入工作流配置界面
    /// <summary>
    /// 功能配置进入工作流配置界面
    /// </summary>
    /// <param name="Document"></param>
    /// <param name="context"></param>
    private void JumpConfigWF(XmlDocument Document, HttpContext context)
    {
        // Nothing here catches the int.Parse call, so a missing or non-numeric FunID throws out of
        // the handler.
        int funId = int.Parse(XmlOperator.GetInnerText(Document, "FunID"));
        EMClientDataCache cache = new EMClientDataCache() { DataCacheContainer = context.Application };
        // Reads the module from the application-state cache rather than from the service.
        SysModuleList sysmodule = cache.SysModuleList.FindFirst("FunctionID", funId);

        string str = "";
        // Replies "true" only when the module's ExecuteMode equals this exact value, and "false"
        // otherwise.
        if (sysmodule.ExecuteMode == "录入数据")
        {
            str = "true";
        }
        else
        {
            str = "false";
        }
        HttpContext.Current.Response.Write(str);
    }
    #endregion

    #region 刷新缓存
    private void RefreshCache(HttpApplicationState Application)
    {
        // The container is application state, so refreshing SysModuleList here affects later
        // requests across the whole application.
        EMClientDataCache cache = new EMClientDataCache() { DataCacheContainer = Application };
        
        //清除自己工程相关的缓存数据
        cache.RefreshCache<SysModuleList>();
    }

    #endregion
}

/*
 * Reads an XML request body, picks an action from its operatorType element, and sends the whole
 * document text to the data-stat service reached through serverAcc. The reply is written back as
 * plain text. Each action method stores its outcome in the shared returnValue field, with errMsg
 * filled by the service call. ProcessRequest writes that field to the response only after the
 * switch, so an action must set it before returning.
 */
using System.Web;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.Xml;

public class DataStatHamdler : HandlerBaseClass
{
    /// <summary>
    /// Created once per handler instance in the constructor and used by every action method to
    /// reach the service.
    /// </summary>
    private AccessROServer serverAcc;
    /// <summary>
    /// 返回值
    /// </summary>
    private string returnValue;

    private string errMsg;
    /// <summary>
    /// constructor...
    /// </summary>
    public DataStatHamdler()
        : base()
    {
        //初始化ROServer
        serverAcc = new AccessROServer();

    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;

        HttpResponse responce = context.Response;

        #region 获取请求的XML

        //接收xml
        System.IO.StreamReader i = new System.IO.StreamReader(request.InputStream);
        HttpApplicationState app = context.Application;

        //请求的string
        string r = i.ReadToEnd();
        i.Close();
        //加载请求
        XmlDocument doc = XmlOperator.Load(r);
        string operatorType = XmlOperator.GetInnerText(doc, "operatorType");
        #endregion

        // An operatorType that matches none of the cases leaves returnValue untouched, so the
        // response carries whatever the field already held.
        switch (operatorType)
        {
            case "SaveChartSchene":
                this.SaveChartSchene(doc);
                break;
            case "GetChartGUID":
                this.GetChartGUID(doc);
                break;
            case "DataStatGetGUIDXML" :
                this.DataStatGetGUIDXML(doc);
                break;
        }

        responce.Write(returnValue);
    }

    /// <summary>
    /// 修改方案
    /// </summary>
    /// <param name="Doc"></param>
    /// <returns></returns>
    public void SaveChartSchene(XmlDocument Doc)
    {
        string xml = Doc.OuterXml;
        // Success yields "1". Failure yields "ERROR" followed directly by the service's message
        // with no separator.
        if (serverAcc.GetDataStatData().SaveChartScheme(xml,out errMsg))
        {
            returnValue = "1";
        }
        else {
            returnValue = "ERROR"+ errMsg;
        }


    }

    /// <summary>
    /// 保存图表数据并返回GUID
    /// </summary>
    /// <param name="Doc"></param>
    /// <returns></returns>
    public void GetChartGUID(XmlDocument Doc)
    {
        string xml = Doc.OuterXml;
        string strGUID = "";
        // On success the response body is the GUID the service hands back through strGUID. On
        // failure it is the same "ERROR"-prefixed text that SaveChartSchene produces.
        if (serverAcc.GetDataStatData().SaveChartDataXml(xml, out strGUID,out errMsg))
        {
            returnValue = strGUID;
        }
        else
        {
            returnValue = "ERROR" + errMsg;
        }
        
    }

    public void DataStatGetGUIDXML(XmlDocument Doc)
    {
    }
}

/*
 * Handles a request whose XML body names an action in its operatorWay element; only
 * 'GlobalConfiguration' is handled. That action reads six settings from named elements and passes
 * them to the global config store through AccessROServer. On success it sets reVal to "0", which
 * ProcessRequest then writes to the response.
 */
using System;
using System.Web;
using MinoLix.Handler;
using MinoLix.Common.Util;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.EMRemindConfig.Web.WebDal;

public class GlobalConfigurationHandler : HandlerBaseClass
{
    AccessROServer link;
    string ErrMsg;
    string reVal;
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;
        System.IO.StreamReader reader = new System.IO.StreamReader(request.InputStream);
        string inputStr = reader.ReadToEnd();
        XmlDocument oDoc = XmlOperator.Load(inputStr);

        link = new AccessROServer();

        string _operatorWay = XmlOperator.GetInnerText(oDoc, "operatorWay");
        string step = _operatorWay;
        switch (step)
        {
            case "GlobalConfiguration":
                GlobalConfiguration(oDoc);
                break;
        }
        // For any other operatorWay, or when the update returns false, reVal is not set during
        // this request, so whatever the field already holds is written.
        response.Write(reVal);
    }

    private void GlobalConfiguration(XmlDocument oDoc)
    {
        string autoHeadmanIsCanUpdate = XmlOperator.GetInnerText(oDoc, "允许修改自动责任人");
        string systemIsAllowSaveVisitRecords = XmlOperator.GetInnerText(oDoc, "允许记录页面访问日志");
        string systemIsRetainVersions = XmlOperator.GetInnerText(oDoc, "系统强制保留记录版本");
        string minFrequency = XmlOperator.GetInnerText(oDoc, "系统强制提醒周期");
        string decimalCount = XmlOperator.GetInnerText(oDoc, "小数位数");
        string postOfPrintApplication = XmlOperator.GetInnerText(oDoc, "付款申请打印岗位");

        // Convert.ToInt32 throws a FormatException for text that is not a whole number. That
        // exception leaves this method before anything is written to the response.
        if (link.GetGlobalConfig().UpdateConfig(autoHeadmanIsCanUpdate, systemIsAllowSaveVisitRecords, systemIsRetainVersions, Convert.ToInt32(minFrequency), Convert.ToInt32(decimalCount), postOfPrintApplication, out ErrMsg))
        {
            reVal = "0";
        }
    }
}

using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Normeza.Controls.Scheduler;
using System.Xml;
using System.Data;
using MinoLix.Util.DS;
using Cybeza.Util.Tools;
using Cybeza.MinoLix.EMServerOperaBase;
using MinoLix.Util.Common;
using EM.Util.EMException;
using MinoLix.ParamInfo;
using MinoLix.ZalvoTra;
using EM.EMConfigCheck;
using MinoLix.DynamicEntity.EMDataSetBase;
using MinoLix.EMCommon;
using EntityClassLib;
using EntityClassLib.Common.Scheme;
using MinoLix.AspnetClientProxy;
using MinoLix.WordConvert;
using MinoLix.Cybeza;
using MinoLix.Cybeza.EMServerOperaBase;
using MinoLix.Util.ValidateRule;
using Aspose.Cells;
using EntityClassLib.Common.BaseInfo;
using EntityClassLib.Base;
using Cybeza.QueryRuleBuilder;
using EMUtilEx;
using EMEnum;
using MinoLix.DynamicEntity;
using Cybeza.LocalReport.EMReport.BLL;
using MinoLix.Util.Xml;
using System.Web.SessionState;
using ContractModule.BLL.ModuleFunction;
using MinoLix.ImportDataProcess;
using MinoLix.LoginLogic.Customer;
using System.Web.UI.WebControls;
using System.Web.UI;
using Newtonsoft.Json;
using MinoLix.DataRightsManagement;
using ContractModule.Ent.BaseInfo;
using MinoLix.EMMemoryDBControl;
using EM.Business.Inf;
using MinoLix.DynamicEntity.EMDataSetServices;
using System.Xml.Serialization;
using EMPopedomQueryBuilderLib;
using System.Reflection.Emit;
using EnitityClassCoop;
using MinoLix.EMDBDControl;
using Cybeza.WorkflowEveBus;
using EMSeqEntityClass.Service;
using MinoLix.JSonSerialize;
using ContractModule.Ent.Draft;
using Cybeza.UI.WebControls;
using FastReport.Utils;
using ContractModule.Ent.Approval;
using ASTreeViewWeb;
using System.Web.Script.Serialization;
using MinoLix.EMDataDictionary.Entities;
using ContractModule.WebHandlers;
using MinoLix.MsgSendCommon;
using MinoLix.EMReport.BLL;
using MinoLix.EMDataDictionary.Bll;
using EntityClassLib.Employee;
using ContractModule.BLL.FastReport;
using ContractModule.BLL;
using OmiCoopSupportLib;
using MinoLix.EMDataControl;
using EMServerside_BLL;
using System.Web.Security;
using EMOnWorkTime;
using EMWorkFlowConditionCompile;
using EMCompilerStub;
using MinoLix.EMScript;
using MinoLix.Core.Log;
using System.Xml.XPath;
using MinoLix.Core.RuleEngine;
using EM.Business;
using MinoLix.EMConnection;
using ASTreeView;
using ASTreeView.EntityClass;
using ASTreeView.Bus;
using ASTreeView.IService;
using ASTreeView.Services;
using MinoLix.EMLogicLayer;
using MinoLix.Core.Util;
using MinoLix.AttributeProperty;
using MinoLix.EMControl;
using MinoLix.EMSystemMgr;
using MinoLix.MultiLanguage.WebAPI;
using MinoLix.UI.WebControls;
using MinoLix.WordCompare;
using MinoLix.ZalvoTra.GlobalConfiguration;
using DevExpress.Web;
using System.Data.SqlClient;
using MinoLix.ExtendButton;
using EnitityClassCoop.ModuleDataEventExtend;
using EmCommon;
using MinoLix.Util.File;
using MinoLix.ToDoList;
using EMFastReportDataAccessFactory;
using NLog;
using EnitityClassCoop.EMWFGlobalParameters;
using EnitityClassCoop.Coop;
using EMUtilDataSetTranslate;
using EMOffice.BLL.ReceiveServer;
using EMOffice.BLL.AutoFilesCommon;
using EnitityClassCoop.Schedule;
using EMUtil.ScheduleEntity;
using EMUtil.OrganizationPath;
using EMOffice.BLL.SchemaSendMessage;
using EMOffice.Inf;
using EMOffice.BLL.ScheduleInfo;
using EMOffice.BLL.EMOnheritDocBasicData;
using EMOffice.BLL.Document;
using MinoLix.EMLog;
using EnitityClassCoop.OfficeAutomation.EntityClass;
using EMOffice.Inf.AutoFileCommon;
using EMOffice.BLL.SeachFile;
using EMOfficeUtil;
using Yenisei;
using MinoLix.OmiCoopSupportLib;
using MinoLixUserInfoLib;
using EMUtil;
using MinoLix.EMMemoryData;
using EMAutoCodeFactory;
using MinoLix.Util1.Log;


[AspNetCompatibilityRequirementsAttribute(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class ResourceSchedulerService : IResourceSchedulerService
{
    public List<Appointment> GetResourceApmt(int gnid, string searchGuid, string startDate, string endDate)
    {
        if (string.IsNullOrEmpty(startDate) || string.IsNullOrEmpty(endDate))
        {
            startDate = DateTime.Now.AddDays(1 - Convert.ToInt16(DateTime.Now.Day)).ToShortDateString();
            endDate = (DateTime.Parse(startDate).AddMonths(1).AddDays(-1)).ToShortDateString();
        }
        List<Appointment> appList = new List<Appointment>();
        ResourceUseCheckBLL bll = new ResourceUseCheckBLL();
        DataSet ResourceSchemaID = bll.GetResourceConfigDataSet(gnid);

        if (ResourceSchemaID.IsEmptyRows())
        {
            return null;
        }
        DataSet seachDs = new DataSet();
        MinoLix.EMDBDControl.EMDBOperateDController miEMDBOperateDController = new MinoLix.EMDBDControl.EMDBOperateDController();
        int iBat = 0;
        string strErrMsg, strDataInfo, strErrSrc;
        //修改缓存对应的Search配置
        MinoLix.Cybeza.EMServerOperaBase.EMUserLoginInfoBLL userBll = new MinoLix.Cybeza.EMServerOperaBase.EMUserLoginInfoBLL();
        DataSet dsSearchData = userBll.getEMSessionData(searchGuid);
        if (!DataSetUtil.IsEmptyRows(dsSearchData))
        {
            XmlDocument xdoc = XmlOperator.Load(dsSearchData.Tables[0].Rows[0]["EMSessionXML"].ToString());
            XmlOperator.ModifyNodeText(xdoc, "SearchFieldItem", "*");
            userBll.UpdateEMSessionData(searchGuid, xdoc.OuterXml);
        }

        bool bResult = miEMDBOperateDController.getGridData(searchGuid, -100, out iBat, out strErrMsg, out strDataInfo, out strErrSrc);
        if (bResult)
        {
            seachDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strDataInfo);
        }
        DataRow dr = ResourceSchemaID.Tables[0].Rows[0];
        DataSet dsCheckResource = bll.GetReSourceCheckedConfigByReSourceId(int.Parse(dr["SchemaID"].ToString()));
        foreach (DataRow resourceDr in dsCheckResource.Tables[0].Rows)
        {

            string strResourceFieldName = resourceDr.EMGet<string>("ResourceFieldName");
            var strTabResourceList = (from p in seachDs.Tables[0].AsEnumerable()
                                      select p[strResourceFieldName].ToString()).Distinct().ToList();

            XmlDocument xmlDoc = XmlOperator.Load(resourceDr.EMGet<string>("ResourceMapXml"));
            foreach (string strResourceValue in strTabResourceList)
            {
                string strCheckViewName = resourceDr.EMGet<string>("数据视图名称");
                string strCheckStartDate = XmlOperator.GetInnerText(xmlDoc, "资源使用开始时间");
                string strCheckEndDate = XmlOperator.GetInnerText(xmlDoc, "资源使用结束时间");

                DataSet dsToCheckResource = bll.GetResourceDataByDate(strCheckViewName, strResourceFieldName, seachDs.Tables[0].Select(strResourceFieldName + "='" + strResourceValue.Replace("'", "''") + "'")[0][strResourceFieldName].ToString(), strCheckStartDate, startDate, strCheckEndDate, endDate);
                foreach (DataRow drCheckResource in dsToCheckResource.Tables[0].Rows)
                {
                    Appointment newApt = new Appointment();
                    newApt.Header = drCheckResource[XmlOperator.GetInnerText(xmlDoc, "资源使用主题")].EMToString();
                    newApt.Begin = DateTime.Parse(drCheckResource[XmlOperator.GetInnerText(xmlDoc, "资源使用开始时间")].EMToString());
                    newApt.End = DateTime.Parse(drCheckResource[XmlOperator.GetInnerText(xmlDoc, "资源使用结束时间")].EMToString());
                    newApt.Description = drCheckResource[XmlOperator.GetInnerText(xmlDoc, "资源使用说明")].EMToString();
                    newApt.GroupingMember = drCheckResource[XmlOperator.GetInnerText(xmlDoc, "资源标题")].EMToString();
                    appList.Add(newApt);
                }
            }

        }
        return appList;
    }
}

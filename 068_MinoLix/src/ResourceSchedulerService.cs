/*
 * Builds scheduler appointments showing resource use for function gnid within a date window. It
 * loads the resource schema, reads the grid data behind the search session searchGuid, and then
 * works through each resource check config. For every distinct resource value in that grid, it
 * queries the config's usage view for bookings in the window. Each booking row becomes an
 * Appointment, with column names taken from the config's ResourceMapXml. The method returns null
 * when no schema is configured; otherwise it returns a list that may be empty.
 */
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
using MinoLix.ZalvoTra;
using MinoLix.DynamicEntity.EMDataSetBase;
using MinoLix.DynamicEntity;
using MinoLix.Util.Xml;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI;
using Newtonsoft.Json;
using System.Xml.Serialization;
using MinoLix.EMPopedomQueryBuilderLib;
using System.Reflection.Emit;
using MinoLix.EMDBDControl;
using FastReport.Utils;
using System.Web.Script.Serialization;
using System.Web.Security;
using EMOnWorkTime;
using System.Xml.XPath;
using MinoLix.EMControl;
using MinoLix.WordCompare;
using DevExpress.Web;
using System.Data.SqlClient;
using MinoLix.ExtendButton;
using MinoLix.ToDoList;
using NLog;


[AspNetCompatibilityRequirementsAttribute(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class ResourceSchedulerService : IResourceSchedulerService
{
    public List<Appointment> GetResourceApmt(int gnid, string searchGuid, string startDate, string endDate)
    {
        if (string.IsNullOrEmpty(startDate) || string.IsNullOrEmpty(endDate))
        {
            // If either bound is missing, both are replaced with the current month. On the 17th,
            // AddDays(1 - 17) steps back to the 1st, and endDate is one month later minus a day,
            // which is the month's last day. ToShortDateString makes the format follow the current
            // culture.
            startDate = DateTime.Now.AddDays(1 - Convert.ToInt16(DateTime.Now.Day)).ToShortDateString();
            endDate = (DateTime.Parse(startDate).AddMonths(1).AddDays(-1)).ToShortDateString();
        }
        List<Appointment> appList = new List<Appointment>();
        ResourceUseCheckBLL bll = new ResourceUseCheckBLL();
        DataSet ResourceSchemaID = bll.GetResourceConfigDataSet(gnid);

        // Only the first schema row's SchemaID is used further down.
        if (ResourceSchemaID.IsEmptyRows())
        {
            return null;
        }
        DataSet seachDs = new DataSet();
        MinoLix.EMDBDControl.EMDBOperateDController miEMDBOperateDController = new MinoLix.EMDBDControl.EMDBOperateDController();
        int iBat = 0;
        string strErrMsg, strDataInfo, strErrSrc;
        //修改缓存对应的Search配置
        EMUserLoginInfoBLL userBll = new EMUserLoginInfoBLL();
        DataSet dsSearchData = userBll.getEMSessionData(searchGuid);
        if (!DataSetUtil.IsEmptyRows(dsSearchData))
        {
            XmlDocument xdoc = XmlOperator.Load(dsSearchData.Tables[0].Rows[0]["EMSessionXML"].ToString());
            // Sets SearchFieldItem to "*" in the session XML and saves it back before getGridData
            // reads that same session.
            XmlOperator.ModifyNodeText(xdoc, "SearchFieldItem", "*");
            userBll.UpdateEMSessionData(searchGuid, xdoc.OuterXml);
        }

        // If getGridData returns false, seachDs stays the empty DataSet created above.
        if (miEMDBOperateDController.getGridData(searchGuid, -100, out iBat, out strErrMsg, out strDataInfo, out strErrSrc))
        {
            seachDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strDataInfo);
        }
        DataSet dsCheckResource = bll.GetReSourceCheckedConfigByReSourceId(int.Parse(ResourceSchemaID.Tables[0].Rows[0]["SchemaID"].ToString()));
        foreach (DataRow resourceDr in dsCheckResource.Tables[0].Rows)
        {

            string strResourceFieldName = resourceDr.EMGet<string>("ResourceFieldName");
            // Distinct values of this config's resource column across the search results. Each
            // value leads to one usage query.
            var strTabResourceList = (from p in seachDs.Tables[0].AsEnumerable()
                                      select p[strResourceFieldName].ToString()).Distinct().ToList();

            XmlDocument xmlDoc = XmlOperator.Load(resourceDr.EMGet<string>("ResourceMapXml"));
            foreach (string strResourceValue in strTabResourceList)
            {
                string strCheckViewName = resourceDr.EMGet<string>("数据视图名称");
                string strCheckStartDate = XmlOperator.GetInnerText(xmlDoc, "资源使用开始时间");
                string strCheckEndDate = XmlOperator.GetInnerText(xmlDoc, "资源使用结束时间");

                // Single quotes are doubled for the DataTable.Select filter, so O'Neil is matched
                // as 'O''Neil'.
                DataRow[] resourceRows = seachDs.Tables[0].Select(strResourceFieldName + "='" + strResourceValue.Replace("'", "''") + "'");
                if (resourceRows.Length == 0)
                {
                    continue;
                }
                // The view name comes from the check row, and its start and end column names from
                // the map XML. These are passed with the window bounds startDate and endDate.
                DataSet dsToCheckResource = bll.GetResourceDataByDate(strCheckViewName, strResourceFieldName, resourceRows[0][strResourceFieldName].ToString(), strCheckStartDate, startDate, strCheckEndDate, endDate);
                foreach (DataRow drCheckResource in dsToCheckResource.Tables[0].Rows)
                {
                    Appointment newApt = new Appointment();
                    // Each map node holds a column name in the usage view, so every appointment
                    // field is read indirectly through it. DateTime.Parse throws if a start or end
                    // cell is not a parseable date.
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

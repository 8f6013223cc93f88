/*
 * Sets up, on first load only, the default-field configuration view for one function named by the
 * caller. Page_Load parses a code-name pair from funInfo and fetches the function's key field, the
 * column captions of its view and the fields already configured. It then splits those into a
 * visible list and an invisible list. The link field is created in Page_Load before GetViewFileds
 * and GetConfigedFileds use it.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using MinoLix.Language;
using System.Data.SqlTypes;
using System.Collections.Generic;
using MinoLix.Util;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.FunModuleDefaultFieldConfigService;
using EMDataCache;

public partial class WebPage_ConfigFunctionModuleDefaultField_DetailConfig : EMSessionPage
{
    AccessROServer link;
    public string funName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            hidGUID.Value = GUID;
            link = new AccessROServer();
            string funInfo = XmlParam.GetParamValue("funInfo");
            // int.Parse throws if pageH or pageW is missing or not numeric.
            PageHeight = int.Parse(XmlParam.GetParamValue("pageH"));
            PageWidth = int.Parse(XmlParam.GetParamValue("pageW"));
            // funInfo has the form code-name: "12-Orders" gives funCode 12 and funName "Orders",
            // and anything after a second dash is dropped.
            int funCode = int.Parse(funInfo.Split('-')[0]);
            funName = funInfo.Split('-')[1];
            HidFunCode.Value = funCode.ToString();
            string keyField = "",
                message = "";

            if (!link.GetFunModuleDefaultFieldConfig().GetKeyFieldByFunId(funCode, out keyField, out message))
            {
                // On failure the message is shown in an alert, but the page keeps loading and
                // GridKey gets whatever keyField holds.
                Response.Write("<script>alert('" + message + "');</script>");
            }

            GridKey.Value = keyField;

            List<String>  allList = new List<String>();
            allList = GetViewFileds(funCode);
            List<string> rList = new List<string>();
            bool status = false;
            rList = GetConfigedFileds(funCode, out status);
            // Status is "True" only when Load succeeds and returns at least one saved row.
            Status.Value = status.ToString();
            SetList(allList, rList);

        }
    }

    /// <summary>
    /// 获取功能下的视图字段
    /// </summary>
    /// <param name="funCode"></param>
    /// <returns></returns>
    private List<string> GetViewFileds(int funCode)
    {
        List<string> allList = new List<string>();
        string outXml;
        string outMsg;
        if (link.GetFunModuleDefaultFieldConfig().GetViewFieldsByFunID(funCode, out outXml, out outMsg))
        {
            // Field names are the column captions of the first table in the returned XML; a failed
            // call yields an empty list.
            foreach (DataColumn dc in DSXmlConvertor.GetDSFromXml(outXml).Tables[0].Columns)
            {
                allList.Add(dc.Caption);
            }
        }
        return allList;
    }

    /// <summary>
    /// 获取已经配置过的字段
    /// </summary>
    /// <param name="funCode"></param>
    /// <returns></returns>
    private List<String> GetConfigedFileds(int funCode, out bool status)
    {
        List<string> allList = new List<string>();

        string outXml;
        string outMsg;
        if (link.GetFunModuleDefaultFieldConfig().Load(funCode, out outXml, out outMsg))
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(outXml);
            if (ds.Tables[0].Rows.Count > 0)
            {
                status = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Each row's SearchFieldList is comma-separated, and all rows are appended in
                    // row order.
                    allList.AddRange(ds.Tables[0].Rows[i]["SearchFieldList"].ToString().Split(','));
                }
            }
            else
            {
                status = false;
            }
        }
        else
        {
            status = false;
        }
        return allList;
    }


    /// <summary>
    /// Configured fields go to the visible box in saved order and are removed from allList, one
    /// match each, so what remains lands in the invisible box. A configured name that is not in the
    /// view still appears as visible.
    /// </summary>
    private void SetList(List<String> allList, List<String> rList)
    {
        foreach (string item in rList)
        {
            if (allList.Contains(item))
            {
                allList.Remove(item);
            }

            ASPxLbxVisibleField.Items.Add(item);
        }

        foreach (string ar in allList)
        {
            ASPxLbxInvisibleField.Items.Add(ar);
        }
    }
}

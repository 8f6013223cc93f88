/*
 * Code-behind for setting which fields a user sees in pre-warning views. On the first request it
 * reads FunID from the query string and asks the pre-warning service for the key field, every
 * field of the function's view and the user's saved display list. SetList then puts the saved
 * fields in the visible list box and every other view field in the invisible one. The Status
 * hidden field records whether a saved configuration exists. Both helper methods use link, which
 * is created only inside the first-request branch, so they must be called after it is set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using MinoLix.EMData;
using MinoLix.Util.Xml;
/// <summary>
/// 预警字段配置
/// </summary>
public partial class WebPage_Remind_PreWarningFieldConfig : EMSessionPage
{
    private AccessROServer link;
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            //获得GUID
            this.hidGUID.Value = GUID;
            //获取功能号
            link = new AccessROServer();
            // int.Parse throws when FunID is missing or not numeric, so the page needs a numeric
            // FunID in its query string.
            int FunCode = int.Parse(Request.QueryString["FunID"]);
            this.HidFunCode.Value = FunCode.ToString();
            this.HidUserID.Value = UserID;
            //获取被配置的字段--可配置的所有字段，已经配置的字段
            // 1.获取主键
            string backKey = "";
            string strErrMessage = "";
            if (!link.GetPreWarningFieldConfigService().GetKeyFieldByFunId(FunCode, out backKey, out strErrMessage))
            {
                // The error text is encoded for a script string literal. Loading goes on after the
                // alert, and GridKey receives whatever backKey holds.
                Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(strErrMessage) + "');</script>");
            }
            GridKey.Value = backKey;
            // 获取可配置的所有字段
            List<string> allList = new List<string>();
            allList = GetViewFileds(FunCode);
            // 获取已经配置的字段，如果该功能对应的该人的配置没有，则返回配置的列主键的默认值
            List<string> rList = new List<string>();//已经配置的字段
            bool state = false;
            rList = GetConfigedFileds(FunCode, UserID, out state);
            // With no saved configuration, the key field becomes the only visible field. Status
            // still records false, so client code can tell this default from a saved choice.
            if (rList.Count == 0)
            {
                rList.Add(backKey);
            }
            this.Status.Value = state.ToString();
            SetList(allList, rList);
        }
    }

    /// <summary>
    /// 获取可配置的所有字段
    /// </summary>
    /// <param name="funCode"></param>
    /// <returns></returns>
    private List<string> GetViewFileds(int funCode)
    {
        // The list stays empty when the service call fails.
        List<string> listFiledAll = new List<string>();
        string strView;
        string strErr;
        if (link.GetPreWarningFieldConfigService().GetViewFieldsByFunID(funCode, out strView, out strErr))
        {
            DataSet dsFiled = DSXmlConvertor.GetDSFromXml(strView);
            // The view is read only for its schema: each column caption of the first table becomes
            // one selectable field name.
            foreach (DataColumn dc in dsFiled.Tables[0].Columns)
            {
                listFiledAll.Add(dc.Caption);
            }
        }
        return listFiledAll;
    }

    /// <summary>
    /// 获取已经配置的字段
    /// </summary>
    /// <param name="funCode"></param>
    /// <param name="userID"></param>
    /// <param name="status"></param>
    /// <returns></returns>
    private List<string> GetConfigedFileds(int funCode, string userID, out bool status)
    {
        List<string> listFiled = new List<string>();
        string strView;
        string strErr;
        if (link.GetPreWarningFieldConfigService().GetConfig(funCode, userID, out strView, out strErr))
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(strView);
            // status is true only when the call succeeds and the first table has at least one row.
            // Every other path sets it false and returns an empty list.
            if (ds.Tables[0].Rows.Count > 0)
            {
                status = true;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string strFieldList = ds.Tables[0].Rows[i]["DisplayFieldList"].ToString();
                    // Rows are joined in order; for example, rows holding "A,B" and "C" give the
                    // list [A, B, C].
                    listFiled.AddRange(strFieldList.Split(','));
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
        return listFiled;
    }

    /// <summary>
    /// 设置列表中的字段
    /// </summary>
    /// <param name="allList"></param>
    /// <param name="rList"></param>
    private void SetList(List<string> allList, List<string> rList)
    {
        //已配置的字段
        foreach (string str in rList)
        {
            //原始可配字段中包含 已配字段
            if (allList.Contains(str))
            {
                allList.Remove(str);
            }
            // Every configured field is added to the visible box in saved order, even a field that
            // no longer appears in allList.
            ASPxLbxVisibleField.Items.Add(str);
        }
        // allList now holds only the fields that were not configured. For example, all [A, B, C]
        // with configured [B] gives visible B and invisible A and C.
        foreach (string s in allList)
        {
            ASPxLbxInvisibleField.Items.Add(s);
        }
    }
}

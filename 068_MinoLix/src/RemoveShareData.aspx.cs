/*
 * Builds the list of people a batch of customer records is shared with, so that sharers can be
 * removed. Page_Load stores the function code and GUID in hidden fields. It then calls
 * GetShareUserList, which reads the batch through GetBatchData and splits the comma-separated
 * 共享人编号 values into distinct ids. GetUserName turns those ids into an id-to-name dictionary with
 * one query, and GetHtml renders that dictionary as HTML-encoded option tags in optionHtml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using System.Data;
using System.Xml;
using MinoLix.Util.DS;
using MinoLix.EMRemindConfig.Web.WebDal;

/// <summary>
/// 当前页面说明：客户共享人的移除界面详细逻辑处理
/// </summary>
public partial class WebPage_RemoveShareData : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidDetailGUID;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label LabGridBindField;
    protected System.Web.UI.HtmlControls.HtmlGenericControl dvbtnremove;
    protected System.Web.UI.WebControls.Label LabGridShowField;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 页面事件
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender">对象</param>
    /// <param name="e">事件参数</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // This empty dictionary is replaced by the one GetUserName returns.
        Dictionary<string, string> userDic = new Dictionary<string, string>();
        HidGnid.Value = EMModuleInfo.FunCode.ToString();
        HidGUID.Value = GUID;

        List<string> userList = GetShareUserList();
        userDic = GetUserName(userList);
        GetHtml(userDic);

    }

    /// <summary>
    /// Holds the option markup written by GetHtml on each load; it is empty until then.
    /// </summary>
    public string optionHtml = string.Empty;

    /// <summary>
    /// 得到用户
    /// </summary>
    /// <returns></returns>
    private List<string> GetShareUserList()
    {
        List<string> allUserList = new List<string>();
        List<string> uniqueUserList = new List<string>();
        string[] arrayUser = null;
        string keyFileName;
        int pageCount;
        DataSet ds = GetBatchData(GUID, out keyFileName, out pageCount);
        if (!DataSetUtil.IsNullOrEmpty(ds)
            && !DataSetUtil.IsEmptyRows(ds)
            && ds.Tables[0].Columns.Contains("共享人编号"))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // DBNull is treated as "", and each non-empty cell is split on commas, e.g. cells
                // "U1,U2" and "U2,U3" give U1,U2,U2,U3, which Distinct reduces to U1,U2,U3.
                string userid = dr["共享人编号"] == DBNull.Value ? "" : dr["共享人编号"].ToString();
                if (!string.IsNullOrEmpty(userid))
                {
                    arrayUser = userid.Split(',');
                    if (arrayUser.Length > 0)
                    {
                        allUserList.AddRange(arrayUser);
                    }
                }
            }
        }
        foreach (string name in allUserList.Distinct())
        {
            uniqueUserList.Add(name);
        }
        // A cell like "U1,,U2" yields an empty id; after Distinct there is at most one "", so a
        // single Remove clears it. Ids are not trimmed of spaces.
        uniqueUserList.Remove("");
        return uniqueUserList;
    }
    /// <summary>
    /// 必须将数据转换成datatable格式（datatable中含有客户编号）
    /// </summary>
    /// <param name="_GUID"></param>
    /// <param name="KeyFieldName"></param>
    /// <param name="pageCount"></param>
    /// <returns></returns>
    private DataSet GetBatchData(string _GUID, out string KeyFieldName, out int pageCount)
    {

        MinoLix.CommonService.CalnoTro em = new MinoLix.CommonService.CalnoTro();
        string searchXml;
        string fieldName;
        // The search condition stored for the caller's GUID is copied under a new key with the
        // text of its first SearchFieldItem set to "*", and the grid data is read through that new
        // key.
        em.GetSearchCondition(_GUID, out searchXml, out fieldName);

        Guid newGuid = Guid.NewGuid();
        string newKey = newGuid.ToString();

        if (!string.IsNullOrEmpty(searchXml))
        {
                XmlDocument Doc = new XmlDocument();
                Doc.LoadXml(searchXml);
                XmlNode xn = Doc.SelectNodes("//SearchFieldItem")[0];
                xn.InnerText ="*";
                MinoLix.EMGeneral.DBInsert dbInsert = new MinoLix.EMGeneral.DBInsert();
                dbInsert.SaveSearchConditionXml(newKey, Doc.InnerXml);

        }

        AccessROServer forData = new AccessROServer();
        DataSet ds = new DataSet();
        string dataStr, dataXmlStr;
        bool isSucc = forData.GetGridData().GetGridData(newKey, -100, out pageCount, out KeyFieldName, out dataStr, out dataXmlStr);
        // On failure the method returns null; pageCount and KeyFieldName are still set by the
        // call.
        if (isSucc)
        {
            ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataStr);
        }
        else
        {
            ds = null;
        }
        return ds;
    }
    /// <summary>
    /// 得到员工名称
    /// </summary>
    /// <returns></returns>
    private Dictionary<string, string> GetUserName(List<string> userList)
    {
        EMRemindConfigDLL emRemindConfigDll = new EMRemindConfigDLL();
        string _strCondition = string.Empty;
        string _strUserIDList = string.Empty;
        foreach (string strUserID in userList)
        {
            if (!string.IsNullOrEmpty(strUserID))
            {
                // Single quotes are doubled before quoting, e.g. O'B becomes 'O''B'; ids U1 and U2
                // build "'U1','U2',", and the trailing comma is trimmed below.
                _strUserIDList = _strUserIDList + "'" + strUserID.Replace("'", "''") + "',";
            }
        }
        if (!string.IsNullOrEmpty(_strUserIDList))
        {
            _strCondition = "员工编号 in (" + _strUserIDList.Trim(new char[] { ',', ' ' }) + ")";
        }
        else
        {
            // With no ids the condition "1=2" matches no rows, so the dictionary comes back empty.
            _strCondition = "1=2";
        }
        DataSet dsUserInfo = emRemindConfigDll.GetUserName(_strCondition);
        Dictionary<string, string> userDic = new Dictionary<string, string>();
        if (!DataSetUtil.IsNullOrEmpty(dsUserInfo)
            && !DataSetUtil.IsEmptyRows(dsUserInfo))
        {
            foreach (DataRow dr in dsUserInfo.Tables[0].Rows)
            {
                // Keys are employee numbers and values are names; these become the option value
                // and the option text in GetHtml.
                userDic.Add(dr["员工编号"].ToString(), dr["姓名"].ToString());
            }
        }

        return userDic;
    }
    /// <summary>
    /// 根据员工编号列表返回option列表
    /// </summary>
    private void GetHtml(Dictionary<string, string> dic)
    {
        StringBuilder sb = new StringBuilder();

        int count = 0;
        foreach (KeyValuePair<string, string> d in dic)
        {
            sb.Append(" <option value='");
            // The key and the value are both HTML-encoded, so quotes or angle brackets in ids or
            // names cannot break the option markup.
            sb.Append(HttpUtility.HtmlEncode(dic.ElementAt(count).Key));
            sb.Append("'>");
            sb.Append(HttpUtility.HtmlEncode(dic.ElementAt(count).Value));
            sb.Append("</option>");
            count++;
        }
        // With an empty dictionary the builder is empty and optionHtml becomes "".
        optionHtml = sb == null ? "" : sb.ToString();
    }
    #endregion
}

/*
 * Fills a select with the saved schemes for one tab. When the tab is EMCommonPivotConfig, funId
 * itself is used as the view name. For any other tab, the view name is looked up from the module
 * list. The rows from GetProjectData then give each option its text (方案名称) and its value (编号).
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.Javascript;
using MinoLix.UrlUtil;
using MinoLix.EMData;
using MinoLix.LoginLogic;

using Mirono.DEO.Typed;
 


public partial class WebPage_AdvSearchAndGroup_ProjectEMSort : EMSessionPage
{
    #region  页面单击事件
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        #region 处理Tab分类

        string tabName = this.XmlParam.GetParamValue("TabName");
        string funCode = this.XmlParam.GetParamValue("funId");
        string userId = EMSessionBaseInfo.CurrentUserID;

        //赋值给html页面
        this.txtTabName.Value = tabName;

        #endregion

        #region 数据访问

        //获取模块信息
        string dataViewName = "";

        if (tabName == "EMCommonPivotConfig")//作为条件的数据
        {
            dataViewName = funCode;
        }
        else
        { 
            // int.Parse throws if funId is missing or not numeric.
            DataSet funModule = (new SysModuleListBiz()).GetSysModuleListData(int.Parse(funCode));
            if (!DataSetUtil.IsEmptyRows(funModule))
            {
                // If the module lookup returns no rows, dataViewName stays as an empty string.
                dataViewName = funModule.Tables[0].Rows[0]["数据视图名称"].ToString();
            }
        }

        DataSet ds = new EMPublicClassBLL().GetProjectData(tabName, dataViewName, userId);

        #endregion

        #region 绑定select

        // Options are appended without clearing the list first, in the order the rows come back.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            this.sel_projectItem.Items.Add(new System.Web.UI.WebControls.ListItem(dr["方案名称"].ToString(),dr["编号"].ToString()));
        }
        #endregion
    }
    #endregion
}

/*
 * Fills a LoginUserSummaryInfoEntity for one user ID from the employee view returned by
 * EMDepartAndEmployeeDAL. The user ID is fixed at construction. InitUserInfo runs the query and
 * copies department, superior, name and post fields from the first row. It reads the centre code
 * and management level only when those columns exist. If the DataSet is null or empty, the entity
 * is returned unfilled.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.frameworkCommon.DAL;

public class LoginUserSummaryInfoEntityCreator
{
    private string UserID;

    public LoginUserSummaryInfoEntityCreator( string strUserID)
    {
        UserID = strUserID;
    }

    /// <summary>
    /// 获取当前员工的摘要信息
    /// </summary>
    public LoginUserSummaryInfoEntity InitUserInfo()
    {
        LoginUserSummaryInfoEntity entity = new LoginUserSummaryInfoEntity();
        DataSet ds;
        EMDepartAndEmployeeDAL emDepDAL = new EMDepartAndEmployeeDAL();
        emDepDAL.GetEmployeeViewInfo(UserID, out ds);
        if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
        {
            // Only the first row is used, even when the query returns several.
            DataRow dr = ds.Tables[0].Rows[0];
            entity.strDeptCode = dr["部门编号"].ToString();
            entity.strUpDeptCode = dr["上级部门编号"].ToString();
            entity.strUpUserCode = dr["上级员工编号"].ToString();
            entity.strUserName = dr["姓名"].ToString();
            entity.strUserID = UserID;

            string postname = string.Empty;
            entity.strPostCode = GetCurrentUserFirstPost(ds,out postname);
            entity.strPostName = postname;
            if (ds.Tables[0].Columns.Contains("所属中心编号"))
            {
                entity.strAManageDeptCode = dr["所属中心编号"].ToString();
            }

            if (ds.Tables[0].Columns.Contains("管理层次"))
            {
            entity.strManageLevel = dr["管理层次"].EMTo<string>();
            }
        }

        return entity;
    }

    /// <summary>
    /// Post code and post name may hold comma-separated lists, and only the first entry of each is
    /// returned, so "P01,P02" gives "P01"; an empty value gives an empty string, because Split
    /// returns one empty element.
    /// </summary>
    private string GetCurrentUserFirstPost(DataSet ds, out string postname)
    {
        string postCode = "";
        postname = "";
        if (ds.Tables[0].Rows.Count > 0)
        {
            DataRow dr = ds.Tables[0].Rows[0];
            string[] arrPostCode = dr["岗位编号"].ToString().Split(',');
            postCode = arrPostCode[0].ToString();

            string[] arrName = dr["岗位名称"].ToString().Split(',');
            postname = arrName[0].ToString();
        }

        return postCode;
    }

}

/*
 * WCF service class for employee post agency. Each operation creates a new EMPostAgencyBLL and
 * returns its result unchanged, so the service keeps no state between calls.
 * AspNetCompatibilityRequirements with Allowed lets the service run in ASP.NET compatibility mode,
 * giving it access to HttpContext when the host enables that mode.
 */
using System.ServiceModel;
using System.Web;
using System.Xml.Serialization;
using MinoLix;
using MinoLix.PostAgency;

/// <summary>
/// 员工岗位信息类
/// </summary>
[System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
public class PostAgency : IPostAgency
{
    public PostAgencyModel DoWork()
    {
        // Always returns null.
        return null;
    }
    /// <summary>
    /// 获取代理岗位列表
    /// </summary>
    public string GetPostAgencyInfo(string AddPostAgencyUserID)
    {
        EMPostAgencyBLL bll = new EMPostAgencyBLL();

        // Returns the business layer's string unchanged; the service adds no validation or error
        // handling of its own.
        return bll.GetPostAgencyInfo(AddPostAgencyUserID);
    }
    /// <summary>
    /// 岗位切换记录
    /// </summary>
    public string GetHisPostAgencyInfo(string AddPostAgencyUserID)
    {
        EMPostAgencyBLL bll = new EMPostAgencyBLL();

        return bll.GetHisPostAgencyInfo(AddPostAgencyUserID);
    }
    /// <summary>
    /// 获取用户岗位
    /// </summary>
    public string GetUserStation(string userID)
    {
        EMPostAgencyBLL bll = new EMPostAgencyBLL();

        return bll.GetUserStation(userID);
    }
    /// <summary>
    /// 修改人员岗位信息
    /// </summary>
    public int AddPostAgencyInfo(PostAgencyModel sm)
    {
        EMPostAgencyBLL bll = new EMPostAgencyBLL();

        // The int result comes straight from the business layer; its meaning is defined there.
        return bll.AddPostAgencyInfo(sm);
    }
    /// <summary>
    /// 修改人员当前岗位
    /// </summary>
    public int UpDateStation(PostAgencyModel sm)
    {
        EMPostAgencyBLL bll = new EMPostAgencyBLL();

        // Like the other write operations, a new business object is created per call, so nothing
        // is shared between requests.
        return bll.UpDateStation(sm);
    }
    /// <summary>
    /// 修改人员用户表信息
    /// </summary>
    public int ModifyStatituteUserStation(string userID, string stationCode, string stationName)
    {
        EMPostAgencyBLL bll = new EMPostAgencyBLL();

        return bll.ModifyStatituteUserStation(userID, stationCode, stationName);
    }
    /// <summary>
    /// 添加代理岗位时，在当前岗位中把自己隐藏
    /// </summary>
    public string GetNoStationInfo(string AddPostAgencyUserID)
    {
        EMPostAgencyBLL bll = new EMPostAgencyBLL();

        // Passes the user id through unchanged; the business layer builds the list without the
        // user's own post.
        return bll.GetNoStationInfo(AddPostAgencyUserID);
    }
}

using System.ServiceModel;
using System.ServiceModel.Activation;

namespace MinoLix.DataShareConfig.Web
{
    /// <summary>
    /// 数据共享Service接口实现
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DataShareConfigService : IDataShareConfigService
    {
        #region IDataShareConfigService 成员
        /// <summary>
        /// 根据岗位id获取岗位信息xml
        /// </summary>
        /// <param name="postId"></param>
        /// <returns></returns>
        public string GetPost(string postId)
        {
            // Each call creates a new BLL instance, so no state is kept between requests.
            return new WebBll.PostBLL().GetPostInfoStr(postId);
        }
        /// <summary>
        /// 获取模块数据
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetModelInfo(string Id)
        {
            return new WebBll.PostBLL().GetModelInfo(Id);
        }
        /// <summary>
        /// 获取所有数据共享
        /// </summary>
        /// <returns></returns>
        public string GetDataSharing()
        {
            // The service only passes calls through to the BLL layer. The XML format and return
            // codes are set there.
            return new WebBll.SharingDataBLL().GetDataSharing();
        }
        /// <summary>
        /// 保存数据共享
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int SaveDataSharing(string xml)
        {
            // The int result comes unchanged from SharingDataBLL.
            return new WebBll.SharingDataBLL().SaveDataSharing(xml);
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DeleteDataSharing(string id)
        {
            return new WebBll.SharingDataBLL().DeleteDataSharing(id);
        }
        /// <summary>
        /// 根据Id获取记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetDataSharingById(string id)
        {
            return new WebBll.SharingDataBLL().GetDataSharingById(id);
        }


        /// <summary>
        /// 根据岗位的id取岗位下的人
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetPostUserInfo(string Id)
        {
            return new WebBll.PostBLL().GetPostUserInfo(Id);
        }

        /// <summary>
        /// 根据岗位获取部门信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetDepInfo(string Id)
        {
            return new WebBll.PostBLL().GetDepInfo(Id);
        }
        /// <summary>
        /// 根据部门获取岗位人员
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetUserByDep(string Id)
        {
            return new WebBll.PostBLL().GetUserByDep(Id);
        }
        #endregion        
    }
}

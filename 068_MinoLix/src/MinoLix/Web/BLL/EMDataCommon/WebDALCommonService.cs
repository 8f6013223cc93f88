using MinoLix.Web.DAL.EMDataCommon;
using System.Data;

namespace MinoLix.Web.BLL.EMDataCommon
{
    /// <summary>
    /// 表单中用到的方法
    /// </summary>
    public class WebDALCommonService
    {
        /// <summary>
        /// Each service instance creates its own DAO in the constructor. Every method only forwards
        /// to it and adds no checks or caching.
        /// </summary>
        WebDALCommonServiceDAO dao;
        public WebDALCommonService()
        {
            dao = new WebDALCommonServiceDAO();
        }
        /// <summary>
        /// 获取网格配置XML
        /// </summary>
        /// <param name="strGUId"></param>
        public DataSet GetGridData(string strGUId)
        {
            return dao.GetGridData(strGUId);
        }
        /// <summary>
        /// 获取网格配置数据
        /// </summary>
        /// <param name="XmlConfig"></param>
        /// <param name="topCount"></param>
        /// <returns></returns>
        public DataSet GetGridData(string XmlConfig, int topCount)
        {
            return dao.GetGridData(XmlConfig, topCount);
        }
        /// <summary>
        /// 获取用控件类型
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        public string GetUIControlTypeName(int typeId)
        {
            return dao.GetUIControlTypeName(typeId);
        }


        /// <summary>
        /// 获取岗位列表
        /// </summary>
        /// <returns></returns>
      public DataSet GetPostInfo()
      {
        return dao.GetPostInfo();
      }

      /// <summary>
      /// 获取用户岗位信息
      /// </summary>
      /// <returns></returns>
      public string GetUserPostIDInfo(string userID)
      {
        return dao.GetUserPostIDInfo(userID);
      }

      /// <summary>
      /// 发单打印
      /// </summary>
      /// <returns></returns>
      internal string GetApplyPayPrintPost()
      {
          return dao.GetApplyPayPrintPost();
      }

      /// <summary>
      /// 根据功能号获取视图名
      /// </summary>
      /// <param name="gnid"></param>
      /// <returns></returns>
      public string GetViewName(int gnid)
      {
          return dao.GetViewName(gnid);
      }
    }
}

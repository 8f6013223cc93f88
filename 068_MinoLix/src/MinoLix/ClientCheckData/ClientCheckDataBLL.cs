/*
 * Passes requests keyed by a function id straight to ClientCheckDataDal and returns its DataSet
 * unchanged. They cover the display field configuration, the related-module statistic fields, and
 * the HTML and Word templates. Each method creates a new ClientCheckDataDal per call, so no state
 * is shared between calls and they can be made in any order.
 */
using System.Data;

//客户端业务逻辑
namespace MinoLix.ClientCheckData
{
    /// <summary>
    ///  类名：ClientCheckDataBLL
    ///  描述:客户端业务逻辑
    /// </summary>    
    public class ClientCheckDataBLL
    {
        /// <summary>
        ///  描述:获取查看信息需要的配置
        /// </summary> 
        public DataSet getCheckDataFieldConfig(int funId)
        {
            return new ClientCheckDataDal().getCheckDataFieldConfig(funId);
        }

        /// <summary>
        ///  描述:获取关联模块计算要统计的字段信息 
        /// </summary> 
        public DataSet GetRelationModuleCalculateFieldConfig(int funId)
        {
            return new ClientCheckDataDal().GetRelationModuleCalculateFieldConfig(funId);
        }

        /// <summary>
        ///  描述:获取用户当前使用的HTML模板  
        /// </summary> 
        public DataSet GetHTMLTemplate(int funId, string sourceID)
        {
            // Both arguments go to the data layer as given; a null or empty sourceID is not
            // checked here.
            return new ClientCheckDataDal().GetHTMLTemplate(funId, sourceID);
        }

        /// <summary>
        /// 获取Word模板
        /// </summary>
        public DataSet GetWordBookTemplate(int funId, string sourceID)
        {
            return new ClientCheckDataDal().GetWordBookTemplate(funId, sourceID);

        }
    }
}

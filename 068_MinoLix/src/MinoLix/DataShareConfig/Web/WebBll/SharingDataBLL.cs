/*
 * Wraps the data-sharing rule data-access class for the web layer, turning DataSet results into
 * XML strings and XML input back into a DataSet. Each method creates a new SharingDataDLL, so no
 * state is shared between calls. Both read methods return an empty string when the DataSet has no
 * rows, so callers must treat empty text as "no rules found" rather than try to parse it.
 */
namespace MinoLix.DataShareConfig.Web.WebBll
{
    /// <summary>
    /// 功能模块数据共享设置表 业务逻辑层
    /// </summary>
    public class SharingDataBLL
    {
        /// <summary>
        /// 获取数据共享规则
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetDataSharing()
        {
            var da = new MinoLix.DataShareConfig.Web.WebDal.SharingDataDLL();
            var ds = da.GetDataSharing();

            // Only a DataSet that has rows is serialized. An empty result never becomes an empty
            // XML document.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                return MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
            }

            return string.Empty;
        }

        /// <summary>
        /// 添加和修改数据共享规则
        /// </summary>
        /// <param name="xml"></param>
        /// <returns>0成功，1失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int SaveDataSharing(string xml)
        {
            var da = new MinoLix.DataShareConfig.Web.WebDal.SharingDataDLL();
            // The incoming XML is parsed into a DataSet before the data layer sees it, so the save
            // works on tables, not text.
            var ds = Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
            return da.SaveDataSharing(ds);
        }

        /// <summary>
        /// 删除数据共享规则
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>0成功，1失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int DeleteDataSharing(string Id)
        {
            var da = new MinoLix.DataShareConfig.Web.WebDal.SharingDataDLL();
            // The id is passed on as a string, without parsing or checks at this level.
            return da.DeleteDataSharing(Id);
        }

        /// <summary>
        /// 根据规则Id获取共享规则实例
        /// </summary>
        /// <param name="id">规则Id</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetDataSharingById(string id)
        {
            var da = new MinoLix.DataShareConfig.Web.WebDal.SharingDataDLL();
            var ds = da.GetDataSharingById(id);

            // This follows the same empty-row rule as GetDataSharing, so an id that matches no
            // rows yields an empty string.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                return MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
            }

            return string.Empty;
        }
    }
}

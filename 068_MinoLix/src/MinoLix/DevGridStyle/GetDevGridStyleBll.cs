/*
 * Thin business-layer wrapper that passes each DevGrid style request, keyed by function ID, to a
 * new GetDevGridStyle instance and returns its answer unchanged. No state is kept between calls.
 */
using System.Collections.Generic;
using System.Data;

namespace MinoLix.DevGridStyle
{
    /// <summary>
    /// DevGrid类库
    /// </summary>
    public class GetDevGridStyleBll
    {
        /// <summary>
        /// 得到DevGrid列字段风格数据
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="StyleFieldList">风格风格字段</param>
        /// <param name="CellStyleDs">单元格风格数据集</param>
        /// <param name="RowStyleDs">行风格数据集</param>
        public void GetDevGridStyleData(int funId, List<string> StyleFieldList, DataSet CellStyleDs, DataSet RowStyleDs)
        {
            // This method returns nothing, so any style data can only reach the caller through the
            // list and the two data sets it passes in.
            GetDevGridStyle _GetDevGridStyle = new GetDevGridStyle();
            _GetDevGridStyle.GetDevGridStyleData(funId, StyleFieldList, CellStyleDs, RowStyleDs);
        }

        /// <summary>
        /// 得到DevGrid行风格数据,注:由于.NET限制,这里返回的是一个数据集(非实体类)
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns>返回的数据集</returns>
        public DataSet GetDevGridRowStyleData(int funId)
        {
            GetDevGridStyle _GetDevGridStyle = new GetDevGridStyle();
            // The row and cell style getters return the lower layer's DataSet directly, with no
            // copy or check made here.
            return _GetDevGridStyle.GetDevGridRowStyleData(funId);
        }

        /// <summary>
        /// 得到DevGrid单元格风格数据,注:由于.NET限制,这里返回的是一个数据集(非实体类)
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns>返回的数据集</returns>
        public DataSet GetDevGridCellStyleData(int funId)
        {
            GetDevGridStyle _GetDevGridStyle = new GetDevGridStyle();
            return _GetDevGridStyle.GetDevGridCellStyleData(funId);
        }

        /// <summary>
        /// 得到DevGrid列风格数据
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns>返回的列风格数据字符串</returns>
        public List<string> GetDevGridStyleData(int funId)
        {
            // This overload differs only by its parameters: given just funId, it returns the
            // column style list instead of filling objects supplied by the caller.
            GetDevGridStyle _GetDevGridStyle = new GetDevGridStyle();
            return _GetDevGridStyle.GetDevGridStyleData(funId);
        }
    }
}

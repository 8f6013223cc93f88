using System.Web;
using System.Data;

/// <summary>
/// 合同文本模板标签 业务逻辑层
/// </summary>
public class OfficeWordBll
{
    public OfficeWordBll()
    { }
    /// <summary>
    /// 获取一个合同文本模板
    /// </summary>
    /// <param name="tempID"></param>
    /// <returns></returns>
    public DataSet GetTempWord(string tempID)
    {
        // Passes the template id straight to the data layer and returns its DataSet unchanged.
        DataSet ds = new OfficeWordDal().GetTempWord(tempID);
        return ds;
    }
    /// <summary>
    /// 更新合同文本模板
    /// </summary>
    /// <param name="funId">功能编号</param>
    /// <param name="sourceID">源数据编号</param>
    /// <param name="WordByte">Word文件字节</param>
    /// <param name="imgFieldname">存储Word的字段名称</param>
    /// <returns></returns>
    public int UpdateWord(int funId, string sourceID, string userId, byte[] WordByte, string imgFieldname)
    {
        OfficeWordDal officeWordBLL = new OfficeWordDal();
        // Returns the data layer's integer result as is; imgFieldname names the column that stores
        // the Word bytes.
        var result = officeWordBLL.UpdateWord(funId, sourceID, userId, WordByte, imgFieldname);
        return result;
    }
}

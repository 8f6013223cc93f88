/*
 * Forwards download requests unchanged to a WFDownLoadFileDal created in the constructor and
 * returns the byte array it gives back.
 */
using MinoLix.UpLoadFile.DAL;

/// <summary>
/// 类用于定义文件下载的业务逻辑
/// </summary>
public class WFDownLoadFileBLL
{
    WFDownLoadFileDal downdal;//文件下载DAL变量

    public WFDownLoadFileBLL()
    {
        this.downdal = new WFDownLoadFileDal();
    }

    public byte[] DownFileOutSream(string keyFieldName, string keyfieldValue, string strImageFieldName, string tableName)
    {
        return downdal.DownFileOutSream(keyFieldName, keyfieldValue, strImageFieldName, tableName);
    }
}

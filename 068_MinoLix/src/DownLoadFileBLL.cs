/*
 * Passes file download requests through to one DownLoadFileDal, created per instance, and returns
 * the file content as a byte array.
 */
using System.Web;

public class DownLoadFileBLL
{
    DownLoadFileDal downdal;

    public DownLoadFileBLL()
    {
        downdal = new DownLoadFileDal();
    }

    public byte[] DownFileOutSream(string GUID, string keyFieldName, string keyfieldValue, string strImageFieldName, int funId, string importWordType, HttpApplicationState Application)
    {
        return downdal.DownFileOutSream(GUID, keyFieldName, keyfieldValue, strImageFieldName, funId, importWordType, Application);
    }

    public byte[] DownFileOutSream(string SourceId, int funId, string ImgFieldName)
    {
        return downdal.DownFileOutSream(SourceId, funId, ImgFieldName);
    }

    /// <summary>
    /// This forwards to the single-argument DownFileOutSream overload of the data layer.
    /// </summary>
    public byte[] DownFileOutSream4RJ(string ContractorID)
    {
        return downdal.DownFileOutSream(ContractorID);
    }
}

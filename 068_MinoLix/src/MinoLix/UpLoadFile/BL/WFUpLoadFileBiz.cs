/*
 * Business-layer wrapper that passes uploaded file content, given either as a stream with its
 * length or as a byte array, to a WFUpLoadFileDAO and returns the file id it assigns.
 */
using MinoLix.UpLoadFile.DAL;
using System.IO;

namespace MinoLix.UpLoadFile.BL
{
    /// <summary>
    /// UpFile的上传业务逻辑封装
    /// </summary>
    public class WFUpLoadFileBiz
    {

        private WFUpLoadFileDAO ufdao = new WFUpLoadFileDAO();
        
        public void SaveBinaryStreamToDB(Stream sourceStream, int streamLen, out string fileId)
        {
            ufdao.SaveBinaryStreamToDB(sourceStream, streamLen, out fileId);
            
        }

        public void SaveBinaryDataToDB(byte[] binaryData, out string fileId)
        {
            ufdao.SaveBinaryDataToDB(binaryData, out fileId);
           
        }
    }
}

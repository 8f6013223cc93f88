/*
 * Wraps one UpLoadFileDAO, created in the constructor, and passes each upload or PDF call straight
 * through to it with the same arguments. The DAO's result, out values and exceptions reach the
 * caller unchanged.
 */
using System;
using MinoLix.UpLoadFile.DAL;

namespace MinoLix.UpLoadFile.BL
{
    public class UpLoadFileBiz
    {
        /// <summary>
        /// Shared by every call on this instance; it is assigned only in the constructor.
        /// </summary>
        UpLoadFileDAO ufdao;

        public UpLoadFileBiz()
        {
            ufdao = new UpLoadFileDAO();
        }
        public void SaveBinaryStreamToDB(System.IO.Stream sourceStream, int streamLen, out string fileId)
        {
            
            //上传
            ufdao.SaveBinaryStreamToDB(sourceStream, streamLen, out fileId);
        }
        public void SaveBinaryDataToDB(byte[] binaryData, out string fileId)
        {
            //上传

            ufdao.SaveBinaryDataToDB(binaryData,out fileId);

        }
        /// <summary>
        /// 保存打印PDF
        /// </summary>
        public Boolean SavePdf(string draftcode, int FunId, string userCode, string ImgType, byte[] binaryData,out string errMsg) 
        {
            // The DAO's Boolean result and errMsg are returned as they are, with no added checks
            // or translation.
            return ufdao.SavePdf(draftcode, FunId, userCode, ImgType,binaryData,out errMsg);
        }
        public void SaveBinaryDataToDB(byte[] buffer, string strFileGuid)
        {
            ufdao.SaveBinaryDataToDB(buffer, strFileGuid);
        }
    }
}

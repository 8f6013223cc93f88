/*
 * Stores uploaded file bytes as a temporary image row and returns the new row's GUID as the file
 * ID. The stream overload first reads streamLen bytes into a buffer, then calls the byte overload
 * to do the insert into EMTempImage. Rows in EMTempImage older than one day are purged by
 * EMUserLoginInfo.DeleteEMSessionData.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using statement = System.Data.Common;
using System.IO;
using MinoLix.Common.EmException;

namespace MinoLix.UpLoadFile.DAL
{
    public class WFUpLoadFileDAO : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 保存文件流到数据库中
        /// </summary>
        /// <param name="sourceStream">文件流</param>
        /// <param name="streamLen">文件流的长度</param>
        /// <param name="fileId">文件id</param>
   
        public void SaveBinaryStreamToDB(Stream sourceStream,Int32 streamLen, out string fileId)
        { 
            byte[] sendContent  = new byte[streamLen];
            int offset = 0;
            while (offset < streamLen)
            {
                // Read can return fewer bytes than asked, so the loop keeps reading until
                // streamLen bytes arrive or the stream ends.
                int read = sourceStream.Read(sendContent, offset, streamLen - offset);
                if (read <= 0)
                {
                    // If the stream ends early, the rest of the buffer stays zero and the full
                    // streamLen bytes are still saved.
                    break;
                }
                offset += read;
            }
            SaveBinaryDataToDB(sendContent, out fileId);
        }

        /// <summary>
        /// 保存二进制数据到系统中转表
        /// </summary>
        /// <param name="binaryData">二进制数据</param>
        /// <param name="fileId">文件ID</param>
        public void SaveBinaryDataToDB(byte[] binaryData, out string fileId)
        {
            // fileId stays empty unless the insert below reports at least one affected row.
            Int32 imgSize = 0; fileId = "";
            Guid newGUID = Guid.NewGuid();
            string strFileID = newGUID.ToString();


            ParamList.Clear();
            ParamList.Add(new MinoLix.DataBaseClient.EMParameter("@sID", strFileID));
            ParamList.Add(new MinoLix.DataBaseClient.EMParameter("@Img", binaryData));
            ParamList.Add(new MinoLix.DataBaseClient.EMParameter("@sdate", DateTime.Now));
            string insql = SqlUtil.GetInsertsql("EMTempImage", "GUID,ImageField,CreateTime",
                                                 "@sID,@Img,@sdate");

            // imgSize holds the number of affected rows, not the size of the image.
            imgSize = DaoService.ExecuteNonQuery(CommandType.Text, insql, ParamList);
            if (imgSize > 0)
            {
                fileId = strFileID;
            }


        }
    }
}

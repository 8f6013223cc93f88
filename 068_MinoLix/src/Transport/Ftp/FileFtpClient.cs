/*
 * Wraps FtpWebRequest for three single operations: appending a local file to the server,
 * downloading to a local folder, and deleting. Each method returns false for a non-ftp URI,
 * otherwise opens a new request with KeepAlive off and the given credentials, and returns true
 * once the server response arrives. Server errors surface as exceptions from GetResponse rather
 * than as false.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Net;

namespace Transport.Ftp
{
    /// <summary>
    /// Ftp访问封装类。
    /// 包括：上传，下载，删除。
    /// </summary>
    public class FileFtpClient
    {

        #region 上传下载

        #region 文件上传
        public bool UpLoadFile(string ftpUri, string filepath,
            string loginUser, string loginPassword)
        {
            // The Uri constructor throws on a malformed string before any network work starts.
            Uri serverUri = new Uri(ftpUri);
            
            // AppendFileOnServer returns false only for a non-ftp scheme.
            if (AppendFileOnServer(filepath, serverUri, loginUser, loginPassword))
            {
                return true; 
            }
            return false;
        }
        /// <summary>
        ///  文件上传
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="serverUri"></param>
        /// <param name="loginUser"></param>
        /// <param name="loginPassword"></param>
        /// <returns></returns>
        private bool AppendFileOnServer( string fileName, Uri serverUri,  string loginUser, string loginPassword )
        {
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }
            // AppendFile, set on the next line, adds the bytes to the end of the file named by
            // serverUri rather than replacing it.
            FtpWebRequest FileDest = (FtpWebRequest)WebRequest.Create(serverUri);
            //指定ftp请求方式
            FileDest.Method = WebRequestMethods.Ftp.AppendFile;
            // With KeepAlive off, the control connection closes after this single request.
            FileDest.KeepAlive = false;
            FileStream fileStream =
                       new FileStream(fileName, FileMode.Open, FileAccess.Read);
            // The whole file is read into one buffer so ContentLength can be set to its exact size
            // before the request stream opens.
            byte[] fileOstring = new byte[fileStream.Length];
            fileStream.Read(fileOstring, 0, (int)fileStream.Length);
            fileStream.Close();
            FileDest.ContentLength = fileOstring.Length;
            FileDest.Credentials = new NetworkCredential(loginUser, loginPassword);
            Stream sr = FileDest.GetRequestStream();
            sr.Write(fileOstring, 0, fileOstring.Length);
            sr.Close();
            // Fetching the response completes the upload. Its contents are not examined beyond
            // closing it.
            FtpWebResponse crft = (FtpWebResponse)FileDest.GetResponse();
            crft.Close();
            return true;
        }
        #endregion

        #endregion

        public bool DownLoadFile(string fileName, string savePath,
           Uri serverUri, string loginUser, string loginPwd)
        {
            bool result = false;
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }
            FtpWebRequest Reqs = (FtpWebRequest)WebRequest.Create(serverUri);
            Reqs.KeepAlive = false;
            Reqs.Credentials = new NetworkCredential(loginUser,  loginPwd);
            Reqs.Method = WebRequestMethods.Ftp.DownloadFile;
            // Binary mode in passive mode transfers the bytes unchanged.
            Reqs.UseBinary = true;
            Reqs.UsePassive = true;
            using (FtpWebResponse crps = (FtpWebResponse)Reqs.GetResponse())
            {
                // The local name comes from fileName, not from the server path in serverUri, and
                // FileMode.Create overwrites an existing file of that name.
                string thefilepath = Path.Combine(savePath, fileName);
                FileStream fs = new FileStream(thefilepath, FileMode.Create, FileAccess.Write);
                int BufferSize = 1024 ;
                byte[] ByteBuffer = new byte[BufferSize];
                int i = 0;
                Stream rstrs = crps.GetResponseStream();
                // Copies in 1024-byte chunks until Read returns 0 at end of stream. Example: a
                // 2500-byte file can arrive as reads of 1024, 1024 and 452 bytes.
                while ((i = rstrs.Read(ByteBuffer, 0, BufferSize)) > 0)
                {
                    fs.Write(ByteBuffer, 0, i);
                }
                fs.Close();
                rstrs.Close();
                crps.Close();
                result = true;
            }
            return result;
        }

        public bool DeleteFile(Uri serverUri, string loginUser, string loginPwd)
        {
            bool result = false;
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }
            // The server file removed is the one named by serverUri itself.
            FtpWebRequest Reqs = (FtpWebRequest)WebRequest.Create(serverUri);
            Reqs.KeepAlive = false;
            Reqs.Method = System.Net.WebRequestMethods.Ftp.DeleteFile;
            Reqs.Credentials = new NetworkCredential(loginUser, loginPwd);
            using (FtpWebResponse crps = (FtpWebResponse)Reqs.GetResponse())
            {
                crps.Close();
                result = true;
            }
                return result;
        }
    }

}

/*
 * Moves document bytes between memory, uploaded HTTP files and disk, resolving relative names
 * against the process's current working directory. Uploads are saved under a fresh GUID name in
 * that directory or at a caller-given path, and the name is returned so the file can later be
 * read, checked or deleted by path. Save, read and delete calls wrap failures in a new Exception
 * with a prefixed message, while directory clearing writes failures to the console and returns
 * false.
 */
using System;
using System.Web;
using System.IO;

namespace MinoLix.WordCompare
{
    public class FileDealCompare
    {
        /// <summary>
        /// 获取当前目录执行文件操作
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <returns></returns>
        public string GetFileName(string FilePath)
        {
            // Uses the process working directory, not the application's base directory, and joins
            // with a backslash, so "a.docx" under C:\app becomes C:\app\a.docx.
            string cmdPath = Directory.GetCurrentDirectory();
            return cmdPath + "\\" + FilePath;
        }
        /// <summary>
        /// 删除磁盘文件
        /// </summary>
        /// <param name="Directory">注意此功能是删除目录下所有文件除此目录</param>
        public bool DeleteDirectory(string Directory)
        {
            try
            {
                foreach (string f in System.IO.Directory.GetFiles(Directory))
                {
                    System.IO.File.Delete(f);
                }
                // Each subdirectory is emptied first because Directory.Delete without the
                // recursive flag fails on a non-empty directory; the directory passed in is itself
                // kept.
                foreach (string d in System.IO.Directory.GetDirectories(Directory))
                {
                    SubDeleteDirectory(d);
                    System.IO.Directory.Delete(d);
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure stops the loop, leaving whatever was not yet deleted, and is
                // reported through the return value rather than thrown.
                Console.WriteLine("删除文件夹时发生错误:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// 删除目录下的文件及子目录
        /// </summary>
        /// <param name="Directory"></param>
        /// <returns></returns>
        private bool SubDeleteDirectory(string Directory)
        {
            // Same steps as DeleteDirectory, applied recursively to each nested level so the
            // deepest directories are emptied and removed first.
            try
            {
                foreach (string f in System.IO.Directory.GetFiles(Directory))
                {
                    System.IO.File.Delete(f);
                }
                foreach (string d in System.IO.Directory.GetDirectories(Directory))
                {
                    SubDeleteDirectory(d);
                    System.IO.Directory.Delete(d);
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("删除文件夹时发生错误:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// 将一个数组类型的文件保存至执行目录
        /// 文件内容保存在数据库
        /// </summary>
        /// <param name="FileName">执行目录的相对路径</param>
        /// <param name="FilesConnet">文件内容[数据库数据保存格式]</param>
        public bool SaveToCurrentPathFile(string FileName, byte[] FilesConnet)
        {
            try
            {

                string exports_file = GetFileName(FileName);
                // FileMode.Create overwrites an existing file or creates a new one, so an earlier
                // file under the same name is replaced.
                FileStream fs = new FileStream(exports_file, FileMode.Create, FileAccess.Write);
                fs.Write(FilesConnet, 0, FilesConnet.Length); //将数据流写入文件
                fs.Flush();
                if (fs != null) fs.Close();
            }
            catch (Exception ex)
            {
                // The original exception is folded into the message text only, so callers see a
                // plain Exception with the prefix.
                throw new Exception("保存文件操作：" + ex.Message);
            }
            return true;

        }
        /// <summary>
        /// 文件写入到指定的目录
        /// </summary>
        /// <param name="FilePath">要保存文件的磁盘机路径</param>
        /// <param name="FilesConnet">文件的内容 数据库文件流</param>
        public bool SaveToServicePathFile(string FilePath, byte[] FilesConnet)
        {
            try
            {

                // Unlike SaveToCurrentPathFile, the path is used exactly as given, relative paths
                // resolving against the working directory.
                FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
                fs.Write(FilesConnet, 0, FilesConnet.Length); //将数据流写入文件
                fs.Flush();
                if (fs != null) fs.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("保存文件操作：" + ex.Message);
            }
            return true;
        }
        /// <summary>
        /// 保存文件操作
        /// </summary>
        /// <param name="HttpFile">需要保存的文件</param>
        /// <param name="NewFileName">保存到服务器的文件名称*(方便移除服务器上临时文件)</param>
        public bool SavePostFile(HttpPostedFile HttpFile, string sFileName, out string NewFileName)
        {
            try
            {
                Guid Temp = Guid.NewGuid();
                // Keeps the dot and everything after the last one, so "report.v2.docx" gives
                // ".docx"; a name without a dot makes LastIndexOf return -1 and Substring throw.
                string Ext_file = sFileName.Substring(sFileName.LastIndexOf('.'), sFileName.Length - sFileName.LastIndexOf('.'));
                // A GUID name keeps uploads with the same original name from overwriting each
                // other in the working directory.
                NewFileName = Temp.ToString() + Ext_file;
                HttpFile.SaveAs(GetFileName(NewFileName));
              
            }
            catch (Exception ex)
            {
                throw new Exception("保存文件操作：" + ex.Message);
            }
            return true;
        }
        /// <summary>
        /// 保存文件操作
        /// </summary>
        /// <param name="HttpFile">需要保存的文件</param>
        /// <param name="NewFileName">保存到服务器的文件名称*(方便移除服务器上临时文件)</param>
        public bool SavePostFileNew(HttpPostedFile HttpFile, string sFileName, out string NewFileName)
        {
            try
            {
                // The extension is still computed, so a name without a dot throws here before
                // anything is saved.
                string Ext_file = sFileName.Substring(sFileName.LastIndexOf('.'), sFileName.Length - sFileName.LastIndexOf('.'));
                NewFileName = sFileName;
                // Saves to the caller's name unchanged, so an existing file at that path is
                // replaced.
                HttpFile.SaveAs(NewFileName);
            }
            catch (Exception ex)
            {
                throw new Exception("保存文件操作：" + ex.Message);
            }
            return true;
        }
      
        /// <summary>
        /// 读取服务器文件流操作
        /// </summary>
        /// <returns>输出文件流</returns>
        public byte[] ReadServicePathFile(string FilePath)
        {
            // A missing file yields null rather than an exception, so callers must check for null.
            if (!this.ExistsServicePathFile(FilePath)) return null;
            //创建文件流
            FileStream fs = null;
            try
            {
                //打开文件
                fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                long lFileSize = fs.Length;
                // The buffer is sized to the whole file, and the length is cast to int for the
                // read.
                byte[] data = new byte[lFileSize];
                //读取数据
                fs.Read(data, 0, (int)lFileSize);
                //关闭文件流对象
                if (fs != null) fs.Close();

                //输出
                return data;
            }
            catch (Exception ex)
            {
                throw new Exception("读取文件操作：" + ex.Message);
            }
        }
        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool ExistsServicePathFile(string FileName)
        {
            // File.Exists returns false instead of throwing for null, empty or invalid paths.
            if (File.Exists(FileName)) return true;
            else return false;
        }
        /// <summary>
        /// 删除服务器文件
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public bool DeleteServicePathFile(string FilePath)
        {
            try
            {

                // File.Delete does not throw when the file is absent, so a missing file still
                // returns true.
                File.Delete(FilePath);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("删除失败：" + ex.Message);
            }
        }

    }
}

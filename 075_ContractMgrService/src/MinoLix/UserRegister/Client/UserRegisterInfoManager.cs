/*
 * Gathers and stores the registration data used for licensing. Reading collects the company name
 * and the C code, then looks up the stored record; each step catches its own errors into the
 * static Exceptions list instead of throwing, and callers drain that list with PopupExceptions.
 * Saving validates first and writes to the database only if validation passes. SaveToText writes
 * the codes to a dated text file asynchronously and reports the path through a callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Management;
using System.Data.Common;
using MinoLix.Util.DS;
using WebAppServer.WebApp.UserManage;

namespace MinoLix.UserRegister.Client
{
    //负责用户信息的存取
    public class UserRegisterInfoManager
    {
        //用于存储授权过程中的异常
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>
        /// 弹出异常列表
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Exception> PopupExceptions()
        {
            // Returns a copy and then clears the shared list, so each error is handed out once and
            // the next call starts empty.
            List<Exception> exceptions = new List<Exception>();
            exceptions.AddRange(UserRegisterInfoManager.Exceptions);
            UserRegisterInfoManager.Exceptions.Clear();
            return exceptions;
        }

        /// <summary>
        /// 获取用户授权信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Entity.UserRegisterInfo GetUserRegisterInfo()
        {
            string userCodeC = string.Empty;//用户C码

            string userCodeB = string.Empty;//系统机构代码。 系统名称
            Entity.UserRegisterInfo userRegInfo = null;

            // Each step has its own try, so one failure does not stop the rest: if the company
            // lookup throws, the B code stays empty and the C code is still read.
            try
            {
                //获取B码
                userCodeB = new DAO.CompanyInfoDAO().GetCompanyName();
            }
            catch (Exception e)
            {
                Exceptions.Add(e);
            }

            try
            {
                //获取C码
                userCodeC = UserCodeCReader.ReadUserCodeC();
            }
            catch (Exception e)
            {
                Exceptions.Add(e);
            }
            
            try
            {

                // Runs even when an earlier step failed, in which case one or both codes are empty
                // strings.
                userRegInfo = new DAO.RegisterInfoDAO().GetUserRegInfo(userCodeC, userCodeB);

            }
            catch (Exception e)
            {
                Exceptions.Add(e);
            }

            // With no stored record, a new entity still carries the two codes so the caller can
            // show or register them.
            if (userRegInfo == null)
            {
                userRegInfo = new Entity.UserRegisterInfo();//授权文件里面没有读取到授权信息
                userRegInfo.UserCodeC = userCodeC;
                userRegInfo.UserCodeB = userCodeB;
            }
            return userRegInfo;
        }

        /// <summary>
        /// 保存授权信息
        /// </summary>
        /// <param name="userRegInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveUserRegInfo(MinoLix.UserRegister.Entity.UserRegisterInfo userRegInfo)
        {
           MinoLix.UserRegister.Client.UserRegInfoValidator validator = new UserRegInfoValidator();
           // On failure the validator's errors are copied to the shared list and nothing is saved.
           if (!validator.Validate(userRegInfo))
           {
              Exceptions.AddRange(validator.Exceptions);
              return;
           }
            // Only RegisterInfoDAOException is caught; any other exception from the save reaches
            // the caller.
            try
            {
                //用户点注册 先保存到数据库
                new DAO.RegisterInfoDAO().SaveUserRegInfo(userRegInfo);
            }
            catch (DAO.RegisterInfoDAO.RegisterInfoDAOException doe)
            {
                Exceptions.Add(doe);
            }
        }

        /// <summary>
        /// 将注册信息保存到文本文件
        /// </summary>
        /// <param name="userRegInfo"></param>
        /// <param name="callback">回调函数 文本文件保存路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveToText(MinoLix.UserRegister.Entity.UserRegisterInfo userRegInfo, Action<string> callback)
        {
            StringBuilder sb = new StringBuilder();
            // Backslashes in the login name become dashes, so a name such as a domain account
            // yields a value usable in the header and file name.
            sb.AppendLine(string.Format("[{0}-用户码-{1}]", Computer.Instance().LoginUserName.Replace(@"\", "-"), DateTime.Now.ToString("yyyy-MM-dd")));
            // AuthNum is appended after the formatted text, so the SNA line holds code A followed
            // directly by the count.
            sb.AppendLine(string.Format("SNA={0}", userRegInfo.UserCodeA.EMTo<string>(string.Empty)) + userRegInfo.AuthNum);
            sb.AppendLine(string.Format("SNB={0}", userRegInfo.UserCodeB.EMTo<string>(string.Empty)));
            sb.AppendLine(string.Format("SNC={0}", userRegInfo.UserCodeC.EMTo<string>(string.Empty)));
            // The file goes to the current directory; FileMode.Create replaces an earlier file of
            // the same name from the same day.
            string regInfoSavePath = string.Format(@"{0}\{1}-{2}用户码信息.txt", System.IO.Directory.GetCurrentDirectory(), Computer.Instance().LoginUserName.Replace(@"\", "-"), DateTime.Now.ToString("yyyy-MM-dd"));
            System.IO.FileStream fs = System.IO.File.Open(regInfoSavePath, System.IO.FileMode.Create);
            byte[] bytes = Encoding.Default.GetBytes(sb.ToString());
            // The write is asynchronous, so this method returns before the file is written; the
            // stream is closed and the path reported only inside the completion callback.
            fs.BeginWrite(bytes, 0, bytes.Length, (ar) =>
            {
                if (ar.IsCompleted)
                {
                    fs.Close();
                    if (callback != null)
                    {
                        callback(regInfoSavePath);
                    }
                }
            }, regInfoSavePath);
        }
    }
}

/*
 * Static facade that forwards software registration, lock and edition checks and user-count
 * control to one IAuthorizationService, a DotNetAuthorization created when the class is first
 * used. The ref arguments are passed straight through, so the service can update the caller's
 * variables.
 */
using System;
using System.Windows.Forms;
using MinoLix.AllaRel;

namespace MinoLix.AllaRel
{
    public static class EMAuthorizationHelper
    {
        /// <summary>
        /// Shared by every caller for the life of the process, so this line is the single place
        /// where the implementation is chosen.
        /// </summary>
        private static IAuthorizationService service = new DotNetAuthorization();

        //调用注册窗口界面软件注册
        public static void SoftReg()
        {
            service.SoftReg();
        }

        public static bool CkeckUltraLock(ref Int32 ichecknum)
        {
            return service.CkeckUltraLock(ref ichecknum);
        }

        public static void Chkzhenban(ref Int32 ichecknum, ref Int32 itrinum, ref Int32 itritimerInterval, ref bool boltritimer)
        {
            service.Chkzhenban(ref ichecknum, ref itrinum, ref itritimerInterval, ref boltritimer);
        }

        public static bool CheckExceedMaxUserNumber()
        {
            return service.CheckExceedMaxUserNumber();
        }


        public static bool UnRegisterCurrentUserToServer(string AuserID, string AClientIP)
        {
            return service.UnRegisterCurrentUserToServer(AuserID, AClientIP);
        }

        public static string GetSoftEdition()
        {
            return service.GetSoftEdition();
        }

    }
}

/*
 * Licence checks behind EMAuthorizationHelper: registration, lock and genuine-copy checks using
 * ref counters and timer state, the user limit, unregistering a user, and the edition text.
 */
using System;

namespace MinoLix.AllaRel
{
    /// <summary>
    /// The licence checks EMAuthorizationHelper forwards to (DotNetAuthorization, DelphiAuthorization).
    /// </summary>
    internal interface IAuthorizationService
    {
        void SoftReg();

        bool CkeckUltraLock(ref Int32 ichecknum);

        void Chkzhenban(ref Int32 ichecknum, ref Int32 itrinum, ref Int32 itritimerInterval, ref bool boltritimer);

        bool CheckExceedMaxUserNumber();

        bool UnRegisterCurrentUserToServer(string AuserID, string AClientIP);

        string GetSoftEdition();
    }
}

/*
 * Implements IAuthorizationService by passing every call unchanged to the static EMWarrant
 * methods; this class adds no logic, checks or state of its own.
 */
namespace MinoLix.AllaRel
{
    internal class DelphiAuthorization : IAuthorizationService
    {
        public void SoftReg()
        {
            EMWarrant.SoftReg();
        }

        public bool CkeckUltraLock(ref int ichecknum)
        {
            return EMWarrant.CkeckUltraLock(ref ichecknum);
        }

        /// <summary>
        /// The four ref values go to EMWarrant as they are, so whatever it writes into them is what
        /// the caller sees after the call.
        /// </summary>
        public void Chkzhenban(ref int ichecknum, ref int itrinum, ref int itritimerInterval, ref bool boltritimer)
        {
            EMWarrant.Chkzhenban(ref ichecknum, ref itrinum, ref itritimerInterval, ref boltritimer);
        }

        public bool CheckExceedMaxUserNumber()
        {
            return EMWarrant.CheckExceedMaxUserNumber();
        }

        public bool UnRegisterCurrentUserToServer(string AuserID, string AClientIP)
        {
            return EMWarrant.UnRegisterCurrentUserToServer(AuserID, AClientIP);
        }

        public string GetSoftEdition()
        {
            return EMWarrant.GetSoftEdition();
        }
    }
}

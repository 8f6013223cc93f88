namespace MinoLix.UserRegister.Client
{
    /// <summary>
    /// Stand-in for the licence validator, whose code is not in the project: it always refuses,
    /// granting no licensed users, no trial users and no trial time.
    /// </summary>
    public class EMLicenseValidator
    {
        public void Chkzhenban(ref int ichecknum, ref int itrinum, ref int itritimerInterval, ref bool boltritimer)
        {
            ichecknum = 0;
            itrinum = 0;
            itritimerInterval = 0;
            boltritimer = false;
        }
    }
}

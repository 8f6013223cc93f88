// Stand-in for the USB dongle (NOX) API, whose library is not in the project: it finds no dongle.
namespace WebAppServer.WebApp.UserManage
{
    /// <summary>
    /// No dongle can be reached here, so NoxFind always reports none found (a non-zero result)
    /// and NoxGetUID always fails; the reader then falls back to its fixed code.
    /// </summary>
    public static class DogAPI
    {
        public static int NoxFind(int vendorId, int[] handles, out int findNum)
        {
            findNum = 0;
            return -1;
        }

        public static int NoxGetUID(int handle, byte[] uid)
        {
            return -1;
        }
    }
}

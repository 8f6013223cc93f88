/*
 * Exposes report operations through the static EMReportHelper, which forwards every call to a
 * single IReportService instance created on first use. There are two implementations. DelphiReport
 * passes each argument unchanged to native exports of EMWinDll.dll through P/Invoke, while every
 * DotNetReport method has an empty body. GetService only ever creates DotNetReport, so the
 * helper's calls currently return without touching PORepStr or POerror. Callers pass a
 * userAndTempIDXml string, a zip flag and a format number, and read results back through the two
 * StringBuilder references.
 */
namespace MinoLix.GarneTro
{
    // ReSharper disable InconsistentNaming

    using System.Text;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delphi报表方式的实现,不能被外部程序集直接使用
    /// </summary>
    internal class DelphiReport : IReportService
    {
        #region IReportService 成员

        /// <summary>
        /// Each method here is a one-line pass-through to the matching EMWinDll extern, with the
        /// same arguments in the same order.
        /// </summary>
        public void DesignBSReport(string userID)
        {
            EMWinDll.DesignBSReport(userID);
        }

        /// <summary>
        /// Forwards the SQL text and parameter object to the native export. Both builders are
        /// passed by reference, so any output or error text the native side assigns reaches the
        /// caller.
        /// </summary>
        public void OpenBSDataControllerRep(string userAndTempIDXml, string ASQLstr, object AparaArray, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            EMWinDll.OpenBSDataControllerRep(userAndTempIDXml, ASQLstr, AparaArray, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        public void OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            EMWinDll.OpenBSDataVindicatorRep(userAndTempIDXml, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        public void OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            EMWinDll.OpenBSFreeWFRep(userAndTempIDXml, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        /// <summary>
        /// Forwards the same way as OpenBSFreeWFRep, with an extra AFixWFID string placed ahead of
        /// the zip flag.
        /// </summary>
        public void OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            EMWinDll.OpenBSFixedWFRep(userAndTempIDXml, AFixWFID, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        public void PrefixManage()
        {
            EMWinDll.PrefixManage();
        }

        #endregion
    }

    /// <summary>
    /// 引用Delphi生成的DLL的类
    /// </summary>
    internal class EMWinDll
    {
        /// <summary>
        /// Each extern binds to the export with the same name in EMWinDll.dll. The library is
        /// located on the first call, so a missing DLL raises DllNotFoundException at that point
        /// rather than when the type loads. CharSet.Ansi marshals string arguments as single-byte
        /// ANSI text.
        /// </summary>
        [DllImport("EMWinDll.dll", CharSet = CharSet.Ansi)]
        public static extern void DesignBSReport(string userID);

        /// <summary>
        /// Under default marshaling, the object parameter goes across as a COM VARIANT and each
        /// bool as a four-byte Win32 BOOL, so the native signature must accept those shapes.
        /// </summary>
        [DllImport("EMWinDll.dll", CharSet = CharSet.Ansi)]
        public static extern void OpenBSDataControllerRep(
            string userAndTempIDXml,
            string ASQLstr,
            object AparaArray,
            bool AZip,
            int AReportFormat,
            ref StringBuilder PORepStr,
            ref StringBuilder POerror);

        [DllImport("EMWinDll.dll", CharSet = CharSet.Ansi)]
        public static extern void OpenBSDataVindicatorRep(
            string userAndTempIDXml,
            bool AZip,
            int AReportFormat,
            ref StringBuilder PORepStr,
            ref StringBuilder POerror);

        [DllImport("EMWinDll.dll", CharSet = CharSet.Ansi)]
        public static extern void OpenBSFreeWFRep(
            string userAndTempIDXml,
            bool AZip,
            int AReportFormat,
            ref StringBuilder PORepStr,
            ref StringBuilder POerror);

        [DllImport("EMWinDll.dll", CharSet = CharSet.Ansi)]
        public static extern void OpenBSFixedWFRep(
            string userAndTempIDXml,
            string AFixWFID,
            bool AZip,
            int AReportFormat,
            ref StringBuilder PORepStr,
            ref StringBuilder POerror);

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect happens entirely on the native
        /// side.
        /// </summary>
        [DllImport("EMWinDll.dll", CharSet = CharSet.Ansi)]
        public static extern void PrefixManage();
    }

    public static class EMReportHelper
    {
        /// <summary>
        /// Shared by all callers of the helper. It stays null until the first call, and the same
        /// instance then serves every later call.
        /// </summary>
        private static IReportService service = null;

        /// <summary>
        /// Every public method calls this before touching service, because the field starts out
        /// null and would otherwise throw NullReferenceException.
        /// </summary>
        private static void GetService()
        {
            if (service == null)
            {
                // Only DotNetReport is created here, so switching to the native backend means
                // changing this line; DelphiReport implements the same interface.
                service = new DotNetReport();
            }
        }

        public static void DesignBSReport(string userID)
        {
            GetService();
            service.DesignBSReport(userID);
        }

        /// <summary>
        /// Passes both builders by ref so that whatever the service assigns reaches the caller.
        /// With DotNetReport they come back exactly as given, null included.
        /// </summary>
        public static void OpenBSDataControllerRep(string userAndTempIDXml, string ASQLstr, object AparaArray, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            GetService();
            service.OpenBSDataControllerRep(userAndTempIDXml, ASQLstr, AparaArray, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        public static void OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            GetService();
            service.OpenBSDataVindicatorRep(userAndTempIDXml, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        public static void OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            GetService();
            service.OpenBSFreeWFRep(userAndTempIDXml, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        public static void OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
            GetService();
            service.OpenBSFixedWFRep(userAndTempIDXml, AFixWFID, AZip, AReportFormat, ref PORepStr, ref POerror);
        }

        public static void PrefixManage()
        {
            GetService();
            service.PrefixManage();
        }
    }

    /// <summary>
    /// 暂时还不支持
    /// </summary>
    internal class DotNetReport : IReportService
    {
        #region IReportService 成员

        /// <summary>
        /// This method and all the others in the class do nothing: calls succeed silently and leave
        /// ref arguments unchanged.
        /// </summary>
        public void DesignBSReport(string userID)
        {
        }

        public void OpenBSDataControllerRep(string userAndTempIDXml, string ASQLstr, object AparaArray, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
        }

        public void OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
        }

        public void OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
        }

        public void OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror)
        {
        }

        public void PrefixManage()
        {
        }

        #endregion
    }

    /// <summary>
    /// Has no access modifier, so it is internal, and outside assemblies reach the implementations
    /// only through EMReportHelper. Its six members mirror the EMWinDll externs one to one, which
    /// lets DelphiReport forward calls without any conversion.
    /// </summary>
    interface IReportService
    {
        void DesignBSReport(string userID);
        void OpenBSDataControllerRep(string userAndTempIDXml, string ASQLstr, object AparaArray, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror);
        void OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror);
        void OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int AReportFormat, ref StringBuilder PORepStr, ref StringBuilder POerror);
        void OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int AReportFormat,
            ref StringBuilder PORepStr, ref StringBuilder POerror);
        void PrefixManage();
    }
}

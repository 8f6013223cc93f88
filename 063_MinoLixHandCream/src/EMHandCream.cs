
/*
 * Answers the server-facing interface with fixed settings, returning the pen workflow type and the
 * standard word comparison on every call.
 */
namespace MinoLix.HandCream
{
    using EMEnum;

    public class EMHandCream : IEMHandCreamForServer
    {
        public EMWFTypeEnum GetEMWFType()
        {
            EMWFTypeEnum temWFType = EMWFTypeEnum.fromCam;
            // Replaces the fromCam value set just above, so callers get fromPen.
            temWFType = EMWFTypeEnum.fromPen;
            return temWFType;
        }

        public EMWordCompareTypeEnum GetWordCompareType()
        {
            EMWordCompareTypeEnum wordCompareType = EMWordCompareTypeEnum.standard;
            wordCompareType = EMWordCompareTypeEnum.standard;
            return wordCompareType;
        }
    }
}

namespace MinoLix.Language
{
    /// <summary>
    /// IDs in the UI language table (EMUILanguage) of the menu names a bill page hands its script (AddBillTemplet).
    /// The code tells none of their numbers: they take the next free IDs after the highest the code names (9811007),
    /// in one run with the other page caption IDs written so; an ID the table lacks leaves the caller's own text.
    /// </summary>
    public enum MenCodeConstInt
    {
        ARCHIVE = 9811158,
        GENER_REPORT
    }
}

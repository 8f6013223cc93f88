namespace EMEnum
{
    /// <summary>
    /// Where a customer's workflow input comes from, as EMHandCream reports it.
    /// </summary>
    public enum EMWFTypeEnum
    {
        fromCam,
        fromPen
    }

    /// <summary>
    /// The Word compare kind EMHandCream reports.
    /// </summary>
    public enum EMWordCompareTypeEnum
    {
        standard
    }
}

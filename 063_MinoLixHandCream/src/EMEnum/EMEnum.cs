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
}

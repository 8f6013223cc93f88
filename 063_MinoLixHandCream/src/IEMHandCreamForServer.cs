namespace MinoLix.HandCream
{
    /// <summary>
    /// What the server asks of EMHandCream (ClientUIControls: the Word compare kind of the forms it builds).
    /// </summary>
    public interface IEMHandCreamForServer
    {
        EMWordCompareTypeEnum GetWordCompareType();
    }
}

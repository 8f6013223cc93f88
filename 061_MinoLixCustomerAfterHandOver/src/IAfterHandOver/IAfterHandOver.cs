namespace MinoLix.Customer.IAfterHandOver
{
    using System.Collections.Generic;

    /// <summary>
    /// Customer hook the batch handover runs after the given records of function GNID passed to a new principal.
    /// </summary>
    public interface IAfterHandOver
    {
        void DoAfterHandOver(int GNID, List<string> sourceIDList, string principalID);
    }
}

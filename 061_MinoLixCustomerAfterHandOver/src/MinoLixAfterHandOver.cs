/*
 * Provides an after-hand-over implementation whose only method takes no action.
 */
namespace MinoLix.Customer.AfterHandOver
{
    using System.Collections.Generic;

    public class MinoLixAfterHandOver : MinoLix.Customer.IAfterHandOver.IAfterHandOver
    {
        #region IAfterHandOver 成员

        /// <summary>
        /// Returns at once without reading its arguments, so a null or empty list raises no error.
        /// </summary>
        public void DoAfterHandOver(int GNID, List<string> sourceIDList, string principalID)
        {
        }

        #endregion
    }
}

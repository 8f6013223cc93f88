/*
 * Checks that GetSignList of a user returns only the seals whose AllowUserID list names that user,
 * using two in-memory seals of which only S1 lists U1.
 */
using System.Data;
using System.Linq;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Permissions
{
    /// <summary>
    /// The seals (EMSecuritySign) a user may use: those whose AllowUserID list names the user.
    /// </summary>
    public class SealListTests
    {
        [Fact]
        public void AUserGetsTheSealsThatNameHimOnly()
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            var seals = data.Add("EMSecuritySign", "SignID", "SignName", "SignFileName", "UseFlag", "ApproveFlag", "AllowUserID");
            seals.Rows.Add("S1", "合同章", "s1.esp", "1", "0", "U1,U2");
            // U10 begins with U1, so S2 is left out only if list entries are matched whole.
            seals.Rows.Add("S2", "财务章", "s2.esp", "1", "0", "U10");

            DataSet ds = InMemoryDataAccess.Attach(new SignDal(), data).GetSignList("U1");

            Assert.Equal(new[] { "S1" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["SignID"].ToString()).ToArray());
        }
    }
}

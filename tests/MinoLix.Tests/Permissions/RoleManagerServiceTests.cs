/*
 * Checks that DeleteRole with an empty token list returns an empty string and runs nothing:
 * reflection reaches the service's private role object and its private data access, which is
 * attached to an in-memory store.
 */
using System.Collections.Generic;
using System.Reflection;
using MinoLix.PermissionsManager.RoleBusinessServer;
using MinoLix.PermissionsManager.Web;
using MinoLix.Tests.Fakes;
using MinoLix.ZalvoTra.EntityRoleAndUser;
using Xunit;

namespace MinoLix.Tests.Permissions
{
    /// <summary>
    /// The role and user manager service (SVC/EMUserRoleManagerServer.svc) of the permissions client.
    /// </summary>
    public class RoleManagerServiceTests
    {
        [Fact]
        public void ARoleIsNotDeletedForACallWithoutAToken()
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var service = new EMUserRoleManagerServer();
            var role = typeof(EMUserRoleManagerServer).GetField("role", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            var data = new InMemoryDataAccess();
            // Fields are looked up by name, so renaming role or _dal makes GetField return null
            // and this line throw.
            InMemoryDataAccess.Attach((RoleBusinessServerDAL)typeof(RoleBusinessServerBLL).GetField("_dal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(role), data);

            Assert.Equal("", service.DeleteRole(new List<Token>(), "R1"));
            Assert.Empty(data.Executed);
        }
    }
}

using System;
using MinoLix.AllaRel;
using Xunit;

namespace MinoLix.Tests.Forms075
{
    /// <summary>The licence checks stay in force: with no key nothing is granted.</summary>
    public class LicenceCheckTests
    {
        [Fact]
        public void UserCountCheckGrantsNoUsersNoTrialAndNoTrialTimeWithoutAKey()
        {
            int licensed = 50, trialUsers = 5, trialInterval = 30;
            bool trialTimer = true;

            EMAuthorizationHelper.Chkzhenban(ref licensed, ref trialUsers, ref trialInterval, ref trialTimer);

            Assert.Equal(0, licensed);
            Assert.Equal(0, trialUsers);
            Assert.Equal(0, trialInterval);
            Assert.False(trialTimer);
        }

        [Fact]
        public void MaxUserCheckDoesNotPassWhenNoWarrantNumberWasGranted()
        {
            Assert.Null(AppDomain.CurrentDomain.GetData("intWarrantNum"));
            Assert.ThrowsAny<Exception>(() => EMAuthorizationHelper.CheckExceedMaxUserNumber());
        }
    }
}

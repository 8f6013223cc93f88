/*
 * Checks that the licence gates grant nothing without a key. The user-count check zeroes every
 * value passed to it by ref. The max-user check throws when the app domain holds no warrant
 * number. The registration validator refuses missing input and records one reason for each missing
 * item.
 */
using System;
using MinoLix.AllaRel;
using MinoLix.UserRegister.Client;
using MinoLix.UserRegister.Entity;
using Xunit;

namespace MinoLix.Tests.Licence
{
    /// <summary>The licence checks stay in force: with no key nothing is granted.</summary>
    public class LicenceCheckTests
    {
        [Fact]
        public void UserCountCheckGrantsNoUsersNoTrialAndNoTrialTimeWithoutAKey()
        {
            // The starting values are non-zero, so the asserts show that the call overwrites each
            // one.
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
            // Precondition: nothing in this domain has set intWarrantNum, so the check has no
            // grant to compare against.
            Assert.Null(AppDomain.CurrentDomain.GetData("intWarrantNum"));
            Assert.ThrowsAny<Exception>(() => EMAuthorizationHelper.CheckExceedMaxUserNumber());
        }

        /// <summary>
        /// An auth number of 0 counts as missing, and an empty user code counts like a null one;
        /// with all four missing, four reasons are collected.
        /// </summary>
        [Theory]
        [InlineData(0, "A", "B", "C", 1)]
        [InlineData(10, "", "B", "C", 1)]
        [InlineData(0, null, null, null, 4)]
        public void RegistrationWithoutAuthNumberOrUserCodesIsRefusedWithEveryReason(int authNum, string a, string b, string c, int reasons)
        {
            UserRegInfoValidator validator = new UserRegInfoValidator();
            UserRegisterInfo info = new UserRegisterInfo { AuthNum = authNum, UserCodeA = a, UserCodeB = b, UserCodeC = c };

            Assert.False(validator.Validate(info));
            Assert.Equal(reasons, validator.Exceptions.Count);
        }

        [Fact]
        public void NoRegistrationInfoIsRefused()
        {
            Assert.False(new UserRegInfoValidator().Validate(null));
        }
    }
}

using System;
using System.Web;
using MinoLix.DataCache;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// The web side's personal data cache: what EMClientDataCache keeps for a user in the Application state.
    /// </summary>
    public class ClientDataCacheTests
    {
        static HttpApplicationState NewApplication()
        {
            // the web server makes it; outside one only through its non-public constructor
            return (HttpApplicationState)Activator.CreateInstance(typeof(HttpApplicationState), true);
        }

        [Fact]
        public void PersonalDataIsSavedReadBackAndRemovedUnderItsKey()
        {
            HttpApplicationState application = NewApplication();
            PersonalDataOperApplication cache = new PersonalDataCacheFactory().Create(application, DataCacheContainerType.Application);
            string data, error;

            cache.SavePersonalData("u1-grid", "<a/>", out error);
            Assert.Equal("", error);
            cache.SavePersonalData("u1-grid", "<b/>", out error);
            cache.LoadPersonalData("u1-grid", out data);
            Assert.Equal("<b/>", data);
            // the cache is the Application state itself, shared by every page of the site
            Assert.Equal("<b/>", application["u1-grid"]);

            cache.RemovePersonalData("u1-grid", out error);
            Assert.Equal("", error);
            cache.LoadPersonalData("u1-grid", out data);
            Assert.Equal("", data);
        }

        [Fact]
        public void OnlyTheApplicationStateCanHoldTheCache()
        {
            Assert.Throws<InvalidCastException>(() => new PersonalDataCacheFactory().Create(new object(), DataCacheContainerType.Application));
            Assert.Null(new PersonalDataCacheFactory().Create(NewApplication(), (DataCacheContainerType)7));
        }
    }
}

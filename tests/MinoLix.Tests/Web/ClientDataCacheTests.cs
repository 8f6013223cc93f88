using System;
using System.IO;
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

        /// <summary>Reads a find field's caption in a domain whose configuration names the server port, as Web.config does.</summary>
        public class CaptionProbe : MarshalByRefObject
        {
            public string Caption(string viewName, string fieldName)
            {
                return ModelFieldHelper.GetFindFieldCaptionForViewName(viewName, fieldName, NewApplication());
            }
        }

        [Fact]
        public void AFindFieldCaptionIsTheFieldNameWhileNoCaptionTableIsCached()
        {
            string config = Path.Combine(Path.GetTempPath(), "caption-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"TcpPort\" value=\"8090\"/></appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("caption", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                CaptionProbe probe = (CaptionProbe)domain.CreateInstanceAndUnwrap(typeof(CaptionProbe).Assembly.FullName, typeof(CaptionProbe).FullName);
                // an empty caption table is never stored, so the Application state holds none
                Assert.Equal("合同编号", probe.Caption("V_Contract", "合同编号"));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}

/*
 * Serves region lookups as the RemObjects service "RegionService". Each of the three methods
 * forwards to one Region object created per service instance and returns its boolean result, with
 * XML data and an error message in out parameters.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.BL.ROService.RegionServer;
using System.Resources;
using RemObjects.SDK.Server.ClassFactories;

namespace MinoLix.BL.ROService.RegionServer
{
    [ServiceAttribute(Name = "RegionService",
        InvokerClass = typeof(RegionService_Invoker),
        ActivatorClass = typeof(RegionService_Activator))]
    [StandardClassFactory]
    public class RegionService : RemObjects.SDK.Server.Service, IRegionService, RemObjects.SDK.IROService
    {
        private System.ComponentModel.Container components = null;

        private Region region;

        public RegionService()
        {
            InitializeComponent();
            // Built after InitializeComponent and kept for the instance's lifetime. Each lookup
            // method depends on it.
            region = new Region();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null)
                components.Dispose();
            base.Dispose(aDisposing);
        }



        public virtual bool GetCountry(out string dataXml, out string errMsg)
        {
            return region.GetCountry(out dataXml, out errMsg);

        }

        /// <summary>
        /// Takes a country value, narrowing the lookup one level below GetCountry. GetCityAndPost
        /// narrows further by province.
        /// </summary>
        public virtual bool GetProvince(string country, out string dataXml, out string errMsg)
        {
            return region.GetProvince(country, out dataXml, out errMsg);
        }

        public virtual bool GetCityAndPost(string province, out string dataXml, out string errMsg)
        {
            return region.GetCityAndPost(province, out dataXml, out errMsg);
        }
    }

}

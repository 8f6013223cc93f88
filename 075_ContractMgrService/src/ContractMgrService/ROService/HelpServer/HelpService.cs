/*
 * Exposes postal-code, province and city lookup and online-employee operations as a RemObjects SDK
 * service. Each public method passes its arguments unchanged to a HelpServiceOp created with the
 * service instance and returns that object's result and out values. The Service attribute names
 * the invoker class that unpacks remote requests into these calls and the activator class that
 * creates instances.
 */
namespace ContractMgrService.ROService.HelpServer
{
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;
    using System.ComponentModel;

    [Service(Name="HelpService", InvokerClass=typeof(HelpService_Invoker), ActivatorClass=typeof(HelpService_Activator)), StandardClassFactory]
    public class HelpService : RemObjects.SDK.Server.Service, IHelpService, RemObjects.SDK.IROService
    {
        private Container components;
        /// <summary>
        /// This holds the operation object for this service instance. Every public method delegates
        /// to it, so the constructor must create it before any call arrives.
        /// </summary>
        private HelpServiceOp HelpServOp;

        public HelpService()
        {
            this.InitializeComponent();
            this.HelpServOp = new HelpServiceOp();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Disposes components only on an explicit dispose and only when it is non-null, then
        /// always lets the base service release its own resources.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        public virtual bool AddPost(string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg)
        {
            return this.HelpServOp.AddPost(country, province, city, postalcode, phoneCode, checkFlag, out errMsg);
        }

        /// <summary>
        /// The public name differs from the operation it calls: CheckedExistPost forwards to
        /// CheckedPostData.
        /// </summary>
        public virtual bool CheckedExistPost(string country, string province, string city, out string errMsg)
        {
            return this.HelpServOp.CheckedPostData(country, province, city, out errMsg);
        }

        public virtual bool DeleteOnLineEmployee(string userId, out string errMsg)
        {
            return this.HelpServOp.DeleteOnLineEmployee(userId, out errMsg);
        }

        public virtual bool DeletePostById(int ID, out string errMsg)
        {
            return this.HelpServOp.DeletePostById(ID, out errMsg);
        }

        public virtual bool GetOnLineEmployee(out string dataXml, out string errMsg)
        {
            return this.HelpServOp.GetOnLineEmployee(out dataXml, out errMsg);
        }

        public virtual bool GetPost(string searchWay, string searchType, string searchValue, out string dataXml, out string errMsg)
        {
            return this.HelpServOp.GetPost(searchWay, searchType, searchValue, out dataXml, out errMsg);
        }

        public virtual bool GetPostById(int ID, out string dataXml, out string errMsg)
        {
            return this.HelpServOp.GetPostById(ID, out dataXml, out errMsg);
        }

        public virtual bool GetPostOrderById(out string dataXml, out string errMsg)
        {
            return this.HelpServOp.GetPostOrderById(out dataXml, out errMsg);
        }

        public virtual bool GetProvinceItems(out string dataXml, out string errMsg)
        {
            return this.HelpServOp.GetProvinceItems(out dataXml, out errMsg);
        }

        public virtual bool GetProvinceOrCityInfo(string currentField, string country, string province, out string dataXml, out string errMsg)
        {
            return this.HelpServOp.GetProvinceOrCityInfo(currentField, country, province, out dataXml, out errMsg);
        }

        /// <summary>
        /// UpdateCheck forwards to UpdateChecked and, unlike the other methods, has no errMsg out
        /// value to carry a message back.
        /// </summary>
        public virtual bool UpdateCheck(int id)
        {
            return this.HelpServOp.UpdateChecked(id);
        }

        public virtual bool UpdatePostById(int ID, string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg)
        {
            return this.HelpServOp.UpdatePostById(ID, country, province, city, postalcode, phoneCode, checkFlag, out errMsg);
        }
    }
}

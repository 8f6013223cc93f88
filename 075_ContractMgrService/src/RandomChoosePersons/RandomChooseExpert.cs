/*
 * Exposes expert lookups for random selection as a RemObjects SDK service. Each service instance
 * creates its own RandomChooseExpertManager in the constructor. Both methods pass their out
 * parameters straight to the manager, so the XML and error text come from it unchanged.
 */
using System.ComponentModel;
using RemObjects.SDK.Server;
namespace RandomChoosePersons
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    [RemObjects.SDK.Server.Service(Name = "RandomChooseExpert", InvokerClass = typeof(RandomChooseExpert_Invoker), ActivatorClass = typeof(RandomChooseExpert_Activator))]
    public class RandomChooseExpert : RemObjects.SDK.Server.Service, IRandomChooseExpert
    {
        private System.ComponentModel.Container components = null;
        private MinoLix.BL.ROService.RandomChooseExpert.RandomChooseExpertManager RCEM;

        public RandomChooseExpert()
            : base()
        {
            // The manager is created before InitializeComponent and is used by every service
            // method.
            RCEM = new MinoLix.BL.ROService.RandomChooseExpert.RandomChooseExpertManager();
            InitializeComponent();
        }

        private void InitializeComponent()
        {
         
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }
        #region 专家相关
        /// <summary>
        /// 获取专家分组信息
        /// </summary>
        public virtual bool GetExpertByGroup(out string dataXml, out string errMsg)
        {
            return RCEM.GetExpertByGroup(out dataXml,out errMsg);
        }
        /// <summary>
        /// 获取专家列表
        /// </summary>
        public virtual bool GetExpertList(out string dataXml, out string errMsg)
        {
            return RCEM.GetExpertList(out dataXml, out errMsg);
        }
        #endregion
    }
}

/*
 * Exposes button tile configuration as a RemObjects SDK remote service, with the Service attribute
 * binding it to its invoker and activator classes. Each service object creates one
 * ButtonTileConfig in its constructor, and every remote method forwards to it. The methods pass
 * their arguments and out parameters through unchanged and return the delegate's boolean. No work
 * or error handling is done at this layer.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;

#pragma warning disable 1591

namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer
{
  /// <summary>
  /// 服务器端的实现
  /// </summary>
  [Service(Name = "ButtonTileConfigService", InvokerClass=typeof(ButtonTileConfigService_Invoker), ActivatorClass=typeof(ButtonTileConfigService_Activator))]
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
	public class ButtonTileConfigService : Service , IButtonTileConfigService
	{
        private System.ComponentModel.Container components;

        /// <summary>
        /// One instance is created per service object and used by all three remote methods, so any
        /// state ButtonTileConfig keeps lives as long as this service object.
        /// </summary>
        private ButtonTileConfig btnTitleConfig;

        public ButtonTileConfigService()
		{
            InitializeComponent();

            btnTitleConfig = new ButtonTileConfig();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        ///作任何必需的清理。
        ///</summary>
        ///<param name="aDisposing">如果要释放托管资源，则为 true；否则为 false。</param>
        protected override void Dispose(bool aDisposing)
		{
            // Managed components are released only when disposing explicitly and only if the
            // container was assigned; the base Service cleanup runs in both cases.
            if (aDisposing && (components != null))
			{
                components.Dispose();
			}

            base.Dispose(aDisposing);
		}

        public virtual  System.Boolean Load(out System.String dataXml, out System.String errMsg)
        {
            return btnTitleConfig.Load(out dataXml, out errMsg);
        }

        public virtual  System.Boolean Update(System.String updateXml, out System.String errMsg)
        {
            return btnTitleConfig.Update(updateXml, out errMsg);

        }

        /// <summary>
        /// The page number is passed through as given; the total page count and the XML for that
        /// page both come from ButtonTileConfig.
        /// </summary>
        public virtual  System.Boolean LoadPagination(System.Int32 currentPage, out System.Int32 allPageCount, out System.String dataXml, out System.String errMsg)
        {
            return btnTitleConfig.LoadPagination(currentPage, out allPageCount, out dataXml, out errMsg);
        }


    }
}

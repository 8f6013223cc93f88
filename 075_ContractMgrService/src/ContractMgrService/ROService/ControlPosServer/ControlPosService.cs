/*
 * Publishes control layout and design-time form operations as the RemObjects SDK service
 * ControlPosService. Unlike the other services here it keeps no helper in a field. Each method
 * creates a new ControlPosition or DesignControls object, calls it once, and returns its Boolean
 * result with any error text through errMsg, so no state survives between calls.
 */
using System;
using RemObjects.SDK.Server;
using System.Windows.Forms;
using RemObjects.SDK;
using ContractMgrService.DesignControls;

#pragma warning disable 1591

namespace ContractMgrService.ROService.ControlPosServer
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    [Service(Name = "ControlPosService", InvokerClass = typeof(ControlPosService_Invoker), ActivatorClass = typeof(ControlPosService_Activator))]
    public class ControlPosService : Service, IControlPosService, IROService {
        private System.ComponentModel.Container components;

        public ControlPosService() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing && components != null)
                components.Dispose();

            base.Dispose(aDisposing);
        }

      #region 公共方法

        /// <summary>
        /// 删除布局信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool DeleteControlPos(Int32 funId, out String errMsg)
        {
            // DeleteControlPos and SaveControlPos both work on a fresh ControlPosition keyed by
            // funId; saving also passes the layout as controlPosXml.
            ControlPosition cpos = new ControlPosition();
            return cpos.DeleteControlPos(funId, out errMsg);
        }

        /// <summary>
        /// 保存布局信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="controlPosXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool SaveControlPos(Int32 funId, String controlPosXml, out String errMsg)
        {
            ControlPosition cpos = new ControlPosition();
            return cpos.SaveControlPos(funId, controlPosXml, out errMsg);
        }
        #endregion
      #region 公共方法

        /// <summary>
        /// 获取表单控件信息
        /// </summary>
        /// <param name="emgnid"></param>
        /// <param name="language"></param>
        /// <param name="ieVersion"></param>
        /// <param name="createType"></param>
        /// <param name="dataVindicateXml"></param>
        /// <param name="controlState"></param>
        /// <param name="serializedFormControls"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool CreateDesignController(Int32 emgnid, String language, String ieVersion, String createType, String dataVindicateXml,
            Boolean controlState, out String serializedFormControls, out String errMsg)
        {
            // The class is named through its namespace, DesignControls.DesignControls, because a
            // bare DesignControls here resolves to the imported namespace of the same name.
            DesignControls.DesignControls desCtrl = new DesignControls.DesignControls();
            // This call passes no postId, unlike the CreateFormControls call in
            // ClientUIControlsService; the remaining arguments go through in their declared order.
            return desCtrl.CreateFormControls(emgnid, language, ieVersion, createType, dataVindicateXml, controlState, out serializedFormControls, out errMsg);
        }
        #endregion
    }
}

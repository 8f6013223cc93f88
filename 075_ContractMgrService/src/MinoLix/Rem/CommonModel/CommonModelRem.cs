/*
 * Remote service endpoint that exposes employee, department, saved-condition and module lookups
 * and forwards each call to a business object. The Service attribute names it CommonModelRem and
 * links it to the invoker and activator classes that deliver incoming calls. Every method except
 * GetSysModuleById hands its arguments to the one CommonModel instance built in the constructor
 * and returns that object's flag and out strings unchanged. GetSysModuleById builds a new
 * SysModulistBiz on each call instead.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using System.ComponentModel;
using MinoLix.Biz.CommonModel;
using MinoLix.Rem.CommonModel;

namespace MinoLix.Rem.CommonModel
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory, Service(Name = "CommonModelRem", InvokerClass = typeof(CommonModelRem_Invoker), ActivatorClass = typeof(CommonModelRem_Activator))]
    public class CommonModelRem : RemObjects.SDK.Server.Service, ICommonModelRem, IROService
    {
        private Container components;
        /// <summary>
        /// Created in the constructor and reused by each forwarding method for the life of this
        /// service instance.
        /// </summary>
        MinoLix.Biz.CommonModel.CommonModel CommonModelBiz = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommonModelRem()
        {
            CommonModelBiz = new MinoLix.Biz.CommonModel.CommonModel();
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean aDisposing)
        {
            // Disposes components only on an explicit dispose with a non-null container, then
            // always lets the base service clean up.
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetEmployeeInfoByPostID(string PostID, out string outXml, out string ErrMsg)
        {
            // Pure pass-through with no checks or exception handling here, so anything the
            // business object throws propagates to the remoting layer.
            return CommonModelBiz.GetEmployeeInfoByPostID(PostID, out outXml, out ErrMsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetEmployeeInfoByXML(String SearchConditionXml, String OrderConditionXml, out String outXml, out String viewName, out String ErrMsg)
        {

            return CommonModelBiz.GetEmployeeInfoByXML(SearchConditionXml, OrderConditionXml, out outXml, out viewName, out ErrMsg);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean NullDataSet(String viewName, out String outXml, out String ErrMsg)
        {
            return CommonModelBiz.NullDataSet(viewName, out outXml, out ErrMsg);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetAllEmployeeInfo(out String outXml, out String ErrMsg)
        {
            return CommonModelBiz.GetAllEmployeeInfo(out outXml, out ErrMsg);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetDSFromBVFC(String ViewName, out String outXml, out String ErrMsg)
        {
            // ViewName is passed on as given; this layer adds no validation.
            return CommonModelBiz.GetDSFromBVFC(ViewName, out outXml, out ErrMsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetDSFromDepartment(out string outXml, out string errorInfo)
        {
            // errorInfo carries the same kind of error text that the other methods return as
            // ErrMsg.
            return CommonModelBiz.GetDSFromDepartment(out outXml, out errorInfo);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean SaveXmlConditionToDB(string xmlCondition, out string GUID, out string errorInfo)
        {
            return CommonModelBiz.SaveXmlConditionToDB(xmlCondition, out GUID, out errorInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetXmlCondition(string GUID, out string xmlCondition, out string errorInfo)
        {
            return CommonModelBiz.GetXmlCondition(GUID, out xmlCondition, out errorInfo);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetDSByXmlCondition(string xmlCondition, out string outXml, out string errorInfo)
        {
            return CommonModelBiz.GetDSByXmlCondition(xmlCondition, out outXml, out errorInfo);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GetSysModuleById(int gnid, out String dataXml, out String errMsg)
        {
            // A new SysModulistBiz is built on each call instead of using CommonModelBiz, so it
            // keeps no state between calls.
            return new MinoLix.Biz.SysModelistBiz.SysModulistBiz().GetSysModuleById(gnid, out dataXml, out errMsg);
        }
    }
}

/*
 * Exposes saving and loading of per-user grid layouts as a remote service. Each method creates a
 * new EMGridLoayoutOperator, forwards its arguments to the matching operator method and returns
 * that method's success flag, passing errMsg and dataXml straight through. The service therefore
 * keeps no layout state between calls. Layouts are addressed either by layout name or by function
 * id, in Dev, EM and Ext variants, plus a separate Cite pair keyed by gnid.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using System.ComponentModel;
using MinoLix.BL.GridLoayout;

namespace MinoLix.GridLoayOutServer
{
    /// <summary>
    /// The Service attribute registers this class under the name GridLoayOutServer and ties it to
    /// the named invoker and activator classes used for dispatch and creation.
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "GridLoayOutServer", InvokerClass = typeof(GridLoayOutServer_Invoker), ActivatorClass = typeof(GridLoayOutServer_Activator))]
    public class GridLoayOutServer : RemObjects.SDK.Server.Service,IGridLoayOutServer
    {
        /// <summary>
        /// InitializeComponent has an empty body, so components stays null and Dispose only calls
        /// the base implementation.
        /// </summary>
        private Container components = null;

        public GridLoayOutServer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Disposes components only when called with aDisposing true and components exists, then
        /// always hands off to the base.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null)
                components.Dispose();

            base.Dispose(aDisposing);
        }
        /// <summary>
        /// Creating a new operator per call means nothing is cached or shared between requests on
        /// this service.
        /// </summary>
        public virtual bool SaveDevGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.SaveDevGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
        }

        public virtual bool SaveEMGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.SaveEMGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
        }

        public virtual bool SaveExtGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.SaveExtGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
        }

        /// <summary>
        /// The function-id variants call the operator with userId first and funId second, the
        /// reverse of this method's order. The int funId selects the operator overload keyed by
        /// function id rather than the one keyed by layout name.
        /// </summary>
        public virtual bool SaveFunIdDevGridLayout(int funId, string userId, string GridLayout, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.SaveDevGridLayout(userId,funId, GridLayout, out errMsg);
        }

        public virtual bool SaveFunIdEMGridLayout(int funId, string userId, string GridLayout, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.SaveEMGridLayout(userId, funId, GridLayout, out errMsg);
        }

        public virtual bool SaveFunIdExtGridLayout(int funId, string userId, string GridLayout, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.SaveExtGridLayout(userId, funId, GridLayout, out errMsg);
        }

        /// <summary>
        /// Reads return the stored layout in dataXml; what it contains, and what happens when
        /// nothing is stored, is decided by the operator.
        /// </summary>
        public virtual bool GetDevGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.GetDevGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
        }
        public virtual bool GetEMGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.GetEMGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
        }

        public virtual bool GetExtGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.GetExtGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
        }

        /// <summary>
        /// Uses the same argument swap as the save methods: userId, then funId.
        /// </summary>
        public virtual bool GetFunIdDevGridLayout(int funId, string userId, out string dataXml, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.GetDevGridLayout(userId, funId, out dataXml, out errMsg);
        }
        public virtual bool GetFunIdEMGridLayout(int funId, string userId, out string dataXml, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.GetEMGridLayout(userId, funId, out dataXml, out errMsg);
        }

        public virtual bool GetFunIdExtGridLayout(int funId, string userId, out string dataXml, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.GetExtGridLayout(userId, funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// The Cite methods pass userId and gnid in the same order they receive them.
        /// </summary>
        public virtual bool GetCiteGridLayout(string userId, int gnid, out string dataXml, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.GetCiteGridLayout(userId, gnid, out dataXml, out errMsg);
        }
        public virtual bool SaveCiteGridLayout(string userId, int gnid, string GridLayout, out string errMsg)
        {
            EMGridLoayoutOperator gridLoayout = new EMGridLoayoutOperator();
            return gridLoayout.SaveCiteGridLayout(userId, gnid, GridLayout, out errMsg);
        }
    }
}

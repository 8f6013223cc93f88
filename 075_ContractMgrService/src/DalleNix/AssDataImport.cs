namespace DalleNix
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// The asset-data import form. CreateForm builds its controls; AssBinaryConfigService reads the toolbars of the
    /// first one. No line tells the toolbar's buttons, so the toolbar holds none.
    /// </summary>
    public class AssDataImport
    {
        /// <summary>
        /// The form's controls with their index and order, filled by CreateForm.
        /// </summary>
        public List<CtlInfo> CtlInfoList { get; private set; }

        /// <param name="formType">the form the caller builds (FormEnum.AssDataImport)</param>
        public AssDataImport(MyApp.FormEnum formType)
        {
            CtlInfoList = new List<CtlInfo>();
        }

        /// <summary>
        /// Builds the form's controls: one panel holding its toolbar.
        /// </summary>
        public void CreateForm()
        {
            Panel panel = new Panel();
            panel.Controls.Add(new ToolStrip());
            CtlInfoList.Add(new CtlInfo { Control = panel, CtrlIndex = 0, OrderIndex = 0 });
        }

        /// <summary>
        /// A control of the form with its index and its order.
        /// </summary>
        public class CtlInfo
        {
            public Control Control { get; set; }

            public int CtrlIndex { get; set; }

            public int OrderIndex { get; set; }
        }
    }
}

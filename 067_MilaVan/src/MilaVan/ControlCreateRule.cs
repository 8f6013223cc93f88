/*
 * Collects the rules used when creating a field's input control: three flags plus two dictionaries
 * keyed by field name. One dictionary gives the ControlType to use and the other holds the
 * ListItem choices. The constructor creates both dictionaries, which the Add methods depend on
 * because they write into them without null checks.
 */
namespace MilaVan
{
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class ControlInfo : System.Collections.Generic.Dictionary<string, List<ListItem>>
    {
    }

    public class ControlCreateRule
    {
        private bool _IsCreateInputControl;
        private bool _IsEditControl;
        private bool _IsReadOnly;
        private ControlInfo _ctrlInfo;
        private ChoseControl _selControl;

        public bool IsCreateInputControl
        {
            get { return _IsCreateInputControl; }
            set { _IsCreateInputControl = value; }
        }

        public bool IsEditControl
        {
            get { return _IsEditControl; }
            set { _IsEditControl = value; }
        }

        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set { _IsReadOnly = value; }
        }

        public ControlInfo CtrlInfo
        {
            get { return _ctrlInfo; }
            set { _ctrlInfo = value; }
        }

        public ChoseControl SelControl
        {
            get { return _selControl; }
            set { _selControl = value; }
        }

        /// <summary>
        /// Acts as an upsert: a second call for the same field replaces the earlier control type
        /// instead of throwing as Dictionary.Add would.
        /// </summary>
        public void AddChoseControlInfo(string FieldName, ControlType ctrlType)
        {
            if (!SelControl.ContainsKey(FieldName))
            {
                SelControl.Add(FieldName, ctrlType);
            }
            else
            {
                SelControl[FieldName] = ctrlType;
            }
        }
        /// <summary>
        /// Appends rather than replaces. The first item for a field creates its list, later ones
        /// are added in call order, and duplicate text/value pairs are kept.
        /// </summary>
        public void AddChoseControlItemInfo(string FieldName, string text, string value)
        {
            if (!CtrlInfo.ContainsKey(FieldName))
            {
                List<ListItem> liSet = new List<ListItem>();
                ListItem li = new ListItem(text, value);
                liSet.Add(li);
                CtrlInfo.Add(FieldName, liSet);
            }
            else
            {
                CtrlInfo[FieldName].Add(new ListItem(text, value));
            }
        }
        public ControlCreateRule()
        {
            // By default input controls are created, editable and not read-only.
            _IsCreateInputControl = true;
            _IsEditControl = true;
            _IsReadOnly = false;
            CtrlInfo = new ControlInfo();
            SelControl = new ChoseControl();
        }
    }
}

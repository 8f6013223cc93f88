/*
 * Input control whose HTML type comes from the constructor argument. Its Name returns exactly the
 * last assigned string, kept in a private field rather than derived by the base class.
 */
using MinoLix.ClientControlCreator.Control.Base;

using System;

namespace MinoLix.ClientDesignControlCreator
{
    public class EMHtmlInputControl : System.Web.UI.HtmlControls.HtmlInputControl
    {
        private String _Name;
        public EMHtmlInputControl(String stype)
            : base(stype)
        {
        }

        public override String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
    }
}

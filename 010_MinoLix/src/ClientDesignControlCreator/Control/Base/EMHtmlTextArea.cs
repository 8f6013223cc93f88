/*
 * Text area whose Name property returns the value last assigned to it, null until it is set.
 */
using System.Web.UI.HtmlControls;

namespace MinoLix.ClientDesignControlCreator.Control.Base
{
    class EMHtmlTextArea : HtmlTextArea
    {
        private string _Name;

        public EMHtmlTextArea()
        {
        }

        public override string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}

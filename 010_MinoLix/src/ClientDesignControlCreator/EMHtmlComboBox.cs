/*
 * Select control with its own Name field. Name is declared without override, so it hides the base
 * Name, and code typed as HtmlSelect still sees the base property.
 */
using System.Web.UI.HtmlControls;

namespace MinoLix.ClientDesignControlCreator
{
    class EMHtmlComboBox:HtmlSelect
    {
        private string _Name;

        public EMHtmlComboBox()
        {
        }

        public  string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}

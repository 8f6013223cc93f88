/*
 * Input control whose Name property returns the value last assigned to it, so creators can set
 * names such as btnCite themselves.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    public class EMHtmlInputControl : HtmlInputControl
    {
        private string _Name;

        public EMHtmlInputControl(string stype)
            : base(stype)
        {

        }

        public override string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}

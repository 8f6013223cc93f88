/*
 * Control type 19 renders nothing into the given panel from ToHtml. It shares its row with other
 * controls and has a default height of 20.
 */
using System.Web.UI.WebControls;
using MinoLix.Util;

namespace MinoLix.ClientControlCreator
{
    class HtmlBinaryFile : HtmlControl
    {
        public override int ControlType { get { return 19; } }

        public override void ToHtml(Panel tabpageControl)
        {

        }

        public override bool IsOccupySingleRow
        {
            get
            {
                return false;
            }
        }
        public override int DefaultHeight { get { return 20; } }
    }
}

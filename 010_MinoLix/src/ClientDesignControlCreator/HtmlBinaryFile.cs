/*
 * Describes control type 19: it shares its row with other controls and asks for a default height
 * of 20.
 */
using System.Web.UI.WebControls;


namespace MinoLix.ClientDesignControlCreator
{
    class HtmlBinaryFile:HtmlControl 
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 19;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
        }

        public override bool IsOccupySingleRow
        {
            get { return false; }
        }

        public override int DefaultHeight
        {
            get { return 20; }
        }
    }
}

/*
 * Bottom padding element for a tab page. Its rendering adds only the div from CreateDiv to the
 * panel. It takes a whole row and reports a default height of 10 units.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.DS;
namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 底标签
    /// </summary>
    class HtmlBottomPadding : HtmlControl
    {
        public override int ControlType
        {
            // This element has no control type, so any read of ControlType throws an Exception.
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override int DefaultHeight
        {
            get { return 10; }
        }

        /// <summary>
        /// 底标签的Html表示方法
        /// </summary>
        public override void ToHtml(Panel tabpageControl)
        {

            tabpageControl.Controls.Add(this.CreateDiv());

        }

        public override bool IsOccupySingleRow
        {
            get { return true; }
        }
    }
}

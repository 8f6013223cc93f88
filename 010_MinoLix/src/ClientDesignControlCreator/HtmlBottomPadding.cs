/*
 * Acts as vertical filler in a layout: it takes a row of its own, asks for a default height of 10,
 * and renders only the div from CreateDiv.
 */
using System;

using System.Web.UI.WebControls;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlBottomPadding:HtmlControl 
    {
        //数据库配置
        public override int ControlType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override int DefaultHeight
        {
            get { return 10; }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());
            
        }

        public override bool IsOccupySingleRow
        {
            get { return true; }
        }
    }
}

/*
 * Renders input type 25 as a caption div followed by a single text input, both from the base
 * helpers and placed by the coordinates already measured on the control. It takes a whole row and
 * defaults to 20px high.
 */
using System.Web.UI.HtmlControls;
using MinoLix.Util.DS;
using MinoLix.ClientControlCreator;
using System.Web.UI.WebControls;
namespace MinoLix.ClientDesignControlCreator
{
    class HtmlControlType25 : HtmlControl
    {
        public override int ControlType
        {
            get { return 25; }
        }

        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            int WRNO;
            int lefttime;
            int righttime;

            //计算拿到的坐标 出框体图像位置
            if (!DataSetUtil.IsEmptyRows(this.ControlPositionDs))
            {
                WRNO = itxtWidth - 27;
                lefttime = itxtLeft + WRNO + 1;
                righttime = lefttime + 2;
            }
            else
            {
                //子数据库是NULL或者主数据库里有地址 根据现定义的大小进行位置的确定

                WRNO = itxtWidth - 27;
                lefttime = itxtLeft + WRNO + 1;
                righttime = lefttime + 2;
            }


            tabpageControl.Controls.Add(CreateDiv());
    
            EMHtmlInputControl txt1 = CreateText();
            tabpageControl.Controls.Add(txt1);
            
        }

        /// <summary>
        /// Claiming a full row makes `Measure` give it the 520px single-row width.
        /// </summary>
        public override bool IsOccupySingleRow
        {
            get { return true; }
        }

        public override int DefaultHeight
        {
            get { return 20; }
        }
    }
}

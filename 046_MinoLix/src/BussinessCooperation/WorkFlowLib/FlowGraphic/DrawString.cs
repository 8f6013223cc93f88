/*
 * Writes a node's text centred in a box of the given width around a point, with the box height
 * sized from an estimate of how many lines the text needs.
 */
using System.Drawing;

namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
    public class DrawString
    {
        private string character;

        public DrawString(string character)
        {
            this.character = character;
        }

       
        /// <summary>
        /// 将文本显示在指定的区域（节点上）
        /// </summary>
        /// <param name="myGraphic">显示文本的对象</param>
        /// <param name="centerPoint">文本所在的字符区域的中心点</param>
        /// <param name="width">运行的节点的宽度</param>
        public void Write(Graphics myGraphic, Point centerPoint, int width)
        {
            Brush brush = new SolidBrush(Color.Black);
            Font font = ParameterConfiguration.FontFormate;
            int charLength = character.Length;

            // The estimate treats each character as a square one font height wide and rounds the
            // line count up. With font height 12, ten characters and width 50, 120 / 50 is 2 with
            // remainder 20, so there are three lines and a box 36 high that starts 18 above the
            // centre. A width of 0 throws DivideByZeroException.
            int rowNum = font.Height * charLength / width;
            if ((font.Height * charLength % width) != 0)
            {
                rowNum++;
            }

            int height = rowNum * font.Height;

            Point bodyStartPoint = new Point();
            bodyStartPoint.X = centerPoint.X - width / 2;
            bodyStartPoint.Y = centerPoint.Y - height / 2;

            RectangleF rect = new RectangleF(bodyStartPoint.X, bodyStartPoint.Y, width,height);

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
           
            myGraphic.DrawString(character, font, brush, rect,stringFormat);
        }
    }
}

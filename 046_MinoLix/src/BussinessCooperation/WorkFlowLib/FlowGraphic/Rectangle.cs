/*
 * A flow chart node drawn as a rectangle: it outlines and fills a box around CenterPoint,
 * optionally draws the arrow coming down from the previous node, and writes its text inside.
 * getPoint returns the corners and also sets CWidth and CHeight. Write sizes its text by CWidth as
 * last set by getPoint, which DrawFrame and FillColor call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
    public class Rectangle: Shape
    {
        private int denyTo;//记录该节点经否决可转到哪个节点
        private int modifyTo;//记录该节点经修改可转到哪个节点     

        /// <param name="isLine">是否需要画箭头</param>
        public Rectangle(string writtenChar, int step, int denyTo, int modifyTo, bool isLine)
            : base(writtenChar, step, isLine)
        {
            this.denyTo=denyTo;
            this.modifyTo = modifyTo;
        }

        public override void DrawFrame(Graphics myGraphic)
        {
            Point[] points = this.getPoint(); //依次获取关键点

            myGraphic.DrawPolygon(MyPen, points); // 画矩形

            //如果该节点是第一个节点，不用画箭头
            if (Isline)
            {
                // The arrow runs from the shared PrePoint, left at the bottom of the previously
                // drawn node, to the middle of this rectangle's top edge.
                base.DrawDrowDownArrowLine(myGraphic, ParameterConfiguration.PrePoint, new Point(CenterPoint.X, CenterPoint.Y - Height / 2));
            }
        }


        public override void Write(Graphics myGraphic)
        {
            DrawString drawString = new DrawString(WrittenChar);

            //设置显示区域
            drawString.Write(myGraphic, CenterPoint, CWidth);

        }
        /// <summary>
        /// 包围矩形的线段
        /// </summary>
        /// <returns></returns>
        private Point[] getPoint()
        {
            Point point1, point2, point3, point4;
            Point[] points;
            // The box is Height wider than Width, half on each side: centred at (100, 50) with
            // Width 80 and Height 40, it spans x 40 to 160 and y 30 to 70, and CWidth becomes 120.
            point1 = new Point(CenterPoint.X - Width / 2 - Height / 2, CenterPoint.Y - Height / 2);
            point2 = new Point(CenterPoint.X + Width / 2 + Height / 2, CenterPoint.Y - Height / 2);
            point3 = new Point(CenterPoint.X + Width / 2 + Height / 2, CenterPoint.Y + Height / 2);
            point4 = new Point(CenterPoint.X - Width / 2 - Height / 2, CenterPoint.Y + Height / 2);
            points = new Point[] { point1, point2, point3, point4 };

            CWidth = Width + Height;
            CHeight = Height;

            return points;
        }

        //填充颜色
        public override void FillColor(Graphics myGraphic)
        {
            Point[] points = this.getPoint();      //依次获取关键点
            myGraphic.FillPolygon(MyBrush, points);
        }

        public override void DrawModifyLine(Graphics myGraphic, Pen pen, Point startPoint, Point endPoint)
        {

        }

        public override void DrawModifyLine(Graphics myGraphic, Pen pen)
        {

        }
    }
}

/*
 * A flow chart node drawn as a diamond, which NodeDrawer uses for approve nodes. It has the same
 * frame, fill, arrow and text steps as the rectangle node, plus modify lines that leave the side
 * of the diamond and run up or down the chart. The side a modify line uses depends only on whether
 * the step number is even or odd, so lines from neighbouring steps alternate sides. The
 * two-argument DrawModifyLine works out the end point from modifyTo and the chart spacing, then
 * calls the four-argument one.
 */
using System.Drawing;

namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
    public class Rhombus: Shape
    {
        private int denyTo;//记录该节点经否决可转到哪个节点
        private int modifyTo;//记录该节点经修改可转到哪个节点   

        ///<param name="isLine">是否需要画箭头</param>
        public Rhombus(string writtenChar, int step, int denyTo, int modifyTo,bool isLine)
            : base(writtenChar, step,isLine)
        {
            this.denyTo = denyTo;
            this.modifyTo = modifyTo;  
        }

        public override void DrawFrame(Graphics myGraphic)
        {
            Point[] points = this.getPoint();

            myGraphic.DrawPolygon(MyPen, points); // 画菱形

            //如果该节点是第一个节点，不用画箭头
            if (Isline)
            {
                // The arrow ends at the top vertex, the same point as point2 from getPoint.
                base.DrawDrowDownArrowLine(myGraphic, ParameterConfiguration.PrePoint, new Point(CenterPoint.X, CenterPoint.Y - Height / 2));
            }
        }

        public override void Write(Graphics myGraphic)
        {
            DrawString drawString = new DrawString(WrittenChar);
            drawString.Write(myGraphic, CenterPoint, CWidth);
        }

        public override void FillColor(Graphics myGraphic)
        {
            Point[] points = this.getPoint();      //依次获取关键点
            myGraphic.FillPolygon(MyBrush, points);
        }

        /// <summary>
        /// 得到绘制菱形的四个点
        /// </summary>
        /// <returns></returns>
        private Point[] getPoint()
        {
            Point point1, point2, point3, point4;
            Point[] points;

            // Vertices go left, top, right, bottom. The horizontal half-diagonal is Width / 2 +
            // Height / 2 and the vertical one is Height / 2, so with Width 80 and Height 40
            // centred at (100, 50) the diamond reaches x 40 and 160 and y 30 and 70, and CWidth
            // becomes 120.
            point1 = new Point(CenterPoint.X - Width / 2 - Height / 2, CenterPoint.Y);
            point2 = new Point(CenterPoint.X, CenterPoint.Y - Height / 2);
            point3 = new Point(CenterPoint.X + Width / 2 + Height / 2, CenterPoint.Y);
            point4 = new Point(CenterPoint.X, CenterPoint.Y + Height / 2);

            points = new Point[] { point1, point2, point3, point4 };

            CWidth = Width + Height;
            CHeight = Height;
            return points;
        }

        /// <summary>
        /// 得到菱形上方两个点的位置
        /// </summary>
        /// <returns></returns>
        private Point[] getPointPostion()
        {
            Point point1, point2, point3, point4;
            Point[] points;

            point1 = new Point(CenterPoint.X + Width / 2 + Height / 2, CenterPoint.Y);
            point2 = new Point(CenterPoint.X, CenterPoint.Y - Height / 2);
            point3 = new Point(CenterPoint.X + Width / 2 + Height / 2, CenterPoint.Y);
            point4 = new Point(CenterPoint.X, CenterPoint.Y + Height / 2);

            points = new Point[] { point1, point2, point3, point4 };

            CWidth = Width + Height;
            CHeight = Height;
            return points;
        }

        /// <summary>
        /// 画否决、打回、取回的线路
        /// </summary>
        /// <param name="myGraphic"></param>
        /// <param name="pen"></param>
        /// <param name="startPoint">修改线路的开始点</param>
        /// <param name="endPoint">修改线路的目标点</param>
        public override void DrawModifyLine(Graphics myGraphic, Pen pen, Point startPoint, Point endPoint)
        {
            // Even steps draw on the left in red, odd steps on the right in dark green. The colour
            // is set on the pen passed in, so the caller's pen keeps it afterwards. The polyline
            // begins Width / 2 from the centre, goes StretchWidth further out, runs vertically to
            // endPoint.Y and then across to endPoint.
            Direction direction = (step % 2) == 0 ? Direction.LEFT : Direction.RIGHT;

            int stretchWidth = ParameterConfiguration.StretchWidth;

            if (direction == Direction.LEFT)
            {
                pen.Color = Color.Red;
                Point p1 = new Point(CenterPoint.X - Width / 2, CenterPoint.Y);//第一个点
                Point p2 = new Point(CenterPoint.X - Width / 2 - stretchWidth, CenterPoint.Y);//第二个点
                Point p4 = new Point(CenterPoint.X - (Width / 2 + stretchWidth), endPoint.Y);//第四个点
                Point p5 = endPoint;
                Point[] points = new Point[] { p1, p2, p4, p5 };
                myGraphic.DrawLines(pen, points);
            }
            else
            {
                pen.Color = Color.DarkGreen;
                Point p1 = new Point(CenterPoint.X + Width / 2, CenterPoint.Y);//第一个点
                Point p2 = new Point(CenterPoint.X + Width / 2 + stretchWidth, CenterPoint.Y);//第二个点
                Point p4 = new Point(CenterPoint.X + (Width / 2 + stretchWidth), endPoint.Y);//第四个点
                Point p5 = endPoint;
                Point[] points = new Point[] { p1, p2, p4, p5 };
                myGraphic.DrawLines(pen, points);
            }
        }

        public override void DrawModifyLine(Graphics myGraphic, Pen pen)
        {
            // Width 1 and an arrow cap 5 wide and 4.5 high are set on the caller's pen, which
            // keeps them afterwards.
            pen.Width = 1.0F;
            System.Drawing.Drawing2D.AdjustableArrowCap bigArrow = new System.Drawing.Drawing2D.AdjustableArrowCap(5, 4.5f);
            pen.CustomEndCap = bigArrow;
            int height = ParameterConfiguration.Height;//获取节点的高度
            int LengthOfDrowDownArrowLine = ParameterConfiguration.LengthOfDrowDownArrowLine;//两个节点之间的连线长度
            // The vertical offset is the number of steps between modifyTo and step, times one node
            // height plus one connecting line, both taken from ParameterConfiguration. With step
            // 3, modifyTo 1, height 40 and line length 30, it is (1 - 3) * 70 = -140, so the line
            // ends 140 above the centre on the right, since 3 is odd.
            int direction = (step % 2) == 0 ? -1 : 1;//正值代表画在右边，负值表示画在左边
            //modifyTo为当前节点经修改可跳到的节点
            int lengthTochangeTo = (modifyTo - step) * ((height) + (LengthOfDrowDownArrowLine));//两个节点间的距离
            Point startPoint = new Point(CenterPoint.X + (direction) * Width / 2, CenterPoint.Y);
            Point endPoint = new Point(CenterPoint.X + (direction) * Width / 2, CenterPoint.Y + (lengthTochangeTo));
            // The four-argument overload sets the colour by the same parity and draws the path.
            DrawModifyLine(myGraphic, pen, startPoint, endPoint);
        }
    }
}

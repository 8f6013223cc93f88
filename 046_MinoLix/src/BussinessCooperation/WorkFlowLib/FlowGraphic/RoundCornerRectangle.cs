/*
 * Draws a start or end node as a rounded box centred on CenterPoint, with an optional arrow coming
 * in from the previous node. GetPath builds a fresh outline for each fill and frame call and sets
 * CWidth and CHeight as it does so, and Write needs those values.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
    /// <summary>
    /// Start and end node, drawn as a box with rounded corners.
    /// </summary>
    public class RoundCornerRectangle : Shape
    {
        /// <param name="isLine">是否需要画箭头</param>
        public RoundCornerRectangle(string writtenChar, int step, bool isLine)
            : base(writtenChar, step, isLine)
        {
        }

        public override void DrawFrame(Graphics myGraphic)
        {
            using (GraphicsPath path = GetPath())
            {
                myGraphic.DrawPath(MyPen, path);
            }
            if (Isline)
            {
                // The arrow ends on the top edge, Height/2 above CenterPoint, because GetPath
                // makes CHeight equal to Height.
                base.DrawDrowDownArrowLine(myGraphic, ParameterConfiguration.PrePoint, new Point(CenterPoint.X, CenterPoint.Y - Height / 2));
            }
        }

        public override void Write(Graphics myGraphic)
        {
            // Relies on CWidth from GetPath; DrawBody calls FillColor before Write, so CWidth is
            // already set here.
            new DrawString(WrittenChar).Write(myGraphic, CenterPoint, CWidth);
        }

        public override void FillColor(Graphics myGraphic)
        {
            using (GraphicsPath path = GetPath())
            {
                myGraphic.FillPath(MyBrush, path);
            }
        }

        public override void DrawModifyLine(Graphics myGraphic, Pen pen, Point startPoint, Point endPoint)
        {
        }

        public override void DrawModifyLine(Graphics myGraphic, Pen pen)
        {
        }

        /// <summary>
        /// 圆角矩形的轮廓，大小与矩形节点相同
        /// </summary>
        private GraphicsPath GetPath()
        {
            // Example: Width 100 and Height 40 give a 140 by 40 box, left = CenterPoint.X - 70,
            // top = CenterPoint.Y - 20 and d = 20.
            CWidth = Width + Height;
            CHeight = Height;
            int left = CenterPoint.X - CWidth / 2;
            int top = CenterPoint.Y - CHeight / 2;
            int d = CHeight / 2;
            GraphicsPath path = new GraphicsPath();
            // Each arc sits in a d by d square at one corner, so the corners have radius d/2; the
            // arcs go clockwise from the top-left and CloseFigure adds the left edge.
            path.AddArc(left, top, d, d, 180, 90);
            path.AddArc(left + CWidth - d, top, d, d, 270, 90);
            path.AddArc(left + CWidth - d, top + CHeight - d, d, d, 0, 90);
            path.AddArc(left, top + CHeight - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}

/*
 * Holds what every flowchart node shares (its text, step, incoming-arrow flag, centre, colours and
 * size) and draws it through DrawBody, which calls the subclass's fill, frame and text steps in
 * that order. Width and Height are read from ParameterConfiguration on each access, so all nodes
 * share one size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
    /// <summary>
    /// A flowchart node: its place, size, colours and text, drawn by DrawBody.
    /// </summary>
    public abstract class Shape
    {
        protected int step;
        private string writtenChar;
        private bool isLine;

        /// <param name="isLine">是否需要画箭头</param>
        protected Shape(string writtenChar, int step, bool isLine)
        {
            this.writtenChar = writtenChar;
            this.step = step;
            this.isLine = isLine;
            // Colours are read once here, so later changes to ParameterConfiguration colours
            // affect only shapes made afterwards; MyPen and MyBrush can still be replaced through
            // their setters.
            MyPen = new Pen(ParameterConfiguration.FrameColor);
            MyBrush = new SolidBrush(ParameterConfiguration.BodyColor);
        }

        public string WrittenChar
        {
            get { return writtenChar; }
        }

        public bool Isline
        {
            get { return isLine; }
        }

        /// <summary>
        /// Defaults to (0,0); set it before drawing, because outlines and arrows are placed around
        /// it.
        /// </summary>
        public Point CenterPoint { get; set; }

        public int Width
        {
            get { return ParameterConfiguration.Width; }
        }

        public int Height
        {
            get { return ParameterConfiguration.Height; }
        }

        /// <summary>
        /// 文字区域的宽度和高度（由各形状计算）
        /// </summary>
        public int CWidth { get; set; }

        public int CHeight { get; set; }

        public Pen MyPen { get; set; }

        public Brush MyBrush { get; set; }

        /// <summary>
        /// 抄送岗位
        /// </summary>
        public string Station { get; set; }

        public abstract void DrawFrame(Graphics myGraphic);

        public abstract void Write(Graphics myGraphic);

        public abstract void FillColor(Graphics myGraphic);

        public abstract void DrawModifyLine(Graphics myGraphic, Pen pen, Point startPoint, Point endPoint);

        public abstract void DrawModifyLine(Graphics myGraphic, Pen pen);

        /// <summary>
        /// 填充、画边框、写文字
        /// </summary>
        public void DrawBody(Graphics myGraphic)
        {
            // Filling first keeps the body from covering the frame and the text.
            FillColor(myGraphic);
            DrawFrame(myGraphic);
            Write(myGraphic);
        }

        /// <summary>
        /// 画从上一节点向下指到本节点的箭头线
        /// </summary>
        protected void DrawDrowDownArrowLine(Graphics myGraphic, Point startPoint, Point endPoint)
        {
            // A separate one-pixel pen in the frame colour carries the arrow cap and is disposed
            // here, which leaves MyPen unchanged.
            using (Pen arrowPen = new Pen(MyPen.Color, 1.0F))
            {
                arrowPen.CustomEndCap = new AdjustableArrowCap(5, 4.5f);
                myGraphic.DrawLine(arrowPen, startPoint, endPoint);
            }
        }
    }
}

/*
 * Draws one workflow node of a flow chart onto MyGraphic, picking the shape from the node's text
 * and review type, and optionally draws a yellow box for a cc post beside it. After drawing, it
 * moves the shared ParameterConfiguration.PrePoint to the bottom centre of the node. Rectangle and
 * Rhombus start their incoming arrow at PrePoint, so nodes are drawn one after another from top to
 * bottom for each arrow to join the node above. WrittedChar, MyGraphic and CenterPoint must be set
 * before Draw, and ExamType too for any node other than the start and end nodes.
 */
using System;
using MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic;
using System.Drawing;

namespace MinoLix.Biz.WorkFlow.FlowGraphic
{
    public class NodeDrawer
    {
        private string nodeType;//节点类型：所有节点，审批或会签节点，审批节点，会签节点
        private Point centerPoint;//节点中心坐标
        private int step;//节点步骤编号
        private string writtedChar;//节点显示的字符
        private int nextStep;//节点的下一步骤号
        private string examType;//节点的审查方式：审批会签，审批，会签
        private string stationName;//工作流节点上的抄送岗位

        private Graphics myGraphic;

        public string NodeType
        {
            set { nodeType = value; }
            get { return nodeType; }
        }

        public Point CenterPoint
        {
            set { centerPoint = value; }
            get { return centerPoint; }
        }

        public int Step
        {
            set { step = value; }
            get { return step; }
        }

        public string WrittedChar
        {
            set { writtedChar = value; }
            get { return writtedChar; }
        }

        public int NextStep
        {
            set { nextStep = value; }
            get { return nextStep; }
        }

        public string ExamType
        {
            set { examType = value; }
            get { return examType; }
        }

        public string StationName
        {
            set { stationName = value; }
            get { return stationName; }
        }

        public Graphics MyGraphic
        {
            set { myGraphic = value; }
            get { return myGraphic; }
        }


        //对节点的绘制，增添节点流程设计的灵活性
        //依据所中文本的意义进行判断
        public void Draw()
        {

            // The shape is chosen by exact string comparison. The start-node text gives a rounded
            // rectangle built with isLine false, so no arrow leads into it; the end-node text
            // gives a rounded rectangle with an arrow. Any other node becomes a rhombus when
            // ExamType is the approve text and a rectangle otherwise, both with an arrow. Equals
            // is called on writtedChar and examType, so a null value there throws
            // NullReferenceException.
            MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic.Shape shape = null;
            if (writtedChar.Equals("开始节点"))
            {
                shape = new RoundCornerRectangle(writtedChar, step, false);
                shape.MyPen = new Pen(Color.Red);
                shape.MyBrush = new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#84c972"));
            }
            else if (writtedChar.Equals("结束节点"))
            {
                shape = new RoundCornerRectangle(writtedChar, step, true);
                shape.MyPen = new Pen(Color.Red);
                shape.MyBrush = new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#b97667"));
            }
            else
            {
                if (examType.Equals("审批"))
                {
                    shape = new Rhombus(writtedChar, step, 0, 0, true);
                    shape.Station = stationName;
                    shape.MyPen = new Pen(Color.Red);
                    shape.MyBrush = new System.Drawing.SolidBrush(ParameterConfiguration.BodyColor);
                }
                else
                {
                    shape = new MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic.Rectangle(writtedChar, step, 0, 0, true);
                    shape.Station = stationName;
                    shape.MyPen = new Pen(Color.Red);
                    shape.MyBrush = new System.Drawing.SolidBrush(ParameterConfiguration.BodyColor);
                }
                // The cc box is drawn before the main shape and with isLine false, so it draws no
                // arrow and does not move PrePoint. Its centre sits ParameterConfiguration.Width *
                // 2 - 20 to the right of the node: with a width of 60 and a node centred at (200,
                // 100), it is centred at (300, 100).
                if (!string.IsNullOrEmpty(stationName))//如果该节点需要抄送岗位
                {
                    Shape stationCc = new MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic.Rectangle(stationName, 0, 0, 0, false);
                    stationCc.CenterPoint = new Point(CenterPoint.X + ParameterConfiguration.Width * 2 - 20, CenterPoint.Y);
                    stationCc.MyPen = new Pen(Color.Red);
                    stationCc.MyBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Yellow);
                    stationCc.DrawBody(myGraphic);
                }

            }
            shape.CenterPoint = CenterPoint;
            shape.DrawBody(myGraphic);
            // Half of CHeight below the centre is the node's bottom edge; for a node centred at
            // (200, 100) with CHeight 40, the next node's arrow starts at (200, 120).
            ParameterConfiguration.PrePoint = new Point(CenterPoint.X, CenterPoint.Y + shape.CHeight / 2);
        }

    }

}

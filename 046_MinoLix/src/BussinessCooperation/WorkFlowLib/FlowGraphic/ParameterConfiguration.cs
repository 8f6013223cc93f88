/*
 * Holds fixed drawing parameters for flow charts as static read-only values, plus one writable
 * shared point. The node size, arrow length, colours and font are created once per process and
 * read through static properties.
 */
using System.Drawing;

namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
    /// <summary>
    /// 工作流程图背景配色和节点绘图参数配置的类
    /// </summary>
    public class ParameterConfiguration
    {
        private static readonly int stretchWidth = 20;
        /// <summary>
        /// 菱形需要伸长的宽度。
        /// </summary>
        public static int StretchWidth
        {
            get { return ParameterConfiguration.stretchWidth; }
        }

        private static readonly int height = 50;
        /// <summary>
        /// 单元绘图一个矩形部分的高
        /// </summary>
        public static int Height
        {
            get { return ParameterConfiguration.height; }
        }

        private static readonly int width = 100;
        /// <summary>
        /// 单元绘图一个矩形部分的宽
        /// </summary>
        public static int Width
        {
            get { return ParameterConfiguration.width; }
        }

        private static readonly Color frameColor = Color.Red;
        /// <summary>
        /// 节点的框的颜色
        /// </summary>
        public static Color FrameColor
        {
            get { return ParameterConfiguration.frameColor; }
        }

        /// <summary>
        /// The hex colour is parsed once, when the class is initialized.
        /// </summary>
        private static readonly Color bodyColor = ColorTranslator.FromHtml("#FFE1AC");
        /// <summary>
        /// 节点的实体颜色
        /// </summary>
        public static Color BodyColor
        {
            get { return ParameterConfiguration.bodyColor; }
        }

        /// <summary>
        /// A single Font instance is created once and shared by every caller for the life of the
        /// process.
        /// </summary>
        private static readonly Font fontFormate = new Font("宋体", 11);
        /// <summary>
        /// 节点文字的格式
        /// </summary>
        public static Font FontFormate
        {
            get { return ParameterConfiguration.fontFormate; }
        }

        /// <summary>
        /// Together with Height this sets the vertical spacing per flow step in the chart drawer:
        /// 50 + 50 = 100 pixels.
        /// </summary>
        private static readonly int lengthOfDrowDownArrowLine = 50;
        /// <summary>
        /// 中轴线向下箭头长度的常量
        /// </summary>
        public static int LengthOfDrowDownArrowLine
        {
            get { return ParameterConfiguration.lengthOfDrowDownArrowLine; }
            
        }

        /// <summary>
        /// The only writable member; because it is static, it is shared by all callers and threads
        /// in the process.
        /// </summary>
        private static Point _prePoint;
        public static Point PrePoint
        {
            get { return ParameterConfiguration._prePoint; }
            set { ParameterConfiguration._prePoint = value; }
        }
    }
}

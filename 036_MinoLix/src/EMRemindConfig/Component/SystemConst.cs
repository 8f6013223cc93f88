/*
 * Static look-and-feel values: a rule thickness of 2.0, an opaque red warning brush, an opaque
 * (255,181,0) brush for selected areas, and green for added rules.
 */
using System.Windows.Media;

namespace MinoLix.EMRemindConfig.Component
{
    public class SystemConst
    {
        public static double RuleThickness { get { return 2.0; } }



        public class ColorConst
        {
             /// <summary>
            /// 警告色
            /// </summary>
            public static Brush WarningColor
            {
                get
                {
                    // Each read builds a new brush, so a caller that changes one does not affect
                    // other users.
                    return new SolidColorBrush() { Color = Color.FromArgb(255, 255, 0, 0) };
                }
            }

            /// <summary>
            /// 选择区域底色
            /// </summary>
            public static Brush SelectedColor
            {
                get
                {
                    return new SolidColorBrush() { Color = Color.FromArgb(255, 255, 181, 0) };
                }
            }

            /// <summary>
            /// 增加规则
            /// </summary>
            public static Color IsRuleColor
            {
                get { return Colors.Green; }
            }
        }
    }


}

/*
 * Reports which workflow condition-compilation edition applies; the static getter is hard-coded to
 * return the cooperation edition.
 */
namespace WorkFlowConditionCompile
{
    public class WorkFlowCompile 
    {
        public enum WFCompile
        {
            /// <summary>
            /// Explicit values keep each edition's integer fixed even if the members are reordered.
            /// </summary>
            projectEditionWF=0,
            cooperationEditionWF=1
        };

        /// <summary>
        /// 获取流程条件编译方式。
        ///     目前分为项目版和协同版，可以通过修改编译方式来选择不同的编译方式
        /// </summary>
        public static WFCompile GetWFConditionType()
        {
            return WFCompile.cooperationEditionWF;
        }
    }
}

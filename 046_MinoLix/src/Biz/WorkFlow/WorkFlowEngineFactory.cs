using MinoLix.DA;


namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 审批引擎类 工厂类
    /// </summary>
    public static class WorkFlowEngineFactory
    {
        //创建工作流引擎类的对象
        /// <summary>
        /// 创建类工作流引擎的实际接口
        /// </summary>
        /// <returns>返回创建的类实际对象</returns>
        public static IWorkFlowEngine CrearteWFServiceInstance()
        {

            // A new engine is returned on every call; instances are not shared.
            return new WorkFlowEngine();
        }
    }


    /// <summary>
    /// 工作流引擎助手工厂 创造一个实例
    /// </summary>
    public class WorkFlowAssistantFactory
    {
        /// <summary>
        /// Returns a new assistant on each call.
        /// </summary>
        public static IWorkFlowAssistant CrearteWFAssistantInstance()
        {
            //根据类创造对象
            return new WorkFlowAssistant();
        }
    }
}

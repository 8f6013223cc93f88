using MinoLix.DataBaseClient;

namespace MinoLix.DA
{
    /// <summary>
    /// 数据访问与业务实体操作基类
    /// </summary>
    public class CommonDBOperator
    {
        /// <summary>
        ///  数据访问工厂接口实例对象
        /// </summary>
        private IEMDataAccess emdainf;
        /// <summary>
        /// 参数集
        /// </summary>
        private EMParameterList paramList;

        /// <summary>
        ///  数据访问工厂接口实例对象
        /// </summary>
        public IEMDataAccess DataAccess
        {
            get { return emdainf; }
        }
        /// <summary>
        /// 参数集
        /// </summary>
        public EMParameterList ParamList
        {
            get { return paramList; }
            set { paramList = value; }
        }

        /// <summary>
        /// 数据访问与业务实体操作基类实例化时的构造函数
        /// </summary>
        /// <param name="tempInf">数据访问工厂接口实例对象</param>
        public CommonDBOperator(IEMDataAccess tempInf)
        {
            // The supplied access object is stored as given with no null check, so a null here
            // only fails later when DataAccess is used.
            this.emdainf = tempInf;
            // Each instance starts with its own empty parameter list; the setter may replace it,
            // including with null.
            this.paramList = new EMParameterList();
        }

    }
}

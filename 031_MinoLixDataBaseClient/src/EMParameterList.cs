/*
 * Pairs a parameter name with a value and collects the pairs in a List. The data-access code turns
 * each entry into one provider parameter, in list order. The extra Add builds a pair in a single
 * call, and duplicate names are not checked.
 */
using System.Collections.Generic;

namespace MinoLix.DataBaseClient
{
    /// <summary>
    /// Parameter的集合
    /// </summary>
    public class EMParameterList:List<EMParameter>
    {
        /// <summary>
        /// 重载的Add函数，直接增加一个Parameter到List中
        /// </summary>
        /// <param name="paramName">Parameter的名称</param>
        /// <param name="paramValue">Parameter的值</param>
        public void Add(string paramName, object paramValue)
        {
            EMParameter emPara = new EMParameter(paramName, paramValue);
            base.Add(emPara);
        }
    }

    /// <summary>
    /// 参数对象
    /// </summary>
    public class EMParameter
    {
        private string FparameterName;   //参数的名称
        private object FparameterValue; //参数的值

        /// <summary>
        /// 参数的名称
        /// </summary>
        public string EMParamName
        {
            get { return FparameterName; }
            set { FparameterName = value; }
        }

        /// <summary>
        /// 参数的值
        /// </summary>
        public object EMParamValue
        {
            get { return FparameterValue; }
            set { FparameterValue = value; }
        }

        /// <summary>
        /// Leaves the name and value null until the properties set them.
        /// </summary>
        public EMParameter()
        {
        }

        /// <param name="EMParaName">参数的名称</param>
        /// <param name="EMParaValue">参数的值</param>
        public EMParameter(string EMParaName, object EMParaValue)
        {
            FparameterName = EMParaName;
            FparameterValue = EMParaValue;
        }
    }
}

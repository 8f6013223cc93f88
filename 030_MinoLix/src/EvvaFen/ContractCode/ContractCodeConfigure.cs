using System;

namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// 合同编号的生成规则配置文件
    /// </summary>
    [Serializable]
    public class ContractCodeConfigure
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString
        {
            get;
            set;
        }
        /// <summary>
        /// 流水号长度
        /// </summary>
        public int SerialNumberLength
        {
            get;
            set;
        }
        /// <summary>
        /// 仅依靠年份  （ns-e-2010-001）
        /// </summary>
        public bool IsOnlyYear
        {
            get;
            set;
        }

        /// <summary>
        /// 依靠月份和年份 （ns-e-2010-05-000）
        /// </summary>
        public bool IsOnlyYearAndMonth
        {
            get;
            set;
        }
    }
}

/*
 * Carries the outcome of a connection test to event handlers: a success flag and the exception
 * raised. Both are set once in the constructor and exposed read-only. Exception may be null, and
 * nothing here ties its value to IsSucceeded.
 */
using System;

namespace ContractMgrService.Logic
{
    /// <summary>
    /// 连接测试结果事件参数
    /// </summary>
    class TestConnectionResultEventArgs : EventArgs
    {
        private bool isSucceeded;

        private Exception exception;

        public TestConnectionResultEventArgs(bool isSucceeded, Exception exception)
        {
            this.isSucceeded = isSucceeded;
            this.exception = exception;
        }

        /// <summary>
        /// 是否测试成功
        /// </summary>
        public bool IsSucceeded
        {
            get { return isSucceeded; }
        }

        /// <summary>
        /// 测试异常
        /// </summary>
        public Exception Exception
        {
            get { return exception; }
        }
    }
}

/*
 * Plain Exception subtype; CiteData.GetCiteData catches it separately so its Message reaches the
 * caller unchanged.
 */
using System;

namespace MinoLix.BL.ROService.Common
{
    /// <summary>
    /// 自定义ERP异常类型
    /// </summary>
    public class CustomException : Exception
    {
        public CustomException()
        {

        }
        public CustomException(string message)
            : base(message)
        {

        }
    }
}

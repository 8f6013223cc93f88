/*
 * Exception for business-rule errors, carrying an optional message through System.Exception.
 */
using System;

/// <summary>
/// 类名：EMBusinessRuleException
/// 功能：业务逻辑错误异常定义
/// </summary>
public class EMBusinessRuleException : System.Exception
{
    public EMBusinessRuleException()
    {
    }

    public EMBusinessRuleException(string message)
        : base(message)
    {
    }
}

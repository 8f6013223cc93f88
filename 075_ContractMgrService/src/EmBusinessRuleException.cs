/*
 * Exception subclass with a default and a message constructor and no members of its own.
 */
using System;

/// <summary>
/// 展现的错误异常类型
/// <para>这个异常是为了满足需求上面临的需要对业务逻辑错误也需要反馈给用户，因此设计该异常类型。</para>
/// </summary>
public class EMBusinessRuleException:Exception 
{
    public EMBusinessRuleException()
        : base() { }
        public EMBusinessRuleException(string message)
            : base(message) { }
}

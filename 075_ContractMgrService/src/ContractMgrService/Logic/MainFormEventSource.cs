using System;
using System.Collections.Generic;

namespace ContractMgrService.Logic
{
    /// <summary>
    /// 主窗体事件的发布者
    /// </summary>
    class MainFormEventSource
    {        
        /// <summary>
        /// Handler signature shared by the login and logoff events.
        /// </summary>
        public delegate void UserEventHandler(object sender,UserEventArgs e);
        //静态构造函数
        static MainFormEventSource()
        {            
            // Runs once, before first use, so Instance is never null.
            instance = new MainFormEventSource();
        }
        /// <summary>
        /// 用户登录事件
        /// </summary>
        private UserEventHandler userLoginEvent;
        public event UserEventHandler UserLogin
        {
            add { userLoginEvent = (UserEventHandler)Delegate.Combine(userLoginEvent, value); }
            remove { userLoginEvent = (UserEventHandler)Delegate.Remove(userLoginEvent, value); }
        }
        public void FireUserLoginEvent(UserEventArgs e)
        {
            // Does nothing if no handler is subscribed, because the delegate is then null.
            UserEventHandler handler = userLoginEvent;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// 用户退出事件
        /// </summary>
        private UserEventHandler userLogoffEvent;
        public event UserEventHandler UserLogoff
        {
            add { userLogoffEvent = (UserEventHandler)Delegate.Combine(userLogoffEvent, value); }
            remove { userLogoffEvent = (UserEventHandler)Delegate.Remove(userLogoffEvent, value); }
        }
        public void FireUserLogoffEvent(UserEventArgs e)
        {
            // Does nothing if no handler is subscribed, because the delegate is then null.
            UserEventHandler handler = userLogoffEvent;
            if (handler != null)
                handler(this, e);
        }        
        //实例对象
        private static MainFormEventSource instance;
        public static MainFormEventSource Instance
        {
            get { return instance; }
        }

    }
}

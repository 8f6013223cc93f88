namespace MinoLix.Javascript
{
    using System.Web;
    /// <summary>
    ///  JavaScript脚本适配器
    /// </summary>
    public sealed class JavaScriptAdapter
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        private JavaScriptAdapter() { }

        /// <summary>
        /// There is one instance per application, shared by all requests.
        /// </summary>
        private static readonly JavaScriptAdapter instance = new JavaScriptAdapter();

        public static JavaScriptAdapter UniqueInstance
        {
            get { return JavaScriptAdapter.instance; }
        }
        /// <summary>
        /// 输出适配器
        /// </summary>
        private HttpResponse initiator;

        public HttpResponse Initiator
        {
            set
            {
                // The shared field is also set, and serves as a fallback outside a request.
                this.initiator = value;
                // Kept per request as well, so that concurrent pages each write to their own response.
                if (HttpContext.Current != null) HttpContext.Current.Items[typeof(JavaScriptAdapter)] = value;
            }
        }

        private HttpResponse Output
        {
            // Prefers the response stored for the current request, and falls back to the last
            // response set on the shared instance.
            get { return (HttpContext.Current == null ? null : HttpContext.Current.Items[typeof(JavaScriptAdapter)] as HttpResponse) ?? this.initiator; }
        }
        /// <summary>
        /// 弹出内容
        /// </summary>
        /// <param name="content">内容</param>
        public void Alert(string content)
        {
            // Quotes are stripped before the text goes inside the alert's quoted argument. For
            // example, It's "ok" becomes Its ok.
            this.Output.Write("<script type='text/javascript'>alert('" + content.Replace("'", "").Replace("\"", "") + "')</script>");
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void Close()
        {
            this.Output.Write("<script type='text/javascript'>window.opener=null;window.close()</script>");
        }
        /// <summary>
        /// 执行脚本
        /// </summary>
        /// <param name="content">脚本</param>
        public void Excute(string content)
        {
            // The content is written unchanged, so the caller must pass valid script.
            this.Output.Write("<script type='text/javascript'>" + content + "</script>");
        }
    }
}

using System.Web;

namespace MinoLix.Javascript
{
    /// <summary>
    /// One shared instance for the whole process; Initiator is kept per request as well, so each
    /// request writes to the response it set.
    /// </summary>
    public  sealed class WFJavaScriptAdapter
    {
        private WFJavaScriptAdapter() { }
        private HttpResponse initiator;
        public HttpResponse Initiator
        {
            set
            {
                initiator = value;
                if (HttpContext.Current != null) HttpContext.Current.Items[typeof(WFJavaScriptAdapter)] = value;
            }
        }
        private HttpResponse Output
        {
            get { return (HttpContext.Current == null ? null : HttpContext.Current.Items[typeof(WFJavaScriptAdapter)] as HttpResponse) ?? initiator; }
        }
        private static readonly WFJavaScriptAdapter instance = new WFJavaScriptAdapter();
        public static WFJavaScriptAdapter Instance
        {
            get
            {
                return instance;
            }
        }

        public void Alert(string content)
        {
            // Content goes inside a single-quoted JavaScript string and is encoded so it stays
            // inside the string.
            Output.Write("<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(content) + "')</script>");
        }

        /// <summary>
        /// Clearing window.opener first lets some browsers close the window without asking the
        /// user.
        /// </summary>
        public void Close()
        {
            Output.Write("<script type='text/javascript'>window.opener=null;window.close()</script>");
        }

        public void Excute(string content)
        {
            Output.Write("<script type='text/javascript'>" + content + "</script>");
        }
    }
}

using System.Web;

namespace MinoLix.Javascript
{
    /// <summary>
    /// One shared instance for the whole process, so Initiator set by one request is the response
    /// all callers write to until it is set again.
    /// </summary>
    public  sealed class WFJavaScriptAdapter
    {
        private WFJavaScriptAdapter() { }
        private HttpResponse initiator;
        public HttpResponse Initiator
        {
            set { initiator = value; }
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
            // Content goes inside a single-quoted JavaScript string with no escaping, so a quote
            // in it ends the string.
            initiator.Write("<script type='text/javascript'>alert('" + content + "')</script>");
        }

        /// <summary>
        /// Clearing window.opener first lets some browsers close the window without asking the
        /// user.
        /// </summary>
        public void Close()
        {
            initiator.Write("<script type='text/javascript'>window.opener=null;window.close()</script>");
        }

        public void Excute(string content)
        {
            initiator.Write("<script type='text/javascript'>" + content + "</script>");
        }
    }
}

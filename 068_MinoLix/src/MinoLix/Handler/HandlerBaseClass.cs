/*
 * Abstract base for HTTP handlers that need the session. It holds the application state, a
 * connection string and a reusability flag, and it finds the current user from a GUID carried in a
 * request's XML.
 */
using System.Web;
using System.Web.SessionState;
using System.Xml;
using MinoLix.OperateGUID;
using MinoLix.Util.Xml;

namespace MinoLix.Handler
{
    public abstract class HandlerBaseClass : IHttpHandler, IRequiresSessionState
    {
        HttpApplicationState application;
        bool _IsReusable = false;
        private string dk;

        public abstract void ProcessRequest(HttpContext context);

        public HttpApplicationState ApplicationState
        {
            get { return application; }
        }

        public bool IsReusable
        {
            get { return _IsReusable; }
            set { _IsReusable = value; }
        }

        public string ConnectionString
        {
            get { return dk; }
            set { dk = value; }
        }


        protected void SetValue(HttpContext context)
        {
            // ApplicationState stays null until a subclass calls this, usually from
            // ProcessRequest.
            application = context.Application;
        }

        /// <summary>
        /// The user logged in with the page's GUID session, not one the request names.
        /// </summary>
        protected string SessionUserId(XmlDocument xDoc)
        {
            EMLoaderGUID loader = new EMLoaderGUID();
            // The text of the GUID element selects the stored session, so the user ID comes from
            // that session and not from any user field in the XML.
            loader.GUID = XmlOperator.GetInnerText(xDoc, "GUID");
            loader.LoadGUID();
            return loader.EMSessionBaseInfo.CurrentUserID;
        }

    }
}

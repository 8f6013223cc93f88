using System.Web;
using System.Web.UI;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///     This is a utility class for wrapping HTML functionality of the
	///		WebPlanner.
	/// </summary>
    public class DetailUtil
	{
		/// <summary>
		/// Prevents a default instance of the <see cref="DetailUtil"/> class from being created.
		/// </summary>
		private DetailUtil()
		{
		}

		/// <summary>
		/// Translates the HTML request into WebPlanner properties - i.e.,
		/// time, column and rows...
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public static DetailEditParameters GetParameters(HttpRequest request)
		{
			return new DetailEditParameters(request);
		}

		/// <summary>
		///     Refreshes the WebPlanner.  The core reason for this is so that 
		///		client-side changes to the data layer are resolved when a user is
		///		made.		
		/// </summary>
		/// <param name="page">The current Web Page.</param>
		/// <param name="close"><c>True</c> if detail editor should close.</param>
		public static void RefreshParentWindow(Page page, bool close)
		{
			// Close the window
			string refreshString;

			// Posts back the opener with empty target and argument, then closes the pop-up when
			// close is true. Requires the pop-up to have been opened by a page that defines
			// __doPostBack.
			refreshString = "<script language='javascript'>window.opener.__doPostBack('','');" +
								((close == true) ? "window.close();" : string.Empty) +
								"</script>";

			// Execute the startup script on the opening window parent...
            page.ClientScript.RegisterStartupScript(page.GetType(), "CloseWindow", refreshString);
		}

		/// <summary>
		/// Same as above, but names WebPlannerUniqueID as the postback target. The ID is written
		/// into a single-quoted script string, so it must not contain a quote. Both overloads
		/// register under the key "CloseWindow", so only the first registration on a page is
		/// emitted.
		/// </summary>
		public static void RefreshParentWindow(Page page, bool close, string WebPlannerUniqueID)
		{
			// Close the window
			string refreshString;

			refreshString = "<script language='javascript'>window.opener.__doPostBack('" +
				WebPlannerUniqueID + "','');" +
				((close == true) ? "window.close();" : string.Empty) +
				"</script>";

			// Execute the startup script on the opening window parent...
            page.ClientScript.RegisterStartupScript(page.GetType(), "CloseWindow", refreshString);
        }



	}
}

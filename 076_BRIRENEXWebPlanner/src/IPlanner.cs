using System.Security.Permissions;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Drawing.Printing;
using BRIRENEX.WebPlanner.Design;


/// <summary>
/// Defines an interface implemented by objects that handle update events of a WebPlanner item.
/// </summary>
public interface IPlanner
{
	/// <summary>
	/// Handles database updating of a WebPlanner item.
	/// </summary>	
	void OnFormUpdate(ControlCollection e);
}

/*
 * Tests whether a layout widget belongs to one container, by container id.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using MinoLix.Util.Xml;

public class FindWidgetList
{
    private string _containerid;
    public string ContainerId
    {
        get { return _containerid; }
        set { _containerid = value; }
    }

    public FindWidgetList(string containerId)
    {
        this.ContainerId = containerId;
    }

    /// <summary>
    /// Plain string equality on ContainerId: the match is case-sensitive, and two null ids also
    /// count as a match.
    /// </summary>
    public bool IsInThis(EMLayOutWidget widget)
    {
        if (this.ContainerId == widget.ContainerId)
        {
            return true;
        }
        return false;
    }
}

/*
 * Gives a string-to-string Dictionary its own type name. It adds no members, so keys stay unique
 * and non-null.
 */
using System.Collections.Generic;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using MinoLix.OperateDataSet;

namespace MinoLix.UrlUtil
{
    public class WFUrlParameterList : Dictionary<string, string> { }
}

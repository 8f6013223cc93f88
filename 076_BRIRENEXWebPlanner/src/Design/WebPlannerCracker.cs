using System;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace BRIRENEX.WebPlanner.Design
{
  /// <summary>
  ///  This class exposes some of the protected and internal functions of <see cref="WebPlanner"/>.
  /// </summary>
  [ToolboxItem(false)]
  internal class WebPlannerCracker : WebPlanner
  {
    protected override void OnPreRender(EventArgs e)
    {
      // finally resets Designing even if rendering throws, so the flag never stays on afterwards.
      Designing = true;

      try 
      {
        base.OnPreRender(e);
      }
      finally 
      {
        Designing = false;
      }
    }

    /// <summary>
    /// Public Render gives designer code access to the protected base render.
    /// </summary>
    public  void Render( HtmlTextWriter writer ) {
      Designing = true;
      try 
      {
        base.Render(writer);
      }
      finally 
      {
        Designing = false;
      }
    }

    public WebPlannerCracker() : base()
    {
    }
  }
}

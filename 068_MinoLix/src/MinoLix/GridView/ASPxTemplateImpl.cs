/*
 * Wraps one prebuilt control as an ITemplate, so that instantiating the template adds that same
 * control instance to the container it is given.
 */
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace MinoLix.GridView
{
     public class ASPxTemplateImpl : ITemplate
    {

        private Control tempcontrol;

          public ASPxTemplateImpl(Control oControls)

          {

              tempcontrol = oControls;

          }


        void ITemplate.InstantiateIn(Control container)

        {

            container.Controls.Add(tempcontrol);

        }

    }
}

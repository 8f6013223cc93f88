/*
 * Makes a textarea whose Name returns exactly the string last assigned, kept in a private field
 * instead of a name the base class derives.
 */
using System;

using System.Web.UI.HtmlControls;

namespace MinoLix.ClientControlCreator.Control.Base
{
    class EMHtmlTextArea:HtmlTextArea
    {
        private String _Name;

        public override string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
    }
}

/*
 * Extends an HTML select with a Name string kept in a private field; it starts null and returns
 * whatever was last assigned.
 */
using System;

using System.Web.UI.HtmlControls;

namespace MinoLix.ClientControlCreator
{
    class EMHtmlComboBox:HtmlSelect
    {
        private String _Name;

        public EMHtmlComboBox()
        {
        }

        public String Name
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

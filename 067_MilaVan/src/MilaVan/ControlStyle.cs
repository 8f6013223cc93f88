/*
 * Holds a control's display settings as plain get/set properties with no checks, starting from the
 * values the constructor assigns.
 */
using System;

namespace MilaVan
{
    public class ControlStyle
    {
        /// <summary>
        /// Set to -1 by the constructor rather than left at 0.
        /// </summary>
        private Int32 _width;
        private Boolean _visible;
        /// <summary>
        /// Like _cssClass, never assigned a default, so it reads null until set.
        /// </summary>
        private String _cellalign;
        private String _cssClass;
        private Boolean numFormat;

        
        public Int32 Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public Boolean Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }
       
        public String CellAlign
        {
            get { return _cellalign; }
            set { _cellalign = value; }
        }

        public String CssClass
        {
            get
            {
                return _cssClass;
            }
            set
            {
                _cssClass = value;
            }
        }

        public Boolean NumFormat
        {
            get { return numFormat; }
            set { numFormat = value; }
        }

        /// <summary>
        /// Visible starts true; setting numFormat to false only restates its default.
        /// </summary>
        public ControlStyle()
        {
            this._width = -1;
            this._visible = true;
            this.numFormat = false;
        }
    }
}

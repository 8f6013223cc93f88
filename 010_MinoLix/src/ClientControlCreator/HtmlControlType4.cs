/*
 * Renders control type 4 as an absolutely positioned checkbox followed by a div that holds the
 * caption. The checkbox carries its field name, caption and mandatory flag as attributes. It is
 * checked only when ControlValue reads true in any letter case. The caption div is offset from the
 * checkbox: with itxtLeft 10 and itxtTop 30 it lands at left 35, top 34.
 */
using System;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;
using MinoLix.Util;

namespace MinoLix.ClientControlCreator
{
    class HtmlControlType4 : HtmlControl
    {
        public override int ControlType { get { return 4; } }

        public override void ToHtml(Panel tabpageControl)
        {
            // The label is shifted 25 units right of the checkbox's left edge and 4 units below
            // its top.
            int tempTextWidth = itxtLeft + 25;
            int top = itxtTop + 4;

            EMHtmlInputControl t_text = new EMHtmlInputControl("checkbox");
            t_text.ID = sControlID;
            t_text.Name = sControlName;
            t_text.Attributes.Add("ControlType", "bit");
            t_text.Attributes.Add("oncontextmenu", "return false");
            t_text.Attributes.Add("IsMustField", IsMandatory.ToString());
            t_text.Attributes.Add("FieldName", strFieldName);
            t_text.Attributes.Add("CaptionName", strtxtCaptionName);
            t_text.Style.Add("POSITION", "absolute");
            t_text.Style.Add("LEFT", itxtLeft + strUnit);
            t_text.Style.Add("TOP", itxtTop + strUnit);
            t_text.Style.Add("Background-Color", controlBackColor);
            t_text.Style.Add("display", sDisplay);

            if (IsEnable)
            {
                t_text.Attributes.Add("disabled", strReadOnly);
            }
            // Because of ToLower, "True" and "TRUE" also check the box; any other value leaves the
            // checked attribute out.
            if (ControlValue.ToLower() == "true")
            {
                t_text.Attributes.Add("checked", ControlValue);                
            }
            tabpageControl.Controls.Add(t_text);

            //label
            System.Web.UI.HtmlControls.HtmlGenericControl t_div = new System.Web.UI.HtmlControls.HtmlGenericControl();
           
            t_div.ID = divId;
            // The div takes its id from divId and the fixed name sNotSaveControlValName. It is
            // sized by the label height and width rather than the input's.
            t_div.Attributes.Add("name", "sNotSaveControlValName");
            t_div.Attributes.Add("oncontextmenu", "return false");
            t_div.Style.Add("display", sDisplay);
            t_div.Style.Add("POSITION", "absolute");
            t_div.Style.Add("Height", iLabHeight + strUnit);
            t_div.Style.Add("Width", iLabWidth + strUnit);
            t_div.Style.Add("LEFT", tempTextWidth + strUnit);
            t_div.Style.Add("TOP", top + strUnit);
            t_div.InnerHtml = sTitle;
            tabpageControl.Controls.Add(t_div);

        }

        public override bool IsOccupySingleRow
        {
            get
            {
                return false;
            }
        }

        public override int DefaultHeight { get { return 20; } }
    }
}

/*
 * Renders a text box that cannot be typed into, with a 25-unit cite button beside it for importing
 * a value from a dictionary. ToHtml first derives the text width and the button offset from the
 * inherited layout fields. It then adds the base div, the button and the text input to the panel,
 * in that order. The button's click calls the client ImportDataBase function with the row's
 * EMDictID, EMImportMode and EMFieldName. The control shares its row with others.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using MinoLix.Util.DS;

using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 包含图片的文本框
    /// </summary>
    class HtmlControlType22 : HtmlControl
    {
        public override int ControlType
        {
            get { return MinoLix.ClientControlCreator.Util.ControlType22; }
        }

        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            // Both branches below give the same numbers. The text is 27 units narrower than the
            // control, and the button starts 3 units past the text's end. For example, itxtLeft
            // 100 and itxtWidth 200 give txtW 173, citeBtnLeft 274 and citeBtnR 276.
            int txtW = 0;
            int citeBtnLeft = 0;
            int citeBtnR = 0;

            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.ControlPositionDs))
            {
                txtW = itxtWidth-27;

                citeBtnLeft = itxtLeft + txtW + 1;
                citeBtnR = citeBtnLeft + 2;
            }
            else
            {
                txtW = itxtWidth - 27;
                citeBtnLeft = itxtLeft + txtW + 1;
                citeBtnR = citeBtnLeft + 2;
            }

            tabpageControl.Controls.Add(this.CreateDiv());
            EMHtmlInputControl txtInput = this.CreateText();
            txtInput.Attributes.Add("oncontextmenu", "cmd_ClearValue(event)");
            txtInput.Attributes.Add("onkeypress", "regInput(/~/)");
            txtInput.Attributes.Add("ControlType", "text");
            txtInput.Style.Add("Width", txtW + this.strUnit);
            txtInput.Attributes.Add("value", this.ControlValue);
            // Returning false from onkeydown cancels each key press, so the value changes only
            // through script such as the import button.
            txtInput.Attributes.Add("onkeydown", "return false");
            
            EMHtmlInputControl  btn = new EMHtmlInputControl("button");
            btn.Name = "btnCite";
            btn.ID = "btn" + sControlID;
            btn.Style.Add("display", sDisplay);
            btn.Style.Add("Height", this.itxtHeight + this.strUnit);
            btn.Style.Add("Width", "25" + this.strUnit);
            btn.Style.Add("POSITION", "absolute");
            btn.Style.Add("LEFT", citeBtnR + strUnit);
            // The button uses the same top as the text, so the two sit on one line.
            btn.Style.Add("TOP", (itxtTop + strUnit).ToString());
            btn.Attributes.Add("class", "citebtn");


            string StrImportMode = ControlFieldDr["EMImportMode"].ToString();
            // The three field values are joined into the script call as single-quoted string
            // arguments.
            btn.Attributes.Add("onclick", "ImportDataBase('"
                + ControlFieldDr["EMDictID"]+"','"+StrImportMode+ "','" + ControlFieldDr["EMFieldName"] + "')");
            if (IsEnable)
            {
                btn.Attributes.Add("disabled", strReadOnly);
            }

            btn.Style.Add(HtmlTextWriterStyle.FontWeight, "bold");
            btn.Style.Add(HtmlTextWriterStyle.VerticalAlign, "middle");
            // The button is added before the text input, so it comes first in the panel's control
            // collection.
            tabpageControl.Controls.Add(btn);
            tabpageControl.Controls.Add(txtInput);
        }

        public override bool IsOccupySingleRow
        {
            get { return false; }
        }


        public override int DefaultHeight
        {
            get { return 20; }
        }
    }
}

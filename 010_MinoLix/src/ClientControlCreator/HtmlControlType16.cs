/*
 * Renders a document field made of three parts. A read-only status box shows whether a value
 * exists, and a hidden input holds the saved value. A row of up to six 50-unit buttons each call
 * the client ImportDocument function with their own mode number. The hidden input's ID, sControlID
 * plus "GUID", is what ActualControlID reports and what every button passes to ImportDocument, so
 * the two must stay in step. Button captions follow Language: "English" gives English labels,
 * anything else gives Chinese ones, and ControlFlag decides which group of buttons is disabled.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

namespace MinoLix.ClientControlCreator
{
    internal class HtmlControlType16 : HtmlControl
    {
        /// <summary>
        /// Off by default; when set, a sixth Compare button is rendered.
        /// </summary>
        private  bool isCreatWordCompare=false;
        public override int ControlType
        {
            get
            {
                return 16;
            }
        }
        public bool ISCreatWordCompare
        {
            get { return isCreatWordCompare; }
            set { isCreatWordCompare = value; }
        }


        public override void ToHtml(Panel tabpageControl)
        {
            int txtWidth = 0;
            int btnLeft = 0;
            int btnLeft2 = 0;
            // Both branches give the same widths; only the second also shrinks itxtWidth itself,
            // so later reads of itxtWidth on this object see the reduced value.
            if (DataSetUtil.IsEmptyRows(this.ControlPositionDs) == false)
            {
                // 300 units are reserved for the six 50-unit buttons. Example: itxtWidth 500 and
                // itxtLeft 100 give txtWidth 200, btnLeft 301 and btnLeft2 302, so the buttons
                // start at 302, 352, 402, 452, 502 and 552.
                txtWidth = this.itxtWidth - 300;
                btnLeft = this.itxtLeft + txtWidth + 1;
                btnLeft2 = btnLeft + 1;
            }
            else
            {
                txtWidth = this.itxtWidth - 300;
                this.itxtWidth = txtWidth;
                btnLeft = this.itxtLeft + txtWidth + 1;
                btnLeft2 = btnLeft + 1;
            }
            tabpageControl.Controls.Add(CreateDiv());

            EMHtmlInputControl txtDocName = CreateText();
            // Named with sNotSaveControlValName, while the hidden input below carries
            // sControlName.
            txtDocName.Name = sNotSaveControlValName;
            txtDocName.Attributes.Add("ControlType", "File");
            if (this.Language == "English")
            {
                // The box shows only whether a value exists, never the value itself.
                if (!string.IsNullOrEmpty(this.ControlValue))
                {
                    txtDocName.Attributes.Add("value", "already fill");
                }
                else
                {
                    txtDocName.Attributes.Add("value", "not fill");
                }

            }
            else
            {
                if (!string.IsNullOrEmpty(this.ControlValue))
                {
                    txtDocName.Attributes.Add("value", "已填写");
                }
                else
                {
                    txtDocName.Attributes.Add("value", "未填写");
                }
            }
            txtDocName.Style.Add("z-index","1");
            txtDocName.Style.Add("Width", txtWidth.ToString() + this.strUnit);
            // Read-only, with key presses and the context menu cancelled, so the status text
            // cannot be edited in the browser.
            txtDocName.Attributes.Add("readonly", "true");
            txtDocName.Attributes.Add("display", "none");
            txtDocName.Attributes.Add("onkeydown", "return false");
            txtDocName.Attributes.Add("oncontextmenu", "return false");
            txtDocName.Attributes.Add("LinkBinaryField", ControlFieldDr["LinkBinaryField"].ToString());
            bool IsShowItem = true;
            bool IsShowItem2 = false;
            // Passing true to CreateButton disables that button. With ControlFlag true, Upload,
            // Edit and Clear are disabled and Download, Browse and Compare stay enabled; with
            // ControlFlag false it is the reverse.
            if (this.ControlFlag == false)
            {
                IsShowItem = false;
                IsShowItem2 = true;
            }
            if (this.Language == "English")
            {
                // Mode numbers by button: 0 Upload, 1 Edit, 4 Clear, 2 Download, 3 Browse, 6
                // Compare; each button sits 50 units to the right of the previous one.
                CreateButton("", "ImportDocument(0,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2,
                    "UpLoad", tabpageControl, IsShowItem);
                CreateButton("", "ImportDocument(1,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 50,
                   "Edit", tabpageControl, IsShowItem);
                CreateButton("", "ImportDocument(4,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 100,
                   "Clear", tabpageControl, IsShowItem);

                CreateButton("", "ImportDocument(2,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 150,
                  "DownLoad", tabpageControl, IsShowItem2);
                CreateButton("", "ImportDocument(3,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 200,
                 "Browse", tabpageControl, IsShowItem2);
                if (ISCreatWordCompare == true)
                {
                    CreateButton("", "ImportDocument(6,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 250,
                       "Compare", tabpageControl, IsShowItem2);
                }

            }
            else
            {
                // Same modes, positions and enabled states as the English branch, with Chinese
                // captions.
                CreateButton("", "ImportDocument(0,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2, "上传",
                    tabpageControl, IsShowItem);
                CreateButton("", "ImportDocument(1,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 50,
                    "编辑", tabpageControl, IsShowItem);
                CreateButton("", "ImportDocument(4,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 100,
                    "清空", tabpageControl, IsShowItem);

                CreateButton("", "ImportDocument(2,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 150,
                   "下载", tabpageControl, IsShowItem2);
                CreateButton("", "ImportDocument(3,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 200,
                 "浏览", tabpageControl, IsShowItem2);
                if (ISCreatWordCompare == true)
                {
                    CreateButton("", "ImportDocument(6,this,'" + sControlID + "GUID','" + sControlID + "')", btnLeft2 + 250,
                   "对比", tabpageControl, IsShowItem2);
                }
            }
          
          

           
            // Carries the field name, caption, mandatory flag and LinkBinaryField as attributes,
            // along with the saved value under sControlName.
            EMHtmlInputControl hiddenID = new EMHtmlInputControl("hidden");
            hiddenID.ID = sControlID + "GUID";
            hiddenID.Name = sControlName;
            hiddenID.Attributes.Add("ControlType", "File");
            hiddenID.Attributes.Add("LinkBinaryField", ControlFieldDr["LinkBinaryField"].ToString());
            hiddenID.Attributes.Add("IsMustField", this.IsMandatory.ToString());
            hiddenID.Attributes.Add("FieldName", this.strFieldName);
            hiddenID.Attributes.Add("CaptionName", this.strtxtCaptionName);
            // Buttons are added to the panel first, then the hidden input, then the status box.
            tabpageControl.Controls.Add(hiddenID);
            tabpageControl.Controls.Add(txtDocName);
        }
        /// <summary>
        /// Builds one absolutely positioned button at tempbtnLeft and the control's top, 50 units
        /// wide and as tall as the text box. Its z-index of 10000 keeps it above the status box,
        /// which uses z-index 1. A disabled attribute is written only when IsEnable is true; when
        /// it is false the button stays clickable.
        /// </summary>
        private void CreateButton(string sid,string clientevent,int tempbtnLeft,string objVal,Panel tabpageControl,bool IsEnable)
        {
            EMHtmlInputControl btnCite1 = new EMHtmlInputControl("button");
            btnCite1.Name = "btnCite1";
            btnCite1.ID = "btn" + sid + sControlID;
            btnCite1.Attributes.Add("onclick",clientevent);
            btnCite1.Attributes.Add("LinkBinaryField", ControlFieldDr["LinkBinaryField"].ToString());
            
            btnCite1.Style.Add("display", sDisplay);
            btnCite1.Style.Add("Height", this.itxtHeight + this.strUnit);
            btnCite1.Style.Add("Width", "50" + this.strUnit);
            btnCite1.Style.Add("POSITION", "absolute");
            btnCite1.Style.Add("LEFT", tempbtnLeft + this.strUnit);
            btnCite1.Style.Add("TOP", this.itxtTop + this.strUnit);
            btnCite1.Style.Add("z-index", "10000");
            if (IsEnable == true)
            {
                btnCite1.Attributes.Add("disabled", IsEnable.ToString());
            }
            btnCite1.Value = objVal;
            btnCite1.Style.Add("vertical-align", "middle");
            btnCite1.Attributes.Add("class", "btn");
            tabpageControl.Controls.Add(btnCite1);
        }
        //此控件占一行
        public override bool IsOccupySingleRow
        {
            get { return true; }
        }
        public override int DefaultHeight
        {
            get
            {
                return 20;
            }
        }
        /// <summary>
        /// Points callers at the hidden input, which holds the saved value, rather than at
        /// sControlID.
        /// </summary>
        public override string ActualControlID
        {
            get { return sControlID + "GUID"; }
        }
    }
}

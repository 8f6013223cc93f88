/*
 * Renders a picture field into the given Panel as four pieces: a container from CreateDiv, an
 * image area, "上传" (upload) and "清空" (clear) buttons stacked to its right, and a hidden input
 * carrying the field's metadata. ToHtml first works out the image width and the buttons' left
 * offset. It then adds the elements to the panel in that order. The buttons' onclick handlers call
 * the client-side functions Img_Upclick and Img_Clearclick. The image, buttons and hidden input
 * are tied together by IDs derived from sControlID.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using MinoLix.Util.DS;
using System.Web.UI.HtmlControls;


namespace MinoLix.ClientControlCreator
{
    class HtmlPictureBox:HtmlControl
    {
        #region 属性定义
        public override int ControlType
        {
            // Type code 12 identifies this control kind to the shared HtmlControl logic.
            get { return 12; }
        }


        #endregion

        /// <summary>
        /// Adds the picture field's elements to tabpageControl, sized and placed from the base
        /// class's itxt* position fields and strUnit.
        /// </summary>
        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            int textlength = 0;
            int labellft = 0;
            int textleft = 0;
           if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                // With position rows present, the image is 27 narrower than the field. For
                // itxtWidth 200 and itxtLeft 10 this gives textlength 173, labellft 184 and
                // textleft 185.
                textlength = this.itxtWidth - 27;
                labellft = this.itxtLeft + textlength+1;
                textleft = labellft + 1 ;
            }
            else
            {
                // With no position rows, another 25 is taken off. The same 200/10 input gives
                // textlength 148, labellft 159 and textleft 160.
                textlength = this.itxtWidth - 27 - 25;
                labellft = this.itxtLeft + textlength+1;
                textleft = labellft + 1 ;
            }


            // 普通文本框的容器
            tabpageControl.Controls.Add(this.CreateDiv());
            // 图象显示控件
            if (IEVersion == "7.0")
            {
                // On IE 7.0 the image is a DIV whose AlphaImageLoader filter with
                // sizingMethod=scale stretches the picture to the box. Unlike the img branch, it
                // also gets a name attribute and a border.
                HtmlGenericControl img = new HtmlGenericControl();
                img.TagName = "DIV";
                img.ID = this.sControlID;
                img.Attributes.Add("name", this.sNotSaveControlValName);
                img.Attributes.Add("onkeydown", "return false");
                img.Style.Add("filter", "progid:DXImageTransform.Microsoft.AlphaImageLoader(sizingMethod=scale)");
                img.Style.Add("Height", this.itxtHeight + strUnit);
                img.Style.Add("Width", textlength + strUnit);
                img.Style.Add("POSITION", "absolute");
                img.Style.Add("LEFT", this.itxtLeft + strUnit);
                img.Style.Add("TOP", this.itxtTop + strUnit);
                img.Style.Add("border", "solid 1px");
                img.Style.Add("display", this.sDisplay);
                tabpageControl.Controls.Add(img);
            }
            else
            {
                // Other browsers get a plain img element with the same ID, size and position.
                HtmlImage img = new HtmlImage();
                img.ID = this.sControlID;
                img.Style.Add("display", this.sDisplay);
                img.Style.Add("Height", this.itxtHeight + strUnit);
                img.Style.Add("Width", textlength + strUnit);
                img.Style.Add("POSITION", "absolute");
                img.Style.Add("LEFT", this.itxtLeft + strUnit);
                img.Style.Add("TOP", this.itxtTop + strUnit);
                // "return false" cancels key presses on the image element.
                img.Attributes.Add("onkeydown", "return false");
                tabpageControl.Controls.Add(img);
            } 
            // 上传按钮
            EMHtmlInputControl uploadBut = new EMHtmlInputControl("button");
            // Every upload button shares the name "btnCite". Only its ID carries the control ID.
            uploadBut.Name = "btnCite";
            uploadBut.ID = "btn" + this.sControlID;
            uploadBut.Style.Add("display", this.sDisplay);
            uploadBut.Style.Add("Height", 22 + strUnit);
            uploadBut.Style.Add("Width", 50 + strUnit);
            uploadBut.Style.Add("POSITION", "absolute");
            uploadBut.Style.Add("z-index", "10000");
            // Both buttons start at textleft, just past the image's right edge.
            uploadBut.Style.Add("LEFT", textleft + strUnit);
            uploadBut.Style.Add("TOP", this.itxtTop + strUnit);
            uploadBut.Style.Add("Background-Color", controlBackColor);
            uploadBut.Value = "上传";
            uploadBut.Attributes.Add("onclick", "Img_Upclick(event)");
            if (this.IsEnable)
            {
                // When IsEnable is true, the button gets a disabled attribute whose value is
                // strReadOnly.
                uploadBut.Attributes.Add("disabled", this.strReadOnly);
            }
            tabpageControl.Controls.Add(uploadBut);

            // 清除按钮
            EMHtmlInputControl cleanBut = new EMHtmlInputControl("button");
            // The ID carries the control ID, so each picture field on a page renders a clear
            // button with its own ID.
            cleanBut.ID = "btnClear" + this.sControlID;
            cleanBut.Style.Add("display", this.sDisplay);
            cleanBut.Style.Add("Height", 22 + strUnit);
            cleanBut.Style.Add("Width", 50 + strUnit);
            cleanBut.Style.Add("POSITION", "absolute");
            cleanBut.Style.Add("z-index", "10000");
            cleanBut.Style.Add("LEFT", textleft + strUnit);
            // The ints are summed before strUnit is appended. With itxtTop 40 this gives "67" plus
            // the unit, which puts the clear button below the 22-high upload button with a 5 gap.
            cleanBut.Style.Add("TOP", this.itxtTop + 22 + 5 + strUnit);
            cleanBut.Style.Add("Background-Color", controlBackColor);
            // The control ID goes into the call unquoted, as a script expression, while the field
            // name is passed as a quoted string.
            cleanBut.Attributes.Add("onclick", "Img_Clearclick(" + this.sControlID + ",'" + this.strFieldName + "')");
            if (this.IsEnable)
            {
                cleanBut.Attributes.Add("disabled", this.strReadOnly);
            }
            cleanBut.Value = "清空";
            tabpageControl.Controls.Add(cleanBut);

            // 隐藏域
            EMHtmlInputControl txtOrgid = new EMHtmlInputControl("hidden");
            // The hidden input is named sControlName, so its value is posted under that name. Its
            // ID is the image's ID plus "GUID".
            txtOrgid.ID = this.sControlID + "GUID";
            txtOrgid.Name = this.sControlName;
            txtOrgid.Attributes.Add("ControlType", "Img");
            // bool.ToString gives "True" or "False".
            txtOrgid.Attributes.Add("IsMustField", this.IsMandatory.ToString());
            txtOrgid.Attributes.Add("FieldName", this.strFieldName);
            txtOrgid.Attributes.Add("CaptionName", this.strtxtCaptionName);
            tabpageControl.Controls.Add(txtOrgid);


        }


        /// <summary>
        /// A picture field always takes a whole row.
        /// </summary>
        public override bool IsOccupySingleRow
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 默认高度
        /// </summary>
        public override int DefaultHeight
        {
            get
            {
                // 60 leaves room for the two stacked 22-high buttons and the 5 gap between them.
                return 60;
            }
        }
    }
}

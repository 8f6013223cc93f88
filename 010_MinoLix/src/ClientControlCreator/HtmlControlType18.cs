/*
 * Renders control type 18 as an EmSelect whose options come from the field's comma-separated
 * EMComboItemsText. ToHtml adds the div from CreateDiv and sets the select's state flags. It then
 * builds an XML-style list pairing each stored text with a display text, translated through
 * ComboBox's per-language data when that is enabled. Finally it hands the list and layout values
 * to the select, calls createSelect and adds the select to the panel.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Web.UI.WebControls;


using MinoLix.Util.DS;
using MinoLix.Util.Str;

using MinoLix.ClientControlCreator.Control.Base;

namespace MinoLix.ClientControlCreator
{
    class HtmlControlType18 : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 18;
            }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());

            EmSelect Select = new EmSelect(sControlID);
            // Boolean.Parse accepts only true or false text, ignoring case and surrounding white
            // space. Any other strReadOnly value throws FormatException after only the div has
            // been added.
            Select.SelDisabled = Boolean.Parse(strReadOnly);
            Select.Writeabled = Boolean.Parse(strReadOnly);          
       
            Select.Contextmenu = false;
            Select.Display = this.sDisplay == "none" ? false : true;
            Select.InputFocus = true;
            Select.Cid = sControlID;

            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            strBuilder.Append("<NewDataSet>");
            // The first entry is an empty text/value pair, placed ahead of the configured items.
            strBuilder.Append("<table><selT></selT><selV></selV></table>");
            String[] cText, cValue;
            String Dictvalue = ControlFieldDr["EMComboItemsText"].ToString();


            // Split returns at least one element, so an empty EMComboItemsText still yields one
            // empty item, and "A,,B" yields three items.
            cText = Dictvalue.Split(',');
            if (cText.Length > 0)
            {
                cValue = cText;
                if (ComboBox.IsFixComboLanguage)
                {
                    DataSet ds = ComboBox.FixComboValueLanguage[  ControlFieldDr["EMGNID"].ToString()];
                    cValue = null;

                    // The loop does not stop at a match, so when several rows share the field
                    // name, the last one supplies the translations.
                    for (int fRow = 0; fRow < ds.Tables[0].Rows.Count; fRow++)
                    {
                        if (ds.Tables[0].Rows[fRow]["EMFieldName"].ToString() == ControlFieldDr["EMFieldName"].ToString())
                        {
                            // Entries missing from this list, or no matching row at all,
                            // fall back to the stored texts below.
                            cValue = ds.Tables[0].Rows[fRow][Language].ToString().Trim().Split(',');
                        }
                    }
                }

                for (int j = 0; j < cText.Length; j++)
				{
                    // For cText {A,B,C} and translations {a,b}, the display texts are a, b and C.
                    String vText = (cValue != null && j < cValue.Length) ? cValue[j] : cText[j];
                    // The match is against the stored text, not the translated one. If the same
                    // text appears twice, the later item sets the default.
                    if (ControlValue == cText[j]){
                        Select.DefaultValue = cText[j];
                        Select.DefaultText = vText;
                    }

                    strBuilder.Append("<table><selT>" + cText[j] + "</selT><selV>" + vText + "</selV></table>");
                }
            }

            if (this.AllowCalculate)
            {
                // The inline script replaces a non-numeric selection with 0, then passes the
                // select to NumberAndMoneyOnChange with the calculation field list and result
                // field.
                Select.Attributes.Add("onchange", "if(isNaN(this.value)){alert('非法数字！');this.value='0';};NumberAndMoneyOnChange(this,'" + this.CalculateFieldList + "','" + this.CalculateResultField + "');");
            }
           
            strBuilder.Append("</NewDataSet>");
            Select.Data = strBuilder.ToString();
            Select.Height = itxtHeight;
            Select.Width = itxtWidth;
            Select.Left = itxtLeft;
            Select.Top = itxtTop;
            Select.ControlName = sControlName;
            Select.IsMandatory = IsMandatory;
            Select.FieldName = strFieldName;
            Select.FieldCaptionName = strtxtCaptionName;
            Select.ControlValue = ControlValue;
            Select.EMDictID = ControlFieldDr["EMDictID"].ToString();

            Select.createSelect();

            tabpageControl.Controls.Add(Select);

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

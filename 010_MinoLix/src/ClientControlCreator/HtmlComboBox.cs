/*
 * Renders a dictionary-backed drop-down. It adds the CreateDiv element, then sets up an EmSelect
 * from the control's read-only flag, display state, position and field metadata. The rows of the
 * dictionary DataSet chosen by the field's EMDictID are passed to it as an XML string, and the
 * select is added to the tab page. The current value is matched against those rows to pick the
 * text that is shown.
 */
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;
using System.Data;
using System.Web.UI.HtmlControls;

namespace MinoLix.ClientControlCreator
{
    internal class HtmlComboBox : HtmlControl
    {
        public override int ControlType
        {
            get
            {
                return 11;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());
            EmSelect emselect = new EmSelect(this.sControlID);
            // bool.Parse accepts only "true" or "false" in any letter case, so any other
            // strReadOnly value throws FormatException here; the same flag drives both SelDisabled
            // and Writeabled.
            emselect.SelDisabled = bool.Parse(this.strReadOnly);
            emselect.Writeabled = bool.Parse(this.strReadOnly);
            emselect.Contextmenu = true;//设置清空下拉列表的右键菜单
            emselect.Display = sDisplay == "none" ? false : true;
            emselect.InputFocus = true;

            emselect.Cid = sControlID;
            //传入下拉的数据
            DataSet TempDS = this.ComboBox.BaseDataDSList[ControlFieldDr["EMDictID"].ToString()];
            StringBuilder SqlStr = new StringBuilder();
            SqlStr.Append("<NewDataSet>");
            // The list starts with one entry whose selT and selV are both empty, placed ahead of
            // the dictionary rows.
            SqlStr.Append("<table><selT></selT><selV></selV></table>");
            // Both defaults start as the raw ControlValue, so a value with no matching row is
            // still shown as itself.
            emselect.DefaultValue = ControlValue;
            emselect.DefaultText = ControlValue;
            for (int i = 0; i < TempDS.Tables[0].Rows.Count; i++)
            {
                // Compares against the column named by the field's 保存字段 setting; when several rows
                // match, the last one wins. Example: ControlValue "2" and a row with saved value
                // "2" and display text "Two" give DefaultValue "2" and DefaultText "Two".
                if (ControlValue == TempDS.Tables[0].Rows[i][ControlFieldDr["保存字段"].ToString()].ToString())
                {
                    emselect.DefaultValue = TempDS.Tables[0].Rows[i][ControlFieldDr["保存字段"].ToString()].ToString();
                    emselect.DefaultText = TempDS.Tables[0].Rows[i][ControlFieldDr["显示字段"].ToString()].ToString();
                }
                // Each row becomes one table element, with selT holding the saved-field value and
                // selV the display-field value.
                SqlStr.Append("<table><selT>" + TempDS.Tables[0].Rows[i][ControlFieldDr["保存字段"].ToString()].ToString() + "</selT><selV>" + TempDS.Tables[0].Rows[i][ControlFieldDr["显示字段"].ToString()].ToString() + "</selV></table>");
            }
            SqlStr.Append("</NewDataSet>");
            emselect.Data = SqlStr.ToString();
            emselect.Height = this.itxtHeight;
            emselect.Width = this.itxtWidth;
            emselect.Left = this.itxtLeft;
            emselect.Top = this.itxtTop;
            emselect.ControlName = this.sControlName;
            emselect.IsMandatory = this.IsMandatory;
            emselect.FieldName = this.strFieldName;
            emselect.FieldCaptionName = strtxtCaptionName;
            emselect.ControlValue = ControlValue;
            emselect.EMDictID = ControlFieldDr["EMDictID"].ToString();
            // Called after every property above is assigned, and before the onchange attribute is
            // added.
            emselect.createSelect();
            if (this.AllowCalculate == true)
            {
                // A non-numeric selection raises an alert and is reset to '0'; then
                // NumberAndMoneyOnChange is called with CalculateFieldList and
                // CalculateResultField.
                emselect.Attributes.Add("onchange", "if(isNaN(this.value)){alert('非法数字！');this.value='0';};NumberAndMoneyOnChange(this,'" + CalculateFieldList + "','" + CalculateResultField + "');");
            }
            tabpageControl.Controls.Add(emselect);

        }
        public override bool IsOccupySingleRow
        {
            get { return false; }
        }
        public override int DefaultHeight
        {
            get
            {
                return 20;
            }
        }
    }
}

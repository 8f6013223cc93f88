/*
 * Renders one signing button per configured row for the current user and function. Page_Load picks
 * the label column by session language and writes the buttons into div_signBtnList. Each button
 * calls parent.cmd_SignWord with its row's SignField and SaveNameField, so the parent window must
 * define that function.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MinoLix.Util.DS;
using System.Text;

public partial class WebPage_DVindication_OfficeSignBtn : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        OfficeSignOp op = new OfficeSignOp();
        DataSet btnDs = op.GetSignBtnConfig(EMSessionBaseInfo.CurrentUserID,this.EMModuleInfo.FunCode);
        // With no data set or no rows, the div keeps its markup content.
        if (!DataSetUtil.IsNullOrEmpty(btnDs) && !DataSetUtil.IsEmptyRows(btnDs))
        {
            string _Language = EMSessionBaseInfo.Language;//获取语言
            string _column = "BtnChineseName";
            // "FanTi" selects the traditional-script labels and "English" the English ones; any
            // other language falls back to BtnChineseName.
            if (_Language == "FanTi")
            {
                _column = "BtnFanTiName";
            }//英文
            else if ("English" == _Language)
            {
                _column = "BtnEnglishName";
            }
            StringBuilder sbSignBtn = new StringBuilder();
            for (int i = 0; i < btnDs.Tables[0].Rows.Count; i++)
            {
                DataRow btnRow = btnDs.Tables[0].Rows[i];
                int maxNum = btnRow[_column].ToString().Length;
                // A new GUID per button keeps every id unique, while all the buttons share the
                // name btnSign.
                sbSignBtn.Append("<button id='cmd_" + System.Guid.NewGuid() + "' name='btnSign' value='" + btnRow[_column].ToString() + "' onclick=\"parent.cmd_SignWord('" + btnRow["SignField"].ToString() + "','" + btnRow["SaveNameField"].ToString() + "')\">" + btnRow[_column].ToString() + "</button>");
            }
            div_signBtnList.InnerHtml = sbSignBtn.ToString();
        }
    }
}

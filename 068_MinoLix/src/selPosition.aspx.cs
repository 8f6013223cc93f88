/*
 * Fills the sel_post list with the current user's posts, but only on the first request, not on
 * postbacks. Post names and codes arrive as parallel comma-separated strings in the first row of a
 * view data set, and the i-th name is paired with the i-th code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using MinoLix.Web;

public partial class AlviNo_OtherModule_SelPosition_selPosition : EMSessionPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            string s_userCode = Request.QueryString["UserCode"];
            string s_currentPost = Request.QueryString["CurrentPostCode"];
            try
            {
                string s_msgXml, s_Error;
                // When this returns false, the list stays empty and the language step is skipped.
                bool b_return = (new CalnoTro()).GetViewDataXml(104, this.EMSessionBaseInfo.CurrentUserID, out s_msgXml, out s_Error);
                if (b_return)
                {
                    DataSet ds = DSXmlConvertor.GetDSFromXml(s_msgXml);
                    string[] s_PostName = ds.Tables[0].Rows[0]["岗位名称"].ToString().Split(',');
                    string[] s_PostCode = ds.Tables[0].Rows[0]["岗位编号"].ToString().Split(',');

                    // E.g. names A,B with codes 01,02 give item A with value 01 and item B with
                    // value 02.
                    for (int i = 0; i < s_PostName.Length; i++)
                    {
                        this.sel_post.Items.Add(new ListItem(s_PostName[i].ToString(), s_PostCode[i].ToString()));
                    }
                    InitializationLanguage(this.Language);
                }
            }
            catch
            {
            }
        }
    }

    #region 多语言处理
    /// <summary>
    /// Default captions for the save and close buttons; the title fields start as null.
    /// </summary>
    public string enterText = "保存";
    public string entertitle;
    public string closeText = "关闭";
    public string closetitle;
    protected void InitializationLanguage(string language)
    {
    }
    #endregion
}

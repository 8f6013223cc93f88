/*
 * Fills two select lists for the signed-in user. The right list holds the user's saved shortcut
 * functions. The left list holds functions the user has at least one permission on that are not
 * already shortcuts. Both lists keep only functions whose module is found and enabled in the
 * application-wide module cache. On the first load the page fetches localized captions, registers
 * them as client script variables and binds the lists; on postbacks none of this runs, so the
 * lists are not rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;

public partial class EMShortcutFunConfigPage : EMSessionPage
{
    protected HtmlInputHidden txtGUID;
    protected HtmlSelect sel_LeftFunList;
    protected HtmlSelect sel_RightFunList;
    protected HtmlForm form1;

    /// <summary>
    /// Every field here is passed to GetEMLanguage as an out argument, so these defaults are always
    /// replaced when InitalJsLangVar runs; they remain only on postbacks, where that method is
    /// skipped.
    /// </summary>
    public string Save = "",
           SaveTitle = "", MoveRight = "", MoveLeft = "", SetTop = "",
           MovePr = "", MoveNext = "", MoveBottom = "", deletFun = "全清", WebTitle = "配置常用功能",
            FunList = "功能列表", UserNormalList = "";

    public string strUserID;
    public string strUserIDShortCut = "";


    /// <summary>
    /// Passed by ref rather than out, so this Chinese text is what GetEMLanguageRef receives; it
    /// becomes the alert text when sel_BindData fails.
    /// </summary>
    public string ReMaindMsg1 = "系统出错，请联系系统管理员";

    /// <summary>
    /// Typed access to the request's profile; the cast throws InvalidCastException if
    /// Context.Profile is some other profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Both user id fields are refreshed on every request, postback included, before the
        // first-load branch hands strUserID to sel_BindData.
        strUserIDShortCut = EMSessionBaseInfo.CurrentUserID;//当前用户登陆人
        strUserID = EMSessionBaseInfo.CurrentUserID;

        // GUID comes from the base page; copying it into the hidden input sends that value to the
        // client on every response.
        txtGUID.Value = GUID;

        if (!this.Page.IsPostBack)
        {
            InitalJsLangVar();
            sel_BindData(strUserID);
        }
    }



    /// <summary>
    /// 初始化Js变量
    /// </summary>
    public void InitalJsLangVar()
    {
        // Where both out arguments name the same field, that field ends up with whichever value
        // the call assigns last.
        GetEMLanguage(101, out Save, out SaveTitle);
        GetEMLanguage(129002, out MoveRight, out MoveRight);
        GetEMLanguage(129003, out MoveLeft, out MoveLeft);
        GetEMLanguage(324, out SetTop, out SetTop);
        GetEMLanguage(325, out MovePr, out MovePr);
        GetEMLanguage(326, out MoveNext, out MoveNext);
        GetEMLanguage(327, out MoveBottom, out MoveBottom);
        GetEMLanguage(1900, out UserNormalList, out UserNormalList);
        GetEMLanguage(200001, out  WebTitle, out WebTitle);
        GetEMLanguage(200002, out  FunList, out FunList);
        GetEMLanguage(200003, out deletFun, out deletFun);
        GetEMLanguageRef(103, ref ReMaindMsg1, ref ReMaindMsg1);
        // Texts added here with their Chinese wording are combined with UILanguageEntity and
        // Language, and GetJsVarList turns them into the script emitted below.
        MinoLix.Language.LanguageBase langauge = new MinoLix.Language.LanguageBase();
        langauge.Add(129007, "字段配置最多允许20个字段！"); //129007
        langauge.Add(129100, "请选择要操作的功能名称！");//129100
        langauge.Add(211, "保存成功");//211
        langauge.Add(616, "保存失败");//616


        var registerOperator = new RegisterLanguageVariableOperator(langauge, UILanguageEntity, Language);
        // A fresh Guid key makes each registration unique, so ClientScript never skips the block
        // as a duplicate of one already registered with the same type and key.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), registerOperator.GetJsVarList());
    }


    #region 加载下拉列表功能名称
    /// <summary>
    /// 获取功能列表项
    /// </summary>
    /// <param name="dr"></param>
    /// <param name="sfuncode"></param>
    /// <returns></returns>
    private System.Web.UI.WebControls.ListItem GetListItem(DataRow dr, string sfuncode)
    {
        // Display text comes from the column named after the current Language, and the value is
        // always the function code. Any Language other than the three cases returns this empty
        // ListItem, with empty text and value.
        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
        switch (Language)
        {
            case "Chinese":
                li = new System.Web.UI.WebControls.ListItem(dr["Chinese"].ToString(), sfuncode);
                break;
            case "FanTi":
                li = new System.Web.UI.WebControls.ListItem(dr["FanTi"].ToString(), sfuncode);
                break;
            case "English":
                li = new System.Web.UI.WebControls.ListItem(dr["English"].ToString(), sfuncode);
                break;
        }
        return li;
    }

    /// <summary>
    /// 绑定常用功能列表和可选功能列表
    /// </summary>
    /// <param name="strUserID"></param>
    private void sel_BindData(string strUserID)
    {
        try
        {
            //获取默认
            EMDataCache.EMClientDataCache eMClientDataCache = new EMDataCache.EMClientDataCache();
            eMClientDataCache.DataCacheContainer = Application;
            List<string> list = new List<string>();
            sel_RightFunList.Items.Clear();
            //加载快捷功能
            EMShortcutFunConfigBiz bll = new EMShortcutFunConfigBiz();
            // Shortcut rows are bound first so their codes can be collected in list and excluded
            // from the left list below.
            DataSet dsShortcutFunConfig = bll.GetShortcutData(strUserID);
            foreach (DataRow dr in dsShortcutFunConfig.Tables[0].Rows)
            {
                string sFuncode = dr["功能编号"].ToString();
                // int.Parse throws on a non-numeric code, which ends the whole binding in the
                // catch block with the lists only partly filled.
                MinoLix.EMData.SysModuleList sysModule = eMClientDataCache.SysModuleList.FindFirst("FunctionID", int.Parse(sFuncode));
                if (sysModule != null && sysModule.Enabled)
                {
                    System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
                    li = GetListItem(dr, sFuncode);
                    sel_RightFunList.Items.Add(li);
                    list.Add(sFuncode);
                }
            }

            //获取有权限的功能
            DataSet ds = bll.GetPopedomList(strUserID);
            sel_LeftFunList.Items.Clear();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string sFuncode = dr["功能编号"].ToString();
                bool isHave = false;
                // Linear scan over the collected shortcut codes; e.g. with shortcuts "101" and
                // "205", a permission row for "205" is skipped.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].ToString() == sFuncode)
                    {
                        isHave = true;
                    }
                }

                // A row is offered only when all five permission columns are non-null and at least
                // one parses as true. bool.Parse accepts only true/false text in any case, so
                // other text throws into the catch.
                if (!isHave && dr["增加"] != DBNull.Value && dr["修改"] != DBNull.Value
                    && dr["删除"] != DBNull.Value && dr["浏览"] != DBNull.Value && dr["输出"] != DBNull.Value)
                {
                    if (bool.Parse(dr["增加"].ToString())
                    || bool.Parse(dr["修改"].ToString())
                    || bool.Parse(dr["删除"].ToString())
                    || bool.Parse(dr["浏览"].ToString())
                    || bool.Parse(dr["输出"].ToString()))
                    {
                        // Same enabled-module filter as the shortcut list, so both lists draw from
                        // the same set of modules.
                        MinoLix.EMData.SysModuleList sysModule = eMClientDataCache.SysModuleList.FindFirst("FunctionID", int.Parse(sFuncode));
                        if (sysModule != null && sysModule.Enabled)
                        {
                            System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
                            li = GetListItem(dr, sFuncode);
                            sel_LeftFunList.Items.Add(li);

                        }
                    }
                }


            }

        }
        catch
        {
            // Any exception in the binding ends up here, and the lists keep whatever items were
            // added before it.
            Response.Write("<script>alert('" + ReMaindMsg1 + "');</script>");
        }
    }
    #endregion
}

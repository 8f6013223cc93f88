/*
 * Moves five workflow values (PKInfo, GNID, UserID, PrincipalID, PostID) and an optional urlSign
 * between the request query string, HttpContext.Items, a page's ViewState, a
 * WorkFlowHandleParameter and hidden form fields. SetContext(Context, request) parses the XmlParam
 * query value into Context.Items. SetViewState and SetViewStateAndWFHP copy those items into
 * ViewState and the parameter object. SetWFHPAndContext rebuilds both from ViewState. Every method
 * except SetContext(Context, request) reads all five keys with ToString, so any missing key throws
 * NullReferenceException.
 */
using MinoLix.UrlUtil;
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;

/// <summary>
/// 工作流相关扩展业务处理
/// </summary>
public static class WorkFlowUtil
{

    /// <summary>
    /// 设置ViewState的值，同时添加几个隐藏域控件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetViewStateAndWFHPAndHid(StateBag ViewState, WorkFlowHandleParameter WFHP, Page page, HttpContext Context)
    {
        // ViewState and WFHP are filled first. The hidden fields then read the same Context.Items
        // keys, so the preconditions of SetViewState apply here too.
        WorkFlowUtil.SetViewStateAndWFHP(ViewState, WFHP, Context);
        HtmlInputHidden hidPKInfo = new HtmlInputHidden();
        hidPKInfo.ID = "HidPKInfo";
        hidPKInfo.Value = Context.Items["PKInfo"].ToString();
        HtmlInputHidden hidGNID = new HtmlInputHidden();
        hidGNID.ID = "HidGNID";
        hidGNID.Value = Context.Items["GNID"].ToString();
        HtmlInputHidden hidUserID = new HtmlInputHidden();
        hidUserID.ID = "HidUserID";
        hidUserID.Value = Context.Items["UserID"].ToString();

        HtmlInputHidden hidPrincipalID = new HtmlInputHidden();
        hidPrincipalID.ID = "HidPrincipalID";
        hidPrincipalID.Value = Context.Items["PrincipalID"].ToString();
        HtmlInputHidden hidPostID = new HtmlInputHidden();
        hidPostID.ID = "HidPostID";
        hidPostID.Value = Context.Items["PostID"].ToString();

        // page.Form is null when the page has no server-side form, and this call would then throw.
        page.Form.Controls.Add(hidPKInfo);
        page.Form.Controls.Add(hidGNID);
        page.Form.Controls.Add(hidUserID);
        page.Form.Controls.Add(hidPrincipalID);
        page.Form.Controls.Add(hidPostID);
    }

    /// <summary>
    /// 使用Context设置ViewState
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetViewState(StateBag ViewState, HttpContext Context)
    {

        // Values are stored as strings, so GNID has to be converted back to an int whenever it is
        // read into a WorkFlowHandleParameter.
        ViewState["PKInfo"] = Context.Items["PKInfo"].ToString();
        ViewState["GNID"] = Context.Items["GNID"].ToString();
        ViewState["UserID"] = Context.Items["UserID"].ToString();
        ViewState["PostID"] = Context.Items["PostID"].ToString();
        ViewState["PrincipalID"] = Context.Items["PrincipalID"].ToString();
        // urlSign is optional and is copied only when the key exists. A stored null still passes
        // this check and then throws on ToString.
        if (Context.Items.Contains("urlSign"))
        {
            ViewState["urlSign"] = Context.Items["urlSign"].ToString();
        }
    }

    /// <summary>
    /// 设置ViewState的值
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetViewStateAndWFHP(StateBag ViewState, WorkFlowHandleParameter WFHP, HttpContext Context)
    {
        WorkFlowUtil.SetViewState(ViewState, Context);
        WorkFlowUtil.SetWFHP(WFHP, Context);
    }

    /// <summary>
    /// 将字符串转换为base64模式
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string StrToBase64(string str)
    {
        // Encoding.Default depends on the machine's code page. Text survives a round trip only
        // through Base64ToStr with the same encoding. For example, "ab" gives bytes 61 62, which
        // encode to "YWI=".
        return System.Convert.ToBase64String(Encoding.Default.GetBytes(str));
    }

    /// <summary>
    /// 将Base64转换为string
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Base64ToStr(string base64)
    {
        // FromBase64String throws FormatException when the input is not valid Base64, for example
        // when its length is wrong or it contains illegal characters.
        return Encoding.Default.GetString(System.Convert.FromBase64String(base64));
    }

    /// <summary>
    /// 使用ViewState设置WFHP和Context
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWFHPAndContext(WorkFlowHandleParameter WFHP, HttpContext Context, StateBag ViewState)
    {
        // Both targets are filled from ViewState independently, so their order does not matter.
        // Both require every key that SetViewState wrote.
        WorkFlowUtil.SetWFHP(WFHP, ViewState);
        WorkFlowUtil.SetContext(Context, ViewState);
    }

    /// <summary>
    /// 使用Context来设置WFHP
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void  SetWFHP(WorkFlowHandleParameter WFHP,HttpContext Context)
    {
        WFHP.UserID = Context.Items["UserID"].ToString();
        // Convert.ToInt32 on an object returns 0 for null and parses strings. "12" gives 12, while
        // "" or non-numeric text throws FormatException.
        WFHP.GNID = Convert.ToInt32(Context.Items["GNID"]);
        WFHP.PKInfo = Context.Items["PKInfo"].ToString();
        WFHP.PrincipalID=Context.Items["PrincipalID"].ToString();
        WFHP.PostId=Context.Items["PostID"].ToString();
    }

    /// <summary>
    /// 使用ViewState设置WFHP
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWFHP(WorkFlowHandleParameter WFHP, StateBag ViewState)
    {
        WFHP.UserID = ViewState["UserID"].ToString();
        WFHP.GNID = Convert.ToInt32(ViewState["GNID"]);
        WFHP.PKInfo = ViewState["PKInfo"].ToString();
        WFHP.PrincipalID = ViewState["PrincipalID"].ToString();
        WFHP.PostId = ViewState["PostID"].ToString();
    }

    /// <summary>
    /// 使用ViewState设置Context
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetContext(HttpContext Context, StateBag ViewState)
    {
        Context.Items["PKInfo"] = ViewState["PKInfo"].ToString();
        Context.Items["GNID"] = ViewState["GNID"].ToString();
        Context.Items["UserID"] = ViewState["UserID"].ToString();
        Context.Items["PrincipalID"] = ViewState["PrincipalID"].ToString();
        Context.Items["PostID"] = ViewState["PostID"].ToString();
        // The StateBag indexer returns null for a key that was never set, which is why urlSign is
        // tested against null here.
        if (ViewState["urlSign"] != null)
        {
            Context.Items["urlSign"] = ViewState["urlSign"].ToString();
        }
    }

    /// <summary>
    /// 通过上下文来获取工作流处理参数
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static WorkFlowHandleParameter GetHandleParameter(HttpContext context)
    {
        // This reads the same keys as SetWFHP(WFHP, Context) with the same conversions, but it
        // returns a new object instead of filling an existing one.
        return new WorkFlowHandleParameter { UserID = context.Items["UserID"].ToString(), GNID = Convert.ToInt32(context.Items["GNID"]), PKInfo = context.Items["PKInfo"].ToString(),PrincipalID=context.Items["PrincipalID"].ToString(),PostId=context.Items["PostID"].ToString() };
    }


    /// <summary>
    /// 设置上下文参数
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetContext(HttpContext Context, HttpRequest request)
    {
        WFUrlParamTransition urlp = null;
        string xmlParam = request.QueryString["XmlParam"];
        // When XmlParam is missing or empty, none of the five keys are written. Later calls that
        // read them will throw unless they were set elsewhere.
        if (!string.IsNullOrEmpty(xmlParam))
        {
            urlp = new WFUrlParamTransition(xmlParam);
            // GetValidValue turns a missing parameter into "", so all five keys exist after this
            // block. A missing GNID therefore becomes "", which makes the Convert.ToInt32 reads
            // throw FormatException.
            Context.Items["UserID"] = GetValidValue(urlp.GetParamValue("UserID"));
            Context.Items["GNID"] = GetValidValue(urlp.GetParamValue("GNID"));
            Context.Items["PKInfo"] = GetValidValue(urlp.GetParamValue("PKInfo"));
            Context.Items["PrincipalID"] = GetValidValue(urlp.GetParamValue("PrincipalID"));
            Context.Items["PostID"] = GetValidValue(urlp.GetParamValue("PostID"));
        }
        if (!string.IsNullOrEmpty(request.QueryString["urlSign"]))
        {
            Context.Items["urlSign"] = GetValidValue(request.QueryString["urlSign"]);
        }

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static object GetValidValue(object obj)
    {
        // Returns the object unchanged when it is not null, otherwise the empty string, so the
        // value stored in Context.Items is never null.
        if (obj != null)
        {
            return obj;
        }
        return "";
    }
}

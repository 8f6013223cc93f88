/*
 * Lets a user choose desktop widgets. Page_Load stores the user id, fills one list with the user's
 * widgets and another with the remaining ones, then swaps the captions for localized text and
 * registers client reminder script. Each item carries the widget id and the row count joined by ^.
 * The two lists are split by widget title through ItemTextComparer.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.XtraCharts;
using MinoLix.BaseBusiness;

using DevExpress.XtraCharts.Web;
using System.Collections.Generic;

public class WebPage_Remind_DeskTopConfig : EMSessionPage
{
    public int Height;
    public int Width;
    /// <summary>
    /// Default captions; Translate replaces each one in place through a ref language lookup.
    /// </summary>
    public string UnUseWidget = "未使用的Widget";
    public string UsingWidget = "使用中的Widget";
    public string LeftMove = "左移";
    public string RightMove = "右移";
    public string ChageCurrent = "当前选中";
    public string ShowCount = "的显示条数为";
    public string Save = "保存";
    protected HtmlInputHidden hidUserID;
    protected HtmlSelect selCandidateWgt;
    protected HtmlSelect selUsingWgt;
    protected HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.hidUserID.Value = UserID;
        GetWidgets();
        Translate(Language);
    }
    private void GetWidgets()
    {
        EMLayOutDataBiz bizManager = new EMLayOutDataBiz(this.Application);
        List<EMLayOutWidget> usingWidgets = bizManager.GetWidgetList(UserID);
        // An empty user id is passed to get the full widget list.
        List<EMLayOutWidget> allWidgets = bizManager.GetWidgetList("");
        List<ListItem> usingItem = new List<ListItem>();
        List<ListItem> allItem = new List<ListItem>();
        #region 控件属性赋值
        for (int i = 0; i < usingWidgets.Count; i++)
        {
            ListItem item = new ListItem();
            item.Text = usingWidgets[i].Titletext;
            // Value joins the id and the row count with ^; Widgetid 12 with Datarowcount 5 gives
            // "12^5".
            item.Value = usingWidgets[i].Widgetid + "^" + usingWidgets[i].Datarowcount.ToString();
            usingItem.Add(item);
        }
        for (int i = 0; i < allWidgets.Count; i++)
        {
            ListItem item = new ListItem();
            item.Text = allWidgets[i].Titletext;
            item.Value = allWidgets[i].Widgetid + "^" + allWidgets[i].Datarowcount.ToString();
            allItem.Add(item);
        }
        #endregion
        ItemTextComparer itemTextCompare = new ItemTextComparer();
        selUsingWgt.Items.AddRange(usingItem.ToArray());
        // Candidates are all widgets minus the used ones, compared by title only, so a widget that
        // shares a used widget's title is left out. Except also drops repeated titles among all
        // the widgets.
        selCandidateWgt.Items.AddRange(allItem.Except(usingItem, itemTextCompare).ToArray());
    }
    private void Translate(string language)
    {
        // Each lookup passes the same variable for both ref arguments, so any localized text
        // replaces the default caption.
        this.GetEMLanguageRef(9810163, ref UnUseWidget, ref UnUseWidget);
        this.GetEMLanguageRef(9810164, ref UsingWidget, ref UsingWidget);
        this.GetEMLanguageRef(129003, ref LeftMove, ref LeftMove);
        this.GetEMLanguageRef(9810165, ref ChageCurrent, ref ChageCurrent);
        this.GetEMLanguageRef(9810166, ref ShowCount, ref ShowCount);
        this.GetEMLanguageRef(101, ref Save, ref Save);
        this.GetEMLanguageRef(129002, ref RightMove, ref RightMove);
        
        //提示信息
        string strSaveSucce = "保存成功！";
        string showInfo = "请选择移动的选项！";
        string strFailure = "保存失败！";
        this.GetEMLanguageRef(211, ref strSaveSucce, ref strSaveSucce);
        this.GetEMLanguageRef(9810167, ref showInfo, ref showInfo);
        this.GetEMLanguageRef(616, ref strFailure, ref strFailure);
        // Builds the reminder texts from the listed language entries and registers them as a
        // client script block under the key remind_Info.
        MinoLix.Language.EMLanguageRemindInfo emrII = new MinoLix.Language.EMLanguageRemindInfo();
        emrII.Add(600, "r_211");
        emrII.Add(1607, "r_9810167");
        emrII.Add(213,"r_616");
        this.ClientScriptBlockRegister("remind_Info", emrII.JsRemindInfo());
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
}
/// <summary>
/// Treats list items as equal when their Text matches, whatever their Value.
/// </summary>
public class ItemTextComparer : IEqualityComparer<ListItem>
{
    public bool Equals(ListItem x, ListItem y)
    {
        return x.Text == y.Text;
    }
    /// <summary>
    /// The hash is taken from Text so that it agrees with Equals; a null item throws
    /// ArgumentNullException.
    /// </summary>
    public int GetHashCode(ListItem item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }

        return item.Text.GetHashCode();
    }
}

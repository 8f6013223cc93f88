/*
 * Supplies the localized captions used by the alignment dialog. Each public field starts with a
 * Chinese default, and Page_Load replaces it through GetEMLanguageRef using a numeric text ID.
 * Where a caption needs only one text, the same field is passed as both reference arguments, so
 * both results land in that field. The save and close buttons are the exception: they receive a
 * separate name and caption.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;


public partial class EMSoft_DataVindicator_DesignPage_Align : EMSessionPage
{
    //无变化
    public string Nochange = "无变化";
    //左对齐
    public string strLeft = "左对齐";

    //右对齐
    public string strRight = "右对齐";

    //上对齐
    public string strTop = "上对齐";

    //下对齐
    public string strButtom = "下对齐";
    //垂直方向最小间距
    public string strplumbMin = "垂直方向最小间距";

    //垂直方向最大间距
    public string strplumbMax = "垂直方向最大间距";

    //水平方向最小间距
    public string strlevelMin = "水平方向最小间距";

    //水平方向最大
    public string strlevelMax = "水平方向最大间距";
    //间隔
    public string strjg = "间隔";
    //布局方式
    public string strPageTitle = "对齐方式";
    #region	/*----------页面命令按钮变量定义----------*/

    /// <summary>
    /// The name and caption pairs for the two command buttons are filled separately by the last two
    /// GetEMLanguageRef calls in Page_Load.
    /// </summary>
    public string cmdSaveName = "保存";
    public string cmdSveCaption = "保存";
    public string cmdCloseName = "关闭";
    public string cmdCloseCaption = "关闭";
    #endregion;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The base load runs first, which GetEMLanguageRef presumably relies on to look texts up
        // in the session's language.
        base.Page_Load(sender, e);


        GetEMLanguageRef(654, ref strPageTitle, ref strPageTitle);
        GetEMLanguageRef(1585, ref strjg, ref strjg);
        GetEMLanguageRef(1580, ref  Nochange, ref Nochange);
        GetEMLanguageRef(1581, ref  strLeft, ref strLeft);
        GetEMLanguageRef(1582, ref  strRight, ref strRight);
        GetEMLanguageRef(1583, ref strTop, ref strTop);
        GetEMLanguageRef(1584, ref strButtom, ref strButtom);
        GetEMLanguageRef(1577, ref strplumbMin, ref strplumbMin);
        GetEMLanguageRef(1576, ref strplumbMax, ref strplumbMax);
        GetEMLanguageRef(1579, ref strlevelMin, ref strlevelMin);
        GetEMLanguageRef(1578, ref strlevelMax, ref strlevelMax);

        GetEMLanguageRef(101, ref  cmdSaveName, ref cmdSveCaption);
        GetEMLanguageRef(124, ref cmdCloseName, ref  cmdCloseCaption);


    }
}

/// <summary>
/// Builds HTML markup for a toolbar button: a button element holding a one-row table with an image
/// cell and a caption cell. The overload taking a language id looks up text through
/// EMLanguageManage for the Language property, then calls the overload that formats the markup with
/// a StringBuilder. A third overload builds similar markup by direct string concatenation.
/// </summary>
public class EMDataVinditionButtonCreator
{
    string _Language;
    public EMDataVinditionButtonCreator()
    {
    }
    public string Language
    {
        get
        {
            return _Language;
        }
        set
        {
            _Language = value;
        }
    }
    public string EMCreateControls(string strGetLanguageID, string cmdButtonID, string cmdOnclick, string strDisplay, string strImgName, Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> EMLanguageOp, string strDisabled)
    {
        string btnCaption = "";
        string btnTitle = "";
        EMLanguageManage eM = new EMLanguageManage(this.Language, EMLanguageOp);
        // int.Parse throws on a non-numeric or empty id, so strGetLanguageID must hold a whole
        // number.
        int iLanguage = int.Parse(strGetLanguageID);
        eM.getLanguageref(iLanguage, ref btnTitle, ref btnCaption);
        return EMCreateControls(btnTitle, btnTitle, cmdButtonID, cmdOnclick, strDisplay, strImgName, EMLanguageOp, strDisabled);
    }
    public string EMCreateControls(string btnTitle, string btnCaption, string cmdButtonID, string cmdOnclick, string strDisplay, string strImgName, Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> EMLanguageOp, string strDisabled)
    {
        System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
        // strDisabled is inserted as raw attribute text, and strDisplay is placed before the fixed
        // height. For example, "display:none" gives style="display:none;height:25px;".
        sBuilder.AppendFormat("<button runat=\"server\" type='button'    class=\"em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\" {0} style=\"{1};height:25px;\" id=\"{2}\" onclick=\"{3}\" title=\"{4}\">", strDisabled, strDisplay, cmdButtonID, cmdOnclick, btnTitle);
        sBuilder.AppendLine("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:default; \">");
        sBuilder.AppendLine("<tbody><tr>");
        // A null or empty image name falls back to fjdocument.gif, so this overload always emits
        // an img path under ../images/.
        if (string.IsNullOrEmpty(strImgName))
        {
            strImgName = "fjdocument.gif";

        }
        sBuilder.AppendLine("<td align=\"center\">");
        sBuilder.AppendLine(string.Format("<img src=\"../images/{0}\"/>", strImgName));
        sBuilder.AppendLine("</td>");
        sBuilder.AppendFormat("<td align=\"center\" style='padding-left:2px; padding-right:2px;'>{0}</td></tr></tbody></table></button>", btnCaption);

        return sBuilder.ToString();
    }
    public string EMCreateControls(string btnClassStyle, string btnTitle, string btnCaption, string cmdButtonID, string cmdOnclick, string strDisplay, string strImgName, Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> EMLanguageOp, string strDisabled)
    {
        // Unlike the overload above, this one does not replace an empty strImgName, which gives
        // src="../images/".
        return "<button runat=\"server\" type='button'    class=\"em-btn  ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\" " + strDisabled + " style=\"" + strDisplay + ";height:25px \" id=\"" + cmdButtonID + "\" onclick=\"" + cmdOnclick + "\" title=\"" + btnTitle + "\"><table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:default; height:20px;\"><tbody><tr><td align=\"center\"><img src=\"../images/" + strImgName + "\"/></td><td align=\"center\">" + btnCaption + "</td></tr></tbody></table></button>";
    }
}

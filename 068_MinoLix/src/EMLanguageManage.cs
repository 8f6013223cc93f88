/*
 * Picks one of three caption languages from a string at construction, then looks up UI captions
 * and titles by ID in a supplied EMUILanguage entity set. Both lookup methods find the first
 * entity whose ID matches and copy the caption and title columns for the chosen language. They
 * differ only in what the caller's variables hold when nothing is found.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mirono.DEO.Typed;
using MinoLix.EMData;

public class EMLanguageManage
{
    public enum Language { Chinese, English, FanTi };
    private Language _language;
    private EntitySet<MinoLix.EMData.EMUILanguage> _EMLanguageEntitySet;
    private Language EMLanguage
    {
        get { return _language; }
        set { _language = value;}
    }
    private EntitySet<MinoLix.EMData.EMUILanguage> EMLanguageEntitySet
    {
        get { return _EMLanguageEntitySet; }
        set { _EMLanguageEntitySet = value; }
    }

    public EMLanguageManage(string sLanguage, EntitySet<MinoLix.EMData.EMUILanguage> EntitySetLanguage )
    {
        // Only the exact, case-sensitive strings FanTi and English are matched. Any other value,
        // including null or an empty string, selects Chinese.
        switch (sLanguage)
        {
            case "FanTi":
                _language = Language.FanTi;
                break;
            case "English":
                _language = Language.English;
                break;
            default:
                _language = Language.Chinese;
                break;
        }
        _EMLanguageEntitySet = EntitySetLanguage;
    }

    public string GetLanguageCaption(int iID)
    {
        // Returns an empty string when the entity set is null or no entity has that ID, because
        // getLanguage clears its outputs first. The title is discarded.
        string sCation = "";
        string sTitle = "";
        getLanguage(iID, out sCation, out sTitle);
        return sCation;
    }


    public void getLanguage(int iID, out string strCaption, out string strTitle)
    {
        // Outputs are cleared first, so a missing set or ID yields empty strings.
        strCaption = "";
        strTitle = "";
        if (_EMLanguageEntitySet != null)
        {
            MinoLix.EMData.EMUILanguage oEMUILang = _EMLanguageEntitySet.FindFirst("ID", iID);
            if (oEMUILang != null)
            {
                switch (_language)
                {
                    case Language.English:
                        strCaption = oEMUILang.English;
                        strTitle = oEMUILang.English_Title;
                        break;
                    case Language.FanTi:
                        strCaption = oEMUILang.FanTi;
                        strTitle = oEMUILang.FanTi_Title;
                        break;
                    default:
                        strCaption = oEMUILang.Chinese;
                        strTitle = oEMUILang.Chinese_Title;
                        break;
                }
            }
        }
    }

   public void getLanguageref(int iID, ref string strCaption, ref string strTitle)
    {
        // Unlike getLanguage, nothing is reset here. When the set is null or the ID is not found,
        // the caller's caption and title keep the values they had before the call.
        if (_EMLanguageEntitySet != null)
        {
            MinoLix.EMData.EMUILanguage oEMUILang = _EMLanguageEntitySet.FindFirst("ID", iID);
            if (oEMUILang != null)
            {
                switch (_language)
                {
                    case Language.English:
                        strCaption = oEMUILang.English;
                        strTitle = oEMUILang.English_Title;
                        break;
                    case Language.FanTi:
                        strCaption = oEMUILang.FanTi;
                        strTitle = oEMUILang.FanTi_Title;
                        break;
                    default:
                        strCaption = oEMUILang.Chinese;
                        strTitle = oEMUILang.Chinese_Title;
                        break;
                }
            }
        }
    }

}

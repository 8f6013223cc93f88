/*
 * Translates user-interface text using the cached EMUILanguage data. The first overload finds a
 * cached entry through its Chinese column and returns that entry's text in the requested language,
 * or the input unchanged. The second finds a row by id and returns the column named by language,
 * or an empty string.
 */
using System;
using System.Linq;
using Mirono.DEO;
using System.Data;
using ContractMgrService.ROService.Logic.Common;
using MinoLix.DataBaseClient;
using RemObjects.SDK;
using MinoLix.EMData;

namespace ContractMgrService.ROService.Logic.Common
{
    /// <summary>
    /// 语言翻译
    /// </summary>
    class LanguageTranslator
    {
        public static string GetLanguage(string message, string language)
        {
            MinoLix.EMData.EMUILanguage emUILanguage;
            // FindFirst is called with the column name "Chinese" and the message. If nothing
            // matches, the original message is returned as-is.
            emUILanguage = new MinoLix.DataCache.DataCacheFactory().EMDataCache.EMUILanguage.FindFirst("Chinese", message);
            if (emUILanguage != null)
            {
                // Matching ignores case, so "English" selects the English column. Any language
                // other than the three named keeps the message untranslated.
                switch (language.ToLower())
                {
                    case "english":
                        message = emUILanguage.English;
                        break;
                    case "fanti":
                        message = emUILanguage.FanTi;
                        break;
                    case "chinese":
                        message = emUILanguage.Chinese;
                        break;
                    default:
                        break;
                }
            }

            return message;
        }

        public static string GetLanguage(int languageID, string language)
        {
            string strResult = "";
            Mirono.DEO.DataEntitySet languageDES = new MinoLix.DataCache.DataCacheFactory().EMDataCache.EMUILanguage;
            DataSet dsLangage = languageDES.ToDataSet();
            // With languageID 5 the filter is "id='5'". The whole cached set is converted to a
            // DataSet before filtering.
            DataRow[] drs = dsLangage.Tables[0].Select("id='" + languageID + "'");

            // A DBNull cell gives "" through ToString.
            if (drs.Length > 0 && drs[0][language] != null)
            {
                strResult = drs[0][language].ToString();
            }

            return strResult;
        }
    }
}

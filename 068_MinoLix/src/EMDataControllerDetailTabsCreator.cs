/*
 * Builds a JavaScript object literal that describes a tab panel. The first tab is fixed and shows
 * a given server div. One iframe tab follows for each function returned by the detail-relation
 * lookup. EMJsonObjBase is a string-keyed dictionary; EMTabs and EMTabItem expose typed properties
 * that read and write its entries, and its ToString turns the entries into the literal. The out
 * counter reports the number of tabs built.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;


using System.Text;

using FlexCel.Core;
using MinoLix.Util;
using MinoLix.Util.Xml;

public class EMDataControllerDetailTabsCreator
{
    public class EMJsonObjBase : Dictionary<string, object>
    {
        /// <summary>
        /// A missing key or a null value returns defaultValue. Any other value goes through
        /// EMTo&lt;T&gt;.
        /// </summary>
        public T GetValue<T>(string property, T defaultValue)
        {
            object value = null;
            TryGetValue(property, out value);
            if (value != null)
            {
                return value.EMTo<T>();
            }
            return defaultValue;
        }

        public T GetValue<T>(string property)
        {
            // When the key is absent, TryGetValue overwrites this initial value with null. The
            // stored object is cast straight to T with no conversion, so its type must match T.
            object value = default(T);
            TryGetValue(property, out value);
            return (T)value;
        }

        public string GetValue(string property)
        {
            object value = null;
            TryGetValue(property, out value);
            // Returns null for an absent or null entry; otherwise returns the value's ToString.
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Produces {key:value,...} with the keys left unquoted. Null or empty-text values are
        /// skipped. Lists become [..] of nested literals. Strings are JavaScript-escaped and
        /// single-quoted, except "listeners", which is written raw. Other values are lower-cased,
        /// so true becomes true. For example, renderTo "#detailgrid" and minTabWidth 100 give
        /// {renderTo:'#detailgrid',minTabWidth:100}.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder("{");

            foreach (var item in this)
            {
                if (item.Value == null || string.IsNullOrEmpty(item.Value.ToString()))
                {
                    continue;
                }

                if (item.Value is List<EMJsonObjBase>)
                {
                    var sb1 = new StringBuilder("[");
                    foreach (var o in (item.Value as List<EMJsonObjBase>))
                    {
                        sb1.Append(o.ToString() + ",");
                    }

                    // The trailing comma is removed only when something was appended, so an empty
                    // list yields [].
                    if (sb1.Length > 1)
                        sb1.Remove(sb1.Length - 1, 1);

                    sb1.Append("]");

                    sb.AppendFormat("{0}:{1},", item.Key, sb1.ToString());
                }
                else if (item.Value is string)
                {
                    sb.AppendFormat("{0}:{1},", item.Key, item.Key == "listeners" ? item.Value.ToString() : "'" + HttpUtility.JavaScriptStringEncode(item.Value.ToString()) + "'");
                }
                else
                {
                    sb.AppendFormat("{0}:{1},", item.Key, item.Value.ToString().ToLower());
                }
            }

            // Likewise, a dictionary whose values are all skipped yields {}.
            if (sb.Length > 1)
                sb.Remove(sb.Length - 1, 1);
            sb.Append("}");

            return sb.ToString();
        }
    }

    public class EMTabs : EMJsonObjBase
    {
        public string RenderTo
        {
            get
            {
                return GetValue("renderTo");
            }
            set
            {
                this["renderTo"] = value;
            }

        }
        public int MinTabWidth
        {
            get
            {
                return GetValue<int>("minTabWidth");
            }
            set
            {
                this["minTabWidth"] = value;
            }
        }
        public bool EnableTabScroll
        {
            get
            {
                return GetValue<bool>("enableTabScroll");
            }
            set
            {
                this["enableTabScroll"] = value;
            }
        }
        public int ActiveTab
        {
            get
            {
                return GetValue<int>("activeTab");
            }
            set
            {
                this["activeTab"] = value;
            }
        }
        public List<EMJsonObjBase> Items
        {
            get
            {
                // The list is created and stored on first read, so callers can Add to Items
                // directly. Each later read returns that same stored instance.
                var item = GetValue<List<EMJsonObjBase>>("items");
                if (item == null)
                {
                    this["items"] = new List<EMJsonObjBase>();
                }

                return GetValue<List<EMJsonObjBase>>("items");
            }
        }
    }

    public class EMTabItem : EMJsonObjBase
    {
        public string Title
        {
            get
            {
                return GetValue("title");
            }
            set
            {
                this["title"] = value;
            }
        }
        public string Handler
        {
            get
            {
                return GetValue("handler");
            }
            set
            {
                this["handler"] = value;
            }
        }
        public string FunCode
        {
            get
            {
                return GetValue("FunCode");
            }
            set
            {
                this["FunCode"] = value;
            }
        }
        public string Listeners
        {
            get
            {
                return GetValue("listeners");
            }
            set
            {
                this["listeners"] = value;
            }
        }
        public string Html
        {
            get
            {
                return GetValue("html");
            }
            set
            {
                this["html"] = value;
            }
        }
        public string ContentEl
        {
            get
            {
                return GetValue("contentEl");
            }
            set
            {
                this["contentEl"] = value;
            }
        }
    }


    public EMDataControllerDetailTabsCreator()
    {
    }
    /// <summary>
    /// On return, iInt equals the number of tabs built. For example, three FunName nodes leave the
    /// loop with iInt 3, and the final increment makes it 4, counting the quick tab. If the lookup
    /// fails, iInt is 1.
    /// </summary>
    public static string CreateDetailEMTabs(int iFunCode, string language, int iHeight, string strUserID, HtmlGenericControl divdata, out int iInt)
    {
        var sb = new StringBuilder();
        EMTabs emTabs = new EMTabs();
        emTabs.RenderTo = "#detailgrid";
        emTabs.MinTabWidth = 100;
        emTabs.EnableTabScroll = true;
        emTabs.ActiveTab = 0;
        iInt = 0;
        EMTabItem quickTab = new EMTabItem();
        quickTab.Title = "快捷统计";
        quickTab.Handler = "快捷统计";
        quickTab.FunCode = "00000";
        // The first tab uses the existing div, addressed by its client id, as its content instead
        // of an iframe.
        quickTab.ContentEl = "#" + divdata.ClientID;
        emTabs.Items.Add(quickTab);
        MinoLix.EMDBDControl.EMDBOperateDController emDBControl = new MinoLix.EMDBDControl.EMDBOperateDController();
        string strDetailRelationList, strTime;
        // Tabs for related functions are added only when the lookup reports success. Otherwise
        // only the quick tab is serialized.
        if (emDBControl.GetDetailRelationFuntionList(iFunCode, strUserID, language, out strDetailRelationList, out strTime) == true)
        {
            XmlDocument doc = XmlOperator.Load(strDetailRelationList);
            XmlNodeList nodelist = doc.GetElementsByTagName("FunName");
            XmlNodeList funcodelist = doc.GetElementsByTagName("funId");
            XmlNodeList adminlist = doc.GetElementsByTagName("Admin");
            // The three node lists are read at the same index, so each FunName needs a funId and
            // an Admin element at the matching position.
            foreach (XmlNode node in nodelist)
            {
                EMTabItem emTab = new EMTabItem();
                emTab.Title = nodelist[iInt].InnerText;
                emTab.Handler = nodelist[iInt].InnerText;
                emTab.FunCode = funcodelist[iInt].InnerText;
                // The iframe's id and name are "iframe" plus the funId text, so funId 1203 gives
                // iframe1203. The Admin text goes into the PopedomLevel attribute.
                emTab.Html = "<iframe id=\"iframe" + funcodelist[iInt].InnerText + "\" PopedomLevel=\"" + adminlist[iInt].InnerText + "\" name=\"iframe" + funcodelist[iInt].InnerText + "\" frameborder=\"0\" style=\"width:100%;height:100%;\"></iframe>";
                emTabs.Items.Add(emTab);
                iInt = iInt + 1;
            }

        }
        // This increment counts the quick tab, which the loop did not count.
        iInt = iInt + 1;
        sb.Append(emTabs.ToString());
        return sb.ToString();
    }


}

/*
 * Collects numbered prompt texts in a LanguageBase and emits them as one script block of
 * JavaScript variables for client pages.
 */
using System.Linq;
using System.Text;

using System.Web.UI.HtmlControls;
namespace MinoLix.Language
{
    /// <summary>
    /// 多语言要提示的信息
    /// </summary>
    public class EMLanguageRemindInfo
    {
        private LanguageBase _lang;

        public LanguageBase Language
        {
            get { return _lang; }
            set { _lang = value; }
        }

        public EMLanguageRemindInfo()
        {
            _lang = new LanguageBase();
        }

        /// <summary>
        /// Stores the text under its numeric index; JsRemindInfo later turns that index into the
        /// variable name.
        /// </summary>
        public void Add(int index, string value)
        {
            this._lang.Add(index, value);
        }

        /// <summary>
        /// 生成Javascript格式的提示文字
        /// </summary>
        /// <returns></returns>
        public string JsRemindInfo()
        {
            System.Text.StringBuilder sb=new System.Text.StringBuilder();
            sb.Append("<script type=\"text/javascript\">");
            
            foreach(int index in _lang.Keys)
            {
                // Each entry becomes one global variable named after its key. Index 3 with the
                // text Saved yields var r_3="Saved"; and the text is inserted as is between the
                // double quotes.
                sb.Append("var r_"+index.ToString() + "=\"" + _lang[index] + "\";");
            }
            sb.Append("</script>");

            return sb.ToString();
        }
    }
}

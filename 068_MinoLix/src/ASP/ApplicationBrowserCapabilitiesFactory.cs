/*
 * Extends the ASP.NET browser-capabilities factory with two extra browser checks. The default pass
 * sets cookie and ECMAScript capabilities for every request. The Mozilla pass, unless application
 * browsers are ignored, tests the string that browserCaps returns for the empty key against a
 * Trident/rv pattern. When that matches and no "MSIE" follows, it writes a full IE capability set
 * and adds the browser name IE11Preview. The two Populate overrides tell the base factory about
 * the empty-key header and about IE11Preview's place under Mozilla.
 */
using System;
using System.Web.Configuration;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web;
namespace ASP {
    public class ApplicationBrowserCapabilitiesFactory : BrowserCapabilitiesFactory {
        public override void ConfigureCustomCapabilities(NameValueCollection headers, HttpBrowserCapabilities browserCaps) {
        }
        protected override void DefaultProcessBrowsers(bool ignoreApplicationBrowsers, NameValueCollection headers, HttpBrowserCapabilities browserCaps) {
            // The returned bool is ignored here; the method has a single exit, which returns true,
            // so the cookie and ECMAScript values are applied in every case.
            DefaultrefbrowseridAProcess(headers, browserCaps);
        }
        protected override void MozillaProcessBrowsers(bool ignoreApplicationBrowsers, NameValueCollection headers, HttpBrowserCapabilities browserCaps) {
            // When application browsers are ignored, the IE11 test is skipped and the capabilities
            // come only from the base definitions.
            if (ignoreApplicationBrowsers) {
                return;
            }
            Ie11previewProcess(headers, browserCaps);
        }
        private bool DefaultrefbrowseridAProcess(NameValueCollection headers, HttpBrowserCapabilities browserCaps) {
            IDictionary _caps = browserCaps.Capabilities;
            // caps['cookies']
            _caps[@"cookies"] = @"true";
            // caps['ecmascriptversion']
            _caps[@"ecmascriptversion"] = @"3.0";
            // True
            return true;
        }
        private bool Ie11previewProcess(NameValueCollection headers, HttpBrowserCapabilities browserCaps) {
            IDictionary _caps = browserCaps.Capabilities;
            // set header
            String _header = browserCaps[String.Empty];
            // The worker keeps the named groups of the regex match, which are read further down
            // through its ${name} indexer.
            RegexWorker _worker = new RegexWorker(browserCaps);
            // The dot after the major number is required but the minor digits are optional. For
            // "Trident/7.0; rv:11.0" the groups are layoutVersion 7, major 11, minor 0 and
            // revision 11.0. A string ending in "rv:11" with no dot does not match, so the method
            // returns false.
            bool _match = _worker.ProcessRegex(_header, "Trident/(?'layoutVersion'\\d+).*rv:(?'revision'(?'major'\\d+)(\\.(?'minor'\\d+)?))");
            if (!_match) {
                // False
                return false;
            }
            // set header
            _header = browserCaps[String.Empty];
            // A string that also contains "MSIE" is rejected here, so only strings matching
            // Trident/rv without MSIE get the values below.
            _match = _worker.ProcessRegex(_header, "MSIE");
            if (_match) {
                // False
                return false;
            }
            // Capabilities are written only after both tests pass, so a rejected string leaves
            // browserCaps as the base factory set it.
            _caps[@"browser"] = @"IE";
            _caps[@"layoutEngine"] = @"Trident";
            // The layout engine version and, further down, revmajor and revminor take their values
            // from the groups of the Trident/rv match.
            _caps[@"layoutEngineVersion"] = _worker[@"${layoutVersion}"];
            // caps['isColor']
            _caps[@"isColor"] = @"true";
            // caps['screenBitDepth']
            _caps[@"screenBitDepth"] = @"8";
            // caps['ecmascriptversion']
            _caps[@"ecmascriptversion"] = @"3.0";
            // caps['jscriptversion']
            _caps[@"jscriptversion"] = @"6.0";
            // caps['javascript']
            _caps[@"javascript"] = @"true";
            // caps['javascriptversion']
            _caps[@"javascriptversion"] = @"1.5";
            // caps['w3cdomversion']
            _caps[@"w3cdomversion"] = @"1.0";
            // caps['ExchangeOmaSupported']
            _caps[@"ExchangeOmaSupported"] = @"true";
            // caps['activexcontrols']
            _caps[@"activexcontrols"] = @"true";
            // caps['backgroundsounds']
            _caps[@"backgroundsounds"] = @"true";
            // caps['cookies']
            _caps[@"cookies"] = @"true";
            // caps['frames']
            _caps[@"frames"] = @"true";
            // caps['javaapplets']
            _caps[@"javaapplets"] = @"true";
            // caps['supportsCallback']
            _caps[@"supportsCallback"] = @"true";
            // caps['supportsFileUpload']
            _caps[@"supportsFileUpload"] = @"true";
            // caps['supportsMultilineTextBoxDisplay']
            _caps[@"supportsMultilineTextBoxDisplay"] = @"true";
            // caps['supportsMaintainScrollPositionOnPostback']
            _caps[@"supportsMaintainScrollPositionOnPostback"] = @"true";
            // caps['supportsVCard']
            _caps[@"supportsVCard"] = @"true";
            // caps['supportsXmlHttp']
            _caps[@"supportsXmlHttp"] = @"true";
            // caps['tables']
            _caps[@"tables"] = @"true";
            // caps['supportsAccessKeyAttribute']
            _caps[@"supportsAccessKeyAttribute"] = @"true";
            // caps['tagwriter']
            _caps[@"tagwriter"] = @"System.Web.UI.HtmlTextWriter";
            // caps['vbscript']
            _caps[@"vbscript"] = @"true";
            // caps['revmajor']
            _caps[@"revmajor"] = _worker[@"${major}"];
            // caps['revminor']
            _caps[@"revminor"] = _worker[@"${minor}"];
            // ref browserid=IE
            browserCaps.AddBrowser(@"IE11Preview");
            // True
            return true;
        }
        protected override void PopulateMatchedHeaders(IDictionary dictionary) {
            // The base entries are kept, and the empty key is added alongside them because both
            // regex tests read the value stored under it.
            base.PopulateMatchedHeaders(dictionary);
            dictionary[""] = null;
        }
        protected override void PopulateBrowserElements(IDictionary dictionary) {
            base.PopulateBrowserElements(dictionary);
            // This entry places IE11Preview under the Mozilla parent, which matches
            // MozillaProcessBrowsers being where its test runs.
            dictionary[@"IE11Preview"] = new Triplet(@"Mozilla", "", 2);
        }
    }
}

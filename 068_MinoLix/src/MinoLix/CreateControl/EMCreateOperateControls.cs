/*
 * Builds HTML markup for a form's detail-table editing area and fetches the form-layout XML from
 * which the detail controls are taken. Callers set UILanguageEntity and Language so that
 * GetEMLanguageRef can localize button captions. MsIE, OpenType, PostId and, for detail forms,
 * DVDataXml must be set before GetMasterPage runs, because it reads them to call the
 * EMDataVindicatorSer service. CreateDetailControls runs the chain: GetMasterPage in Detail mode,
 * then GetCurrentTabPageControls for tab page 1, then renaming the SaveVal inputs. CreateDetailDiv
 * and CreateDetailButton append into a caller-supplied StringBuilder, and the index iDetailInt
 * ties element ids to the client-side script handlers.
 */
#region usng引用
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Text;
using MinoLix.Web.BLL.EMDataCommon;
using MinoLix.Util;
using DevExpress;
using DevExpress.Web.ASPxTreeList;

#endregion
using MelsaNia;
using MinoLix.EMData;
using System.Data.OleDb;
using MinoLix.Util.Xml;
using MinoLix.DataVindicationServer;
namespace MinoLix.CreateControl
{
    /// <summary>
    /// 创建表单控件方法
    /// </summary>
    public class EMCreateOperateControls
    {
        /// <summary>
        /// Chooses the service call in GetMasterPage: Main calls CreateFormControls with an empty
        /// string as the fifth argument, while Detail calls CreateDetailFormControls with the XML
        /// of DVDataXml.
        /// </summary>
        public enum CrateType
        {
            /// <summary>
            /// 主表
            /// </summary>
            Main,
            /// <summary>
            /// 明细表
            /// </summary>
            Detail
        }
        /// <summary>
        /// 语言
        /// </summary>
        private Mirono.DEO.Typed.EntitySet<EMUILanguage> _UILanguageEntity;
        /// <summary>
        /// Language entries for caption lookup; while this is null, GetEMLanguageRef does nothing
        /// and callers keep their built-in default captions.
        /// </summary>
        public Mirono.DEO.Typed.EntitySet<EMUILanguage> UILanguageEntity
        {
            get { return _UILanguageEntity; }
            set { _UILanguageEntity = value; }
        }
        private string _Language;
        /// <summary>
        /// Language code handed to EMLanguageManage together with UILanguageEntity.
        /// </summary>
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        /// <summary>
        ///浏览器属性
        /// </summary>
        private HttpBrowserCapabilities _MsIE;
        /// <summary>
        /// GetMasterPage reads Version from this, so it must be assigned before any call to
        /// GetMasterPage or CreateDetailControls.
        /// </summary>
        public HttpBrowserCapabilities MsIE
        {
            get { return _MsIE; }
            set { _MsIE = value; }
        }
        /// <summary>
        /// 字段合法性验证xml
        /// </summary>
        private DataSet _DvDataXml;
        /// <summary>
        /// Serialized with GetXml only for Detail requests in GetMasterPage, so it must be non-null
        /// whenever detail controls are built.
        /// </summary>
        public DataSet DVDataXml
        {
            get { return _DvDataXml; }
            set { _DvDataXml = value; }
        }
        /// <summary>
        /// 打开方式
        /// </summary>
        private string _openType;
        /// <summary>
        /// GetMasterPage treats only the exact, case-sensitive value "Browse" as browse mode; any
        /// other value, including null, gives false.
        /// </summary>
        public string OpenType
        {
            get { return _openType; }
            set { _openType = value; }
        }
        /// <summary>
        /// 打开那个流程
        /// </summary>
        private string _postId;
        /// <summary>
        /// Passed unchanged as the second argument of both service calls in GetMasterPage.
        /// </summary>
        public string PostId
        {
            get { return _postId; }
            set { _postId = value; }
        }
        public EMCreateOperateControls()
        {

        }
        /// <summary>
        /// The ref strings carry fallback text in and out: callers prefill them, and only the
        /// language manager may overwrite them, so with no language set the defaults come back
        /// untouched.
        /// </summary>
        public void GetEMLanguageRef(int iID, ref string strCaption, ref string strTitle)
        {
            if (UILanguageEntity != null)
            {
                EMLanguageManage emlang = new EMLanguageManage(Language, UILanguageEntity);
                emlang.getLanguageref(iID, ref strCaption, ref strTitle);
            }
        }
        /// <summary>
        /// 创建明细表格Div
        /// </summary>
        /// <param name="strUserCode"></param>
        /// <param name="iDetailInt"></param>
        /// <param name="sb"></param>
        /// <param name="FunCode">明细功能号</param>
        /// <param name="strDetailTabName">明细表名</param>
        public void CreateDetailDiv(string strLanguage, string strUserCode, int iDetailInt, StringBuilder sb, int FunCode, string strDetailTabName)
        {
            // Chinese defaults stay in place when no language entries are loaded; the numeric
            // arguments are lookup ids for the language manager.
            string strBaocun = "保存";
            string strBaocunTitle = "保存";
            GetEMLanguageRef(101, ref strBaocun, ref strBaocunTitle);
            string strquxiao = "关闭";
            string strquxiaoTitle = "关闭";
            GetEMLanguageRef(124, ref strquxiao, ref strquxiaoTitle);

            // The container starts hidden, and every id carries the iDetailInt suffix so several
            // detail tables on one page stay apart, e.g. iDetailInt 2 gives DivControl2 and
            // DivControlPage2.
            sb.Append("<div id=\"DivControl" + iDetailInt + "\" style=\"display:none; BACKGROUND: #ffffff; overflow:no; HEIGHT: 350px; width:100%;POSITION: absolute; Left:0px; Top:0px;\">");

            sb.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%; height:350px;BACKGROUND: red;\">");
            sb.Append("<tr style='height:30px;font-size:12pt; font-weight:bold;BACKGROUND: #558CDA;'><td style='background-image:url(../images/buttonbg.gif);'>&nbsp;&nbsp;&nbsp;&nbsp;明细数据</td></tr>");
            sb.Append("<tr style='height:60px;'bgcolor='#7C9FE9'><td align='right'>");
            // Each script handler receives iDetailInt so it knows which detail table it acts on.
            sb.Append("<button id='div_cmdSaveRow' type='button' onclick='cmd_SaveDataRow(" + iDetailInt + ")' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strBaocunTitle + "'><tbody><tr><td align='right' class='addRow'></td><td align='left'>" + strBaocun + "</td></tr></tbody></table></button>");
            sb.Append("<button id='div_cmdCancelRow' type='button' onclick='cmd_CancelEditRowData(" + iDetailInt + ")' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strquxiaoTitle + "'><tbody><tr><td align='right' class='Cancel'></td><td align='left'>" + strquxiao + "</td></tr></tbody></table></button>");
            sb.Append("</td></tr>");

            // This inner div is emitted empty; this method puts no field controls in it.
            sb.Append("<tr style='HEIGHT: 310px;'><td><div  id=\"DivControlPage" + iDetailInt + "\" style=\"POSITION:absolute; top:30px; left:0px; BACKGROUND: #E2E5F9; overflow:auto; HEIGHT: 310px; width:100%;\">");
            // Hidden inputs expose the detail function code, with the table name in a TabName
            // attribute, and an empty current-row holder to the page's scripts, all suffixed by
            // iDetailInt.
            sb.Append("</div><input type='hidden' id='txtDetailFunCode" + iDetailInt + "' value='" + FunCode + "' TabName='" + strDetailTabName + "'><input type='hidden' id='txtCurrentRow" + iDetailInt + "'></td></tr><tr style='height:60px;'bgcolor='#7C9FE9'><td align='right'>");
            // The Save and Close buttons repeat below the content area, so there are two of each.
            sb.Append("<button id='div_cmdSaveRow' type='button' onclick='cmd_SaveDataRow(" + iDetailInt + ")' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strBaocunTitle + "'><tbody><tr><td align='right' class='addRow'></td><td align='left'>" + strBaocun + "</td></tr></tbody></table></button>");
            sb.Append("<button id='div_cmdCancelRow' type='button' onclick='cmd_CancelEditRowData(" + iDetailInt + ")' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strquxiaoTitle + "'><tbody><tr><td align='right' class='Cancel'></td><td align='left'>" + strquxiao + "</td></tr></tbody></table></button>");
            sb.Append("</td></tr>");
            sb.Append("</table>");

            sb.Append("</div>");
        }
        /// <summary>
        /// 创建明细表格里的具体数据控件
        /// </summary>
        /// <param name="strLanguage"></param>
        /// <param name="iDetailInt"></param>
        /// <param name="FunCode"></param>
        /// <returns></returns>
        public string CreateDetailControls(string strLanguage, int iDetailInt, int FunCode)
        {
            string strBottomStr = "";

            // Throws when the service reports an error; an empty layout gives a document without
            // TabPage elements, and the result is then an empty string.
            XmlDocument xmlDoc = GetMasterPage(FunCode, strLanguage, CrateType.Detail);
            XmlNodeList pageNodeList = xmlDoc.GetElementsByTagName("TabPage");
            // Detail controls always come from tab page 1.
            strBottomStr = GetCurrentTabPageControls(pageNodeList, 1);
            // Exact text match on name="SaveVal", e.g. iDetailInt 3 turns it into
            // name="DIV_DivControl3"; markup with other quoting or spacing is left unchanged.
            strBottomStr = strBottomStr.Replace("name=\"SaveVal\"", "name=\"DIV_DivControl" + iDetailInt + "\"");
            return strBottomStr;


        }
        /// <summary>
        /// 创建明细表格下的按钮
        /// </summary>
        /// <param name="iDetailInt"></param>
        /// <param name="sb"></param>
        public void CreateDetailButton(int iDetailInt, StringBuilder sb)
        {
            string strzengjia = "增加行";//增加行
            string strzengjiaTitle = "增加行";//增加行
            // Three buttons follow the same pattern: fallback text, a language lookup, then a
            // button whose id and onclick both carry iDetailInt.
            GetEMLanguageRef(276, ref strzengjia, ref strzengjiaTitle);
            sb.Append("<button id='div_cmdAddRow" + iDetailInt + "' type='button' onclick='cmd_AddRow(" + iDetailInt + ")' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strzengjiaTitle + "'><tbody><tr><td align='right' class='AddRow'></td><td align='left'>" + strzengjia + "</td></tr></tbody></table></button>");


            string strxiugai = "修改行";//修改行
            string strxiugaiTitle = "修改行";//修改行
            GetEMLanguageRef(277, ref strxiugai, ref strxiugaiTitle);
            sb.Append("<button id='div_cmdModifyRow" + iDetailInt + "' type='button' onclick='cmd_EditRow(" + iDetailInt + ")' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strxiugaiTitle + "'><tbody><tr><td align='right' class='EditRow'></td><td align='left'>" + strxiugai + "</td></tr></tbody></table></button>");

            string strshanchu = "删除行";//删除行
            string strshanchuTitle = "删除行";//删除行
            GetEMLanguageRef(1550, ref strshanchu, ref strshanchuTitle);
            sb.Append("<button id='div_cmdDelRow" + iDetailInt + "' type='button' onclick='cmd_DeleteRows(" + iDetailInt + ")' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strshanchuTitle + "'><tbody><tr><td align='right' class='DelRow'></td><td align='left'>" + strshanchu + "</td></tr></tbody></table></button>");
        }


        /// <summary>
        /// 根据tabpageID获取控件数据
        /// </summary>
        /// <param name="NodePageList"></param>
        /// <param name="tabpageid"></param>
        /// <returns></returns>
        public string GetCurrentTabPageControls(XmlNodeList NodePageList, int tabpageid)
        {
            string tabControls = "";
            foreach (XmlNode node in NodePageList)
            {
                // Matches on the first attribute of each TabPage, whatever its name; int.Parse
                // throws if that value is not an integer.
                if (int.Parse(node.Attributes[0].Value) == tabpageid)
                {
                    // The loop does not stop at a match, so the last matching page wins; no match
                    // returns an empty string. Decoding uses the system default code page.
                    tabControls = System.Text.Encoding.Default.GetString(Convert.FromBase64String(node.InnerXml));
                }
            }
            return tabControls;
        }
        /// <summary>
        /// 获取主表和明细表数据
        /// </summary>
        /// <returns></returns>
        public XmlDocument GetMasterPage(int iFunCode, string strLanguage, CrateType sType)
        {
            #region getInfo
            EMDataVindicatorSer dvia = new EMDataVindicatorSer();
            string clientIEVer = this.MsIE.Version.ToString();
            // Any OpenType other than "Browse" yields false here.
            bool isBrowse = this.OpenType == "Browse" ? true : false;
            string out1, out2;
            if (sType == CrateType.Main)
            {
                dvia.CreateFormControls(iFunCode, _postId, strLanguage, clientIEVer, "", isBrowse, out out1, out out2);
            }
            else
            {
                dvia.CreateDetailFormControls(iFunCode, _postId, strLanguage, clientIEVer, this.DVDataXml.GetXml(), isBrowse, out out1, out out2);
            }
            // Error text from the service is turned into a plain Exception, so callers get no
            // partial layout.
            if (!string.IsNullOrEmpty(out2))
            {
                throw new Exception(out2);
            }
            XmlDocument xmlOut = new XmlDocument(); ;
            // An empty out1 leaves an empty XmlDocument, which callers can still search safely.
            if (out1 != "")
            {
                xmlOut = XmlOperator.Load(out1);
            }
            return xmlOut;
            #endregion
        }

    }
}

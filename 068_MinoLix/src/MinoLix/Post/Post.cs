/*
 * Handles requests for postal records. Each Get method reads fields from a request XmlDocument,
 * calls EMHelp_WarpSer and answers with a short string, usually "1" on success, while RefreshSel
 * returns option tags for the province list. The answer is kept in the returnValue field, which
 * starts as "" and is shared by every method of one instance. A method that sets it only on
 * success therefore returns whatever an earlier call left there.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.Post
{
    /// <summary>
    ///Post 的摘要说明
    /// </summary>
    public class Post
    {
        /// <summary>
        /// Holds the last answer across calls; only the constructor resets it.
        /// </summary>
        private string returnValue;
        private EMHelp_WarpSer RemServ;
        public Post()
        {
            this.returnValue = "";
            this.RemServ = new EMHelp_WarpSer();
        }
        public string RefreshSel()
        {
            // Uses a new EMHelp_WarpSer instead of RemServ; each row of the first table becomes
            // one option holding its 省份 value as is, and no table or no rows gives an empty
            // string.
            StringBuilder strOut = new StringBuilder();
            EMHelp_WarpSer objWarpSer = new EMHelp_WarpSer();
            DataSet dsResult = objWarpSer.GetProvinceItems();
            if (dsResult.Tables.Count > 0)
            {
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        strOut.Append("<option>" + dr["省份"].ToString() + "</option>");
                    }
                }
            }
            return strOut.ToString();
        }
        public string GetAddCheck(XmlDocument Document)
        {
            string strCountry = XmlOperator.GetInnerText(Document, "country");
            string strProvince = XmlOperator.GetInnerText(Document, "province");
            string strCity = XmlOperator.GetInnerText(Document, "city");
            // "-1" reports that CheckedExistPost found a matching country, province and city.
            if (RemServ.CheckedExistPost(strCountry, strProvince, strCity))
            {
                this.returnValue = "-1";
            }
            else
            {
                this.returnValue = "1";
            }
            return this.returnValue;
        }
        public string GetCheckPost(XmlDocument Document)
        {
            string iId = XmlOperator.GetInnerText(Document, "ID");
            // Convert.ToInt32 turns a null string into 0 and throws on other non-numbers; when
            // UpdateCheck returns false, the earlier returnValue is returned.
            if (this.RemServ.UpdateCheck(Convert.ToInt32(iId)))
            {
                this.returnValue = "1";
            }
            return this.returnValue;
        }
        public string GetDelete(XmlDocument Document)
        {
            // int.Parse throws on a missing or non-numeric ID, and nothing here catches it; a
            // false from DeletePostById leaves returnValue unchanged.
            int iId = int.Parse(XmlOperator.GetInnerText(Document, "ID"));
            if (RemServ.DeletePostById(iId))
            {
                this.returnValue = "1";
            }
            return this.returnValue;
        }
        public string GetEdit(XmlDocument Document)
        {
            try
            {
                int iId = int.Parse(XmlOperator.GetInnerText(Document, "ID"));
                string strCountry = XmlOperator.GetInnerText(Document, "country");
                string strProvince = XmlOperator.GetInnerText(Document, "province");
                string strCity = XmlOperator.GetInnerText(Document, "city");
                string strpostalcode = XmlOperator.GetInnerText(Document, "postalcode");
                string strphoneCode = XmlOperator.GetInnerText(Document, "phoneCode");
                string strcheckFlag = XmlOperator.GetInnerText(Document, "checkFlag");
                bool bool_checkFlag = false;
                // Only "1" or the exact lower-case "true" set the flag, so "True" leaves it false.
                if (strcheckFlag == "1" || strcheckFlag == "true")
                {
                    bool_checkFlag = true;
                }
               
                RemServ.UpdatePostById(iId, strCountry, strProvince, strCity, strpostalcode,
                                                    strphoneCode, bool_checkFlag);
                this.returnValue = "1";
            }
            catch (Exception ce)
            {
                // Any exception, including a bad ID, is reported by returning its message text
                // instead of "1".
                this.returnValue = ce.Message;
            }
            return this.returnValue;
        }
        public string GetAdd(XmlDocument Document)
        {
            try
            {
                string strCountry=XmlOperator.GetInnerText(Document,"country");
                string strProvince=XmlOperator.GetInnerText(Document,"province");
                string strCity=XmlOperator.GetInnerText(Document,"city");
                string strpostalcode=XmlOperator.GetInnerText(Document,"postalcode");
                string strphoneCode= XmlOperator.GetInnerText(Document,"phoneCode");
                string strcheckFlag = XmlOperator.GetInnerText(Document,"checkFlag");
                bool bool_checkFlag = false;
                if (strcheckFlag == "1" || strcheckFlag=="true")
                {
                    bool_checkFlag = true;
                }
                RemServ.AddPost(strCountry, strProvince, strCity, strpostalcode,
                                                    strphoneCode, bool_checkFlag);
                this.returnValue = "1";
            }
            catch(Exception ce)
            {
                // Errors come back as the exception message, so any answer other than "1" means
                // failure.
                this.returnValue = ce.Message;
            }
            return this.returnValue;
        }
    }
}

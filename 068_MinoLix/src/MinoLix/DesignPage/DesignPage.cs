/*
 * Handles a design-page request given as XML: ExecMode selects saving or deleting the stored
 * control positions for a function code, DesignPageServer does the work, and the outcome comes
 * back as a message string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;

using MinoLix.EMData;
namespace MinoLix.DesignPage
{
    public class DesignPage
    {
        private DesignPageServer dpSer;
        public DesignPage()
        {
            dpSer = new DesignPageServer();
        }
        /// <summary>
        /// An unknown or missing ExecMode returns "". FunCode is parsed outside the try, so a
        /// non-numeric code throws to the caller, while service failures come back as the exception
        /// message.
        /// </summary>
        public string ExecDesign(XmlDocument oDoc)
        {
            string strResult = "";
            string strExec = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "ExecMode");
            switch (strExec)
            {
                case "SaveDesignPage":
                    {
                        int iFunCode = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "FunCode"));
                        string strSaveXml = MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "ControlXml");
                        try
                        {
                            SaveControlPos(iFunCode, strSaveXml);
                            strResult = "保存成功!";
                        }
                        catch (Exception ex)
                        {
                            strResult = ex.Message;
                        }
                        break;
                    }
                case "DeleteDesignPage":
                    {
                        int iFunCode = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(oDoc, "FunCode"));
                        try
                        {
                            DeleteControlPos(iFunCode);
                            strResult = "删除成功!";

                        }
                        catch (Exception ex)
                        {
                            strResult = ex.Message;
                        }

                        break;
                    }
            }
            return strResult;

        }
        private EMDataCache.EMClientDataCache _clientCache;
        public EMDataCache.EMClientDataCache ClientCache
        {
            get { return _clientCache; }
            set { _clientCache = value; }
        }
        /// <summary>
        /// Turns a false result and its out message into an exception, so ExecDesign's catch
        /// returns that message.
        /// </summary>
        private void DeleteControlPos(int iFunCode)
        {
            string msg="";
            if (!dpSer.DeleteControlPos(iFunCode,out msg))
            {
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// Same pattern as the delete helper, passing the control XML through unchanged.
        /// </summary>
        private void SaveControlPos(int iFunCode, string strSaveXml)
        {
            string msg = "";
            if (!dpSer.SaveControlPos(iFunCode, strSaveXml, out msg))
            {
                throw new Exception(msg);
            }
        }
    }
}

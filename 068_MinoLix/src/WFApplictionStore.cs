/*
 * Caches two things in AppDomain data slots for the whole application. The workflow language XML
 * is loaded once into a DataSet under "WFLanConfig", and one language entity is stored per user,
 * keyed by the user ID.
 */
using System;
using System.Web;
using System.Xml;
using MinoLix.Util.Xml;
using System.Data;

public class WFApplictionStore
{
    public void InitLanConfig()
    {
        if (AppDomain.CurrentDomain.GetData("WFLanConfig") == null)
        {
            // The path is relative to the application root on disk.
            string filePath = HttpRuntime.AppDomainAppPath + @"Server\WorkFlowLanguage.xml";
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);
            DataSet ds = DSXmlConvertor.GetDSFromXml(xmlDoc.InnerXml);
            AppDomain.CurrentDomain.SetData("WFLanConfig", ds);
        }
    }

    public void InitLanUser(string userID,string loginLan)
    {
        // The first stored language is kept, and later calls with a different language do not
        // replace it.
        if (AppDomain.CurrentDomain.GetData(userID) == null)
        {
            UILanguageUserEntity enUser = new UILanguageUserEntity();
            enUser.UserID = userID;
            enUser.LoginLanguage = loginLan;
            AppDomain.CurrentDomain.SetData(userID, enUser);
        }
    }
}

/*
 * On first load, copies the btnType and value parameters into hidden fields and creates a search
 * session filtered to one 岗位编号; its GUID is returned to the client in HidAfterCondition.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Util.XmlCondition;
using System.Xml;
using MinoLix.Util.Xml;
using EMDataCache;
using MinoLix.Util;

public partial class WebPage_WorkFlowWatch_UpdateApproveRecord : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            base.Page_Load(sender, e);

            HidType.Value = XmlParam.GetParamValue("btnType");
            HidValue.Value = XmlParam.GetParamValue("value");
            string gwid = XmlParam.GetParamValue("GWID");
            XmlConditionBuilder xmlBuild = new XmlConditionBuilder();
            // A single condition: 岗位编号 equals the GWID parameter, compared as a string.
            xmlBuild.AppendSelCondition(1, "岗位编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, gwid, 1, EnumLinkLogic.AND);
            string xmlSelCondition = xmlBuild.GetXmlCondition();
            HidGUID.Value = GUID;
            EMSessionCreator creator = new EMSessionCreator();
            creator.FunCode = 104;
            EMClientDataCache dataCache = new EMClientDataCache();
            dataCache.DataCacheContainer = Application;
            creator.ClientCache = dataCache;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlSelCondition);
            // Only the inner XML of the XmlConditionGroup element becomes the find condition.
            creator.FindCondition = XmlOperator.GetInnerXml(doc, "XmlConditionGroup"); 
            creator.OldGUID = GUID;
            creator.OrderByFieldList = string.Empty;
            creator.UserID = UserID;
            // Before producing the new search GUID, the creator takes the Application-level cache,
            // the current GUID as OldGUID and an empty ordering.
            string GUID_TMP = creator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            HidAfterCondition.Value = GUID_TMP;
        }
    }
}

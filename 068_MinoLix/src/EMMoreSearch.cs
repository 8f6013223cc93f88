/*
 * Serves search-screen data as XML. The getters ask a ManySearchDBO for a DataSet and turn it into
 * an XML string with DSXmlConvertor, while GetManySearch parses an XML string into a DataSet. Each
 * instance creates one ManySearchDBO, which all of its calls share.
 */
using System.Data;
using ASP;
using MinoLix.Util.Xml;
using System.ServiceModel.Activation;


/// <summary>
/// Allowed lets the service run whether or not the host has ASP.NET compatibility mode switched on.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class EMMoreSearch : IEMMoreSearch
{
    private ManySearchDBO msDBO;

    public EMMoreSearch()
    {
        msDBO = new ManySearchDBO();
    }

    public string GetUIControl(string funCode,string userId)
    {
        string ret = "";
        ret = DSXmlConvertor.GetXmlFromDS(msDBO.GetUIControl(funCode,userId));
        return ret;
    }
    /// <summary>
    /// 取ComboBox数据, 为FillManySearchUILists()方法服务.
    /// </summary>
    /// <param name="strEMFieldName">字段名(EMFieldName)</param>
    /// <param name="strEMGNID">功能ID(EMGNID)</param>
    /// <returns></returns>
    public string GetComboBoxData(string strEMFieldName, string strEMGNID)
    {
        string ret = "";
        ret = DSXmlConvertor.GetXmlFromDS(msDBO.GetComboBoxData(strEMFieldName, strEMGNID));
        return ret;
    }
    public void GetManySearch(string strDataXml)
    {
        DataSet dsData = new DataSet();
        dsData = DSXmlConvertor.GetDSFromXml(strDataXml);
    }
}

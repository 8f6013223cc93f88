/*
 * Serves SysBaseViewFindConfig grid requests that arrive as XML documents. Configuration rows are
 * read through a cache kept in HttpApplicationState. RefreshEMGrid loads rows by GNID, translates
 * the column captions into the requested language and renders the grid as HTML. Upgrade asks a
 * remote service to reload a view's fields from the database; on success it refreshes the same
 * application-state cache, so later GetEMGridDS calls see the new rows.
 */
using MinoLix.DA;
using System.Data;
using System.Xml;
using System.Web;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using MinoLix.EMData;
using System.Data.SqlClient;
using MinoLix.Util.Str;
using System;

public class VindicateSysBaseViewFindConfig
{
    public VindicateSysBaseViewFindConfig()
    {

    }

    /// <summary>  
    /// DataSet多语言转换  
    /// </summary>  
    /// <param name="ds">需要转换的DataSet</param>  
    /// <param name="Language">语言</param>  
    /// <returns>转换完成的DataSet</returns>  
    public DataSet TranlateLanguage(DataSet ds,string Language)
    {
        EMAssistanceServer eMAssistance = new EMAssistanceServer();
        string columnCaptionXml, xmlDataDoc;
        // If caption lookup fails, the DataSet is returned with its captions untranslated.
        bool isSuccess = eMAssistance.GetGridFieldCaption("SysBaseViewFindConfig", Language, out columnCaptionXml, out xmlDataDoc);
        if (isSuccess)
        {
            DataSet captionDS = DSXmlConvertor.GetDSFromXml(columnCaptionXml);
            TranslateDataSet.ModifyDataSetCaption_Language(ds, captionDS);
        }
        return ds;
    }
    /// <summary>  
    /// 维护刷新GridView方法  
    /// </summary>  
    /// <param name="oDoc">传过来的xml</param>  
    /// <returns>HTML视图</returns>  
    public string RefreshEMGrid(XmlDocument oDoc, HttpApplicationState Application)
    {
        string GNID = XmlOperator.GetInnerText(oDoc, "GNID");
        string GridHeight = XmlOperator.GetInnerText(oDoc, "GridHeight");
        string EMLanguage = XmlOperator.GetInnerText(oDoc, "EMLanguage");
        string GridWidth = XmlOperator.GetInnerText(oDoc, "GridWidth");
        string oldGNID = XmlOperator.GetInnerText(oDoc, "oldGNID");

        DataSet viewDS = GetEMGridDS(GNID, Application, oldGNID);
        viewDS = TranlateLanguage(viewDS, EMLanguage);

        UpDateViewEMGrid upDateViewEMGrid = new UpDateViewEMGrid();

        // Convert.ToInt32 throws when GridWidth or GridHeight is not numeric text.
        MilaVan.EMGrid emGrid = upDateViewEMGrid.CreatUpViewEMGrid(viewDS, Convert.ToInt32(GridWidth), Convert.ToInt32(GridHeight), EMLanguage);

        string strHTML = emGrid.GetContentTableHtml();
        return strHTML;
    }

    /// <summary>  
    /// 获得EMGrid的DataSet  
    /// </summary>  
    /// <param name="GNID">功能编号</param>  
    /// <returns>DataSet</returns>  
    public DataSet GetEMGridDS(string GNID, HttpApplicationState ApplicationT, string oldGNID)
    {
        EMDataCache.EMClientDataCache eMClientDataCache = new EMDataCache.EMClientDataCache();

        // The cache stores its data in the supplied application state, so all requests sharing
        // that state see the same cached rows.
        eMClientDataCache.DataCacheContainer = ApplicationT;
        DataSet viewDS = new DataSet();
        
         try
            {
                  // Convert.ToInt32 throws on non-numeric GNID, which also sends control to the
                  // fallback below.
                  viewDS = eMClientDataCache.SysBaseViewFindConfig.FindAllToDataSet("GNID", Convert.ToInt32(GNID));
            }
         catch
         {
             // The fallback returns the table structure for oldGNID with no rows, so the grid
             // renders columns but no data. An exception here is not caught and reaches the
             // caller.
             viewDS = eMClientDataCache.SysBaseViewFindConfig.FindAllToDataSet("GNID", Convert.ToInt32(oldGNID));  //  以原来的GNID查询数据集，然后清空数据集，返回数据集
             viewDS.Tables[0].Rows.Clear();
         }
       

        return viewDS;
    }

    /// <summary>设置视图从数据库重新加载数据
    /// </summary>
    public string Upgrade(XmlDocument oDoc, HttpApplicationState application)
    {
        // The result is "0" for success and "1" for failure; errMsg from the service is not passed
        // on.
        string returnFilter = "0";
        AccessROServer accessROServer = new AccessROServer();
        
        // int.Parse throws when GNID is missing or non-numeric, before any service call is made.
        int GNID = int.Parse(XmlOperator.GetInnerText(oDoc, "GNID"));
        string viewName = XmlOperator.GetInnerText(oDoc, "viewName");
        string errMsg;
        bool result = accessROServer.GetGridColumnCaptionConfigService().UpgradeViewField(GNID,viewName,out errMsg);
        if (result)
        {
            returnFilter = "0";
            RefreshCache(application);
            return returnFilter;
        }
        else
         {
            returnFilter = "1";
            return returnFilter; 
        }
    }

      private void RefreshCache(HttpApplicationState application)
    {
        new EMDataCache.EMClientDataCache() { DataCacheContainer = application }.Refresh<MinoLix.EMData.SysBaseViewFindConfig>("SysBaseViewFindConfig");
    }

}

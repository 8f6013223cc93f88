/*
 * Fetches one page of a saved search as a DataSet for a grid view. Callers fill the properties
 * first. GetGridData reads only SearchGUID, ClientCache, Language and ViewName; the other
 * properties are held for callers. The page arrives from a remote service as an XML string and is
 * turned into a DataSet. Its column captions may then be rewritten from the client cache, and its
 * row count is left in RowCount.
 */
using System;
using System.Data;
using System.Xml;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using System.Web.Caching;

using MinoLix.OperateDataSet;

public class DCGridViewImpl_EMGrid
{
    private int ifuncode;
    private string userid;
    private XmlDocument conditionXml;
    private string keyFieldName;
    private string viewName;
    private Cache pageCache;
    /// <summary>
    /// Key of a search already registered with the service. GetGridData sends it with the page
    /// number, so it must be set before that call.
    /// </summary>
    private string searchGUID;
   
    /// <summary>
    /// Row count of the last page fetched, not a total across all pages. Each GetGridData call
    /// overwrites it.
    /// </summary>
    private int _RowCount;

    private EMDataCache.EMClientDataCache _clientCache;

    private string _language;

    private MinoLix.EMData.SysModuleList _module;
    public DCGridViewImpl_EMGrid()
	{
	}

    public int iFunCode
    {
        get
        {
            return ifuncode;
        }
        set
        {
            ifuncode = value;
        }
    }

    public string sUserID
    {
        get
        {
            return userid;
        }
        set
        {
            userid = value;
        }
    }
    public XmlDocument ConditionXml
    {
        get
        {
            return conditionXml;
        }
        set
        {
            conditionXml = value;
        }
    }
    public string KeyFieldName
    {
        get
        {
            return keyFieldName;
        }
        set
        {
            keyFieldName = value;
        }
    }
    public string ViewName
    {
        get
        {
            return viewName;
        }
        set
        {
            viewName = value;
        }
    }
    public Cache PageCache
    {
        get
        {
            return pageCache;
        }
        set
        {
            pageCache = value;
        }
    }
    public string SearchGUID
    {
        get
        {
            return searchGUID;
        }
        set
        {
            searchGUID = value;
        }
    }
    public int RowCount
    {
        get
        {
            return _RowCount;
        }
        set
        {
            _RowCount = value;
        }
    }

    public EMDataCache.EMClientDataCache ClientCache
    {
        get
        {
            return _clientCache;
        }
        set
        {
            _clientCache = value;
        }
    }

    public string Language
    {
        get
        {
            return _language;
        }
        set
        {
            _language = value;
        }
    }

    public MinoLix.EMData.SysModuleList module
    {
        get
        {
            return _module;
        }
        set
        {
            _module = value;
        }

    }
    ///<summary>
    /// 获取查询数据集
    ///</summary>
    public DataSet GetGridData(int curPage, out int Pagecount)
    {
        DataSet ds = new DataSet();
        AccessROServer acc = new AccessROServer();
        string strInfo = "";
        string strGridData = "";
        string strErrMsg = "";
        // The service fills Pagecount, the grid data string and an error text. On success the data
        // string becomes the DataSet. On failure the service's error text is raised as a plain
        // Exception, and nothing below runs.
        if (acc.GetGridData().GetGridData(this.searchGUID, curPage, out Pagecount, out strInfo, out strGridData, out strErrMsg))
        {
       
           ds= MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strGridData);         
        }
        else
        {
            throw new Exception(strErrMsg);
        }

        // ModifyDataSetCaption receives the cache's SysBaseViewFindConfig, Language and ViewName.
        // Without a client cache, the captions stay as the service returned them.
        if(this.ClientCache!=null)
        {
            OperatorDataSetCaption OD = new OperatorDataSetCaption();
            OD.ModifyDataSetCaption(ds, this.ClientCache.SysBaseViewFindConfig, this.Language, this.viewName);
        }
        // Assumes the DataSet has at least one table. A page holding 20 rows sets RowCount to 20,
        // whatever the size of the whole result.
        this._RowCount = ds.Tables[0].Rows.Count;
        return ds;
    }
  
}

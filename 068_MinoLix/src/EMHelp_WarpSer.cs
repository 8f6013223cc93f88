/*
 * Wraps the help service's postal-code operations for callers that expect exceptions and DataSets
 * instead of out parameters. Each method calls HelpService(), which comes from the AccessROServer
 * base, and passes its arguments straight through. It reads back an error string and, for queries,
 * an XML string. Most methods throw an Exception carrying the error text when the service returns
 * false with non-empty text, and turn the XML into a DataSet with OperateDataSet.ToDataSet.
 * AddPost and CheckedExistPost depart from this pattern, as noted at each.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.Rem.CommonModel;
using MinoLix.OperateDataSet;
using MinoLix.BizData.Calculator;

/// <summary>
/// 帮助管理部外部接口暂存类
/// </summary>
public class EMHelp_WarpSer : AccessROServer
{
    /// <summary>
    /// 构造方法
    /// </summary>
    public EMHelp_WarpSer()
        : base()
    { }
    /// <summary>
    /// 添加邮编信息
    /// </summary>
    /// <param name="country"></param>
    /// <param name="province"></param>
    /// <param name="city"></param>
    /// <param name="postalcode"></param>
    /// <param name="phoneCode"></param>
    /// <param name="checkFlag"></param>
    /// <returns>false</returns>
    public bool AddPost(string country, string province, string city, string postalcode, string phoneCode, bool checkFlag)
    {
        string errorInfo = "";
        HelpService().AddPost(country,province,city,postalcode,phoneCode,checkFlag, out errorInfo);
        // AddPost never looks at a service result, only at the error text. Non-empty text becomes
        // an exception; otherwise the method returns false.
        if (errorInfo != "")
        {
            throw new Exception(errorInfo);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 根据职员邮编ID获取邮编信息-完成
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public DataSet GetPostById(int id)
    {
        DataSet ds = new DataSet();
        string errorInfo = "";
        string dataXml = "";
        bool res = HelpService().GetPostById(id, out dataXml, out errorInfo);
        // A false result with empty error text does not throw. The method goes on to convert
        // whatever XML came back, so that case looks like success to the caller.
        if (res == false && errorInfo != string.Empty)
        {
            throw new Exception(errorInfo);
        }
        else
        {
            ds = OperateDataSet.ToDataSet(dataXml);
        }
        return ds;
    }

    /// <summary>
    /// 根据职员邮编ID删除邮编信息-完成
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool DeletePostById(int id)
    {
        string errorInfo = "";
        // The service's result is returned as it is, so false with no error text reaches the
        // caller as false rather than as an exception; UpdatePostById below behaves the same way.
        bool res = HelpService().DeletePostById(id, out errorInfo);
        if (res == false && errorInfo != string.Empty)
        {
            throw new Exception(errorInfo);
        }
        return res;
    }

    /// <summary>
    /// 根据职员邮编ID修改邮编信息-完成
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public bool UpdatePostById(int ID, string country, string province, string city, string postalcode, string phoneCode, bool checkFlag)
    {
        string errorInfo = "";
        bool res = HelpService().UpdatePostById(ID, country, province, city, postalcode, phoneCode, checkFlag, out errorInfo);
        if (res == false && errorInfo != string.Empty)
        {
            throw new Exception(errorInfo);
        }
        return res;
    }

    /// <summary>
    /// 获取国家和省份用于checkedlistbox控件显示
    /// </summary>
    /// <returns>ds</returns>
	public DataSet GetProvinceItems()
	{
        DataSet ds = new DataSet();
        string dataXml = "";
        string errorInfo = "";
        bool res = HelpService().GetProvinceItems(out dataXml,out  errorInfo);
        // Here the XML is converted before the error check. ToDataSet therefore runs on the
        // returned XML even when the call failed and an exception follows.
        ds = OperateDataSet.ToDataSet(dataXml);
        if (res == false && errorInfo != string.Empty)
        {
            throw new Exception(errorInfo);
        }
        return ds;
	}
	
	/// <summary>
    /// 全部显示供选则顺序-完成
	/// </summary>
	/// <returns></returns>
	public DataSet GetPostOrderById()
	{
	    DataSet ds=new DataSet();
        string errorInfo="";
        string dataXml="";
		if(HelpService().GetPostOrderById(out dataXml,out errorInfo)==false && errorInfo!=string.Empty)
		{
			throw new Exception(errorInfo);
		}
		else
		{
			ds=OperateDataSet.ToDataSet(dataXml);
		}
		return ds;
	}


    /// <summary>
    /// 获取邮编信息-完成
    /// </summary>
    /// <param name="searchWay"></param>
    /// <param name="searchType"></param>
    /// <param name="searchValue"></param>
    /// <returns></returns>
	public DataSet GetPost(string searchWay, string searchType, string searchValue)
	{
		DataSet ds=new DataSet();
		string errorInfo="";
		string dataXml="";
		// searchWay, searchType and searchValue are passed through unchecked; how they combine is
		// decided by the service.
		if(HelpService().GetPost(searchWay,searchType,searchValue,out dataXml,out errorInfo)==false && errorInfo!=string.Empty)
		{
			throw new Exception(errorInfo);
		}
		else
		{
			ds=OperateDataSet.ToDataSet(dataXml);
		}
		return ds;
	}

    /// <summary>
    /// 添加前的邮编表中的国家，省份，城市检查
    /// </summary>
    /// <param name="country"></param>
    /// <param name="province"></param>
    /// <param name="city"></param>
    /// <returns></returns>
    public bool CheckedExistPost(string country, string province, string city)
    {
        string errorInfo = "";
        bool res = false;
        try
        {
            res = HelpService().CheckedExistPost(country, province, city, out errorInfo);
            // The result is true when the service returns true or sends any error text. It is
            // false only for false with empty text, so false plus an error message still yields
            // true here.
            if(res==false && errorInfo=="")
            {
                res = false;
            }
            else
            {
                res = true;
            }
           
        }
        catch (Exception ex)
        {
            // An exception from the call is caught here, so res keeps its initial false and
            // nothing is thrown to the caller.
            errorInfo = ex.Message;
        }
        return res;

    }

    /// <summary>
    /// 当单选button改变时修改checkFlag值
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool UpdateCheck(int id)
    {
        // This call gives no error text: its result, false included, is returned to the caller as it is.
        return HelpService().UpdateCheck(id);
    }

}

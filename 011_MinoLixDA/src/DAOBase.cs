using System;
using System.Data.Common;
using System.Xml;
using MinoLix.Common;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.DA
{
  /// <summary>
  /// The base class of data access 
  /// </summary>
  public class DAOBase
  {
    private IEMDataAccess daoService;
    /// <summary>  
    /// Data manipulate object.
    /// </summary>
    public IEMDataAccess DaoService
    {
      get { return daoService; }
    }

    /// <summary>  
    /// Data manipulate object.
    /// </summary>
    public IEMDataAccess DataAccess
    {
      get { return DaoService; }
    }

    private EMParameterList paramList;
    /// <summary>
    /// Parameter list.
    /// </summary>
    public EMParameterList ParamList
    {
        get { return paramList; }
        set { paramList = value; }
    }

    /// <summary>
    /// The opened data base connection.
    /// </summary>
    public DbConnection DbConn
    {
        get { return DaoService.GetDbConn(); }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public DAOBase()
    {
        // The database type is fixed to SQL here; every derived class shares this one service
        // instance.
        daoService = ZALMETECFactory.CreateInstance(EnumDBType.SqlServer);

        string connectionStr = SysConfig.DbConnectionStr;
        // A non-empty system setting always wins, so the XML file is only read when it is null or
        // empty.
        if (string.IsNullOrEmpty(connectionStr))
        {
            connectionStr = ReadConnectionStringFromDBConfig();
        }
        daoService.SetDALConnectionString(connectionStr);
        paramList = new EMParameterList();
    }
    /// <summary>
    /// Read connection string from the dbconfig file.
    /// </summary>
    /// <returns></returns>
    private string ReadConnectionStringFromDBConfig()
    {
        XmlDataDocument xmlDoc = new XmlDataDocument();
        // With no resolver, external entities and DTDs named in the file are not fetched while
        // loading.
        xmlDoc.XmlResolver = null;
        // The relative path resolves against the process working directory, not the assembly
        // folder.
        xmlDoc.Load("DBConfig.xml");

        string isEncryptStr = XmlOperator.GetInnerText(xmlDoc, "IsEncrypt");
        string connectionStr = XmlOperator.GetInnerText(xmlDoc, "ConnectionString");
        // Any value other than exactly "false", including "False" or a missing node's text, is
        // treated as encoded.
        if (!isEncryptStr.Equals("false"))
        {
            connectionStr = Encryptor.Base64deCode(connectionStr);
        }

        // The OLE DB provider token is stripped because the SQL client rejects a "Provider"
        // keyword.
        connectionStr = connectionStr.Replace("Provider=SQLOLEDB.1", string.Empty);

        return connectionStr;
    }
  }
}

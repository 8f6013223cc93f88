using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.DA
{
  /// <summary>
  /// The data access object class, which implement the interface of data access.  
  /// </summary>
  public class DataAccessCreator : DAOBase
  {
    #region Constructor
    /// <summary>
    /// Constructor.
    /// </summary>
    public DataAccessCreator()
    {
    }
    #endregion
    #region Create Data Access Service
    /// <summary>
    /// Create data access object, and setup its connection string.
    /// </summary>
    /// <returns>Data access object.</returns>
    public IEMDataAccess Create()
    {
      // No new object is built here; the service was created and given its connection string in
      // the base constructor.
      return DaoService;
    }
    #endregion
  }
}

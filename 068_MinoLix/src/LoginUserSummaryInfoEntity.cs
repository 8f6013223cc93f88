/*
 * Plain holder for a user's summary data: nine string properties, each a direct get and set over
 * its own private field. There is no validation and no default, so any property left unassigned
 * reads as null.
 */
using RemObjects.SDK;

public class LoginUserSummaryInfoEntity
{
    /// <summary>
    /// Nothing ties these fields together. For example, strPostCode and strPostName are set
    /// separately and can end up out of step.
    /// </summary>
    private string _strUserID;
    private string _strUserName;
    private string _strDeptCode;
    private string _strUpDeptCode;
    private string _strUpUserCode;
    private string _strAManageDeptCode;
    private string _strPostCode;
    private string _strPostName;
    private string _strManageLevel;

    public string strUserID
    {
        get { return _strUserID; }
        set { _strUserID = value; }
    }

    public string strUserName
    {
        get { return _strUserName; }
        set { _strUserName = value; }
    }

    public string strDeptCode
    {
        get { return _strDeptCode; }
        set { _strDeptCode = value; }
    }

    public string strUpDeptCode
    {
        get { return _strUpDeptCode; }
        set { _strUpDeptCode = value; }
    }

    public string strUpUserCode
    {
        get { return _strUpUserCode; }
        set { _strUpUserCode = value; }
    }

    public string strAManageDeptCode
    {
        get { return _strAManageDeptCode; }
        set { _strAManageDeptCode = value; }
    }

    public string strPostCode
    {
        get { return _strPostCode; }
        set { _strPostCode = value; }
    }

    public string strPostName
    {
        get { return _strPostName; }
        set { _strPostName = value; }
    }

    /// <summary>
    /// The manage level is stored as text, so any ordering on it compares strings, not numbers.
    /// </summary>
    public string strManageLevel
    {
        get { return _strManageLevel; }
        set { _strManageLevel = value; }
    }


}

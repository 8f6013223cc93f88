/// <summary>
/// 会话加载参数
/// </summary>
public class EMSessionLoad
{
    /// <summary>
    /// Holds values only: every member is an auto-property with a public getter and setter and no
    /// checks, so the string properties start as null and the two int properties, FunCode and
    /// ReaderDataNumber, start at zero until a caller sets them.
    /// </summary>
    public string Language { get; set; }

    public string AppID { get; set; }

    public string PositionID { get; set; }

    public string GridMode { get; set; }

    public string DepartmentID { get; set; }

    public string CurrentUserID { get; set; }

    public string UpDepartmentID { get; set; }

    public string UpUserCode { get; set; }

    public string SessionID { get; set; }

    public string SearchConditionXml { get; set; }

    public int FunCode { get; set; }

    public string ViewName { get; set; }

    public string KeyField { get; set; }

    public string SearchFieldItem { get; set; }

    public int ReaderDataNumber { get; set; }

    public string OpenPageMode { get; set; }

    public string PageType { get; set; }

    public string PopedomLevel { get; set; }

    /// <summary>
    /// The Exist… values are typed as string, not bool, so how their text is read is left entirely
    /// to the code that consumes them.
    /// </summary>
    public string ExistDepartment { get; set; }

    public string ExistSuperDepartment { get; set; }

    public string ExistPrincipal { get; set; }

    public string ExistPublic { get; set; }

    public string ExistShare { get; set; }

    public string ExistDirector { get; set; }

    public string ExistTypist { get; set; }
}

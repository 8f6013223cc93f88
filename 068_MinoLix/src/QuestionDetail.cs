/// <summary>
/// Carries seven independent values through plain get/set properties: three strings, SelectPercent,
/// CheckMin and CheckMax as ints, and AuthorityCheck as a bool. No setter checks its input, so
/// nothing keeps CheckMin at or below CheckMax, and unset values stay null, 0 or false.
/// </summary>
public class QuestionDetail
{
    private string questionID;
    private string questionSelect;
    private string selectContent;
    private int selectPercent;
    private bool authorityCheck;
    private int checkMin;
    private int checkMax;
    public QuestionDetail()
	{
	}
    public string QuestionID
    {
        get { return questionID; }
        set { questionID = value; }
    }
    public string QuestionSelect
    {
        get { return questionSelect; }
        set { questionSelect = value; }
    }
    public string SelectContent
    {
        get { return selectContent; }
        set { selectContent = value; }
    }
    public int SelectPercent
    {
        get { return selectPercent; }
        set { selectPercent = value; }
    }
    public bool AuthorityCheck
    {
        get { return authorityCheck; }
        set { authorityCheck = value; }
    }
    public int CheckMin
    {
        get { return checkMin; }
        set { checkMin = value; }
    }
   
    public int CheckMax
    {
        get { return checkMax; }
        set { checkMax = value; }
    }
}

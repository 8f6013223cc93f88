/*
 * Defines the base for a question that renders itself as an ASP.NET HTML control in one of five
 * display modes. Callers fill the question's properties, set TestMode, then call CreateHtml.
 * CreateHtml dispatches to the matching abstract builder that a subclass supplies. The builders
 * read shared fields such as QuestionSort, sortAccord, ListQuestionDetail and ExecResult.
 */
using System.Collections.Generic;
using System.Web.UI.HtmlControls;

/// <summary>
/// 试题基类
/// </summary>
public abstract class BaseQuestion
{
    private string questionID;
    private string questionName;
    private string questionType;
    private int questionSort;
    private List<QuestionDetail> _listQuestionDetail;
    private QuestionTestMode _testMode;
    private string execResult;

    /// <summary>
    /// 题号与题目之间的分隔符
    /// </summary>
    protected string sortAccord;
    protected int rowSpan;

    /// <summary>
    /// Subclasses put sortAccord between the question number and its title, so QuestionSort 3
    /// renders as "3、" before the name.
    /// </summary>
    public BaseQuestion()
    {
        sortAccord = "、";
        rowSpan = 2;
    }

    public string QuestionID
    {
        get { return questionID; }
        set { questionID = value; }
    }

    public string QuestionName
    {
        get { return questionName; }
        set { questionName = value; }
    }

    public string QuestionType
    {
        get { return questionType; }
        set { questionType = value; }
    }

    public int QuestionSort
    {
        get { return questionSort; }
        set { questionSort = value; }
    }

    public List<QuestionDetail> ListQuestionDetail
    {
        get { return _listQuestionDetail; }
        set { _listQuestionDetail = value; }
    }

    public QuestionTestMode TestMode
    {
        get { return _testMode; }
        set { _testMode = value; }
    }

    public string ExecResult
    {
        get { return execResult; }
        set { execResult = value; }
    }

    protected abstract HtmlControl CreateBrowseHtml();

    protected abstract HtmlControl CreateAnserHtml();

    protected abstract HtmlControl CreateCheckHtml();

    protected abstract HtmlControl CreateExecHtml();

    protected abstract HtmlControl CreateExecResHtml();

    /// <summary>
    /// 按当前模式生成试题的HTML
    /// </summary>
    public virtual HtmlControl CreateHtml()
    {
        // TestMode is never set here, so a new question keeps the enum default 0 (broswer) and
        // renders its browse view until a mode is assigned. Any integer outside 0–4 cast into the
        // enum falls to default and yields null.
        switch (TestMode)
        {
            case QuestionTestMode.broswer:
                return CreateBrowseHtml();
            case QuestionTestMode.answer:
                return CreateAnserHtml();
            case QuestionTestMode.check:
                return CreateCheckHtml();
            case QuestionTestMode.execBroswer:
                return CreateExecHtml();
            case QuestionTestMode.execResBrowser:
                return CreateExecResHtml();
            default:
                return null;
        }
    }

    public enum QuestionTestMode
    {
        broswer = 0,
        answer = 1,
        check = 2,
        execBroswer = 3,
        execResBrowser = 4,
    }
}

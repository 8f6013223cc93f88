/// <summary>
/// Holds the operation permissions of one user for one function as a mutable record. It carries a
/// user ID, an integer function ID, a string Manage value and a set of boolean flags for actions
/// such as add, browse, delete, modify, design, execute, output, print and sum. Each property is a
/// plain get/set over its own private field with no checks or derived values. Until set, every flag
/// reads false, FunctionID reads 0 and the string properties read null.
/// </summary>
public class EMPopedomOperateEntity
{
    private bool _bolAdd;
    private bool _bolBrowse;
    private bool _bolComplement;
    private bool _bolDelete;
    private bool _bolDesign;
    private bool _bolDesignForm;
    private bool _bolExecute;
    private int _intFunctionID;
    private string _manage;
    private bool _bolModify;
    private bool _bolOutput;
    private bool _bolOutputFile;
    private bool _bolOutputForm;
    private bool _bolPrintApplicationForm;
    private bool _bolPrintForm;
    private bool _bolSum;
    private string _userID;

    public EMPopedomOperateEntity()
    {}

    public bool Add
    {
        get { return _bolAdd; }
        set { _bolAdd = value; }
    }

    public bool Browse
    {
        get { return _bolBrowse; }
        set { _bolBrowse = value; }
    }

    public bool Complement
    {
        get { return _bolComplement; }
        set { _bolComplement = value; }
    }

    public bool Delete
    {
        get { return _bolDelete; }
        set { _bolDelete = value; }
    }

    public bool Design
    {
        get { return _bolDesign; }
        set { _bolDesign = value; }
    }


    public bool DesignForm
    {
        get { return _bolDesignForm; }
        set { _bolDesignForm = value; }
    }


    public bool Execute
    {
        get { return _bolExecute; }
        set { _bolExecute = value; }
    }

    public int FunctionID
    {
        get { return _intFunctionID; }
        set { _intFunctionID = value; }
    }

    public string Manage
    {
        get { return _manage; }
        set { _manage = value; }
    }


    public bool Modify
    {
        get { return _bolModify; }
        set { _bolModify = value; }
    }

    public bool Output
    {
        get { return _bolOutput; }
        set { _bolOutput = value; }
    }

    public bool OutputFile
    {
        get { return _bolOutputFile; }
        set { _bolOutputFile = value; }
    }


    public bool OutputForm
    {
        get { return _bolOutputForm; }
        set { _bolOutputForm = value; }
    }

    public bool PrintApplicationForm
    {
        get { return _bolPrintApplicationForm; }
        set { _bolPrintApplicationForm = value; }
    }

    public bool PrintForm
    {
        get { return _bolPrintForm; }
        set { _bolPrintForm = value; }
    }



    public bool Sum
    {
        get { return _bolSum; }
        set { _bolSum = value; }
    }


    public string UserID
    {
        get { return _userID; }
        set { _userID = value; }
    }



}

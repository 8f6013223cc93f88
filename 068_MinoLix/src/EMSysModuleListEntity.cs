/// <summary>
/// Holds one entry's settings as a mutable data object: 45 private fields, each exposed through a
/// public property with a plain getter and setter. It has no constructor, methods or logic of its
/// own, so its values come entirely from whatever code creates and fills it, and nothing links or
/// checks the fields against each other.
/// </summary>
public class EMSysModuleListEntity
{
    /// <summary>
    /// Backing fields keep the CLR defaults until set: every bool starts false, every int 0 and
    /// every string null, so a new instance reads as all flags off with no names.
    /// </summary>
    private bool _allowAcceleration;
    private bool _allowAlterAutoID;
    private bool _allowAppMainEditData;
    private bool _allowAttachRelationRecords;
    private bool _allowAutoCompleteComposer;
    private bool _allowCheck;
    private bool _allowCheckedMainEditData;
    private bool _allowDecisionUse;
    private bool _allowExecUse;
    private bool _allowFugleUse;
    private bool _allowHelp;
    private bool _allowImportExcel;
    private bool _allowImportHistoryRecords;
    private bool _allowRevert;
    private bool _allowView;
    /// <summary>
    /// The string fields take text without trimming or validation; because the setters store
    /// whatever they receive, an empty string and null stay distinct.
    /// </summary>
    private string _chinese;
    private string _citeViewName;
    private string _dataTableName;
    private string _dataViewName;
    private string _docSaveMode;
    private bool _enabled;
    private string _english;
    private string _executeMode;
    private string _fanTi;
    private string _functionClass;
    /// <summary>
    /// The integer fields accept any Int32, negative values included; nothing in this class checks
    /// ranges or relates one number to another.
    /// </summary>
    private int _functionID;
    private string _functionName;
    private string _functionPinyinName;
    private int _iconID;
    private int _inputFunctionID;
    private string _inputMode;
    private string _keyFieldName;
    private string _mainFieldName;
    private int _menuItemPosition;
    private string _menuName;
    private bool _noAttach;
    private bool _noCoordination;
    private string _orderByMode;
    private string _remindFieldName;
    private string _revertControlField;
    private bool _showInNav;
    private string _signory;
    private string _sortFieldName;
    private string _superiorCodeName;
    private string _workflowMode;

    /// <summary>
    /// Like every property below, this pair only reads and writes its backing field, so setting a
    /// value has no side effect and the getter returns exactly the last value set.
    /// </summary>
    public bool AllowAcceleration
    {
        get { return _allowAcceleration; }
        set { _allowAcceleration = value; }
    }

    public bool AllowAlterAutoID
    {
        get { return _allowAlterAutoID; }
        set { _allowAlterAutoID = value; }
    }

    public bool AllowAppMainEditData
    {
        get { return _allowAppMainEditData; }
        set { _allowAppMainEditData = value; }
    }

    public bool AllowAttachRelationRecords
    {
        get { return _allowAttachRelationRecords; }
        set { _allowAttachRelationRecords = value; }
    }

    public bool AllowAutoCompleteComposer
    {
        get { return _allowAutoCompleteComposer; }
        set { _allowAutoCompleteComposer = value; }
    }

    public bool AllowCheck
    {
        get { return _allowCheck; }
        set { _allowCheck = value; }
    }

    public bool AllowCheckedMainEditData
    {
        get { return _allowCheckedMainEditData; }
        set { _allowCheckedMainEditData = value; }
    }

    public bool AllowDecisionUse
    {
        get { return _allowDecisionUse; }
        set { _allowDecisionUse = value; }
    }

    public bool AllowExecUse
    {
        get { return _allowExecUse; }
        set { _allowExecUse = value; }
    }

    public bool AllowFugleUse
    {
        get { return _allowFugleUse; }
        set { _allowFugleUse = value; }
    }

    public bool AllowHelp
    {
        get { return _allowHelp; }
        set { _allowHelp = value; }
    }

    public bool AllowImportExcel
    {
        get { return _allowImportExcel; }
        set { _allowImportExcel = value; }
    }

    public bool AllowImportHistoryRecords
    {
        get { return _allowImportHistoryRecords; }
        set { _allowImportHistoryRecords = value; }
    }

    public bool AllowRevert
    {
        get { return _allowRevert; }
        set { _allowRevert = value; }
    }

    public bool AllowView
    {
        get { return _allowView; }
        set { _allowView = value; }
    }

    /// <summary>
    /// Chinese, English and FanTi are three independent strings; setting one does not fill or clear
    /// the others.
    /// </summary>
    public string Chinese
    {
        get { return _chinese; }
        set { _chinese = value; }
    }

    public string CiteViewName
    {
        get { return _citeViewName; }
        set { _citeViewName = value; }
    }

    public string DataTableName
    {
        get { return _dataTableName; }
        set { _dataTableName = value; }
    }

    public string DataViewName
    {
        get { return _dataViewName; }
        set { _dataViewName = value; }
    }

    public string DocSaveMode
    {
        get { return _docSaveMode; }
        set { _docSaveMode = value; }
    }

    /// <summary>
    /// Enabled is stored apart from the Allow flags; the class does not derive one from the others,
    /// so callers must check each flag they need.
    /// </summary>
    public bool Enabled
    {
        get { return _enabled; }
        set { _enabled = value; }
    }

    public string English
    {
        get { return _english; }
        set { _english = value; }
    }

    public string ExecuteMode
    {
        get { return _executeMode; }
        set { _executeMode = value; }
    }

    public string FanTi
    {
        get { return _fanTi; }
        set { _fanTi = value; }
    }

    public string FunctionClass
    {
        get { return _functionClass; }
        set { _functionClass = value; }
    }

    /// <summary>
    /// FunctionID, InputFunctionID and IconID are independent integers; the class does not make any
    /// of them unique or tie it to another instance.
    /// </summary>
    public int FunctionID
    {
        get { return _functionID; }
        set { _functionID = value; }
    }

    public string FunctionName
    {
        get { return _functionName; }
        set { _functionName = value; }
    }

    public string FunctionPinyinName
    {
        get { return _functionPinyinName; }
        set { _functionPinyinName = value; }
    }

    public int IconID
    {
        get { return _iconID; }
        set { _iconID = value; }
    }

    public int InputFunctionID
    {
        get { return _inputFunctionID; }
        set { _inputFunctionID = value; }
    }

    public string InputMode
    {
        get { return _inputMode; }
        set { _inputMode = value; }
    }

    /// <summary>
    /// KeyFieldName, MainFieldName, SortFieldName and RemindFieldName are plain strings; nothing
    /// here checks them against DataTableName or DataViewName.
    /// </summary>
    public string KeyFieldName
    {
        get { return _keyFieldName; }
        set { _keyFieldName = value; }
    }

    public string MainFieldName
    {
        get { return _mainFieldName; }
        set { _mainFieldName = value; }
    }

    /// <summary>
    /// MenuItemPosition is stored as given; ordering among entries and clashes between equal
    /// positions are not handled here.
    /// </summary>
    public int MenuItemPosition
    {
        get { return _menuItemPosition; }
        set { _menuItemPosition = value; }
    }

    public string MenuName
    {
        get { return _menuName; }
        set { _menuName = value; }
    }

    /// <summary>
    /// NoAttach and NoCoordination are stored directly and are not related to the Allow flags, so a
    /// pair such as NoAttach true with AllowAttachRelationRecords true is kept as set.
    /// </summary>
    public bool NoAttach
    {
        get { return _noAttach; }
        set { _noAttach = value; }
    }

    public bool NoCoordination
    {
        get { return _noCoordination; }
        set { _noCoordination = value; }
    }

    public string OrderByMode
    {
        get { return _orderByMode; }
        set { _orderByMode = value; }
    }

    public string RemindFieldName
    {
        get { return _remindFieldName; }
        set { _remindFieldName = value; }
    }

    public string RevertControlField
    {
        get { return _revertControlField; }
        set { _revertControlField = value; }
    }

    public bool ShowInNav
    {
        get { return _showInNav; }
        set { _showInNav = value; }
    }

    public string Signory
    {
        get { return _signory; }
        set { _signory = value; }
    }

    public string SortFieldName
    {
        get { return _sortFieldName; }
        set { _sortFieldName = value; }
    }

    public string SuperiorCodeName
    {
        get { return _superiorCodeName; }
        set { _superiorCodeName = value; }
    }

    /// <summary>
    /// No equality, copy or serialization members are defined, so two instances holding identical
    /// values still compare unequal by the default reference equality.
    /// </summary>
    public string WorkflowMode
    {
        get { return _workflowMode; }
        set { _workflowMode = value; }
    }
}

/*
 * Plain state holder: each public property reads and writes its own private field with no checks
 * or side effects, and every field starts as null or false until a caller assigns it. Reference
 * members such as StrAppend, CurrentDs and EMLanguageOp hand back the same object the caller
 * stored, so changes made through them are seen by every holder of that instance.
 */
using System.Text;
using Mirono.DEO;
using Mirono.DEO.Typed;
using MinoLix.ZalvoTra;


public class EMCreateBtnEntity
{
    private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> _EMLanguageOp = null;
    private System.Text.StringBuilder _StrAppend = null;
    private System.Data.DataSet _CurrentDs = null;
    private string _OpenType = null;
    private string _UserId = null;
    private string _language = null;
    /// <summary>
    /// ExecPopedom and IsApprove read as false until a caller sets them.
    /// </summary>
    private bool _ExecPopedom = false;
    private string _strKeyFieldValue = null;
    private bool _IsApprove = false;
    public EntitySet<MinoLix.EMData.EMUILanguage> EMLanguageOp 
	{
		get { return 	_EMLanguageOp; }
		set { 	_EMLanguageOp = value; }
	}
    public StringBuilder StrAppend
    {
        get { return _StrAppend; }
        set { _StrAppend = value; }
    }
    public System.Data.DataSet CurrentDs
    {
        get { return _CurrentDs; }
        set { _CurrentDs = value; }
    }
    public string OpenType
    {
        get { return _OpenType; }
        set { _OpenType = value; }
    }
    public string UserId
    {
        get { return _UserId; }
        set { _UserId = value; }
    }
    public string Language
    {
        get { return _language; }
        set { _language = value; }
    }
    public bool ExecPopedom 
	{
		get { return 	_ExecPopedom; }
		set { 	_ExecPopedom = value; }
	}
    public string StrKeyFieldValue
    {
        get { return _strKeyFieldValue; }
        set { _strKeyFieldValue = value; }
    }
    public bool IsApprove
    {
        get { return _IsApprove; }
        set { _IsApprove = value; }
    }
}

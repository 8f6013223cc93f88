/*
 * Plain data holder for a bookmark template. Each public property reads and writes one private
 * field with no validation, defaults or change tracking, so every value is exactly what the last
 * caller set.
 */
using System;

public class EMBookmarkTemplate
{

    /// <summary>
    /// Until set, string and array fields are null, MainGNID is 0, the flags are false and
    /// CreateTime is DateTime.MinValue.
    /// </summary>
    string _TemplateID;
    string _TemplateName;
    string _TemplateType;
    int _MainGNID;
    /// <summary>
    /// SubGNID and Content store and hand out the array reference itself, so changing an element
    /// through the getter also changes the template's data.
    /// </summary>
    string[] _SubGNID;
    byte[] _Content;
    bool _OpenFlag;
    bool _AuditFlag;
    DateTime _CreateTime;
    string _UserID;
    string _DeptCodeList;
    string _Remark;

    /// <summary>
    /// The XML and JSON forms of the associate and bookmark data are separate fields. Setting one
    /// never updates its counterpart, so a caller using both must set both.
    /// </summary>
    string _associateXml;
    string _associateJson;
    string _bookMarkXml;
    string _bookMarkJson;
    string _EMBKDescription;
    public string TemplateID
    {
        get { return _TemplateID; }
        set { _TemplateID = value; }
    }
    public string TemplateName
    {
        get { return _TemplateName; }
        set { _TemplateName = value; }
    }
    public string TemplateType
    {
        get { return _TemplateType; }
        set { _TemplateType = value; }
    }
    public int MainGNID
    {
        get { return _MainGNID; }
        set { _MainGNID = value; }
    }
    public string[] SubGNID
    {
        get { return _SubGNID; }
        set { _SubGNID = value; }
    }
    public byte[] Content
    {
        get { return _Content; }
        set { _Content = value; }
    }
    public bool OpenFlag
    {
        get { return _OpenFlag; }
        set { _OpenFlag = value; }
    }
    public bool AuditFlag
    {
        get { return _AuditFlag; }
        set { _AuditFlag = value; }
    }
    public DateTime CreateTime
    {
        get { return _CreateTime; }
        set { _CreateTime = value; }
    }
    public string UserID
    {
        get { return _UserID; }
        set { _UserID = value; }
    }
    public string DeptCodeList
    {
        get { return _DeptCodeList; }
        set { _DeptCodeList = value; }
    }
    public string Remark
    {
        get { return _Remark; }
        set { _Remark = value; }
    }

    public string AssociateXml {
        get { return _associateXml; } 
        set { _associateXml = value; } 
    }
    public string AssociateJson
    {
        get { return _associateJson; }
        set { _associateJson = value; }
    }
    public string BookMarkXml
    {
        get { return _bookMarkXml; }
        set { _bookMarkXml = value; }
    }
    public string BookMarkJson
    {
        get { return _bookMarkJson; }
        set { _bookMarkJson = value; }
    }
    public string EMBKDescription
    {
        get { return _EMBKDescription; }
        set { _EMBKDescription = value; }
    }
}

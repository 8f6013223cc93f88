/// <summary>
/// AccessROServer subclass that forwards each call unchanged to the object returned by
/// GetGridColumnCaptionConfigService(), passing back its bool result and its ErrMsg out value.
/// Three methods update a single field's caption for the main grid, the detail grid or the detail
/// vindicator grid. The main-grid method also sends AllowSearch and SerialNumber; the vindicator
/// method also sends visibility, read-only and must-fill flags. GetTableSchema returns a table or
/// view's structure as XML. The three ByDataXml methods apply a batch of caption changes for one
/// language from an XML string; the detail ones are public, the rest internal.
/// </summary>
public class GridColumnCaptionConfigSer : AccessROServer
{
    internal bool UpdateDetailGridViewCaption(int FuncCode, string FieldName, string UpdateLanguageField, string LanguageFieldValue, out string ErrMsg)
    {
        return GetGridColumnCaptionConfigService().UpdateDetailGridViewCaption(FuncCode, FieldName, UpdateLanguageField, LanguageFieldValue, out ErrMsg);
    }

    internal bool UpdateMainGridViewCaption(int FuncCode, string FieldName, string UpDateLanguageFieldName, string FieldLanguageCaption, bool AllowSearch, int SerialNumber, out string ErrMsg)
    {
        return GetGridColumnCaptionConfigService().UpdateMainGridViewCaption(FuncCode, FieldName, UpDateLanguageFieldName, FieldLanguageCaption, AllowSearch, SerialNumber, out ErrMsg);
    }

    internal bool UpdataDetailVindicatorGridColumnCaption(int FuncCode, string FieldName, string UpdateLanguageFieldName, string LanguageFieldValue, bool FieldVisibility, bool FieldReadOnly, bool FieldMustFill, out string ErrMsg)
    {
        return GetGridColumnCaptionConfigService().UpdataDetailVindicatorGridColumnCaption(FuncCode, FieldName, UpdateLanguageFieldName, LanguageFieldValue, FieldVisibility, FieldReadOnly, FieldMustFill, out ErrMsg);
    }

    internal bool GetTableSchema(string TableOrViewName, out string DataXml, out string ErrMsg)
    {
        return GetGridColumnCaptionConfigService().GetTableSchema(TableOrViewName, out DataXml, out ErrMsg);
    }

    internal bool UpdateMainGridViewCaptionByDataXml(int FuncCode, string Language, string ModifyDataXML, out string ErrMsg)
    {
        return GetGridColumnCaptionConfigService().UpdateMainGridViewCaptionByDataXml(FuncCode, Language, ModifyDataXML, out ErrMsg);
    }

    public bool UpdateDetailGridViewCaptionByDataXml(int FuncCode, string Language, string ModifyDataXML, out string ErrMsg)
    {
        return GetGridColumnCaptionConfigService().UpdateDetailGridViewCaptionByDataXml(FuncCode, Language, ModifyDataXML, out ErrMsg);
    }

    public bool UpdataDetailVindicatorGridColumnCaptionByDataXml(int FuncCode, string Language, string ModifyDataXML, out string ErrMsg)
    {
        return GetGridColumnCaptionConfigService().UpdataDetailVindicatorGridColumnCaptionByDataXml(FuncCode, Language, ModifyDataXML, out ErrMsg);
    }
}

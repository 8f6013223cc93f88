/*
 * Contract for changing one named field on a record located by a key field name and value.
 */
namespace ModifyOutFuncInfo
{
    public interface IModifyOutFuncInfo
    {
         bool ModifyOutFuncInfo(string keyFieldName, string keyFieldValue, string modifyFieldName, string modifyFieldValue);
    }
}

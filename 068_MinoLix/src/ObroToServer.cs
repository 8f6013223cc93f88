/*
 * Passes each call's arguments straight to the object from the inherited GetAssBinaryConfigService
 * and returns its result and out values.
 */
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Biz;
using MinoLix.EMData;
public class ObroToServer : AccessROServer
{
    public bool GetAssBinaryData(string innerXml, out string dataXml, out string errMsg)
    {
        return GetAssBinaryConfigService().GetAssBinaryData(innerXml, out dataXml, out errMsg);
    }

    public bool CreateAssBtn(int funcode,out string dataXml, out string errMsg)
    {
        return GetAssBinaryConfigService().CreateAssBtn(funcode,out dataXml, out errMsg);
    }
}

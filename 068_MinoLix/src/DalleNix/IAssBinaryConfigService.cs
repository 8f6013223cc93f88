/*
 * Declares a RemObjects SDK service that returns data for an XML request string and, through
 * CreateAssBtn, for an int function code.
 */
using RemObjects.SDK.Server;

namespace DalleNix
{
    public interface IAssBinaryConfigService : RemObjects.SDK.IROService
    {
        bool GetAssBinaryData(string innerXml, out string dataXml, out string errMsg);

        bool CreateAssBtn(int funcode, out string dataXml, out string errMsg);
    }
}

/*
 * Declares the remote employee-citation service's three calls; each returns success and passes XML
 * data and an error message out.
 */
using System.Windows.Forms;

using RemObjects.SDK;

namespace MinoLix.BL.ROService.CiteEmployeeServer 
{
    public interface ICiteEmployeeService
    {
        bool GetDepartment(out string dataXml, out string errMsg);
        bool GetAblePost(out string dataXml, out string errMsg);
        bool GetCitedEmployeeInfo(string outFieldList, string conditionXml, out string dataXml, out string errMsg);
    }
}

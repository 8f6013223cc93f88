/*
 * Wraps the online-employee calls on the service from the inherited HelpService and throws an
 * Exception carrying the service's error text.
 */
namespace MinoLix.Web
{
    using System;
    using System.Data;
    using EMPopedomQueryBuilderLib;

    public class OnLineEmpLinkRemServiceOp : AccessROServer
    {
        public bool DeleteOnLineEmployee(string userId)
        {
            string errorString = "";
            bool flag = base.HelpService().DeleteOnLineEmployee(userId, out errorString);
            // A failure with empty error text returns false instead of throwing.
            if (!flag && (errorString != string.Empty))
            {
                throw new Exception(errorString);
            }
            return flag;
        }

        public DataSet GetOnLineEmployee()
        {
            DataSet set = null;
            string dataXml = "";
            string errorString = "";
            if (!base.HelpService().GetOnLineEmployee(out dataXml, out errorString) && (errorString != string.Empty))
            {
                throw new Exception(errorString);
            }
            // The XML is converted even after a failure that reported no error text.
            set = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
            return set;
        }
    }
}

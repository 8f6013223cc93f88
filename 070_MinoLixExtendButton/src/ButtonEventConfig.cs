/*
 * Holds the button event configuration table and answers lookups on its first table. The table is
 * either read fresh from EMModuleButtonEventConfig or copied from a supplied DataSet. Each lookup
 * comes in two forms. The int overload reads a row by position and trims the value; an
 * out-of-range index throws. The string overload takes a DataTable filter expression, returns the
 * first matching row's value untrimmed, and returns an empty string when nothing matches. The
 * columns read are ExecFunction, ExecParameter, ExecType and ExecProgamFile.
 */
using System.Web;
using System.Data;

namespace MinoLix.ExtendButton
{
    public class ButtonEventConfig : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// Lookup table for this instance. Every getter reads Tables[0] of it.
        /// </summary>
        private DataSet buttonEventConfigDS;

        public ButtonEventConfig()
        {
            buttonEventConfigDS = ReadEventConfig();
        }
        public ButtonEventConfig(DataSet buttonEventConfig)
        {
            // Copying keeps later work on this instance apart from the caller's DataSet, such as
            // the application-cached one.
            buttonEventConfigDS = buttonEventConfig.Copy();
        }

        public DataSet ReadEventConfig()
        {
            DataSet ds = null;
            string buttonconfig = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMModuleButtonEventConfig");
            // Clears any parameters left in the inherited ParamList; this query passes none.
            this.ParamList.Clear();
            ds = this.DataAccess.GetDBDataSet(buttonconfig, null);
            return ds;
        }
        /// <summary>  
        /// 获取DataSet中的执行方法 列编号从0 开始
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        public string GetEventString(int rowIndex)
        {
            string ret = Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecFunction");
            return ret;
        }

        /// <summary>  
        /// 获取DataSet中的执行方法
        /// </summary>
        /// <param name="strcondition"></param>
        public string GetEventString(string strcondition)
        {
            // Example: "ButtonID='B01'" selects rows whose ButtonID is B01 and yields the first
            // one's ExecFunction. With no match the result is "".
            string ret = Util.GetConfigTableField(buttonEventConfigDS, 0, strcondition, "ExecFunction");
            return ret;
        }

        /// <summary>  
        /// 获取DataSet中的执行参数 列编号从0 开始
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        public string GetParameter(int rowIndex)
        {
            return Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecParameter");
        }

        /// <summary>  
        /// 获取DataSet中的执行参数
        /// </summary>
        /// <param name="rowIndex"></param>
        public string GetParameter(string rowIndex)
        {
            // Same ExecParameter column as GetExecParameter(string). The parameter is a filter
            // expression, not a row index.
            return Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecParameter");
        }

        /// <summary>  
        /// 获取DataSet中的执行方式 列编号从0 开始
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        public string GetExecType(int rowIndex)
        {
            return Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecType");
        }

        /// <summary>  
        /// 获取DataSet中的执行方式
        /// </summary>
        /// <param name="rowIndex"></param>
        public string GetExecType(string rowIndex)
        {
            return Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecType");
        }


        /// <summary>  
        /// 获取DataSet中的执行参数 列编号从0 开始
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        public string GetExecParameter(int rowIndex)
        {
            // Reads the same column as GetParameter(int).
            return Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecParameter");
        }

        /// <summary>  
        /// 获取DataSet中的执行参数
        /// </summary>
        /// <param name="rowIndex"></param>
        public string GetExecParameter(string rowIndex)
        {
            return Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecParameter");
        }


        public string GetEventJS(int rowIndex)
        {
            string ret = Util.GetConfigTableField(buttonEventConfigDS, 0, rowIndex, "ExecProgamFile");
            // Example: a stored path js/a.js gives <script language="javascript"
            // src="js/a.js"></script>. A trimmed empty value gives an empty src.
            ret = "<script language=\"javascript\" src=\"" + ret + "\"></script>";
            return ret;
        }

        public string GetEventJS(string strcondition)
        {
            // With no matching row, the tag is still produced with an empty src.
            string ret = Util.GetConfigTableField(buttonEventConfigDS, 0, strcondition, "ExecProgamFile");
            ret = "<script language=\"javascript\" src=\"" + ret + "\"></script>";
            return ret;
        }

        public string GetEventDll(string strcondition)
        {
            // Same ExecProgamFile column as GetEventJS, returned raw. CreateButtonList passes it
            // as the dll name for ajax buttons.
            string ret = Util.GetConfigTableField(buttonEventConfigDS, 0, strcondition, "ExecProgamFile");
            return ret;
        }

        public string GetEventClass(string strcondition)
        {
            // Same ExecFunction column that GetEventString reads. For ajax buttons it serves as
            // the class name.
            return Util.GetConfigTableField(buttonEventConfigDS, 0, strcondition, "ExecFunction");
        }


        /// <summary>
        /// 注册Ajax服务
        /// </summary>
        /// <returns></returns>
        private bool RegisterAjax()
        {
            return false;
        }

        /// <summary>
        /// 注册存储过程
        /// </summary>
        /// <returns></returns>
        private bool RegisterProcedure()
        {
            return false;
        }
    
    }
}

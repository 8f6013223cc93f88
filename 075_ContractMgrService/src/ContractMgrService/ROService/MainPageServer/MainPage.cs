/*
 * Serves main-page data as XML strings by handing each query to one DataServer created with the
 * object. Every public method has the same shape: set both out strings to empty, call a DataServer
 * query with fixed table or view names, and return true once that call comes back. If the query
 * throws, ExceptionHandler turns the exception into errMsg and also logs it, and the method
 * returns false instead of letting the exception escape.
 */
using System;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.MainPageServer
{
    class MainPage
    {
        /// <summary>
        /// Created once in the constructor and reused by every query method of this instance.
        /// </summary>
        private  DataServer dataServer;

        public MainPage()
		{
            dataServer = new DataServer();
		}



        public bool GetMenuList(out string dataXml, out string errMsg)
        {
            bool isSucc = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {        
                // A true result here only means no exception escaped, and any errMsg the
                // DataServer sets is passed on unchanged. The "1","1" pair sits where
                // GetCurrentLoginUserInfo passes a column name and a value, and 序号 is the ordering
                // argument given to GetTableDataOrderBy.
                this.dataServer.GetTableDataOrderBy("EMsysMenuList", "1", "1","序号", out dataXml, out errMsg);
            
                isSucc = true;
            }
            catch (Exception ex)
            {
                // dataXml keeps what it held before the throw, which is the empty string unless
                // DataServer had already assigned it.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                isSucc = false;
            }
            return isSucc;
        }

        /// <summary>
        /// 获取管理模块列表
        /// </summary>
        public bool GetAdminModuleList(out string dataXml, out string errMsg)
        {
            bool isSucc = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                this.dataServer.GetEMAdminModuleListData(out dataXml, out errMsg);

                isSucc = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                isSucc = false;
            }
            return isSucc;
        }

        public bool GetCurrentLoginUserInfo(string userCode, out string dataXml, out string errMsg)
        {
            bool isSucc = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Queries EMCurrentLogin with the column name "userID" and the caller's userCode
                // as its value.
                this.dataServer.GetTableDataXml("EMCurrentLogin", "userID", userCode, out dataXml, out errMsg);

                isSucc = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                isSucc = false;
            }
            return isSucc;
        }


        public bool GetAllLoginUsers(out string dataXml, out string errMsg)
        {
            bool isSucc = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Uses the same table and call as GetCurrentLoginUserInfo, but with "1","1" in the
                // column and value slots instead of userID and a code.
                this.dataServer.GetTableDataXml("EMCurrentLogin", "1", "1", out dataXml, out errMsg);

                isSucc = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                isSucc = false;
            }
            return isSucc;
        }

        public bool GetPostInfo(string userId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Asks the view 员工视图 for the two columns 岗位编号 and 岗位名称, passed as one
                // comma-separated string, where 员工编号 equals userId.
                this.dataServer.GetKeyDataXml("岗位编号,岗位名称", "员工视图", "员工编号", userId, out dataXml, out errMsg);
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
	}
}

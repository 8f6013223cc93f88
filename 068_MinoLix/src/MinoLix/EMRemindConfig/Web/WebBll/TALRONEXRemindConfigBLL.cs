/*
 * Wraps each data-access query of the remind-configuration feature and returns its data set
 * serialized to XML. It returns an empty string when the set is empty or the call throws. The read
 * methods log exceptions at debug level, except GetAllUserPopeDom, which drops them. SetData and
 * DeleteData go the other way: they parse client XML into a data set, prepare its rows and hand
 * them to a data layer. They return a count, or -1 when the input is empty.
 */
using System;
using System.Data;
using MinoLix.EMRemindConfig.Web.WebDal;
using NLog;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;


namespace MinoLix.EMRemindConfig.Web.WebBll
{
    public class TALRONEXRemindConfigBLL
    {
        /// <summary>
        /// 功能权限树形
        /// </summary>
        /// <returns></returns>
        public string GetSysModuleList()
        {
            try
            {
                string strXmlData = string.Empty;
                DataSet ds = new TALRONEXRemindConfigDAL().GetSysModuleList();
                // An empty string means no rows came back, and callers cannot tell it apart from a
                // failure caught below.
                if (!(DataSetUtil.IsNullOrEmpty(ds)))
                {
                    strXmlData = DSXmlConvertor.GetXmlFromDS(ds);
                }
                return strXmlData;
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Debug(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取标记为岗位的用户串
        /// </summary>
        /// <returns></returns>
        public string GetPost(string PostID)
        {
            try
            {
                string strXmlData = string.Empty;
                DataSet ds = new TALRONEXRemindConfigDAL().GetPost(PostID);
                if (!(DataSetUtil.IsNullOrEmpty(ds)))
                {
                    strXmlData = DSXmlConvertor.GetXmlFromDS(ds);
                }
                return strXmlData;
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Debug(e);
                return string.Empty;
            }
        }
        /// <summary>
        /// 获取标记为部门的的用户串
        /// </summary>
        /// <returns></returns>
        public string GetDepartment(string DepartmentID)
        {
            try
            {
                string strXmlData = string.Empty;
                DataSet ds = new TALRONEXRemindConfigDAL().GetDepartment(DepartmentID);
                if (!(DataSetUtil.IsNullOrEmpty(ds)))
                {
                    strXmlData = DSXmlConvertor.GetXmlFromDS(ds);
                }
                return strXmlData;
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Debug(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 接受者类型为人员时的树
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public string GetAllUserPopeDom(string strWhere)
        {
            try
            {
                string strXmlData = string.Empty;
                DataSet ds = new TALRONEXRemindConfigDAL().GetAllUserPopeDom(strWhere);
                if (!(DataSetUtil.IsNullOrEmpty(ds)))
                {
                    strXmlData = DSXmlConvertor.GetXmlFromDS(ds);
                }
                return strXmlData;

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <param name="FunID"></param>
        /// <returns></returns>
        public string GetData(string FunID)
        {
            try
            {
                string strXmlData = string.Empty;
                DataSet ds = new TALRONEXRemindConfigDAL().GetData(FunID);
                if (!(DataSetUtil.IsNullOrEmpty(ds)))
                {
                    strXmlData = DSXmlConvertor.GetXmlFromDS(ds);
                }
                return strXmlData;
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Debug(e);
                return string.Empty;
            }

        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int SetData(string strxml)
        {
            // Null or empty input returns -1. Exceptions from parsing or saving are not caught
            // here and reach the caller.
            int count = -1;
            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            DataSet dsCusData = DSXmlConvertor.GetDSFromXml(strxml);
            foreach (DataRow dr in dsCusData.Tables[0].Rows)
            {

                // Each incoming row gets a new GUID as its title, and its message template,
                // registration time and two flags are set to fixed values, whatever the client
                // sent.
                dr["标题"] = Guid.NewGuid().ToString();
                dr["消息模板"] = "您的合同：(合同编号)，请尽快处理！";
                dr["登记日期"] = DateTime.Now;
                dr["是否周期性提醒"] = false;
                dr["是否发送内部消息"] = true;


                // SetAdded works only on a row in the Unchanged state, so AcceptChanges runs
                // first. Together they make the save insert every row.
                dr.AcceptChanges();
                dr.SetAdded();
            }
            // The whole set is saved to the EMRemindConfig table in one call, and the count that
            // call returns is passed back.
            count = new EMRemindConfigDLL().SetData(dsCusData, "EMRemindConfig");
            return count;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int DeleteData(string strxml)
        {
            int count = -1;
            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            DataSet Deleteds = DSXmlConvertor.GetDSFromXml(strxml);
            // Each row gets its own delete call, by its id column. count keeps only the last
            // call's result, and it stays -1 when the table has no rows.
            foreach (DataRow deldr in Deleteds.Tables[0].Rows)
            {
                count = new TALRONEXRemindConfigDAL().DeleteData(deldr["id"].ToString());
            }
            return count;

        }
    }
}

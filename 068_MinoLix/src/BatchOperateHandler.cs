/*
 * Carries out batch operations sent as an XML request body. The whole body is read, the GUID and
 * FunCode are taken from it, and the operateWay element picks one branch: sharing, reverse
 * auditing, removal, deletion, department sharing or removing sharers. Most branches load their
 * rows from the saved search condition named by GUID: GetBatchData copies that condition under a
 * fresh GUID with its first SearchFieldItem set to "*" and fetches grid data for the copy. The
 * sharer-removal path then rewrites each row's comma-separated sharer list through
 * GetShareUserStr, RemoveUserFromList and GetStrByArr. Each branch only sets returnMessage, which
 * is written to the response once at the end.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Handler;
using MinoLix.OperateDataSet;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using NLog;

/// <summary>
/// BatchOperateHandler 的摘要说明
/// </summary>
public class BatchOperateHandler : HandlerBaseClass
{

    /// <summary>
    /// Forwards unchanged to the base class implementation.
    /// </summary>
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;

        // The entire body is read as text and parsed as the command document; every parameter
        // below is read from an element of it by name.
        StreamReader inputStream = new StreamReader(request.InputStream);
        string message = inputStream.ReadToEnd();
        XmlDocument doc = XmlOperator.Load(message);
        string returnMessage = "";

        BatchOperator BOperator = new BatchOperator(application);

        string guid = XmlOperator.GetInnerText(doc, "GUID");
        BOperator.FunCode = XmlOperator.GetInnerText(doc, "FunCode");
        //初始化共享数据来源表
        BOperator.set_tab_Source();
        //操作类型
        string OperateWay = XmlOperator.GetInnerText(doc, "operateWay");

        // An operateWay value that matches no case leaves returnMessage empty, so the client
        // receives an empty body.
        switch (OperateWay)
        {
            case "Share":
                string sharePeopleID = XmlOperator.GetInnerText(doc, "sharePeopleID");
                string shareType = XmlOperator.GetInnerText(doc, "shareType");
                string KeyFieldName;
                int pageCount;
                // Loads the selected rows and the key column name; a null DataSet or an empty
                // first table ends the branch with an error reply before any sharing runs.
                BOperator.Data = GetBatchData(guid, out KeyFieldName, out pageCount);
                if (BOperator.Data == null || BOperator.Data.Tables[0].Rows.Count == 0)
                {
                    returnMessage = "ERROR:请选择要共享的数据！";
                    break;
                }
                #region 原始的共享
                // BatchShare shares the loaded rows through the batch operator and replies with
                // its errMsg. Any other shareType treats the request as one record, identified by
                // KeyFieldVal from the request and the key column name returned by GetBatchData.
                if (shareType == "BatchShare")
                {
                    BOperator.Share(guid,KeyFieldName, sharePeopleID);
                    returnMessage = BOperator.errMsg;
                }
                else
                {
                    string TabName = XmlOperator.GetInnerText(doc, "TabName");
                    // Int32.Parse throws FormatException for a non-numeric FunCode, and nothing in
                    // this method catches it.
                    int Code = Int32.Parse(XmlOperator.GetInnerText(doc, "FunCode"));
                    string KeyFieldVal = XmlOperator.GetInnerText(doc,"KeyFieldVal");
                    string UserCode = XmlOperator.GetInnerText(doc,"UserCode");

                    // A count of zero from UpdateShareUser is reported as failure; the shared data
                    // is updated only after a non-zero count.
                    if (new EMPublicClassBLL().UpdateShareUser(Code, TabName, KeyFieldName, KeyFieldVal, sharePeopleID) == 0)
                    {
                        returnMessage = "共享失败！";
                    }
                    else
                    {
                        EMDataCache.EMClientDataCache emClientCache = new EMDataCache.EMClientDataCache();
                        emClientCache.DataCacheContainer = application;
                        // The module's FunctionName is looked up by FunctionID in the
                        // application-level module list and passed to UpdateShareData as the table
                        // name, instead of the TabName from the request used just above.
                        string tabName = emClientCache.SysModuleList.FindFirst("FunctionID", int.Parse(Code.ToString())).FunctionName;
                        new EMPublicClassBLL().UpdateShareData(Code, tabName, KeyFieldVal, sharePeopleID, UserCode);
                        returnMessage = "共享成功!";
                    }

                }
                break;
                #endregion
            case "InverseAuditing":
                // Only a true result sets the reply to errMsg; on false the reply stays empty.
                if (BOperator.ReverseRuditing(guid))
                    returnMessage = BOperator.errMsg;
                break;
            case "Remove":
                string principal = XmlOperator.GetInnerText(doc, "principal");
                // Success returns errMsg unchanged, while failure prefixes it with ERROR:, so the
                // client can tell the two apart by that prefix.
                if (BOperator.Remove(guid, principal))
                    returnMessage = BOperator.errMsg;
                else
                    returnMessage = "ERROR:" + BOperator.errMsg;
                break;
            case "Delete":
                string deletePepole = XmlOperator.GetInnerText(doc, "principal");
                string deletePepoleID = XmlOperator.GetInnerText(doc, "OperatePepoleID");
                string KeyName;
                int pageCt;
                // Loads the rows so BOperator.Data is set before the single-person share deletion;
                // a true result replies with the string 0, anything else with an empty body.
                BOperator.Data = GetBatchData(guid, out KeyName, out pageCt);
                if (BOperator.DeleteSinglePepoleShare(guid,KeyName, deletePepoleID))
                    returnMessage = "0";
                break;
            case "DeptShare":
                string TabNameDept = XmlOperator.GetInnerText(doc, "TabName");
                int CodeDept = Int32.Parse(XmlOperator.GetInnerText(doc, "FunCode"));
                string KeyFieldValDept = XmlOperator.GetInnerText(doc, "KeyFieldVal");
                string UserCodeDept = XmlOperator.GetInnerText(doc, "UserCode");
                string KeyFieldNameDept = XmlOperator.GetInnerText(doc, "KeyFieldName");
                string sharePeopleDeptID = XmlOperator.GetInnerText(doc, "shareDeptID");
                // A result of zero or less is reported as failure, and any positive count as
                // success.
                int result1 = new EMPublicClassBLL().UpdateShareDept(CodeDept, TabNameDept, KeyFieldNameDept, KeyFieldValDept, sharePeopleDeptID);
                if (result1 <= 0)
                {
                    returnMessage = "共享失败！";
                }
                else
                {
                    returnMessage = "共享部门成功！";
                }
                break;
            case "RemoveShareData":
                try
                {
                    DataSet shareData = new DataSet();
                    string removeShareUsers = XmlOperator.GetInnerText(doc, "sharePeopleID");
                    // List.Remove drops the first empty entry, so "u1,u2," becomes u1 and u2 and
                    // the empty string is never matched against stored sharer lists.
                    string[] removeShareUserArr = removeShareUsers.Split(new char[] { ',' });
                    System.Collections.Generic.List<string> removeShareUserList = new System.Collections.Generic.List<string>(removeShareUserArr);
                    removeShareUserList.Remove("");//清楚空字符串
                    removeShareUserArr = removeShareUserList.ToArray();
                    string tableName;
                    int pageCouutReomve;
                    BOperator.Data = GetBatchData(guid, out tableName, out pageCouutReomve);
                    // If GetBatchData returned null, Copy throws and the catch below replies with
                    // the failure message.
                    shareData = BOperator.Data.Copy();

                    if (DataSetUtil.IsNullOrEmpty(shareData) && DataSetUtil.IsEmptyRows(shareData))
                    {
                        returnMessage = "ERROR:请选择要共享的数据！";
                    }
                    else
                    {
                        EMDataCache.EMClientDataCache emClientCache = new EMDataCache.EMClientDataCache();
                        emClientCache.DataCacheContainer = application;
                        // The table name and key column come from the module-list entry whose
                        // FunctionID equals the request FunCode, not from the request itself.
                        string tabNameReomve = emClientCache.SysModuleList.FindFirst("FunctionID", int.Parse(BOperator.FunCode)).DataTableName;
                        string KeyFieldNameRemove = emClientCache.SysModuleList.FindFirst("FunctionID", int.Parse(BOperator.FunCode)).KeyFieldName;
                        // Rows are rewritten only when the result has the 共享人编号 sharer column;
                        // without it no row is touched and the success message is still returned.
                        if (shareData.Tables[0].Columns.Contains("共享人编号"))
                        {
                            GetShareUserStr(shareData, removeShareUserArr, tabNameReomve, KeyFieldNameRemove);
                        }
                        returnMessage = "取消共享成功！";
                    }
                }
                catch (Exception e)
                {
                    // Any exception in this branch is logged through NLog and replaced by a fixed
                    // failure reply.
                    returnMessage = "ERROR:取消共享失败！";
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Error(e);
                    break;
                }
                break;
        }

        response.Write(returnMessage);
    }
    /// <summary>
    /// 获取将要移除的用户
    /// </summary>
    /// <param name="shareData"></param>
    /// <param name="removeShareUserArr"></param>
    private void GetShareUserStr(DataSet shareData, string[] removeShareUserArr, string tableName, string keyName)
    {
        // For each row: read the stored comma-separated sharer IDs, subtract the requested IDs and
        // write the remainder back, keyed by the row's key column. Example: stored "a,b,c" with
        // removal [b] writes "a,c".
        foreach (DataRow row in shareData.Tables[0].Rows)
        {
            string[] arrayNew = null; ;
            // A DBNull sharer cell is treated as empty, which RemoveUserFromList turns into an
            // empty array, so an empty string is written back.
            string sUser = row["共享人编号"] == DBNull.Value ? "" : row["共享人编号"].ToString();
            arrayNew = RemoveUserFromList(removeShareUserArr, sUser);
            string _str = GetStrByArr(arrayNew);
            //执行删除过滤后共享人
            try
            { 
            // A failure on one row is logged and the loop moves on to the next row, so rows
            // already updated stay updated.
            new EMPublicClassBLL().RemoveShareData(keyName, row[keyName].ToString(), _str, tableName);
            }
            catch(Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex);
            
            }
        }
    }
    /// <summary>
    /// 得到共享人字符
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    private string GetStrByArr(string[] arr)
    {
        string str = string.Empty;
        // Appends a comma after each entry and then trims the trailing commas; an empty array
        // yields an empty string, and [a, b] yields "a,b".
        foreach (string usr in arr) 
        {
            str = str + usr + ",";
        }
        return str.TrimEnd(new char[] { ',' });
    }
    /// <summary>
    /// 去掉当前被共享人
    /// </summary>
    /// <param name="removeShareUserArr"></param>
    /// <param name="user"></param>
    private string[] RemoveUserFromList(string[] removeShareUserArr, string user)
    {
        string[] shareUserArr = null;
        System.Collections.Generic.List<string> shareUserList = null;
        // A null or empty stored value skips the split and returns an empty array.
        if (!string.IsNullOrEmpty(user))
        {
            shareUserArr = user.Split(new char[] { ',' });
            shareUserList = new System.Collections.Generic.List<string>(shareUserArr);
            // List.Remove drops only the first match, so a stored "a,a,b" minus [a] leaves "a,b".
            foreach(string removeuser in removeShareUserArr){
                if (shareUserList.Contains(removeuser))
                    shareUserList.Remove(removeuser);
            }
        }
        if (shareUserList == null)
            return new string[0];
       
        // Drops one empty entry left by a doubled or trailing comma in the stored value.
        shareUserList.Remove("");//移除空字符串
        return shareUserList.ToArray();
    }

    /// <summary>
    /// KeyFieldName and pageCount are set by GetGridData; when it returns false the method returns
    /// null instead of a DataSet.
    /// </summary>
    private DataSet GetBatchData(string _GUID, out string KeyFieldName, out int pageCount)
    {
        MinoLix.CommonService.CalnoTro webSerCall = new MinoLix.CommonService.CalnoTro();
        string _ConditionXml;
        string _SearchType;
        webSerCall.GetSearchCondition(_GUID, out _ConditionXml, out _SearchType);

        //将_GUID保存在后台获取用
        string guidTreeALL = Guid.NewGuid().ToString();//为查看该树下所有子文件夹下的档案保存查询条件选择“全部”的时候生成的guid
        // When no condition XML comes back, nothing is saved under the new GUID before GetGridData
        // is called with it.
        if (!string.IsNullOrEmpty(_ConditionXml))
        {
            XmlDocument conDocAll = new XmlDocument();
            conDocAll.LoadXml(_ConditionXml);
            // Indexing [0] assumes at least one SearchFieldItem element; with none, the list
            // yields null and setting InnerText throws.
            conDocAll.SelectNodes("//SearchFieldItem")[0].InnerText = "*";
            MinoLix.EMGeneral.DBInsert DBInserAll = new MinoLix.EMGeneral.DBInsert();
            DBInserAll.SaveSearchConditionXml(guidTreeALL, conDocAll.InnerXml);
        }
        //获取数据
        AccessROServer aroServerForSecExportAll = new AccessROServer();
        DataSet ds = new DataSet();
        string _SearchCondition;
        string _EMADJSPM;
        // The DataSet is parsed from the string returned in the _SearchCondition out parameter.
        if (aroServerForSecExportAll.GetGridData().GetGridData(guidTreeALL, -100, out pageCount, out KeyFieldName, out _SearchCondition, out _EMADJSPM))
        {
            ds = OperateDataSet.ToDataSet(_SearchCondition);
        }
        else
        {
            ds = null;
        }

        return ds;
    }

}

/*
 * Serves user, role and permission management requests posted as XML. ProcessRequest reads the
 * body, takes its "operatorType" element and dispatches to one private method, which leaves its
 * reply in the returnValue field for the response. Most operations call serverAcc's user and role
 * manager, which reports success as a bool and details in errMsg. Permission grids are staged in
 * temporary DataSet stores keyed as file name + "Popedom" + type: WriteTempXml fills such a store,
 * ReadPopedomXmlForBindGrid and SavePopedomXml read and edit it, and SavePopedom sends a staged
 * set to the manager. Search operations reply with a GUID from a session object.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using MinoLix.Util.Xml;
using System.IO;
using MinoLix.Util.DS;
using MinoLix.Handler;
using MinoLix.Util.Str;
using System.Data;
using MilaVan;
using MinoLix.Util.XmlCondition;
using System.Xml;
using MinoLix.BeldeVex;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// UserAndRoleManagerHandler 的摘要说明
/// </summary>
public class UserAndRoleManagerHandler : HandlerBaseClass
{
    /// <summary>
    /// Created in the constructor; every manager call goes through its GetUserAndRoleManager.
    /// </summary>
    private AccessROServer serverAcc;
    /// <summary>
    /// returnValue is the reply text: "1" for success, raw errMsg for most failures, and "ERROR" +
    /// errMsg for the search, field-permission and role-member checks.
    /// </summary>
    private string returnValue, errMsg;
    /// <summary>
    /// 提供客户端缓存对象
    /// </summary>
    private EMDataCache.EMClientDataCache clientDataCache;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ProcessRequest(HttpContext context)
    {
        // 提供客户端缓存对象
        clientDataCache.DataCacheContainer = context.Application;

        //获取Http请求、应答
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        //读取传入的参数值
        StreamReader str = new StreamReader(Request.InputStream);

        HttpApplicationState application = context.Application;
        // The container set is bound to application state and the page cache, and ValidStore runs
        // before any operation; the object itself is not used after that.
        MinoLix.EMDataStoreContainer.EMDataStoreContainerSet emDataStoreContainerSet
            = new MinoLix.EMDataStoreContainer.EMDataStoreContainerSet();
        emDataStoreContainerSet.Application = context.Application;
        emDataStoreContainerSet.PageCache = context.Cache;
        emDataStoreContainerSet.ValidStore();

        string Requests = str.ReadToEnd();
        str.Close();
        XmlDocument Document = XmlOperator.Load(Requests);
        // A value that matches no case falls to default, leaving returnValue as it was.
        string operatorType = XmlOperator.GetInnerXml(Document, "operatorType");


        //判断请求类型分别做相应的处理
        switch (operatorType)
        {
            case "DeleteUser":
                DeleteUser(Document);
                break;
            case "DeleteRole":
                DeleteRole(Document);
                break;
            case "UpgradePopedom":
                UpgradePopedom(Document);
                break;
            case "AddUserToRole":
                AddUserToRole(Document);
                break;
            case "SyncEmployeePopedom":
                SyncEmployeePopedom(Document);
                break;
            case "SavePopedom":
                SavePopedom(Document);
                break;
            case "readPopedomXml":
                ReadPopedomXmlForBindGrid(Document);
                break;
            case "savePopedomXml":
                SavePopedomXml(Document);
                break;
            case "RefreshRoleList":
                RefreshRoleList();
                break;
            case "writeTempXml":
                WriteTempXml(Document);
                break;
            case "CiteUserSearchGuid":
                CiteUserSearchGuid(Document, context);
                break;
            case "CitedUserSearchGuid":
                CitedUserSearchGuid(Document, context);
                break;
            case "UpgradeUserList":
                UpgradeUserList(Document);
                break;
            case "ConfigFieldPeopemSave":
                ConfigFieldPeopemSave(Document, context);
                break;
            case "GetRoleUser":
                GetRoleUser(Document);
                break;
            default:
                break;
        }
        //应答
        Response.Write(this.returnValue);
    }

    /// <summary>
    /// 模糊查询角色
    /// </summary>
    /// <param name="Document">传过来的数据查询条件</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CitedUserSearchGuid(XmlDocument Document, HttpContext context)
    {
        // Builds a search over the users who hold the named role; if the lookup fails, the reply
        // is "ERROR" + errMsg.
        string roleName = XmlOperator.GetInnerXml(Document, "roleName");
        DataSet roleUserDS = new DataSet();
        string resultData;
        if (serverAcc.GetUserAndRoleManager().GetEmployeeByRoleName(roleName, out resultData, out errMsg))
        {
            roleUserDS = DSXmlConvertor.GetDSFromXml(resultData);
            GetCiteEmpConditionGUID(roleUserDS, Document, context);
        }
        else
        {
            returnValue = "ERROR" + errMsg;
        }
    }
    /// <summary>
    /// 模糊查询被参考用户
    /// </summary>
    /// <param name="Document"></param>
    /// <param name="context"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CiteUserSearchGuid(XmlDocument Document, HttpContext context)
    {
        DataSet userListDS = new DataSet();
        string resultData;
        // Same as CitedUserSearchGuid, but over the full user list instead of one role's members.
        if (serverAcc.GetUserAndRoleManager().GetUserList(out resultData, out errMsg))
        {
            userListDS = DSXmlConvertor.GetDSFromXml(resultData);
            GetCiteEmpConditionGUID(userListDS, Document, context);
        }
        else
        {
            returnValue = "ERROR" + errMsg;
        }
    }
    /// <summary>
    /// Turns the user rows into one condition group and returns a search GUID for it. With no rows,
    /// nothing is built and returnValue is left as it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetCiteEmpConditionGUID(DataSet userListDS, XmlDocument Document, HttpContext context)
    {
        string userID = XmlOperator.GetInnerXml(Document, "UserID");
        string oldGuid = XmlOperator.GetInnerXml(Document, "GUID");

        if (!DataSetUtil.IsEmptyRows(userListDS))
        {
            XmlConditionBuilder builder = new XmlConditionBuilder();

            int i = 0;
            foreach (DataRow dr in userListDS.Tables[0].Rows)
            {
                // Every row except the last links with OR and the last with AND, so rows a, b, c
                // give "员工编号 = a OR = b OR = c AND", one equality group closed for whatever
                // follows.
                if (i < userListDS.Tables[0].Rows.Count - 1)
                {
                    builder.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, dr["userID"].ToString(), 1, EnumLinkLogic.OR);
                }
                else
                {
                    builder.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, dr["userID"].ToString(), 1, EnumLinkLogic.AND);
                }

                i++;
            }
            string findXml = builder.GetXmlCondition();
            EMSessionCreator ec = new EMSessionCreator();
            ec.FunCode = 104;
            // A fresh cache on application state serves this session, separate from the
            // clientDataCache field.
            EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
            clientCache.DataCacheContainer = context.Application;
            ec.ClientCache = clientCache;
            System.Xml.XmlDocument fc = new System.Xml.XmlDocument();
            fc.LoadXml(findXml);
            string OrderXml = string.Empty;
            // Only the inner XML of the builder's XmlConditionGroup element is passed on; the
            // wrapper element is dropped.
            ec.FindCondition = XmlOperator.GetInnerXml(fc, "XmlConditionGroup");
            ec.OldGUID = oldGuid;
            ec.OrderByFieldList = OrderXml;
            ec.UserID = userID;
            returnValue = ec.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        }
    }
    /// <summary>
    /// 写内容到XML文件中
    /// </summary>
    /// <param name="Document">包含内容的XmlDocument变量</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WriteTempXml(XmlDocument Document)
    {
        string keyValue = XmlOperator.GetInnerXml(Document, "keyValue");
        string type = XmlOperator.GetInnerXml(Document, "type");
        string fileName = XmlOperator.GetInnerXml(Document, "fileName");
        string resultData;
        // A lookup failure leaves the manager's message in returnValue. On success, Save in
        // CreateContent overwrites returnValue with its own message.
        if (serverAcc.GetUserAndRoleManager().GetPopedomList(type, keyValue, out resultData, out returnValue))
        {
            DataSet TempDs = DSXmlConvertor.GetDSFromXml(resultData);
            CreateContent(fileName, type, TempDs);
        }
    }
    /// <summary>
    /// 生成XML内容
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <param name="operatorType">操作员类型</param>
    /// <param name="TempDs">数据内容</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreateContent(string fileName, string operatorType, DataSet TempDs)
    {
        // The key matches the one the read and save methods use, e.g. fileName "A" and type "B"
        // give "APopedomB". The factory takes type, key, container in that order.
        ITempDataSetStore tempDataSetStorage = new DataSetStoreFactory().Instance
                                              (DataStoreTypeManager.PopdomOperatorStoreType, fileName + "Popedom" + operatorType,
                                              DataStoreTypeManager.PopdomOperatorContainer);

        tempDataSetStorage.Save(TempDs, out returnValue);
    }
    /// <summary>
    /// 刷新角色列表
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshRoleList()
    {
        string roleList = "";
        DataSet ds = new DataSet();
        // If GetRoleList fails, the grid is still built from an empty DataSet and the reply is an
        // empty table, not errMsg.
        if (serverAcc.GetUserAndRoleManager().GetRoleList(out roleList, out errMsg))
        {
            ds = DSXmlConvertor.GetDSFromXml(roleList);
        }

        // The grid has fixed pixel sizes, and its one styled column "userId" is set to 206,
        // narrower than the 224-wide grid; only the content table's HTML is returned.
        EMGrid GridRoleList = new EMGrid();
        GridRoleList.SourceData = ds;
        GridRoleList.FatherDiv.ID = "role";
        GridRoleList.Width = 224;
        GridRoleList.ContentHeight = 456;
        GridRoleList.IsEditGrid = false;
        GridRoleList.ID = "GridRoleList";
        GridRoleList.ClientInstanceName = "GridRoleList";
        GridRoleList.KeyFieldName = "userId";

        ControlStyle emulUserIdStyle = new ControlStyle();
        emulUserIdStyle.Width = 206;

        ControlStyleSet colStyleSet = new ControlStyleSet();
        colStyleSet.Add("userId", emulUserIdStyle);

        GridRoleList.ControlHeadStyleSet = colStyleSet;
        GridRoleList.Create();
        returnValue = GridRoleList.GetContentTableHtml();
    }
    /// <summary>
    /// 删除用户
    /// </summary>
    /// <param name="Document">删除用户Xml结构</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DeleteUser(XmlDocument Document)
    {
        string userID = XmlOperator.GetInnerXml(Document, "userID");
        // Success replies "1" and failure replies errMsg with no prefix; DeleteRole follows the
        // same convention.
        if (serverAcc.GetUserAndRoleManager().DeleteUser(userID, out errMsg))
        {
            this.returnValue = "1";
        }
        else
        {
            this.returnValue = errMsg;
        }
    }
    /// <summary>
    /// 删除角色
    /// </summary>
    /// <param name="Document">删除角色Xml结构</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DeleteRole(XmlDocument Document)
    {
        string roleName = XmlOperator.GetInnerXml(Document, "roleName");
        if (serverAcc.GetUserAndRoleManager().DeleteRole(roleName, out errMsg))
        {
            this.returnValue = "1";
        }
        else
        {
            this.returnValue = errMsg;
        }
    }
    /// <summary>
    /// 权限一键生效
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpgradePopedom(XmlDocument Document)
    {
        // This takes nothing from the request; the manager applies all permissions in one call.
        if (serverAcc.GetUserAndRoleManager().UpgratePopedom(out errMsg))
        {
            this.returnValue = "1";
        }
        else
        {
            this.returnValue = errMsg;
        }
    }
    /// <summary>
    /// 角色中增加用户
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddUserToRole(XmlDocument Document)
    {
        string roleName = XmlOperator.GetInnerXml(Document, "roleName");
        // The "employeeList" element is passed through StrOperator.ReplaceSpeStr and then parsed.
        // The first child of each entry holds a user ID.
        XmlDocument XmlDocumentNew = XmlOperator.Load(StrOperator.ReplaceSpeStr(XmlOperator.GetInnerXml(Document, "employeeList")));
        StringBuilder userList = new StringBuilder();
        foreach (XmlNode tempNode in XmlDocumentNew.DocumentElement.ChildNodes)
        {
            userList.Append(tempNode.FirstChild.InnerText + ",");
        }
        // The trailing comma is cut, so IDs u1 and u2 give "u1,u2". A list with no entries makes
        // Length - 1 negative, and Substring throws.
        string users = userList.ToString().Substring(0, userList.Length - 1);
        if (serverAcc.GetUserAndRoleManager().UpdateUserOfRole(roleName, users, out errMsg))
        {
            // Role permissions are applied only after membership is saved; if this second call
            // fails, membership is already updated and errMsg is returned.
            if (serverAcc.GetUserAndRoleManager().UpdateUserPopedomByRole(roleName, users, out errMsg))
            {
                this.returnValue = "1";
            }
            else
            {
                this.returnValue = errMsg;
            }
        }
        else
        {
            this.returnValue = errMsg;
        }
    }
    /// <summary>
    /// 同步员工权限
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SyncEmployeePopedom(XmlDocument Document)
    {
        string roleName = XmlOperator.GetInnerXml(Document, "roleName");
        string resultData;

        // Re-applies the role's permissions to its current members. "empty" means the role has
        // none, and a failed lookup leaves returnValue unset.
        if (serverAcc.GetUserAndRoleManager().GetEmployeeByRoleName(roleName, out resultData, out errMsg))
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(resultData);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                this.returnValue = "empty";
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sb.Append(dr["userID"].ToString() + ",");
                } 
                // Same comma join as AddUserToRole; the empty case is handled above, so the string
                // is never empty here.
                string users = sb.ToString().Substring(0, sb.Length - 1);
                if (serverAcc.GetUserAndRoleManager().UpdateUserPopedomByRole(roleName, users, out errMsg))
                {
                    this.returnValue = "1";
                }
                else
                {
                    this.returnValue = errMsg;
                }
            }
        }
    }
    /// <summary>
    /// 保存系统级权限
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SavePopedom(XmlDocument Document)
    {
        try
        {
            string keyValue = XmlOperator.GetInnerXml(Document, "keyValue");
            string flag = XmlOperator.GetInnerXml(Document, "flag");
            XmlDocument popedomXml = new XmlDocument();
            DataSet popedomDs = new DataSet();
            // A load error is thrown so the catch below puts its message in returnValue.
            popedomDs = CreateInstance(keyValue + "Popedom" + flag, DataStoreTypeManager.PopdomOperatorContainer, DataStoreTypeManager.PopdomOperatorStoreType).Load(out errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                throw new Exception(errMsg);
            }
            DataSet ds_1 = new DataSet();
            // The table is copied because a DataTable can belong to only one DataSet, and
            // Tables.Add would throw for popedomDs's own table.
            ds_1.Tables.Add(popedomDs.Tables[0].Copy());
            // The stored table must have a "全部" column, or Remove throws and its message becomes
            // the reply.
            ds_1.Tables[0].Columns.Remove("全部");
            popedomXml.LoadXml(ds_1.GetXml());
            if (serverAcc.GetUserAndRoleManager().SavePopedom(flag, keyValue, popedomXml.OuterXml, out errMsg))
            {
                this.returnValue = "1";
            }
            else
            {
                this.returnValue = errMsg;
            }
        }
        catch (Exception ex)
        {
            this.returnValue = ex.Message;
        }
    }
    /// <summary>
    /// 读取受权限控制XML绑定表格
    /// </summary>
    /// <param name="Document">XML文档</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReadPopedomXmlForBindGrid(XmlDocument Document)
    {
        string fileName = XmlOperator.GetInnerXml(Document, "fileName");
        string funType = XmlOperator.GetInnerXml(Document, "funType");
        string type = XmlOperator.GetInnerXml(Document, "type");
        string refTarget = XmlOperator.GetInnerXml(Document, "refreshTarget");
        // These parses run before the try, so a missing or non-numeric size throws out of the
        // handler instead of replying "error".
        int pageWidth = Int32.Parse(XmlOperator.GetInnerXml(Document, "pageWidth"));
        int pageHeight = Int32.Parse(XmlOperator.GetInnerXml(Document, "pageHeight"));
        DataSet tempDs = new DataSet();
        try
        {
            tempDs = CreateInstance(fileName + "Popedom" + type, DataStoreTypeManager.PopdomOperatorContainer, DataStoreTypeManager.PopdomOperatorStoreType).Load(out errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                this.returnValue = errMsg;
            }
            else
            {
                DataSet popedomDs = new DataSet();
                DataTable popedomDt = new DataTable();
                NewDataTableColCreate(tempDs, popedomDt);
                // Only rows whose "功能类别" equals funType are copied into a fresh table with the
                // same column names and types.
                NewDataTableNeedRowAdd(popedomDt, tempDs.Tables[0].Select("功能类别='" + funType + "'"));
                popedomDs.Tables.Add(popedomDt);
                EMGrid PopdomGrid = new EMGrid();
                // refreshTarget only chooses the grid's ID: "GridPopedomLeft" gives the left grid,
                // any other value the right.
                if (refTarget == "GridPopedomLeft")
                {
                    PopdomGrid = new SetPopdom().CreatPopdomGrid(popedomDs, "PopdomGridLeft", pageWidth, pageHeight);
                }
                else
                {
                    PopdomGrid = new SetPopdom().CreatPopdomGrid(popedomDs, "PopdomGridRight", pageWidth, pageHeight);
                }
                this.returnValue = PopdomGrid.GetContentTableHtml();
            }
        }
        catch
        {
            this.returnValue = "error";
        }
    }
    /// <summary>
    /// 新DataTable增加需要的行
    /// </summary>
    /// <param name="NewTable">新建的DataTable</param>
    /// <param name="drList">需要的行</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void NewDataTableNeedRowAdd(DataTable NewTable, DataRow[] drList)
    {
        // Values are copied by index for each of NewTable's columns. This works because
        // NewDataTableColCreate builds those columns from the same source table, in the same
        // order.
        foreach (DataRow dr in drList)
        {
            DataRow newRow = NewTable.NewRow();
            for (int i = 0; i < NewTable.Columns.Count; i++)
            {
                newRow[i] = dr[i];
            }
            NewTable.Rows.Add(newRow);
        }
    }
    /// <summary>
    /// 新DataTable增加需要的列
    /// </summary>
    /// <param name="ds">待复制的DataSet</param>
    /// <param name="NewTable">新建的DataTable</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void NewDataTableColCreate(DataSet ds, DataTable NewTable)
    {
        // Only the data type, name and caption are copied; the source table's keys, constraints
        // and defaults are not carried over.
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            DataColumn newCol = new DataColumn();
            newCol.DataType = dc.DataType;
            newCol.ColumnName = dc.ColumnName;
            newCol.Caption = dc.Caption;
            NewTable.Columns.Add(newCol);
        }
    }
    /// <summary>
    /// 保存XML文件权限
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SavePopedomXml(XmlDocument Document)
    {
        string fileName = XmlOperator.GetInnerXml(Document, "fileName");
        string funType = XmlOperator.GetInnerXml(Document, "funType");
        string content = XmlOperator.GetInnerXml(Document, "content");
        string type = XmlOperator.GetInnerXml(Document, "type");
        // "content" goes through StrOperator.ReplaceSpeStr before being read as a DataSet of
        // edited rows.
        DataSet dataSource = DSXmlConvertor.GetDSFromXml(StrOperator.ReplaceSpeStr(content));
        DataSet tempDs = new DataSet();
        string strr = "";
        tempDs = CreateInstance(fileName + "Popedom" + type, DataStoreTypeManager.PopdomOperatorContainer, DataStoreTypeManager.PopdomOperatorStoreType).Load(out strr);
        if (!string.IsNullOrEmpty(strr))
        {
            this.returnValue = strr;
        }
        else
        {
            foreach (DataRow dr in dataSource.Tables[0].Rows)
            {
                // Each edited row's first column is matched against "功能编号". Only the first
                // matching stored row is changed, and only in the columns the edited table has;
                // rows with no match are skipped.
                DataRow[] drs = tempDs.Tables[0].Select("功能编号='" + dr[0].ToString() + "'");
                if (drs.Length > 0)
                {
                    foreach (DataColumn dc in dataSource.Tables[0].Columns)
                    {
                        drs[0][dc.ColumnName] = dr[dc.ColumnName];
                    }
                }
            }
            // The edited set is saved under the same key it was loaded from, and the reply is
            // whatever Save puts in strr, not "1".
            ITempDataSetStore tempDataSetStorage = new DataSetStoreFactory().Instance(DataStoreTypeManager.PopdomOperatorStoreType, fileName + "Popedom" + type, DataStoreTypeManager.PopdomOperatorContainer);
            tempDataSetStorage.Save(tempDs, out strr);
            this.returnValue = strr;
        }
    }
    /// <summary>
    /// 创建ITempDataSetStore
    /// </summary>
    /// <param name="Key">唯一键值</param>
    /// <param name="InstanceType">ITempDataSetStore的类型</param>
    /// <returns>ITempDataSetStore</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ITempDataSetStore CreateInstance(string Key, object GridPage, Nullable<DataStoreType> InstanceType)
    {
        ITempDataSetStore _iTempDataSetStore = null;
        DataSetStoreFactory _dataSetStoreFactory = new DataSetStoreFactory();
        // This wraps the factory, reordering key, container and type into the factory's type, key,
        // container order.
        _iTempDataSetStore = _dataSetStoreFactory.Instance(InstanceType, Key, GridPage);
        return _iTempDataSetStore;
    }
    /// <summary>
    /// 按条件列出用户列表
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpgradeUserList(XmlDocument Document)
    {
        string searchWay = XmlOperator.GetInnerXml(Document, "searchWay");
        // keyValue is spliced into XML text, so SecurityElement.Escape turns characters such as &
        // and < into entities, e.g. "R&D" becomes "R&amp;D".
        string keyValue = SecurityElement.Escape(XmlOperator.GetInnerText(Document, "keyValue"));
        string OldGUID = XmlOperator.GetInnerXml(Document, "OldGUID");
        string findXml = "";
        switch (searchWay)
        {
            // ShowAll compares the literal 1 with 1, which every row satisfies. dept and role use
            // equality, while post, BYID and BYNAME wrap the value as "%value%" for Like. An
            // unknown searchWay builds nothing.
            case "ShowAll": findXml = "<SearchXml><XFieldName>1</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>1</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>"; getUserListGUID(findXml, OldGUID); break;
            case "dept": findXml = "<SearchXml><XFieldName>部门编号</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>" + keyValue + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>"; getUserListGUID(findXml, OldGUID); break;
            case "role": findXml = "<SearchXml><XFieldName>ROLENAME</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>" + keyValue + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>"; getUserListGUID(findXml, OldGUID); break;
            case "post": keyValue = "%" + keyValue + "%"; findXml = "<SearchXml><XFieldName>岗位编号</XFieldName><XOperator>Like</XOperator><XDataType>string</XDataType><XConditionValue>" + keyValue + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>"; getUserListGUID(findXml, OldGUID); break;
            case "BYID": keyValue = "%" + keyValue + "%"; findXml = "<SearchXml><XFieldName>USERID</XFieldName><XOperator>Like</XOperator><XDataType>string</XDataType><XConditionValue>" + keyValue + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>"; getUserListGUID(findXml, OldGUID); break;
            case "BYNAME": keyValue = "%" + keyValue + "%"; findXml = "<SearchXml><XFieldName>USERNAME</XFieldName><XOperator>Like</XOperator><XDataType>string</XDataType><XConditionValue>" + keyValue + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>"; getUserListGUID(findXml, OldGUID); break;
            default: break;
        }
    }
    /// <summary>
    ///获取用户列表的GUID
    /// </summary>
    /// <param name="findXml">查询条件</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void getUserListGUID(string findXml, string OldGUID)
    {
        // The search runs over "PopedomView" with LoadRecordNumber 20, keyed and ordered ascending
        // by USERID and returning all fields; the GUID becomes the reply.
        EMSessionNotFunId context = new EMSessionNotFunId();
        context.FindCondition = findXml;
        context.DataViewName = "PopedomView";
        context.LoadRecordNumber = 20;
        context.OldGUID = OldGUID;
        context.KeyFieldName = "USERID";
        context.OrderByFieldList = "<root><XFieldName>USERID</XFieldName><XOrder>asc</XOrder></root>";
        context.OutSearchFieldList = "*";
        string guid = context.GetSearchGUID();
        returnValue = guid;
    }
    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ConfigFieldPeopemSave(XmlDocument Document, HttpContext context)
    {
        string postID = XmlOperator.GetInnerXml(Document, "PostID");
        // FunID must be numeric, and Int32.Parse throws otherwise.
        int funID = Int32.Parse(XmlOperator.GetInnerXml(Document, "FunID"));
        string operationField = XmlOperator.GetInnerXml(Document, "OperationField");
        string fileName = XmlOperator.GetInnerXml(Document, "fileName");
        string searchType = XmlOperator.GetInnerXml(Document, "SearchType");
        int deatilGUID = 0;
        // "Main" searches send 0 as the detail GUID, and any other SearchType must supply a
        // numeric DeatilGUID.
        if (searchType != "Main")
        {
            deatilGUID = Int32.Parse(XmlOperator.GetInnerXml(Document, "DeatilGUID"));
        }
        if (serverAcc.GetUserAndRoleManager().SaveFieldPopedom(postID, funID, deatilGUID, operationField, fileName, searchType, out errMsg))
        {
            this.returnValue = "1";

            // After a successful save, the shared client cache is flagged and fully reloaded so
            // later requests see the new field permissions.
            clientDataCache.IsRefDataCache = true;
            clientDataCache.DataCacheContainer = context.Application;
            clientDataCache.LoadAll();
        }
        else
        {
            this.returnValue = "ERROR" + errMsg;
        }
    }
    /// <summary>
    /// 角色中是否有用户
    /// </summary>
    /// <param name="Document"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetRoleUser(XmlDocument Document)
    {
        string roleName = XmlOperator.GetInnerXml(Document, "roleName");
        bool result = false;
        string resultData;
        if (serverAcc.GetUserAndRoleManager().GetEmployeeByRoleName(roleName, out resultData, out errMsg))
        {
            if (DataSetUtil.IsEmptyRows(DSXmlConvertor.GetDSFromXml(resultData)))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            // The bool is lowercased, so the reply is exactly "true" or "false".
            returnValue = result.ToString().ToLower();
        }
        else
        {
            returnValue = "ERROR" + errMsg;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserAndRoleManagerHandler()
    {
        // Each handler instance gets its own service accessor and cache object, and ProcessRequest
        // depends on both being created here.
        serverAcc = new AccessROServer();
        clientDataCache = new EMDataCache.EMClientDataCache();
    }
}

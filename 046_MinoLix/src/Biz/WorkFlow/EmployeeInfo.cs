/*
 * Builds the candidate-approver XML for workflow nodes from post and employee data.
 * WFNodeEmployeeList drives the main path. It loads employees for the listed posts, narrows them
 * through GetRefChooseEmp, drops the applicant and the current approver when the function's
 * extended config asks for it, then applies a department-scope filter (filterEmployeeOutOfDep,
 * GetDepAreaList, getDeptListByUID, RemoveUnFitEmp). It then emits Table elements under Root
 * through AddEmpXmlNode. The Gnid, RefSourceField, RefSourceMode and KeyFieldValue properties are
 * read only by GetRefChooseEmp, so they take effect only if set before WFNodeEmployeeList runs.
 * The other public methods build single-node XML or look up names and IDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using MinoLix.DA;
using MinoLix.DA.WorkFlow;
using MinoLix.Util.DS;
using System.Collections;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 员工信息
    /// </summary>
    public class EmployeeInfo
    {

        /// <summary>
        /// These four values are passed unchanged to ModuleListDAO.GetFieldEmpInfo in
        /// GetRefChooseEmp and are read nowhere else in this class.
        /// </summary>
        private string refSourceField=string.Empty;
        private int gnid;
        /// <summary>
        /// 选择依赖人员菜单ID，2014年4月2日12:27:29
        /// </summary>
        public int Gnid
        {
            get { return gnid; }
            set { gnid = value; }
        }

        /// <summary>
        /// 审批人引用字段，2014年4月2日12:27:36
        /// </summary>
        public string RefSourceField
        {
            get { return refSourceField; }
            set { refSourceField = value; }
        }
        private int refSourceMode = 0;

        /// <summary>
        /// 依赖运行方式，2014年4月2日12:27:44
        /// </summary>
        public int RefSourceMode
        {
            get { return refSourceMode; }
            set { refSourceMode = value; }
        }


        private string keyFieldValue;

        /// <summary>
        /// 关键字字段对应值，2014年4月2日12:27:58
        /// </summary>
        public string KeyFieldValue
        {
            get { return keyFieldValue; }
            set { keyFieldValue = value; }
        }
        #region 岗位List提取员工信息 2010-1-8 增加shlist
        /// <summary>
        /// 根据岗位的ID得到员工的信息 
        /// </summary>
        /// <param name="postIdList">岗位ID以,分隔</param>
        /// <param name="appType">appType 类型(审批,水印 )</param>
        /// <param name="UserID">当前节点的审批人ID,需要将此人从备选人中去掉</param>
        /// <param name="Principal">申请人</param>
        /// <param name="firstUserID">审批人首位，排除</param>
        /// <param name="appDepArea">申请人部门区域</param>
        /// <param name="appReferenceDepType">申请部门引用类型（当前 or 上一节点）</param>
        /// <param name="xmlEmpInfo">员工信息</param>
        /// <param name="gnid">功能id</param>
        public bool WFNodeEmployeeList(string postIdList, string UserID, string Principal, string firstUserID, int appReferenceDepType, int appDepArea, string appType, int gnid, out string xmlEmpInfo)
        {
            bool filterPrincipal = false; bool filterUserID = false;//排除申请人、排除当前审批人
            // Cleared after each post is processed; since Split yields at least one element, the
            // loop runs at least once, so a normal return is always false.
            bool firstFlage = true;
            xmlEmpInfo = string.Empty;

            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            System.Xml.XmlElement rootElement = xmlDoc.CreateElement("Root");
            xmlDoc.AppendChild(rootElement);

            // Index p of the ID array and of the name array refer to the same post, because
            // GetPostNameList emits names in postIdList order.
            string[] approvePostIDArray = postIdList.Split(',');
            string[] approvePostNameArray = this.GetPostNameList(postIdList).Split(',');
            // One query returns the employees of all listed posts; the set is narrowed step by
            // step below and split per post only at the end.
            DataSet empDS = new EmployeeViewDAO().GetEmpForPostId(postIdList);

            //清除引用查询中未引用的人员列表2013-8-13
            empDS = GetRefChooseEmp(empDS, approvePostIDArray);

            //获取配置信息，根据配置排除人员
            DataSet workFlowConfig = new WorkFlowDAO().GetWorkFlowExcendConfig(gnid);

            // With no config row, or values that bool.TryParse rejects, both exclusions stay off.
            if (!DataSetUtil.IsEmptyRows(workFlowConfig))
            {
                DataRow row = workFlowConfig.Tables[0].Rows[0];

                bool.TryParse(row["AllowFiltrationPrincipal"].ToString(), out filterPrincipal);
                bool.TryParse(row["AllowFilrationApproveMan"].ToString(), out filterUserID);
            }

            // Rows are only marked for deletion here; the second test skips rows the first one
            // already deleted, since reading a field of a deleted row throws.
            foreach (DataRow drEmpInfo in empDS.Tables[0].Rows)
            {
                if (filterPrincipal && drEmpInfo["员工编号"].ToString() == Principal)
                {
                    drEmpInfo.Delete();
                }

                if (filterUserID && drEmpInfo.RowState != DataRowState.Deleted
                    && drEmpInfo.RowState != DataRowState.Detached && drEmpInfo["员工编号"].ToString() == UserID)
                {
                    drEmpInfo.Delete();
                }
            }

            // Commits the deletions so marked rows leave the table before the department filter
            // and SelectByPostId run.
            empDS.AcceptChanges();

            // May replace empDS with a new DataSet or empty it; an empty set makes the first post
            // reach the exception below.
            filterEmployeeOutOfDep(appReferenceDepType, appDepArea, UserID, Principal, ref empDS);

            for (int p = 0; p < approvePostIDArray.Length; p++)
            {
                // Matches whole comma-separated post IDs, so a post ID such as 1 does not match
                // rows for 12 or 21.
                DataRow[] drRegion = SelectByPostId(empDS.Tables[0], approvePostIDArray[p].ToString());

                //当岗位人数不够是，提示没有引用人员
                if (drRegion == null || drRegion.Length == 0)
                {
                    // A post left with no candidates aborts the whole list; the post is looked up
                    // again so the message can name it.
                    string postName = new PostDAO().GetDSByPostId(approvePostIDArray[p]).Tables[0].Rows[0]["岗位名称"].ToString();
                    throw new EmCustomException(postName + "岗位目前无可用审批人,请为该岗位添加员工");
                }

                // For approval every candidate gets its own Table element with count 1; otherwise
                // one Table built from the first candidate carries the candidate count, e.g. three
                // employees on a post give one element with 员工个数 3.
                if (appType == "审批")
                {
                    for (int k = 0; k < drRegion.Length; k++)
                        AddEmpXmlNode(xmlDoc, drRegion[k], 1, approvePostIDArray[p].ToString(), approvePostNameArray[p].ToString());
                }
                else
                {
                    AddEmpXmlNode(xmlDoc, drRegion[0], drRegion.Length, approvePostIDArray[p].ToString(), approvePostNameArray[p].ToString());
                }

                firstFlage = false;
            }
            // Each Table element sits under Root, grouped in post order.
            xmlEmpInfo = xmlDoc.InnerXml;

            return firstFlage;
        }
        #endregion

        /// <summary>
        /// Returns live rows whose comma-separated 岗位编号 contains postId after trimming, e.g. "3,
        /// 12" matches "12"; rows keep table order and the break adds each row at most once.
        /// </summary>
        private static DataRow[] SelectByPostId(DataTable table, string postId)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                {
                    continue;
                }
                foreach (string id in row["岗位编号"].ToString().Split(','))
                {
                    if (id.Trim() == postId.Trim())
                    {
                        rows.Add(row);
                        break;
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// 内联方法，根据部门引用关系来过滤不合适的人员，2013年9月4日16:52:03
        /// </summary>
        /// <param name="appReferenceDepType"></param>
        /// <param name="appDepArea"></param>
        /// <param name="userID"></param>
        /// <param name="Principal"></param>
        /// <param name="dsEmpInfo"></param>
        private void filterEmployeeOutOfDep(int appReferenceDepType, int appDepArea,
            string userID, string Principal, ref DataSet dsEmpInfo)
        {
            // Either setting at None disables department filtering and leaves the set untouched.
            if (appReferenceDepType == (int)AppDepReferenceType.None || appDepArea == (int)AppDepArea.None)
            {
                return;
            }

            List<string> enableDepIDList = this.GetDepAreaList(appReferenceDepType, appDepArea, userID, Principal);

            if (enableDepIDList == null || enableDepIDList.Count <= 0)
            {
                // No allowed department empties the dataset in place; RemoveUnFitEmp then finds no
                // rows and leaves it empty.
                dsEmpInfo.Clear();
            }

            RemoveUnFitEmp(enableDepIDList, ref dsEmpInfo);
        }

        /// <summary>
        /// 内联方法，删除非法部门员工，2013年9月4日17:15:33
        /// </summary>
        /// <param name="enableDepIDList"></param>
        /// <param name="EmpDS"></param>
        private void RemoveUnFitEmp(List<string> enableDepIDList, ref DataSet EmpDS)
        {
            // The copy keeps the schema, so selected rows can be added back into a cleared table
            // of the same shape.
            DataSet newDS = EmpDS.Copy();

            newDS.Tables[0].Rows.Clear();

            DataRow[] rowArray;

            // Output follows the order of enableDepIDList, not the original row order.
            foreach (string depID in enableDepIDList)
            {
                rowArray = EmpDS.Tables[0].Select("部门编号='" + depID + "'");

                foreach (DataRow row in rowArray)
                {
                    DataSetUtil.AddRow(newDS, row);
                }
            }

            // If no employee belongs to an allowed department, the unfiltered set is kept instead
            // of an empty one.
            if (!DataSetUtil.IsEmptyRows(newDS))
            {
                EmpDS = newDS;
            }
        }

        /// <summary>
        /// 部门引用范围，2013年9月4日17:51:57
        /// </summary>
        /// <param name="appReferenceDepType"></param>
        /// <param name="appDepArea"></param>
        /// <param name="userID"></param>
        /// <param name="Principal"></param>
        /// <returns></returns>
        private List<string> GetDepAreaList(int appReferenceDepType, int appDepArea, string userID, string Principal)
        {
            AppDepReferenceType WFDepType = (AppDepReferenceType)appReferenceDepType;

            AppDepArea depArea = (AppDepArea)appDepArea;

            List<string> retDepIDList = new List<string>();

            if (WFDepType == AppDepReferenceType.None || depArea == AppDepArea.None)
            {
                return retDepIDList;
            }

            // Without an applicant, the current user's department is used whatever the reference
            // type.
            if (Principal == null || Principal == "")
            {
                retDepIDList = getDeptListByUID(userID, depArea);
                return retDepIDList;
            }

            // SponsoringNode scopes by the applicant and CurrentNode by the current approver; any
            // other type value yields an empty list, which then clears the candidates.
            if (WFDepType == AppDepReferenceType.SponsoringNode)
            {
                retDepIDList = getDeptListByUID(Principal, depArea);
            }
            else if (WFDepType == AppDepReferenceType.CurrentNode)
            {
                retDepIDList = getDeptListByUID(userID, depArea);
            }

            return retDepIDList;
        }

        /// <summary>
        /// 根据user获取部门信息，2013年9月4日17:54:47
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="e_AppDepArea"></param>
        /// <returns></returns>
        private List<string> getDeptListByUID(string userID, AppDepArea e_AppDepArea)
        {
            List<string> retDepIDList = new List<string>();

            DataSet ds = new EmployeeViewDAO().GetEmployeeInfo(userID);

            if (DataSetUtil.IsNullOrEmpty(ds))
            {
                return retDepIDList;
            }

            //获取当前用户的部门号，并且获取部门的上级部门集合．
            string depID = ds.Tables[0].Rows[0]["部门编号"].ToString();
            // The department record must exist even for the current-department case; otherwise an
            // empty list is returned.
            DataSet depDs = new DepartmentDAO().GetDepartmentInfo(depID);

            if (depDs.Tables.Count <= 0 || depDs.Tables[0].Rows.Count <= 0)
            {
                return retDepIDList;
            }

            //根据参数，返回部门合适的部门列表
            if (e_AppDepArea == AppDepArea.CurrentDepartment)
            {
                retDepIDList.Add(depID);
                return retDepIDList;
            }

            // 上级部门编号 may hold several comma-separated IDs, and empty or "-1" means there is no
            // superior; "5,9" gives ["5","9"].
            if (e_AppDepArea == AppDepArea.UplevelDepartment)
            {
                string levelDepID = depDs.Tables[0].Rows[0]["上级部门编号"].ToString();

                if (levelDepID == "" || levelDepID == "-1") { return retDepIDList; }

                retDepIDList.AddRange(levelDepID.Split(','));
                return retDepIDList;
            }

            // Superiors come first, then the own department: "5,9" with department 12 gives
            // ["5","9","12"], and with no superior just ["12"].
            if (e_AppDepArea == AppDepArea.CurrentOrUplevelDepartment)
            {
                string levelDepID = depDs.Tables[0].Rows[0]["上级部门编号"].ToString();

                if (levelDepID == "" || levelDepID == "-1")
                {
                    retDepIDList.Add(depID);
                    return retDepIDList;
                }

                retDepIDList.AddRange(levelDepID.Split(','));
                retDepIDList.Add(depID);

                return retDepIDList;
            }

            // Any other area value returns an empty list.
            return retDepIDList;
        }

        /// <summary>
        /// 用于同级人员审批时315传到前台岗位及员工信息
        /// </summary>
        /// <param name="userId">员工ID</param>
        /// <param name="postId">当前岗位ID</param>
        /// <param name="xmlEmpInfo">返回结果</param>
        /// <returns></returns>
        public bool GetSameToNodeEmpInfo(string userId, string postId, out string xmlEmpInfo)
        {
            // Never changed, so this method always returns false.
            bool firstFlage = false;

            xmlEmpInfo = string.Empty;

            //得到员工姓名
            DataSet ds = new EmployeeDAO().GetEmpNameByIdList(userId);

            System.Xml.XmlDocument xmlDoc = new XmlDocument();

            System.Xml.XmlElement rootElement = xmlDoc.CreateElement("Root");

            xmlDoc.AppendChild(rootElement);

            XmlElement table = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "Table", "");

            XmlOperator.AddXmlElement(xmlDoc, table, "员工编号", userId);
            XmlOperator.AddXmlElement(xmlDoc, table, "岗位编号", postId);
            // Name, post name and department name come from the first returned row, so userId must
            // match at least one employee or Rows[0] throws.
            XmlOperator.AddXmlElement(xmlDoc, table, "姓名", ds.Tables[0].Rows[0]["姓名"].ToString());
            XmlOperator.AddXmlElement(xmlDoc, table, "岗位名称", ds.Tables[0].Rows[0]["岗位名称"].ToString());
            XmlOperator.AddXmlElement(xmlDoc, table, "部门名称", ds.Tables[0].Rows[0]["部门名称"].ToString());
            XmlOperator.AddXmlElement(xmlDoc, table, "员工个数", "1");

            xmlDoc.FirstChild.AppendChild(table);

            xmlEmpInfo = xmlDoc.InnerXml;
            return firstFlage;
        }

        /// <summary>
        /// Copies every column of the row into a child element named after the column, but
        /// substitutes the given post ID and name, since the row's 岗位编号 may list several posts;
        /// 上节点审批人 is written empty.
        /// </summary>
        private void AddEmpXmlNode(System.Xml.XmlDocument xmlDoc, DataRow drEmpInfo, int PostEmpNum, string postID, string postName)
        {
            //Add empInfo in xml
            XmlElement table = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "Table", "");

            for (int i = 0; i < drEmpInfo.ItemArray.Length; i++)
            {
                string filedName = drEmpInfo.Table.Columns[i].ColumnName;
                if (filedName == "岗位编号")
                {
                    XmlOperator.AddXmlElement(xmlDoc, table, filedName, postID);
                }
                else if (filedName == "岗位名称")
                {
                    XmlOperator.AddXmlElement(xmlDoc, table, filedName, postName);
                }
                else
                {
                    XmlOperator.AddXmlElement(xmlDoc, table, filedName, drEmpInfo.ItemArray[i].ToString());
                }

            }

            XmlOperator.AddXmlElement(xmlDoc, table, "员工个数", PostEmpNum.ToString());

            XmlOperator.AddXmlElement(xmlDoc, table, "上节点审批人", "");

            xmlDoc.FirstChild.AppendChild(table);

        }

        /// <summary>
        /// Same as the overload above, except that 上节点审批人 carries previousAppUserID.
        /// </summary>
        private void AddEmpXmlNode(System.Xml.XmlDocument xmlDoc, DataRow drEmpInfo, int PostEmpNum, string postID, string postName, string previousAppUserID)
        {
            //Add empInfo in xml
            XmlElement table = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "Table", "");

            for (int i = 0; i < drEmpInfo.ItemArray.Length; i++)
            {
                string filedName = drEmpInfo.Table.Columns[i].ColumnName;
                if (filedName == "岗位编号")
                {
                    XmlOperator.AddXmlElement(xmlDoc, table, filedName, postID);
                }
                else if (filedName == "岗位名称")
                {
                    XmlOperator.AddXmlElement(xmlDoc, table, filedName, postName);
                }
                else
                {
                    XmlOperator.AddXmlElement(xmlDoc, table, filedName, drEmpInfo.ItemArray[i].ToString());
                }

            }

            XmlOperator.AddXmlElement(xmlDoc, table, "员工个数", PostEmpNum.ToString());

            XmlOperator.AddXmlElement(xmlDoc, table, "上节点审批人", previousAppUserID);

            xmlDoc.FirstChild.AppendChild(table);
        }

        /// <summary>
        /// 功能描述：创建某岗位的员工信息
        /// </summary>
        /// <param name="positionID">岗位ID</param>
        /// <param name="previousAppUserID">上一节点审批人，值集</param>
        /// <returns></returns>
        public string CreatePositionAppUserXml(string positionID, string previousAppUserID)
        {
            string retEmpInfo = string.Empty;

            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            System.Xml.XmlElement rootElement = xmlDoc.CreateElement("Root");
            xmlDoc.AppendChild(rootElement);

            DataSet empDS = new EmployeeViewDAO().GetEmpForPostId(positionID);

            // Builds one Table that stands for the whole post rather than a person: the employee
            // ID and name fields carry the post ID and post name, the department comes from the
            // first row, and 员工个数 is the row count.
            if (empDS.Tables[0].Rows.Count > 0)
            {
                DataRow rowByPos = empDS.Tables[0].Rows[0];

                string positionName = rowByPos["岗位名称"].ToString();

                XmlElement table = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "Table", "");

                xmlDoc.FirstChild.AppendChild(table);

                XmlOperator.AddXmlElement(xmlDoc, table, "员工编号", positionID);
                XmlOperator.AddXmlElement(xmlDoc, table, "姓名", positionName);
                XmlOperator.AddXmlElement(xmlDoc, table, "岗位编号", positionID);
                XmlOperator.AddXmlElement(xmlDoc, table, "岗位名称", positionName);

                XmlOperator.AddXmlElement(xmlDoc, table, "部门名称", rowByPos["部门名称"].ToString());
                XmlOperator.AddXmlElement(xmlDoc, table, "员工个数", empDS.Tables[0].Rows.Count.ToString());
                XmlOperator.AddXmlElement(xmlDoc, table, "上节点审批人", previousAppUserID);

                retEmpInfo = xmlDoc.InnerXml;
                return retEmpInfo;
            }

            // Reached only when the post has no employees.
            throw new MinoLix.Common.EmException.EmCustomException("该岗位目前无可用审批人,请为该岗位添加员工");
        }

        /// <summary>
        /// 根据用户的ID提取用户的姓名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string GetUserName(string UserID)
        {
            DataSet ds = new EmployeeDAO().GetEmpInfoById(UserID);
            // Expects at least one row; an unknown ID makes Rows[0] throw.
            return ds.Tables[0].Rows[0]["姓名"].ToString();
        }

        /// <summary>
        /// 根据用户ID的列表提取用户姓名的列表
        /// </summary>
        /// <param name="UserIDList"></param>
        /// <returns></returns>
        public string GetUserNameList(string UserIDList)
        {
            string UserNameList = string.Empty;
            DataSet ds = new EmployeeDAO().GetEmpNameByIdList(UserIDList); //已经根据建立时的顺序排序

            foreach (DataRow drUser in ds.Tables[0].Rows)
            {
                // Names are joined with commas in the DAO's row order, e.g. rows A and B give
                // "A,B"; no rows give an empty string.
                UserNameList = UserNameList + drUser["姓名"].ToString() + ",";
            }
            UserNameList = UserNameList.TrimEnd(',');

            return UserNameList;
        }

        /// <summary>
        /// 根据岗位ID的列表提取岗位名称的列表
        /// </summary>
        /// <param name="postIdList"></param>
        /// <returns></returns>
        private string GetPostNameList(string postIdList)
        {
            string postNameList = string.Empty;
            DataSet ds = new PostDAO().GetDSByPostIdList(postIdList);

            // Iterates the caller's ID order, not the query's, so names line up index by index
            // with postIdList.Split; each ID must be present in the result, or indexing the empty
            // Select result throws.
            foreach (string post in postIdList.Split(','))
            {
                postNameList = postNameList + ds.Tables[0].Select("岗位编号='" + post + "'")[0]["岗位名称"].ToString() + ",";
            }
            postNameList = postNameList.TrimEnd(',');

            return postNameList;
        }

        /// <summary>
        /// 得到按岗位信息提取的人员信息
        /// </summary>
        /// <param name="stationList"></param>
        /// <returns></returns>
        public System.Collections.ArrayList GetEmployeeAccordStation(string stationList)
        {
            ArrayList zhihuiList = new ArrayList();

            // Collects distinct 员工编号 values across all posts in first-seen order;
            // ArrayList.Contains scans the list once for each row.
            foreach (string station in stationList.Split(','))
            {
                DataSet ds = new EmployeeDAO().GetEmpInZhiHuifoByPostId(station);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int m = 0; m < ds.Tables[0].Rows.Count; m++)
                    {
                        if (!zhihuiList.Contains(ds.Tables[0].Rows[m]["员工编号"].ToString()))
                        {
                            zhihuiList.Add(ds.Tables[0].Rows[m]["员工编号"].ToString());
                        }
                    }
                }
            }
            return zhihuiList;
        }

        /// <summary>
        /// 内部方法，根据选择依赖人员，过滤审批人员。
        /// 2014年4月2日12:30:24
        /// </summary>
        /// <param name="empDS"></param>
        /// <returns></returns>
        private DataSet GetRefChooseEmp(DataSet empDS,string[] ApprovePostIDArray)
        {
            //需要过滤的人员
            DataSet retEmpDS = empDS.Copy();

            // Uses the instance properties, including the Gnid property, not the gnid argument of
            // WFNodeEmployeeList.
            DataSet chooseDS = new ModuleListDAO().GetFieldEmpInfo(gnid, refSourceField, refSourceMode, keyFieldValue);

            //如果依赖人员方案为空，表达没有这件事
            if (DataSetUtil.IsEmptyRows(chooseDS) || DataSetUtil.IsEmptyRows(empDS))
            {
                // No reference rows or no employees means no reference filtering.
                return empDS;
            }

            //为了保证审批人的顺序，要以审批人为基础，迭代提取依赖人员

            retEmpDS.Tables[0].Rows.Clear();//清空员工信息列表
            // Rows are taken from chooseDS, not empDS, grouped by post in ApprovePostIDArray
            // order; a row listing several of these posts is added once per post.
            for (int i = 0; i < ApprovePostIDArray.Length; i++)
            {
                DataRow []rowArray= SelectByPostId(chooseDS.Tables[0], ApprovePostIDArray[i].ToString());

                foreach (DataRow row in rowArray)
                {
                    DataSetUtil.AddRow(retEmpDS, row);
                }
            }
            // If no reference row matches the requested posts, the original set is used
            // unfiltered.
            if (DataSetUtil.IsEmptyRows(retEmpDS))
            {
                retEmpDS = empDS;
            }
            return retEmpDS;
        }


    }
}

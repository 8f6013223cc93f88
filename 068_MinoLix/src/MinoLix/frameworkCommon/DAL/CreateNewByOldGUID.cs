/*
 * Rebuilds a saved search definition and stores it under a new key. The XML held in the EMSession
 * table under OldGUID is loaded into two documents, and only the newDoc copy is edited: permission
 * level, module info, node replacements, conditions and sort order. Callers set the optional
 * properties after construction, then call GetNewGUID or GetSearchGUIDXml, both of which run
 * Execute. oldDoc is only read, to get the stored user and function number. All database access
 * goes through one CreateNewByOldGUIDDao instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.frameworkCommon.DAL
{
    /// <summary>
    /// 根据旧的GUID生成新的搜索XML返回新的GUID
    /// </summary>
    public class CreateNewByOldGUID
    {
        private string _OldGUID;
        /// <summary>
        /// 旧的GUID用于获取搜索条件
        /// </summary>
        public string OldGUID
        {
            get { return _OldGUID; }
            private set { _OldGUID = value; }
        }

        private XmlDocument oldDoc;
        private XmlDocument newDoc;

        /// <summary>
        /// Zero means no function number was supplied. The permission lookup then uses the FunCode
        /// stored in the XML, and ResetModuleInfo leaves the module nodes untouched.
        /// </summary>
        private int _GNID;
        /// <summary>
        /// 功能编号，如果有则用该值设置功能编号
        /// </summary>
        public int GNID
        {
            get { return _GNID; }
            set { _GNID = value; }
        }

        private string _SearchFieldItem;
        /// <summary>
        /// 要显示的字段项
        /// </summary>
        public string SearchFieldItem
        {
            get { return _SearchFieldItem; }
            set { _SearchFieldItem = value; }
        }

        private string _ConditionXml;

        /// <summary>
        /// 查询条件节点
        /// </summary>
        public string ConditionXml
        {
            get { return _ConditionXml; }
            set { _ConditionXml = value; }
        }

        private CreateNewByOldGUIDDao dao;

        private string _OrderField;
        /// <summary>
        /// 排序的列名，多个排序可以用逗号分开，用ASP.NET的GridView的格式，例如：Age ASC,FaktimaInput DESC
        /// </summary>
        public string OrderField
        {
            get { return _OrderField; }
            set { _OrderField = value; }
        }

        private bool _ResetToAll;

        /// <summary>
        /// 是否设置为显示所有数据
        /// </summary>
        public bool ResetToAll
        {
            get { return _ResetToAll; }
            set { _ResetToAll = value; }
        }


        private List<NodeReplacement> _ReplaceDict;

        /// <summary>
        /// 节点替换列表
        /// </summary>
        public List<NodeReplacement> ReplaceDict
        {
            get { return _ReplaceDict; }
            set { _ReplaceDict = value; }
        }


        private string _SortMethod;
        /// <summary>
        /// 排序方式：升序：ASC,降序：DESC
        /// </summary>
        public string SortMethod
        {
            get { return _SortMethod; }
            set { _SortMethod = value; }
        }


        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="oldGUID">以前生成GUID</param>
        public CreateNewByOldGUID(string oldGUID)
        {
            OldGUID = oldGUID;
            dao = new CreateNewByOldGUIDDao();
            //设置排序方式为默认是升序
            SortMethod = "ASC";

            // Both documents start empty and Init fills them. GetSearchGUIDXml relies on an empty
            // newDoc to tell that Execute has not run yet.
            oldDoc = new XmlDocument();
            newDoc = new XmlDocument();
        }

        /// <summary>
        /// Returns the new GUID, or null when the insert does not report exactly one affected row.
        /// Each call reloads from OldGUID and inserts again, so calling it twice yields two
        /// different GUIDs.
        /// </summary>
        public string GetNewGUID()
        {
            Execute();

            /*保存重设后的源数据xml到eminterface的EMSession表里*/
            string newGUID = SaveToEMSession();

            return (newGUID);
        }

        /// <summary>
        /// 获取搜索用的xml文档，包括GUID
        /// </summary>
        /// <returns>搜索用的GUID的XML字符串</returns>
        public string GetSearchGUIDXml()
        {
            // newDoc is created in the constructor, so this effectively checks whether Execute has
            // loaded it. A repeat call returns the same XML without querying again, and nothing is
            // saved to EMSession.
            if (newDoc == null || !newDoc.HasChildNodes)
                this.Execute();

            return newDoc.InnerXml;
        }

        /// <summary>
        /// 根据旧的搜索条件重设新的xml文档
        /// </summary>
        private void Execute()
        {
            /*初始化*/
            Init();
            /*重置权限数据的权限等级*/
            ResetPopedomLevel();
            /*重设模块信息*/
            ResetModuleInfo();


            // Order matters here. Init must load the documents before any edit, and ResetByDict
            // works on the stored conditions before ResetSearchConditions may replace the whole
            // XmlConditionGroup. The sort group is rebuilt last.
            if (ResetToAll)
            {
                //恢复设置为显示所有数据
                ResetToGetAllData();
            }

            /*根据传入的要修改的节点替换*/
            ResetByDict();

            /*重设查询条件*/
            ResetSearchConditions();

            /*重设查询排序*/
            ResetOrderField();
        }

        /// <summary>
        /// 用传入的节点对替换列表中的文本
        /// </summary>
        private void ResetByDict()
        {
            if (this.ReplaceDict == null)
                return;

            foreach (var item in this.ReplaceDict)
            {
                // Example: NodeName "Field" and OldText "A" give //XMLCondition/Field[.="A"]. Only
                // children whose whole text equals OldText receive NewText.
                string xpath = string.Format("//XMLCondition/{0}[.=\"{1}\"]", item.NodeName, item.OldText);

                foreach (XmlNode node in newDoc.SelectNodes(xpath))
                {
                    node.InnerText = item.NewText;
                }
            }
        }
        /// <summary>
        ///重置权限数据的权限等级,改为当前功能的权限,如果功能编号没有传入则用用搜索条件的中的功能编号
        /// </summary>
        private void ResetPopedomLevel()
        {
            string currentUser = XmlOperator.GetInnerText(oldDoc, "CurrentUser");
            // Reads from oldDoc, the unmodified copy. int.Parse throws if the stored FunCode text
            // is not a number.
            int oldFunCode = int.Parse(XmlOperator.GetInnerText(oldDoc, "FunCode"));
            // Example: GNID 0 with a stored FunCode of 12 looks up permissions for 12, while GNID
            // 30 looks them up for 30.
            int funCode = (this.GNID == 0) ? oldFunCode : this.GNID;
            var ds = dao.GetPopedom(currentUser, funCode);
            // A missing permission row for this user and function aborts the whole rebuild before
            // anything is saved.
            if (ds.IsEmptyRows())
                throw new Exception("获取权限数据出错！");

            // Only the first row's value is written to PopedomLevel.
            string value = ds.Tables[0].Rows[0].EMGet<string>("管理");

            XmlOperator.ModifyNodeText(newDoc, "PopedomLevel", value);
        }

        /// <summary>
        /// 重置模块信息
        /// </summary>
        private void ResetModuleInfo()
        {
            if (this.GNID == 0)
                return;

            string viewName;
            string keyField;

            // When SysModuleList has no matching row, viewName and keyField come back as empty
            // strings and are still written.
            dao.GetModViewAndKeyField(this.GNID, out viewName, out keyField);
            XmlOperator.ModifyNodeText(newDoc, "FunCode", this.GNID.ToString());
            XmlOperator.ModifyNodeText(newDoc, "ViewName", viewName);
            XmlOperator.ModifyNodeText(newDoc, "KeyField", keyField);

            //重设要显示的列
            SearchFieldItem = string.IsNullOrEmpty(SearchFieldItem) ? "*" : SearchFieldItem;
            // An empty SearchFieldItem becomes "*" on the property itself, so the change persists
            // on this instance and not only in the XML.
            XmlOperator.ModifyNodeText(newDoc, "SearchFieldItem", SearchFieldItem);

        }

        /// <summary>
        /// 在有传入查询条件字符串的情况下，重置查询条件节点
        /// </summary>
        private void ResetSearchConditions()
        {
            // An empty ConditionXml keeps the stored conditions, including any edits made by
            // ReplaceDict.
            if (string.IsNullOrEmpty(this.ConditionXml))
                return;

            //清空旧的搜索条件
            ClearSearchConditions();
            XmlOperator.ModifyNodeText(newDoc, "XmlConditionGroup", this.ConditionXml);
        }

        /// <summary>
        /// 检索条件清空
        /// </summary>
        private void ClearSearchConditions()
        {
            XmlOperator.ModifyNodeText(newDoc, "XmlConditionGroup", "");
        }

        /// <summary>
        /// 设置为取到所有数据
        /// </summary>
        private void ResetToGetAllData()
        {
            // int.MaxValue is written as 2147483647.
            XmlOperator.ModifyNodeText(newDoc, "ReaderData", int.MaxValue.ToString());
        }

        /// <summary>
        /// 重置查询排序字段
        /// </summary>
        private void ResetOrderField()
        {
            // The group is reset to empty through ClearOrderField. Then one XMLOrderCondition is
            // added and filled with OrderField and SortMethod, so several sort columns share a
            // single XFieldName value.
            ClearOrderField();
            XmlNode parentNode = newDoc.SelectSingleNode("//XMLOrderConditionGroup");

            XmlOperator.AddXmlNode(newDoc, parentNode, "XMLOrderCondition", "");

            XmlOperator.AddXmlNode(newDoc, "XMLOrderCondition", "XFieldName", this.OrderField);
            XmlOperator.AddXmlNode(newDoc, "XMLOrderCondition", "XOrder", this.SortMethod);

        }

        /// <summary>
        /// 清空排序条件节点
        /// </summary>
        private void ClearOrderField()
        {
            XmlOperator.ModifyNodeText(newDoc, "XMLOrderConditionGroup", "");
        }



        /// <summary>
        /// 保存重设后的源数据xml到eminterface的EMSession表里
        /// </summary>
        private string SaveToEMSession()
        {
            /*新生成的GUID用来代替之前的*/
            Guid newGuid = Guid.NewGuid();
            string newGUIDStr = newGuid.ToString();
            // Only a status of exactly 1 counts as saved; any other count makes GetNewGUID return
            // null.
            int status = dao.SaveToEMSession(newGUIDStr, newDoc.InnerXml);
            if (status == 1)
                return newGUIDStr;

            return null;
        }

        /// <summary>
        /// 取得以前的xml数据对象
        /// </summary>
        private void Init()
        {
            DataSet ds = dao.GetEMSession(OldGUID);
            // An OldGUID without an EMSession row throws here, which stops Execute before any
            // edit.
            if (!ds.IsEmptyRows())
            {
                //EMSessionXML
                string xml = ds.Tables[0].Rows[0].EMGet<string>("EMSessionXML");
                // LoadXml replaces earlier content, so rerunning Execute starts again from the
                // stored version.
                oldDoc.LoadXml(xml);
                newDoc.LoadXml(xml);
            }
            else
            {
                throw new Exception("根据OldGUID没有取到数据！");
            }
        }

    }

    /// <summary>
    /// 节点替换
    /// </summary>
    public class NodeReplacement
    {
        /// <summary>
        /// One rule for ResetByDict: a child of XMLCondition named NodeName whose full text equals
        /// OldText gets NewText.
        /// </summary>
        private string _NodeName;

        /// <summary>
        /// 节点名称
        /// </summary>
        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        private string _OldText;

        public string OldText
        {
            get { return _OldText; }
            set { _OldText = value; }
        }

        private string _NewText;

        public string NewText
        {
            get { return _NewText; }
            set { _NewText = value; }
        }
    }
}

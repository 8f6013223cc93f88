/*
 * Copies a saved query session. The XML stored under an existing GUID is loaded twice, once as an
 * untouched reference and once as a working copy, and a fixed sequence of resets then rewrites the
 * copy from the public properties. The caller sets GNID, SearchFieldItem, ConditionXml,
 * OrderField, SortMethod, ResetToAll and ReplaceDict before calling a public method, because
 * Execute reads them only at that point. GetNewGUID stores the rewritten XML under a fresh GUID
 * through the DAO and returns that GUID, while GetSearchGUIDXml returns the rewritten XML without
 * storing it. NodeReplacement carries one node name, the text to find in it and the text to put in
 * its place.
 */
using MinoLix.Util.Xml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
namespace ContractMgrService.BrasaVel
{
    /// <summary>
    /// 根据旧的GUID生成新的GUID，并进行一些重置动作。
    /// </summary>
    public class CreateNewByOldGUID
    {
        /// <summary>
        /// 查询的时候根据这个GUID将数据取到并保存到Xml文档，再调用此类提供的方法以获取需要的内容。
        /// </summary>
        /// <param name="oldGUID">数据从TransformReport取得，传输时传入的GUID值。</param>
        public CreateNewByOldGUID(string oldGUID)
        {
            // The private setter keeps the GUID fixed after construction, so every Execute reloads
            // the same stored session.
            this.OldGUID = oldGUID;
            this.dao = new CreateNewByOldGUIDDao();
            // Default direction written to XOrder by ResetOrderField unless the caller sets
            // another value.
            this.SortMethod = "ASC";
            // Both documents start empty, and GetSearchGUIDXml takes an empty newDoc as the sign
            // that Execute has not yet run.
            this.oldDoc = new System.Xml.XmlDocument();
            this.newDoc = new System.Xml.XmlDocument();
        }

        /// <summary>
        /// oldDoc keeps the values as stored and is read for CurrentUser and FunCode, while newDoc
        /// receives every change and is what gets returned or saved.
        /// </summary>
        private XmlDocument oldDoc;
        private XmlDocument newDoc;
        private CreateNewByOldGUIDDao dao;

        #region 属性
        /// <summary>
        /// 获取获取在创建类时传入的GUID值
        /// </summary>
        public string OldGUID
        {
            get
            {
                return this._OldGUID;
            }
            private set
            {
                this._OldGUID = value;
            }
        }
        private string _OldGUID;

        /// <summary>
        /// 获取或设置GNID(功能编号)
        /// </summary>
        public int GNID
        {
            get
            {
                return this._GNID;
            }
            set
            {
                this._GNID = value;
            }
        }
        /// <summary>
        /// A value of 0 means keep the session's own function code: the permission lookup then uses
        /// the stored FunCode, and ResetModuleInfo does nothing.
        /// </summary>
        private int _GNID;

        /// <summary>
        /// 获取或设置生成XML时需要添加的SearchFieldItem标记的文本内容
        /// </summary>
        public string SearchFieldItem
        {
            get
            {
                return this._SearchFieldItem;
            }
            set
            {
                this._SearchFieldItem = value;
            }
        }
        private string _SearchFieldItem;

        /// <summary>
        /// 获取或设置查询条件的XML,这个XML将塞入到XMLCondition/XmlConditionGroup标记下
        /// </summary>
        public string ConditionXml
        {
            get
            {
                return this._ConditionXml;
            }
            set
            {
                this._ConditionXml = value;
            }
        }
        private string _ConditionXml;

        /// <summary>
        /// 获取或设置排序的字段名称
        /// </summary>
        public string OrderField
        {
            get
            {
                return this._OrderField;
            }
            set
            {
                this._OrderField = value;
            }
        }
        private string _OrderField;

        /// <summary>
        /// 获取或设置是否重置取所有数据
        /// </summary>
        public bool ResetToAll
        {
            get
            {
                return this._ResetToAll;
            }
            set
            {
                this._ResetToAll = value;
            }
        }
        /// <summary>
        /// When true, Execute raises ReaderData in the copy to int.MaxValue.
        /// </summary>
        private bool _ResetToAll;

        /// <summary>
        /// 获取或设置将指定的节点值替换成新的字符值
        /// </summary>
        public List<NodeReplacement> ReplaceDict
        {
            get
            {
                return this._ReplaceDict;
            }
            set
            {
                this._ReplaceDict = value;
            }
        }
        /// <summary>
        /// Null skips the replacement step. Entries are applied in list order, so a later entry can
        /// match text written by an earlier one for the same node name.
        /// </summary>
        private List<NodeReplacement> _ReplaceDict;

        /// <summary>
        /// 获取或设置排序方式。默认为ASC
        /// </summary>
        public string SortMethod
        {
            get
            {
                return this._SortMethod;
            }
            set
            {
                this._SortMethod = value;
            }
        }
        private string _SortMethod;
        #endregion

        #region 公共方法
        /// <summary>
        /// 创建新的GUID记录
        /// </summary>
        /// <returns>返回新的GUID值</returns>
        public string GetNewGUID()
        {
            // Execute runs on every call and reloads both documents from storage, so each call
            // builds the copy afresh and stores it under a different GUID.
            Execute();
            return SaveToEMSession();
        }

        /// <summary>
        /// 获取创建后的查询XML
        /// </summary>
        /// <returns>用于查询的XML</returns>
        public string GetSearchGUIDXml()
        {
            // Execute runs only on the first call here, so later calls return the same XML even if
            // the properties change in between, unless GetNewGUID has rebuilt the copy.
            if (this.newDoc.DocumentElement == null)
            {
                Execute();
            }
            return this.newDoc.InnerXml;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 执行整个复制动作。
        /// </summary>
        private void Execute()
        {
            // Init must come first because it loads the documents that every later step reads or
            // edits. ResetByDict runs before the conditions are rewritten, so text supplied
            // through ConditionXml is never matched by the replacements.
            Init();
            ResetPopedomLevel();
            ResetModuleInfo();
            if (this.ResetToAll)
            {
                ResetToGetAllData();
            }
            ResetByDict();
            ResetSearchConditions();
            ResetOrderField();
        }

        /// <summary>
        /// 根据输入的替换词典进行节点的替换动作。
        /// </summary>
        private void ResetByDict()
        {
            if (this.ReplaceDict == null)
            {
                return;
            }
            System.Xml.XmlNodeList nodeList;
            string sql;
            foreach (NodeReplacement nr in this.ReplaceDict)//遍历替换词典
            {
                // This matches only direct children of an XMLCondition element whose whole text
                // equals OldText. For example, NodeName "Status" and OldText "1" give
                // //XMLCondition/Status[.="1"].
                sql = string.Format("//XMLCondition/{0}[.=\"{1}\"]", nr.NodeName, nr.OldText);
                nodeList = this.newDoc.SelectNodes(sql);
                foreach (XmlNode node in nodeList)//遍历查到出的节点
                {
                    // Every matching node is changed, and if nothing matches the document stays as
                    // it was.
                    node.InnerText = nr.NewText;
                }
            }
        }

        /// <summary>
        /// 重置权限级别
        /// </summary>
        private void ResetPopedomLevel()
        {
            string userID = XmlOperator.GetInnerText(this.oldDoc, "CurrentUser");
            // int.Parse throws if the stored FunCode is missing or is not a whole number, which
            // aborts Execute before anything is saved.
            int funCode = int.Parse(XmlOperator.GetInnerText(this.oldDoc, "FunCode"));
            // Example: GNID 0 with a stored FunCode of 105 looks up 105, while GNID 230 looks up
            // 230 whatever was stored.
            int newFunCode = this.GNID == 0 ? funCode : GNID;
            System.Data.DataSet ds = dao.GetPopedom(userID, newFunCode);
            // If there is no permission row for this user and function, the whole copy stops with
            // an exception.
            if (ds.IsEmptyRows())
            {
                throw new Exception("获取权限数据出错！");
            }
            // Only the 管理 column of the first row is used, and it is copied into PopedomLevel.
            string popLevel = ds.Tables[0].Rows[0].EMGet<string>("管理");
            XmlOperator.ModifyNodeText(this.newDoc, "PopedomLevel", popLevel);
        }

        /// <summary>
        /// 重置模块相关信息
        /// </summary>
        private void ResetModuleInfo()
        {
            if (this.GNID == 0)
            {
                return;
            }
            string viewName, keyField;
            // If SysModuleList has no row for GNID, viewName and keyField come back empty and are
            // still written to the copy.
            dao.GetModViewAndKeyField(GNID, out viewName, out keyField);
            XmlOperator.ModifyNodeText(this.newDoc, "FunCode", this.GNID.ToString());
            XmlOperator.ModifyNodeText(this.newDoc, "ViewName", viewName);
            XmlOperator.ModifyNodeText(this.newDoc, "KeyField", keyField);
            // An unset SearchFieldItem becomes "*", and the default is written back to the
            // property, so it also applies on later runs.
            this.SearchFieldItem = string.IsNullOrEmpty(this.SearchFieldItem) ? "*" : this.SearchFieldItem;
            XmlOperator.ModifyNodeText(this.newDoc, "SearchFieldItem", this.SearchFieldItem);
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        private void ResetSearchConditions()
        {
            // With no ConditionXml, the stored conditions are kept unchanged.
            if (string.IsNullOrEmpty(this.ConditionXml))
            {
                return;
            }
            // The group is emptied before ConditionXml is written into it.
            ClearSearchConditions();
            XmlOperator.ModifyNodeText(this.newDoc, "XmlConditionGroup", this.ConditionXml);
        }

        private void ClearSearchConditions()
        {
            XmlOperator.ModifyNodeText(this.newDoc, "XmlConditionGroup", "");
        }

        private void ResetToGetAllData()
        {
            // 2147483647 is the largest int value.
            XmlOperator.ModifyNodeText(this.newDoc, "ReaderData", int.MaxValue.ToString());
        }

        private void ResetOrderField()
        {
            // The group is emptied first, so any stored order conditions are replaced by a single
            // one built from OrderField and SortMethod, even when OrderField is null.
            ClearOrderField();
            XmlNode orderGroup = this.newDoc.SelectSingleNode("//XMLOrderConditionGroup");
            XmlOperator.AddXmlNode(this.newDoc, orderGroup, "XMLOrderCondition", "");
            // These two calls name their parent as XMLOrderCondition, the node the previous call
            // has just created.
            XmlOperator.AddXmlNode(this.newDoc, "XMLOrderCondition", "XFieldName", this.OrderField);
            XmlOperator.AddXmlNode(this.newDoc, "XMLOrderCondition", "XOrder", this.SortMethod);
        }

        private void ClearOrderField()
        {
            XmlOperator.ModifyNodeText(this.newDoc, "XMLOrderConditionGroup", "");
        }

        /// <summary>
        /// 保存新创建的GUID到服务器
        /// </summary>
        /// <returns>新的GUID值</returns>
        private string SaveToEMSession()
        {
            string guid = Guid.NewGuid().ToString();
            // The new GUID is returned only when the insert reports exactly one affected row, and
            // any other count gives null rather than an exception.
            int rtn = dao.SaveToEMSession(guid, this.newDoc.InnerXml);
            if (rtn == 1)
                return guid;
            return null;
        }

        private void Init()
        {
            // Both documents load the same XML. LoadXml replaces any earlier content, so each
            // Execute starts again from the stored state.
            System.Data.DataSet ds = dao.GetEMSession(this.OldGUID);
            if (!ds.IsEmptyRows())
            {
                // Only the first matching row is used.
                string xml = ds.Tables[0].Rows[0].EMGet<string>("EMSessionXML");
                this.oldDoc.LoadXml(xml);
                this.newDoc.LoadXml(xml);
            }
            else
                throw new Exception("根据OldGUID没有取到数据！");
        } 
        #endregion
    }

    #region 枚举/附属类
    /// <summary>
    /// 用于节点内容替换时传入的对象
    /// </summary>
    public class NodeReplacement
    {
        /// <summary>
        /// 获取或设置节点的名称
        /// </summary>
        public string NodeName
        {
            get
            {
                return this._NodeName;
            }
            set
            {
                this._NodeName = value;
            }
        }
        private string _NodeName;

        /// <summary>
        /// 获取或设置旧值
        /// </summary>
        public string OldText
        {
            get
            {
                return this._OldText;
            }
            set
            {
                this._OldText = value;
            }
        }
        /// <summary>
        /// This text is compared with the node's whole text and must match exactly.
        /// </summary>
        private string _OldText;

        /// <summary>
        /// 获取或设置新的替代的值
        /// </summary>
        public string NewText
        {
            get
            {
                return this._NewText;
            }
            set
            {
                this._NewText = value;
            }
        }
        private string _NewText;
    }
    #endregion
}

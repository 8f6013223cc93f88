/*
 * Keeps a list of grouping conditions (field, participation mode, operation, date grouping and
 * sort order) in a one-table DataSet held in a temporary data store, and turns client callbacks
 * into edits of that table. GridViewCallBack reads an EditType from the callback XML and sends it
 * to add, edit, delete or clear-all. Each of these first reloads the stored DataSet and binds it
 * with InitalOperDS, then changes it through the inherited Add, Modify or Delete, and the change
 * is saved back to the store. EditGroupCondition turns a condition XML into parallel field and
 * value lists, adding a language-dependent caption next to each code. GetDataXml and GetEMGrid
 * read the stored table to produce condition XML or a display grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Xml;
using EMDataCache;
using MinoLix.EMData;
using MinoLix.BeldeVex;
using MinoLix.Util.Xml;
using Mirono.DEO.Typed;

namespace RalroRia.Webs.EntityClass
{
    /// <summary>
    /// Row storage, the operator dataset, and Add/Modify/Delete come from VelriLio. The public
    /// operations here reload the stored table before acting, so they work from the last saved copy
    /// rather than from what the operator dataset held before the call.
    /// </summary>
    public class GroupConditionVindicator : VelriLio
    {
        /// <summary>
        /// Used as a column name. getLanguage reads the column named Language and the column named
        /// Language + "_Title" from an EMUILanguage row, and the participating-field caption reads
        /// the Language column of a SysBaseViewFindConfig row.
        /// </summary>
        private string _Language;
        /// <summary>
        /// Handed to a new EMClientDataCache as its container on every EditGroupCondition call, so
        /// caption lookups read the application-wide cache.
        /// </summary>
        private System.Web.HttpApplicationState _application;
        /// <summary>
        /// Passed to the grid as its key column. The constructor sets it to the 编号 column that
        /// AddRow numbers.
        /// </summary>
        public string KeyFieldName;

        #region 属性
        public string Language {
            get { return _Language;}
            set {_Language = value;}
        }//获取当前用户语言

        public System.Web.HttpApplicationState Application {
            get { return _application; }
            set { _application = value; }
        }//服务器缓存

        #endregion

        #region 方法

        #region 基本方法

        /// <summary>
        /// A false return from the store becomes an exception carrying the store's message, so a
        /// caller such as InitGroupConditionDataTable cannot carry on as if the table were saved.
        /// </summary>
        public void SaveTempDs()
        {
            string errmsg = "";
            bool saveResult = TempDataStoreOp.Save(GetOperatorDS(), out errmsg);
            if (!saveResult)
            {
                throw new Exception(errmsg);
            }
        }
     

        /// <summary>
        /// Failure is detected by a non-empty error message, not by a null result. Callers index
        /// Tables[0] straight away, so InitGroupConditionDataTable must have stored a table before
        /// any add, edit, delete or read runs.
        /// </summary>
        public DataSet LoadTempDs()
        {
            DataSet tempds = null;
            String errmsg = "";
            tempds = TempDataStoreOp.Load(out errmsg);
            if (!string.IsNullOrEmpty(errmsg))
            {
                throw new Exception(errmsg);
            }
            else
            {
                return tempds;
            }
        }

 
        /// <summary>
        /// The order matters: load, bind with InitalOperDS, delete, save. Without the bind step,
        /// Delete would act on whatever dataset the instance held before, not on the stored copy.
        /// </summary>
        protected void DeleteRowForRowIndex(int RowIndex)
        {
            DataSet Tempds = LoadTempDs();
            this.InitalOperDS(Tempds);

            // RowIndex is the row's position in the table, not its 编号 value. With rows numbered 1,
            // 2 and 4, index 2 removes the row numbered 4.
            this.Delete(RowIndex);  //按行序号删除
            string err;
            // The save result is checked here and a failure throws, so an error reaches the
            // callback caller instead of being lost.
            bool Saveflag = this.TempDataStoreOp.Save(this.GetOperatorDS(), out err);
            if (!Saveflag)
            {
                throw new Exception(err);
            }
        }
        
        
        

        /// <summary>
        /// Each After hook writes the operator dataset back to the store. Because every later call
        /// reloads from the store, a change that isn't saved here is not seen by the next callback.
        /// </summary>
        public override void AfterAdd()
        {
            string errmsg = "";
            TempDataStoreOp.Save(this.GetOperatorDS(), out errmsg);
        }

        public override void AfterModify()
        {
            string errmsg = "";
            TempDataStoreOp.Save(this.GetOperatorDS(), out errmsg);
        }

        public override void AfterDelete()
        {
            string errmsg = "";
            TempDataStoreOp.Save(this.GetOperatorDS(), out errmsg);
        }

        #endregion

        /// <summary>
        /// 初始化分组临时表
        /// </summary>
        public void InitGroupConditionDataTable()
        {
            // Column order matters: 编号 must be first, because AddRow reads column index 0 as the
            // last number. All columns are created with the default string type, so numbers are
            // stored as text.
            DataTable dt = new DataTable();
            dt.Columns.Add("编号");
            dt.Columns.Add("ParticipateFieldName");
            dt.Columns.Add("ParticipateFieldCaption");
            dt.Columns.Add("ParticipateMode");
            dt.Columns.Add("ParticipateModeCaption");
            dt.Columns.Add("OperationType");
            dt.Columns.Add("OperationTypeCaption");
            dt.Columns.Add("DateOperationType");
            dt.Columns.Add("DateOperationTypeCaption");
            dt.Columns.Add("SortType");
            dt.Columns.Add("SortTypeCaption");

            // Binds and saves a fresh one-table DataSet, replacing whatever the store held. The
            // ClearAll callback uses this to drop every condition row.
            DataSet Tempds = new DataSet();
            Tempds.Tables.Add(dt);
            this.InitalOperDS(Tempds);
            this.SaveTempDs();
        }
        /// <summary>
        /// 新增行
        /// </summary>
        /// <param name="RowXml"></param>
        public void AddRow(string RowXml)
        {
            // Malformed XML throws from LoadXml before anything is loaded or changed.
            XmlDocument conditiondom = new XmlDocument();
            conditiondom.LoadXml(RowXml);


            DataSet TempDs = LoadTempDs();
            this.InitalOperDS(TempDs);

            List<string> FieldList = new List<string>();
            List<object> ValueList = new List<object>();

            // The new number comes from the last row, not the largest one. Rows 1, 2, 3 give 4; if
            // row 3 is deleted, the next add reuses 3.
            if (TempDs.Tables[0].Rows.Count > 0)
            {
                FieldList.Add("编号");
                // Column 0 holds text, so Convert.ToInt32 parses it. A non-numeric value there
                // throws before anything is added.
                ValueList.Add(Convert.ToInt32(TempDs.Tables[0].Rows[TempDs.Tables[0].Rows.Count - 1][0]) + 1);   //从最后一行序号编号开始新增
            }
            else
            {
                FieldList.Add("编号");
                ValueList.Add(1);   //编号从1开始新增
            }
            // 编号 is added first, and EditGroupCondition then appends code and caption pairs. Field
            // and value lists stay the same length and in the same order, and Add depends on that.
            EditGroupCondition(conditiondom, FieldList, ValueList);

            this.Add(FieldList, ValueList);
        }
        /// <summary>
        /// 获取显示语言
        /// </summary>
        /// <param name="_EMLanguageEntitySet">EMUILanguage实体集</param>
        /// <param name="iID">ID</param>
        /// <param name="strCaption">输出EMUILanguage中当前查询实体名称</param>
        /// <param name="strTitle">输出EMUILanguage中当前查询实体标题</param>
        public void getLanguage(EntitySet<EMUILanguage> _EMLanguageEntitySet, int iID,
                    out string strCaption, out string strTitle)
        {
            // Both outputs start empty, so a null entity set or an ID with no matching row gives
            // empty strings instead of leaving the outputs unset.
            strCaption = "";
            strTitle = "";
            if (_EMLanguageEntitySet != null)
            {
                // The ID is matched against the ID column. The caption and title come from the
                // columns named by the current Language, so a language with no such column depends
                // on how GetValue handles an unknown name.
                EMUILanguage emLan = _EMLanguageEntitySet.FindFirst("ID", iID);
                if (emLan != null)
                {
                    strCaption = emLan.GetValue(this.Language).ToString();                             //实体名称
                    strTitle = emLan.GetValue(this.Language + "_Title").ToString();         //实体标题
                }
            }
        }
        /// <summary>
        /// 编辑分组条件
        /// </summary>
        /// <param name="SourceRow"></param>
        /// <param name="FieldList"></param>
        /// <param name="ValueList"></param>
        private void EditGroupCondition(XmlDocument SourceRow, List<string> FieldList, List<object> ValueList)
        {
            // A new cache wrapper is built on each call and bound to Application state. Both
            // entity sets come from it, not from UILanguageEntity.
            EMClientDataCache MyDataCache = new EMClientDataCache();
            MyDataCache.DataCacheContainer = this.Application;

            EntitySet<SysBaseViewFindConfig> myEntitySysBaseViewFindConfig   //查询字段列表
                               = MyDataCache.SysBaseViewFindConfig;

            EntitySet<EMUILanguage> _EMUILanguageEntitySet = MyDataCache.EMUILanguage;

            // GetElementsByTagName searches the whole document, so the full callback XML (which
            // also carries EditType and RowIndex) can be passed in. Only the first matching
            // element is used. A missing tag adds neither the code nor its caption.
            if (SourceRow.GetElementsByTagName("ParticipateFieldName").Count > 0)
            {
                FieldList.Add("ParticipateFieldName");
                ValueList.Add(SourceRow.GetElementsByTagName("ParticipateFieldName").Item(0).InnerText);

                // The caption falls back to the raw field name. It is replaced only when
                // SysBaseViewFindConfig has a row matching both ViewName and the field; for
                // example, field "Amount" with no such row is shown as "Amount".
                FieldList.Add("ParticipateFieldCaption");
                string fname = SourceRow.GetElementsByTagName("ParticipateFieldName").Item(0).InnerText;
                // The same two-key lookup is run here and again on the next statement: the first
                // call tests for a match, the second reads the Language column of the matched row.
                if (myEntitySysBaseViewFindConfig.FindFirst(new string[] { "ViewName", "FieleName" },
                    new object[] {ViewName,SourceRow.GetElementsByTagName("ParticipateFieldName").Item(0).InnerText})!=null)
                {
                    fname = myEntitySysBaseViewFindConfig.FindFirst(new string[] { "ViewName", "FieleName" },
                    new object[] { ViewName, SourceRow.GetElementsByTagName("ParticipateFieldName").Item(0).InnerText }).GetValue(Language).ToString();
                }
                ValueList.Add(fname);
            }
            // Unlike the later blocks, participation mode has no allowed-value check. Any text is
            // stored as given, and text that is not in ParticipateModeMap's table maps to ID "0".
            if (SourceRow.GetElementsByTagName("ParticipateMode").Count > 0)
            {
                FieldList.Add("ParticipateMode");
                ValueList.Add(SourceRow.GetElementsByTagName("ParticipateMode").Item(0).InnerText);

                string strCaption="";
                // An empty value gives "0" without calling the map. Otherwise the map returns an
                // ID from its fixed table or "0", so int.Parse only ever sees those strings.
                int iLanguageID = int.Parse(SourceRow.GetElementsByTagName("ParticipateMode").Item(0).InnerText == "" ?
                "0" : ParticipateModeMap(SourceRow.GetElementsByTagName("ParticipateMode").Item(0).InnerText));
                getLanguage(_EMUILanguageEntitySet, iLanguageID, out strCaption, out strCaption);

                FieldList.Add("ParticipateModeCaption");
                ValueList.Add(strCaption);
            }
            if (SourceRow.GetElementsByTagName("OperationType").Count > 0)
            {
                
                // A value that is not in the allowed list is not skipped. Both the code and its
                // caption are set to empty strings, so an edit that sends an unknown operation
                // clears those two columns.
                if (this.CheckOperationType(SourceRow.GetElementsByTagName("OperationType").Item(0).InnerText) == true)
                {
                    FieldList.Add("OperationType");
                    ValueList.Add(SourceRow.GetElementsByTagName("OperationType").Item(0).InnerText);

                    FieldList.Add("OperationTypeCaption");
                    string strCaption = "";
                    int iLanguageID = int.Parse(SourceRow.GetElementsByTagName("OperationType").Item(0).InnerText == "" ?
                    "0" : OperationTypeMap(SourceRow.GetElementsByTagName("OperationType").Item(0).InnerText));
                    getLanguage(_EMUILanguageEntitySet, iLanguageID, out strCaption, out strCaption);
                    ValueList.Add(strCaption);
                }
                else
                {
                    FieldList.Add("OperationType");
                    ValueList.Add("");

                    FieldList.Add("OperationTypeCaption");
                    ValueList.Add("");
                }
            }
            // Works the same way as the operation block: an allowed value gets a code and a
            // caption from DateGroupingType, and an unknown value blanks both columns.
            if (SourceRow.GetElementsByTagName("DateOperationType").Count > 0)
            {
                if (this.CheckDateOperationType(SourceRow.GetElementsByTagName("DateOperationType").Item(0).InnerText) == true)
                {
                    FieldList.Add("DateOperationType");
                    ValueList.Add(SourceRow.GetElementsByTagName("DateOperationType").Item(0).InnerText);

                    FieldList.Add("DateOperationTypeCaption");
                    string strCaption = "";
                    int iLanguageID = int.Parse(SourceRow.GetElementsByTagName("DateOperationType").Item(0).InnerText == "" ?
                    "0" : DateGroupingType(SourceRow.GetElementsByTagName("DateOperationType").Item(0).InnerText));
                    getLanguage(_EMUILanguageEntitySet,iLanguageID, out strCaption, out strCaption);
                    ValueList.Add(strCaption);
                }
                else
                {
                    FieldList.Add("DateOperationType");
                    ValueList.Add("");

                    FieldList.Add("DateOperationTypeCaption");
                    ValueList.Add("");
                }
            }
            // The sort order follows the same pattern, using CheckSortType for validation and
            // OrderType for the caption ID.
            if (SourceRow.GetElementsByTagName("SortType").Count > 0)
            {
                // The check uppercases the input before comparing, so "asc" and "ASC" both pass.
                if (this.CheckSortType(SourceRow.GetElementsByTagName("SortType").Item(0).InnerText) == true)
                {
                    FieldList.Add("SortType");
                    ValueList.Add(SourceRow.GetElementsByTagName("SortType").Item(0).InnerText);
                    FieldList.Add("SortTypeCaption");
                    string strCaption = "";
                    int iLanguageID = int.Parse(SourceRow.GetElementsByTagName("SortType").Item(0).InnerText == "" ? 
                    "0": OrderType(SourceRow.GetElementsByTagName("SortType").Item(0).InnerText));
                    getLanguage(_EMUILanguageEntitySet,iLanguageID, out strCaption, out strCaption);
                    ValueList.Add(strCaption);
                }
                else
                {
                    FieldList.Add("SortType");
                    ValueList.Add("");
                    FieldList.Add("SortTypeCaption");
                    ValueList.Add("");
                }
            }
        }

        #region Map

        /// <summary>
        /// 映射参与字段方式
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private static string ParticipateModeMap(string TypeName)
        {
            // All four maps work the same way: parse a fixed XML table of ID and text pairs, scan
            // it in order, and return the ID of the first entry whose text equals the input
            // exactly. If nothing matches or anything throws, the result is "0".
            string returnValue = "0";
            try
            {
                XmlDocument XmlData = new XmlDocument();
                // Each Table element must hold the ID first and the text second, because the loop
                // reads the two by child position, not by name.
                string mapXml = "<root>" +
                                "<Table>" +
                                    "<ID>285</ID>" +
                                    "<Chinese>分组</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>288</ID>" +
                                    "<Chinese>运算</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>291</ID>" +
                                    "<Chinese>日期分组</Chinese>" +
                             "</Table>" +
                             "</root>";
                XmlData.LoadXml(mapXml);
                // The document is rebuilt and parsed on every call, and the scan stops at the
                // first match.
                foreach (XmlNode node in XmlData.DocumentElement.ChildNodes)
                {
                    string value = node.ChildNodes[0].InnerText;
                    string strName = node.ChildNodes[1].InnerText;
                    if (TypeName == strName)
                    {
                        returnValue = value;
                        break;
                    }
                }
            }
            catch { }
            return returnValue;
        }

        /// <summary>
        /// 映射运算类型
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private static string OperationTypeMap(string TypeName)
        {
            // Same lookup pattern as ParticipateModeMap, over the operation names. The ID it
            // returns becomes the OperationTypeCaption lookup key.
            string returnValue = "0";
            try
            {
                XmlDocument XmlData = new XmlDocument();
                string mapXml = "<root>" +
                                "<Table>" +
                                    "<ID>297</ID>" +
                                    "<Chinese>总计</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>298</ID>" +
                                    "<Chinese>最大值</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>299</ID>" +
                                    "<Chinese>最小值</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>300</ID>" +
                                    "<Chinese>平均值</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>301</ID>" +
                                    "<Chinese>数目</Chinese>" +
                             "</Table>" +
                             "</root>";
                XmlData.LoadXml(mapXml);
                foreach (XmlNode node in XmlData.DocumentElement.ChildNodes)
                {
                    string value = node.ChildNodes[0].InnerText;
                    string strName = node.ChildNodes[1].InnerText;
                    if (TypeName == strName)
                    {
                        returnValue = value;
                        break;
                    }
                }
            }
            catch { }
            return returnValue;
        }

        /// <summary>
        /// 映射日期分组类型
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private static string DateGroupingType(string TypeName)
        {
            // Same lookup pattern over the date grouping names. Its result is parsed as the
            // DateOperationTypeCaption ID.
            string returnValue = "0";
            try
            {
                XmlDocument XmlData = new XmlDocument();
                string mapXml = "<root>" +
                                "<Table>" +
                                    "<ID>292</ID>" +
                                    "<Chinese>按年</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>293</ID>" +
                                    "<Chinese>按季</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>294</ID>" +
                                    "<Chinese>按月</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>295</ID>" +
                                    "<Chinese>按周</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>296</ID>" +
                                    "<Chinese>按日</Chinese>" +
                             "</Table>" +
                             "</root>";
                XmlData.LoadXml(mapXml);
                foreach (XmlNode node in XmlData.DocumentElement.ChildNodes)
                {
                    string value = node.ChildNodes[0].InnerText;
                    string strName = node.ChildNodes[1].InnerText;
                    if (TypeName == strName)
                    {
                        returnValue = value;
                        break;
                    }
                }
            }
            catch { }
            return returnValue;
        }

        /// <summary>
        /// 映射结果排序类型
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private static string OrderType(string TypeName)
        {
            // Same lookup pattern, but the match text is lowercase "asc" or "desc", compared
            // exactly as given.
            string returnValue = "0";
            try
            {
                XmlDocument XmlData = new XmlDocument();
                string mapXml = "<root>" +
                                "<Table>" +
                                    "<ID>1129</ID>" +
                                    "<Chinese>asc</Chinese>" +
                             "</Table>" +
                             "<Table>" +
                                    "<ID>1128</ID>" +
                                    "<Chinese>desc</Chinese>" +
                             "</Table>" +
                             "</root>";
                XmlData.LoadXml(mapXml);
                foreach (XmlNode node in XmlData.DocumentElement.ChildNodes)
                {
                    string value = node.ChildNodes[0].InnerText;
                    string strName = node.ChildNodes[1].InnerText;
                    if (TypeName == strName)
                    {
                        returnValue = value;
                        break;
                    }
                }
            }
            catch { }
            return returnValue;
        }
        #endregion

        #region CheckFun
        /// <summary>
        /// 日期分组类型检测
        /// </summary>
        /// <param name="DateOperationType"></param>
        /// <returns></returns>
        private bool CheckDateOperationType(string DateOperationType)
        {
            // The empty string is in the list, so a blank value passes the check. The caller then
            // maps it to ID "0" and stores a blank code.
            bool flag = false;

            List<string> AList = new List<string>() {
                "",
                "按年",
                "按季",
                "按月",
                "按周",
                "按日"
            };
            if (this.ContainsCheck(DateOperationType, AList) == true)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 运算类型检测
        /// </summary>
        /// <param name="OperationType"></param>
        /// <returns></returns>
        private bool CheckOperationType(string OperationType)
        {
            bool flag = false;
            // The allowed names here are the same texts as in OperationTypeMap's table, plus the
            // empty string.
            List<string> AList = new List<string>() {
                "",
                "总计",
                "最大值",
                "最小值",
                "平均值",
                "数目"
            };
            if (this.ContainsCheck(OperationType, AList) == true)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 结果排序类型检测
        /// </summary>
        /// <param name="SortType"></param>
        /// <returns></returns>
        private bool CheckSortType(string SortType)
        {
            bool flag = false;
            List<string> AList = new List<string>() {
                "",
                "ASC",
                "DESC"
            };
            // Uppercasing makes this check case-insensitive: "desc" becomes "DESC" and is
            // accepted.
            if (this.ContainsCheck(SortType.ToUpper(), AList) == true)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 包含检测
        /// </summary>
        /// <param name="Me"></param>
        /// <param name="collection"></param>
        /// <returns></returns>
        private bool ContainsCheck(string Me, List<string> collection)
        {
            // List.Contains uses the default string equality, which is exact and case-sensitive,
            // so callers must normalise case themselves where that matters.
            bool flag = false;
            if (collection.Contains(Me))
            {
                flag = true;
            }
            return flag;
        }
        #endregion
        /// <summary>
        /// 编辑行
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="EditRowXml"></param>
        public void EditRow(int RowIndex, string EditRowXml)
        {
            // Follows the same load-then-bind order as delete, so Modify acts on the stored copy.
            DataSet Tempds = LoadTempDs();
            this.InitalOperDS(Tempds);

            List<string> FieldList = new List<string>();
            List<object> ValueList = new List<object>();

            XmlDocument conditiondom = new XmlDocument();
            conditiondom.LoadXml(EditRowXml);

            // No 编号 entry is added, so the row keeps its number. Which other columns appear
            // depends on which tags the XML contains.
            EditGroupCondition(conditiondom, FieldList, ValueList);

            // RowIndex is a position in the table, like in DeleteRowForRowIndex.
            this.Modify(RowIndex, FieldList, ValueList);
        }
        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="RowIndex"></param>
        public void DeleteRow(int RowIndex)
        {
            this.DeleteRowForRowIndex(RowIndex); //调用按行索引删除方法
        }

        /// <summary>
        /// 获取xml
        /// </summary>
        /// <returns></returns>
        public string GetDataXml()
        {
            // Produces a root element with one XMLGroup element per row, in table order. Each
            // holds the five code columns; the captions and 编号 are left out.
            DataSet myData = LoadTempDs();
            XmlDocument GroupXml = new XmlDocument();
            // The declaration is only part of the loaded text. OuterXml then returns the document
            // as a string.
            GroupXml.LoadXml("<?xml version='1.0' encoding='UTf-8'?><root></root>");
            XmlNode root = GroupXml.DocumentElement;
            for (int i = 0; i < myData.Tables[0].Rows.Count; i++)
            {
                XmlNode XmlGroup = GroupXml.CreateNode(XmlNodeType.Element, "XMLGroup", "");
                root.AppendChild(XmlGroup);

                AddNode(myData, GroupXml, i, XmlGroup, "ParticipateFieldName", "ParticipateFieldName");
                AddNode(myData, GroupXml, i, XmlGroup, "ParticipateMode", "ParticipateMode");
                AddNode(myData, GroupXml, i, XmlGroup, "OperationType", "OperationType");
                AddNode(myData, GroupXml, i, XmlGroup, "DateOperationType", "DateOperationType");
                AddNode(myData, GroupXml, i, XmlGroup, "SortType", "SortType");
            }
            return GroupXml.OuterXml;
        }
        /// <summary>
        /// 添加节点
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="GroupXml"></param>
        /// <param name="i"></param>
        /// <param name="XmlGroup"></param>
        /// <param name="NodeName"></param>
        /// <param name="AFieldName"></param>
        private static void AddNode(DataSet ds, XmlDocument GroupXml, int i, XmlNode XmlGroup, string NodeName, string AFieldName)
        {
            // Each value is converted with ToString, so a DBNull cell is written as an empty
            // element.
            XmlNode ParticipateFieldName = GroupXml.CreateNode(XmlNodeType.Element, NodeName, "");
            ParticipateFieldName.InnerText = ds.Tables[0].Rows[i][AFieldName].ToString();
            XmlGroup.AppendChild(ParticipateFieldName);
        }

        /// <summary>
        /// 获取gridview
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public MilaVan.EMGrid GetEMGrid(int width, int height)
        {
            MilaVan.EMGrid emGrid = new MilaVan.EMGrid();

            var datasource = LoadTempDs();

            // Column captions are localised only when UILanguageEntity has been set. Otherwise
            // each DataColumn keeps its default caption, which is its column name.
            if (this.UILanguageEntity != null)
            {
                string sCaption;

                // The same variable receives both outputs, so the caption set is whichever value
                // GetEMLanguage writes last.
                GetEMLanguage(373, out sCaption, out sCaption);
                datasource.Tables[0].Columns["OperationTypeCaption"].Caption = sCaption;

                GetEMLanguage(374, out sCaption, out sCaption);
                datasource.Tables[0].Columns["DateOperationTypeCaption"].Caption = sCaption;

                GetEMLanguage(375, out sCaption, out sCaption);
                datasource.Tables[0].Columns["SortTypeCaption"].Caption = sCaption;

                GetEMLanguage(372, out sCaption, out sCaption);
                datasource.Tables[0].Columns["ParticipateModeCaption"].Caption = sCaption;

                GetEMLanguage(371, out sCaption, out sCaption);
                datasource.Tables[0].Columns["ParticipateFieldCaption"].Caption = sCaption;


            }
            // Captions are set on the DataSet before it is assigned, so the grid gets them at
            // Create.
            emGrid.SourceData = datasource;

            emGrid.KeyFieldName = KeyFieldName;
            emGrid.IsEditGrid = false;
            emGrid.ID = "GroupGrid";
            emGrid.Width = width;
            emGrid.ContentHeight = height;
            emGrid.ClientInstanceName = "GroupGrid";
            // Hides 编号 and every code column, so the visible columns are the five captions.
            // ControlHeadStyleSet is indexed by column name, and these names must match the ones
            // created in InitGroupConditionDataTable.
            emGrid.ControlHeadStyleSet["编号"].Visible = false;
            emGrid.ControlHeadStyleSet["OperationType"].Visible = false;
            emGrid.ControlHeadStyleSet["DateOperationType"].Visible = false;
            emGrid.ControlHeadStyleSet["SortType"].Visible = false;
            emGrid.ControlHeadStyleSet["ParticipateMode"].Visible = false;
            emGrid.ControlHeadStyleSet["ParticipateFieldName"].Visible = false;
            emGrid.ZebraCrossing = true;
            // Create runs after every property is set.
            emGrid.Create();
            return emGrid;
        }
        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="dom"></param>
        /// <returns></returns>
        public string GridViewCallBack(XmlDocument dom)
        {
            // An EditType outside the five cases, or "Show", leaves the stored table unchanged.
            switch (XmlOperator.GetInnerText(dom, "EditType"))
            {
                case "Show":

                    break;
                case "Add":
                    // The whole callback document is passed on. EditGroupCondition finds the
                    // condition tags by searching it, and ignores EditType and RowIndex.
                    string GroupConditionRowXml = dom.OuterXml;
                    this.AddRow(GroupConditionRowXml);
                    break;
                case "Delete":
                    // RowIndex text is parsed with Convert.ToInt32, which throws on non-numeric
                    // text before anything is deleted.
                    int deleteIndex = Convert.ToInt32(XmlOperator.GetInnerText(dom, "RowIndex"));
                    this.DeleteRow(deleteIndex);
                    break;
                case "ClearAll":
                    this.InitGroupConditionDataTable();
                    break;
                case "Edit":
                    int RowIndex = Convert.ToInt32(XmlOperator.GetInnerText(dom, "RowIndex"));
                    this.EditRow(RowIndex,dom.OuterXml);
                    break;
                default:
                    break;
            }
            // Every branch returns an empty string. The changes are kept only in the stored table,
            // which GetDataXml or GetEMGrid read later.
            return "";
        }

        /// <summary>
        /// 获取Language
        /// </summary>
        /// <param name="iID">ID</param>
        /// <param name="strCaption">输出EMUILanguage中当前查询实体名称</param>
        /// <param name="strTitle">输出EMUILanguage中当前查询实体标题</param>
        public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
        {
            // Uses the UILanguageEntity set on this instance through EMLanguageManage, not the
            // cached entity set that getLanguage receives. Without UILanguageEntity, both outputs
            // are empty.
            if (this.UILanguageEntity != null)
            {
                EMLanguageManage lan = new EMLanguageManage(this.Language, this.UILanguageEntity);
                lan.getLanguage(iID, out strCaption, out strTitle);
                return;
            }
            strTitle = "";
            strCaption = "";
        }
        #endregion

        #region 属性
        private int _emgnid;
        public int EMGNID
        {
            get { return _emgnid; }
            set { _emgnid = value; }
        }

        private string _ViewName;
        public string ViewName
        {
            get { return _ViewName; }
            set { _ViewName = value; }
        }//查询实体表名


        /// <summary>
        /// The constructor does not set this, so grid captions stay as column names until a caller
        /// assigns it.
        /// </summary>
        private EntitySet<EMUILanguage> _uiLanguageEntitySet;    //语言显示信息实体集

        public EntitySet<EMUILanguage> UILanguageEntity
        {
            get { return _uiLanguageEntitySet; }
            set { _uiLanguageEntitySet = value; }
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="language"></param>
        /// <param name="application"></param>
        /// <param name="emgnid"></param>
        /// <param name="viewname"></param>
        public GroupConditionVindicator(string language, System.Web.HttpApplicationState application, int emgnid,string viewname)
        {
            // The key field, store container and store type are set here, before any load or save.
            // TempDataStoreOp's Save and Load go through the operator set up from these values.
            this.KeyFieldName = "编号";
            this.OpStroreContainer = DataStoreTypeManager.GroumpSummaryContainer;
            this.DataStoreType = DataStoreTypeManager.GroumpSummaryStoreType;
            this._Language = language;
            this._application = application;
            _emgnid = emgnid;
            _ViewName = viewname;
        }
        #endregion

        private string userid = "";
        public string UserId
        {
            get { return userid; }
            set { userid = value; }
        }

        private int _FuncCode = 0;
        public int FuncCode
        {
            get { return _FuncCode; }
            set { _FuncCode = value; }
        }
    }
}

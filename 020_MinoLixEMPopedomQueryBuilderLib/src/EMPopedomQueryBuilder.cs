/*
 * Builds parameterised SQL SELECT text for one view from an XML list of filter conditions and an
 * XML list of sort fields, and adds a row-permission clause chosen by the user's grade and by
 * flags for which permission columns the view has. Callers set the properties, call ExecuteBuild,
 * then read the output strings together with StrParamsNameList and ParamsValueList, whose entries
 * pair by index. ExecuteBuild writes the SELECT and COUNT heads, then appends the parsed
 * conditions and closes their bracket. For version 0 or 2 it then adds the permission and
 * secret-grade groups, and finally the ORDER BY. Field names, brackets, link words and sort
 * directions from the XML are checked against fixed character rules before they go into the text,
 * and condition values are bound as parameters unless a condition compares with another field.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections;
namespace MinoLix.EMPopedomQueryBuilderLib
{
    /// <summary>
    /// One instance holds both the inputs and the outputs of a build; ExecuteBuild rewrites the
    /// output properties, the two parameter lists, intParamNum and the LIKE patterns on every call.
    /// </summary>
    public class EMPopedomQueryBuilder {
        /// <summary>
        /// 创建对象时初始值赋值
        /// </summary>
        public EMPopedomQueryBuilder() {
            // FindMode and QueryBuilderVersion keep their default 0, so a fresh instance follows
            // the version-0 path with no OR group of permission tests.
            this.AStrOutFields = "*";
            // ExecuteBuild clears these lists rather than replacing them, so the list objects stay
            // the same across builds.
            this.StrParamsNameList = new ArrayList();
            this.ParamsValueList = new ArrayList();
        }
        #region 属性变量
        /// <summary>
        /// 查询所依赖的视图名
        /// </summary>
        public String StrViewName {
            // Both head builders throw ArgumentException when this is null or blank; otherwise the
            // text goes into FROM unchanged.
            get { return AStrViewName; }
            set { AStrViewName = value; }
        }

        /// <summary>
        /// 查询需要返回的字段，
        /// 字段间用"，"分隔，
        /// 缺省为"*",
        /// 注意，该属性仅用于简单的语句号，如果是子查询语句，该属性不要使用
        /// </summary>
        public String StrOutFields {
            // Written into the SELECT list as given; CreateQueryHead writes "*" back through this
            // property when it is null or blank.
            get { return AStrOutFields; }
            set { AStrOutFields = value; }
        }



        /// <summary>
        /// 代表当前用户的编号，
        /// 数据库中我们的责任人，录入人
        /// </summary>
        public String StrUserID {
            // Bound as the value of the owner and typist parameters and, wrapped in '%', in the
            // director and share LIKE tests; compared case-insensitively with "admin", which turns
            // the OR group of permission tests off.
            get { return AStrUserID; }
            set { AStrUserID = value; }
        }

        /// <summary>
        /// 代表当前用户所在组的编号，
        /// 数据库中所属组字段由该参数进行对象
        /// </summary>
        public String StrUserDepartmentID {
            // Bound directly in department equality tests and, as strLikeDepartID, in the
            // share-department test and the grade C and E super-department tests.
            get { return AStrUserDepartmentID; }
            set { AStrUserDepartmentID = value; }
        }

        /// <summary>
        /// 当前用户上级组的以分号间隔的组编号字符串
        /// </summary>
        public String StrUserSuperDepartmentID {
            // Read only through strLikeSuperDepartID in the grade-B test of version 0; a value
            // "d1;d2" is bound as "%d1;d2%".
            get { return AStrUserSuperDepartmentID; }
            set { AStrUserSuperDepartmentID = value; }
        }

        /// <summary>
        /// 当前用户所属中心的编号
        /// </summary>
        public String StrUserManagerialdepartID {
            // Bound only in version 2, for grade B, when Existmanagerialdepart is set.
            get { return AStrUserManagerialdepartID; }
            set { AStrUserManagerialdepartID = value; }
        }

        /// <summary>
        /// 当前用户的管理权限：
        /// A：系统管理员
        /// B：单位组级管理员
        /// C：部门级管理员
        /// D：组级管理员
        /// E：员工本人
        /// </summary>
        public string strUserGrade {
            // Compared by exact string equality with single upper-case letters, so "a" or "A "
            // match no grade branch.
            get { return FstrUserGrade; }
            set { FstrUserGrade = value; }
        }

        /// <summary>
        /// 查询XML字符串
        /// </summary>
        public String StrXMLQuery {
            get { return AStrXMLQuery; }
            set { AStrXMLQuery = value; }
        }


        /// <summary>
        /// 排序XML字符串
        /// </summary>
        public String StrXMLOrder {
            get { return AStrXMLOrder; }
            set { AStrXMLOrder = value; }
        }

        /// <summary>
        /// 创建用于返回询数据集的查询语句
        /// </summary>
        public String StrOutSQL {
            // Set by ExecuteBuild to the full SELECT, including permission, secret-grade and ORDER
            // BY parts.
            get { return AStrOutSQL; }
            set { AStrOutSQL = value; }
        }

        /// <summary>
        /// 创建用于返回询数据集的查询语句(没有排序字段)
        /// </summary>
        public String StrOutSQLNoOrder {
            // Same text as StrOutSQL, up to but not including the ORDER BY part.
            get { return AStrOutSQLNoOrder; }
            set { AStrOutSQLNoOrder = value; }
        }

        /// <summary>
        /// 创建用于获取查询语句
        /// </summary>
        public String StrOutCountSQL {
            // Has the same WHERE text as StrOutSQL, with COUNT(*) as the select list and no ORDER
            // BY, so both statements bind the same parameter lists.
            get { return AStrOutCountSQL; }
            set { AStrOutCountSQL = value; }
        }

        /// <summary>
        /// 输出的除去from的where语句
        /// </summary>
        public String StrOutWherePart {
            // Holds " WHERE (" plus the finished condition text; that opening bracket pairs with
            // the " ) " ExecuteBuild appends after the XML conditions.
            get { return AStrOutWherePart; }
            set { AStrOutWherePart = value; }
        }

        /// <summary>
        /// 输出用于查询的from语句
        /// </summary>
        public String StrOutFromPart {
            // Rebuilt from StrViewName on each ExecuteBuild.
            get { return AStrOutFromPart; }
            set { AStrOutFromPart = value; }
        }

        /// <summary>
        /// 输出用于查询的排序语句
        /// </summary>
        public String StrOutOrderPart {
            // Assigned only when the order XML yields at least one XMLOrderCondition; otherwise it
            // keeps whatever value it had before the call.
            get { return AStrOutOrderPart; }
            set { AStrOutOrderPart = value; }
        }

        /// <summary>
        /// 权限构建模式，0:表示无需数据权限，即直接采用查询条件
        ///1：表示有数据权限，需要采用"权限过滤关键字段+查询条件"
        /// </summary>
        public Int32 FindMode {
            // Only the value 1 turns on the OR group of permission tests; grade A or user "admin"
            // sets it to 0 during a build, and the property stays 0 afterwards.
            get { return FFindMode; }
            set { FFindMode = value; }
        }

        /// <summary>
        /// 作为构造查询语句时的关键字段：责任人
        /// </summary>
        public Boolean ExistPrincipal {
            get { return FExistPrincipal; }
            set { FExistPrincipal = value; }
        }

        /// <summary>
        /// 作为查询语句构造时的关键字段：部门
        /// </summary>
        public Boolean ExistDepart {
            // Read in version 0 for grades C and D, and in version 2 to choose the first
            // permission term.
            get { return FExistDepart; }
            set { FExistDepart = value; }
        }

        /// <summary>
        /// 作为查询语句构造时的关键字段：上级员工ID列表
        /// </summary>
        public Boolean ExistDirectorList {
            // Adds the 上级员工列表 LIKE test for any grade in version 0 when FindMode is 1.
            get { return FExistDirectorList; }
            set { FExistDirectorList = value; }
        }

        /// <summary>
        /// 作为查询语句构造时的关键字段：公开记录标志
        /// </summary>
        public Boolean ExistPublic {
            get { return FExistPublic; }
            set { FExistPublic = value; }
        }

        /// <summary>
        /// 作为构造查询语句时的关键字段：共享员工ID列表 
        /// </summary>
        public Boolean ExistShare {
            get { return FExistShare; }
            set { FExistShare = value; }
        }

        /// <summary>
        /// 作为构造查询语句时的关键字段：上级部门ID列表
        /// </summary>
        public Boolean ExistSuperDepartList {
            get { return FExistSuperDepartList; }
            set { FExistSuperDepartList = value; }
        }

        /// <summary>
        /// 作为构造查询语句时的关键字段：录入员ID
        /// </summary>
        public Boolean ExistTypist {
            get { return FExistTypist; }
            set { FExistTypist = value; }
        }

        /// <summary>
        /// 作为构造查询语句时的关键字段：共享部门 
        /// </summary>
        public Boolean ExistSharedepart {
            get { return FExistSharedepart; }
            set { FExistSharedepart = value; }
        }

        /// <summary>
        /// 构造语句中是否存在字段：所属中心编号
        /// </summary>
        public Boolean Existmanagerialdepart {
            get { return FExistmanagerialdepart; }
            set { FExistmanagerialdepart = value; }
        }

        /// <summary>
        /// 如果字段存在，所属中心编号字段的名称
        /// </summary>
        public String managerialdepartfield {
            get { return Fmanagerialdepartfield; }
            set { Fmanagerialdepartfield = value; }
        }

        /// <summary>
        /// 查询语句中涉及密级字段的值
        /// </summary>
        public Int32 secretgrade {
            // Bound as @emParasecretgrade and tested as 密级 <= this value; read only when
            // Existsecretgrade is true.
            get { return Fsecretgrade; }
            set { Fsecretgrade = value; }
        }

        /// <summary>
        /// 构造语句中是否存在字段：密级
        /// </summary>
        public Boolean Existsecretgrade {
            get { return FExistsecretgrade; }
            set { FExistsecretgrade = value; }
        }

        /// <summary>
        /// 构造查询语句的版本号
        /// </summary>
        public Int32 QueryBuilderVersion {
            // ExecuteBuild handles 0 and 2; any other value adds neither the permission group nor
            // the secret-grade group, since the latter is appended inside the permission helpers.
            get { return FQueryBuilderVersion; }
            set { FQueryBuilderVersion = value; }
        }
        
       
        #endregion


        #region 方法
        /// <summary>
        /// 还原XML中的特殊字符
        /// </summary>
        /// <param name="strRet"></param>
        /// <returns></returns>
        private String UnRepXml(String strRet) {
            // Works on text that XmlElement.InnerText has already decoded, so these forms are
            // escaped once more in the XML: "&amp;lt;" in the XML reaches here as "&lt;" and
            // leaves as "<".
            strRet = strRet.Replace("&amp;", "&");
            strRet = strRet.Replace("&lt;", "<");
            strRet = strRet.Replace("☆", ">");
            return strRet;
        }

        /// <summary>
        /// 判断字段名称是否只包含字母、数字、下划线、点号、方括号及成对的圆括号（如 year([签订日期])）
        /// </summary>
        private Boolean IsSafeSqlName(String strName) {
            // A null name counts as acceptable, so a condition with no XFieldName element passes
            // this check and writes no field.
            if (strName == null) {
                return true;
            }
            // Tracks bracket depth: '(' adds one and ')' takes one away. A ')' that drops below
            // zero fails at once, and a bracket left open fails at the end. "year([签订日期])" goes to
            // 1, then back to 0, and passes; "a)(b" fails at its first ')'.
            int intDepth = 0;
            foreach (char c in strName.Trim()) {
                if (c == '(') {
                    intDepth++;
                }
                else if (c == ')') {
                    if (--intDepth < 0) {
                        return false;
                    }
                }
                else if (!(char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '[' || c == ']')) {
                    return false;
                }
            }
            return intDepth == 0;
        }

        /// <summary>
        /// 判断字符串是否只包含指定字符及空白
        /// </summary>
        private Boolean IsOnlyChar(String strText, char chAllowed) {
            // True for null, empty, or text such as "  ((  "; "(a" fails. The padding spaces
            // GetNodeCondition adds are therefore accepted.
            return strText == null || strText.All(c => c == chAllowed || char.IsWhiteSpace(c));
        }

        /// <summary>
        /// 把界面过来的逻辑运算符解释成SQL语句中的逻辑运算符
        /// </summary>
        private String TranslateStrOpertorToSQLOpertor(string AstrOpertor) {
            String strRet = null;
            // Matching is case-insensitive through ToLower; an unrecognised word returns null,
            // which the caller writes as blank space, so the condition gets no operator.
            switch (AstrOpertor.ToLower()) {
                case "equal":
                    strRet = "=";
                    break;
                case "notequal":
                    strRet = "<>";
                    break;
                case "less":
                    strRet = "<";
                    break;
                case "lessequal":
                    strRet = "<=";
                    break;
                case "greater":
                    strRet = ">";
                    break;
                case "greaterequal":
                    strRet = ">=";
                    break;
                case "like":
                    strRet = "LIKE";
                    break;
                case "notlike":
                    strRet = "NOT LIKE";
                    break;
                // These two take no right-hand value; GetNodeCondition compares with these exact
                // strings to skip binding a parameter.
                case "equalnull":
                    strRet = "IS NULL";
                    break;
                case "notequalnull":
                    strRet = "IS NOT NULL";
                    break;
                // IN and NOT IN make GetNodeCondition split the value on commas and write a
                // bracketed list of parameters.
                case "in":
                    strRet = "IN";
                    break;
                case "notin":
                    strRet = "NOT IN";
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// 创建查询语句
        /// </summary>
        public void ExecuteBuild() {
            // Four builders: the full SELECT, a copy taken before ORDER BY, the COUNT query, and
            // the shared condition text that is appended to both the SELECT and COUNT heads.
            StringBuilder strSQL = new StringBuilder();
            StringBuilder strsqlCondNoOrder = new StringBuilder();
            StringBuilder strCountSQL = new StringBuilder();
            StringBuilder strQueryCondition = new StringBuilder();
            // The LIKE patterns must be set before any permission helper runs, because those
            // helpers bind them; a user ID "u7" gives "%u7%".
            strLikeSuperDepartID = '%' + this.AStrUserSuperDepartmentID + '%';
            strLikeDepartID = '%' + this.AStrUserDepartmentID + '%';
            strLikeUserID = '%' + this.AStrUserID + '%';
            // Clearing the lists and the counter makes every call start numbering at @emParaAuto0
            // and drops the previous call's parameters.
            StrParamsNameList.Clear();
            ParamsValueList.Clear();
            intParamNum = 0;
            // Both heads throw ArgumentException on a blank view name before any XML is parsed;
            // each ends with an open "(" that the " ) " below closes.
            CreateQueryHead(strSQL);
            CreateCountQueryHead(strCountSQL);
            // 先创建查询条件
            CreateQueryConditionPart(strQueryCondition);
            // With zero XMLCondition elements the text would be "WHERE (  )"; " 1=1 " keeps the
            // bracket valid.
            if (strQueryCondition.ToString().Trim() == "") {
                strQueryCondition.Append(" 1=1 ");
            }
            strQueryCondition.Append(" ) ");
            // Permission and secret-grade groups go after the closing bracket, joined with AND,
            // e.g. "WHERE ( a OR b ) AND ( 责任人 = @emParaZRRID OR ... ) AND (
            // 密级<=@emParasecretgrade )".
            if (this.FQueryBuilderVersion == 0) {
                CreateQueryPopedomPart(strQueryCondition);
            }
            if (this.FQueryBuilderVersion == 2) {
                CreateQueryPopedomPartforver2(strQueryCondition);
            }
            strSQL.Append(strQueryCondition);
            // The no-order copy is taken here, before CreateQueryOrderPart appends to strSQL.
            strsqlCondNoOrder.Append(strSQL);
            // 再创建排序规则
            CreateQueryOrderPart(strSQL);
            // The COUNT text gets the same condition text, permission groups included, but no
            // ORDER BY.
            strCountSQL.Append(strQueryCondition);

            this.AStrOutSQL = strSQL.ToString();
            this.AStrOutCountSQL = strCountSQL.ToString();
            this.AStrOutSQLNoOrder = strsqlCondNoOrder.ToString();
            this.AStrOutFromPart = " FROM " + this.StrViewName + " ";
            // strQueryCondition already ends with the permission groups, so this WHERE text
            // matches the one inside StrOutSQL.
            this.AStrOutWherePart = " WHERE (" + strQueryCondition + " ";
        }
               
        /// <summary>
        /// 创建查询条件子句
        /// </summary>
        private void CreateQueryConditionPart(StringBuilder strqueryconditionpart) {
            XmlDocument XmlConditionDoc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities named in the
            // query XML.
            XmlConditionDoc.XmlResolver = null;
            XmlConditionDoc.InnerXml = this.AStrXMLQuery;
            XmlElement QxmlRoot = XmlConditionDoc.DocumentElement;
            // 从 XML 文档中获取特定 XmlNode 对象的 XmlNodeList
            XmlNodeList Conditions = QxmlRoot.GetElementsByTagName("XMLCondition");
            int WhoCount = Conditions.Count;
            int Checker = 0;
            foreach (XmlNode CondNode in Conditions) {
                XmlNodeList XCNL = CondNode.ChildNodes;
                Checker = Checker + 1;
                // Only the last condition is flagged as the end, so its XLinkLogic is ignored and
                // nothing follows it before the closing bracket.
                if (WhoCount == Checker) {
                    GetNodeCondition(XCNL, strqueryconditionpart, true);
                }
                else {
                    GetNodeCondition(XCNL, strqueryconditionpart, false);
                }
            }
        }

        /// <summary>
        /// 创建查询语句的头部
        /// </summary>
        private void CreateQueryHead(StringBuilder strquery) {
            // View V with fields "a,b" produces "SELECT a,b FROM V WHERE  ( ".
            if (this.StrViewName == null || this.StrViewName.Trim() == "") {
                throw (new ArgumentException("没有提供视图名称", "original"));
            }
            strquery.Append("SELECT ");
            if (this.StrOutFields == null || this.StrOutFields.Trim() == "") {
                this.StrOutFields = "*";
            }
            strquery.Append(this.StrOutFields);
            strquery.Append(" FROM ");
            strquery.Append(this.StrViewName);
            strquery.Append(" WHERE ");
            strquery.Append(" ( ");
        }
        /// <summary>
        /// Same head as CreateQueryHead but with COUNT(*) in place of the field list, so
        /// StrOutFields plays no part here.
        /// </summary>
        private void CreateCountQueryHead(StringBuilder strquery) {
            if (this.StrViewName == null || this.StrViewName.Trim() == "") {
                throw (new ArgumentException("没有提供视图名称", "original"));
            }
            strquery.Append("SELECT ");
            strquery.Append(" COUNT(*) ");
            strquery.Append(" FROM ");
            strquery.Append(this.StrViewName);
            strquery.Append(" WHERE ");
            strquery.Append(" ( ");
        }

        /// <summary>
        /// 创建权限控制语句
        /// </summary>
        /// <param name="strsql"></param>
        private void CreateQueryPopedomPart(StringBuilder strsql) {
            StringBuilder strsqlTemp = new StringBuilder();
            // The grade-A/admin check runs before the FindMode test, so these users get no OR
            // group whatever FindMode was; the wrapper still adds the secret-grade group.
            if (this.strUserGrade == "A" || this.AStrUserID.ToLower() == "admin") {
                FindMode = 0;
            }
            if (this.FindMode == 1) {
                // When FindMode is 1 the owner test always comes first, which gives every later "
                // OR ..." fragment a left operand.
                strsqlTemp.Append("  责任人 = @emParaZRRID");
                this.StrParamsNameList.Add("@emParaZRRID");
                this.ParamsValueList.Add(this.AStrUserID);

                // Each grade branch compares strUserGrade with a different letter, so at most one
                // of them runs and none of their parameter names is added twice.
                if (this.strUserGrade == "B" && this.ExistSuperDepartList) {
                    strsqlTemp.Append(" OR  上级部门列表 LIKE " + "@" + "emParaUserSuperDepartMentList");
                    this.StrParamsNameList.Add("@" + "emParaUserSuperDepartMentList");
                    this.ParamsValueList.Add(this.strLikeSuperDepartID);
                }
                // Grade C tests 上级部门列表 against strLikeDepartID and also matches its own 部门编号
                // exactly when the view has that column.
                if (this.strUserGrade == "C") {
                    if (this.ExistSuperDepartList) {
                        strsqlTemp.Append(" OR  上级部门列表 LIKE " + "@" + "emParaUserSuperDepartMentList");
                        this.StrParamsNameList.Add("@" + "emParaUserSuperDepartMentList");
                        this.ParamsValueList.Add(this.strLikeDepartID);
                    }

                    if (this.ExistDepart) {
                        strsqlTemp.Append(" OR  部门编号 = " + "@" + "emParaUserDepartMentID");
                        this.StrParamsNameList.Add("@" + "emParaUserDepartMentID");
                        this.ParamsValueList.Add(this.AStrUserDepartmentID);
                    }
                }
                if (this.strUserGrade == "D" && this.ExistDepart) {
                    strsqlTemp.Append(" OR  部门编号 = " + "@" + "emParaUserDepartMentID");
                    this.StrParamsNameList.Add("@" + "emParaUserDepartMentID");
                    this.ParamsValueList.Add(this.AStrUserDepartmentID);
                }
                if (this.strUserGrade == "E" && this.ExistSuperDepartList) {
                    strsqlTemp.Append(" OR  上级部门列表 LIKE " + "@" + "emParaUserSuperDepartMentList");
                    this.StrParamsNameList.Add("@" + "emParaUserSuperDepartMentList");
                    this.ParamsValueList.Add(this.strLikeDepartID);
                }
                if (this.ExistDirectorList) {
                    strsqlTemp.Append(" OR   上级员工列表 LIKE " + " @" + "emParaUserSuperEmployeeList");
                    this.StrParamsNameList.Add("@" + "emParaUserSuperEmployeeList");
                    this.ParamsValueList.Add(this.strLikeUserID);
                }
                // Each remaining helper appends an " OR ..." fragment and its parameter only when
                // its Exist flag is set; the share test reuses the user LIKE pattern.
                addSharemantosql(strLikeUserID, strsqlTemp);
                addPublicmarktosql(strsqlTemp);
                addTypisttosql(strsqlTemp);
                addSharedeparttosql(strsqlTemp);
            }
            // Called even when FindMode is not 1, so the secret-grade group is added for admins
            // too.
            addPopedomWraperTosql(strsql, strsqlTemp);
        }


        /// <summary>
        /// 创建权限控制语句(现有版本)
        /// </summary>
        /// <param name="strsql"></param>
        private void CreateQueryPopedomPartforver2(StringBuilder strsql) {
            StringBuilder strsqlTemp = new StringBuilder();
            if (this.strUserGrade == "A" || this.AStrUserID.ToLower() == "admin") {
                FindMode = 0;
            }
            if (this.FindMode == 1) {
                // Version 2 begins with the department test, or, when the view has no department
                // column, with 1 = @emParaone bound to the integer 1; either way the later " OR
                // ..." fragments have a left operand.
                if (this.ExistDepart) {
                    strsqlTemp.Append(" 部门编号 = " + "@" + "emParaUserDepartMentID");
                    this.StrParamsNameList.Add("@" + "emParaUserDepartMentID");
                    this.ParamsValueList.Add(this.AStrUserDepartmentID);
                }
                else {
                    strsqlTemp.Append(" 1 = " + "@" + "emParaone");
                    this.StrParamsNameList.Add("@" + "emParaone");
                    this.ParamsValueList.Add(1);
                }

                // Grade B also sees rows whose 所属中心编号 equals the user's managerial department ID.
                if (this.strUserGrade == "B" && this.Existmanagerialdepart) {
                    strsqlTemp.Append(" OR  " + "所属中心编号"+"=@"+"emParaUsermanagerialDepartMent");
                    this.StrParamsNameList.Add("@" + "emParaUsermanagerialDepartMent");
                    this.ParamsValueList.Add(this.AStrUserManagerialdepartID);
                }
                // Version 2 uses only the share-person, share-department and public helpers, in
                // that order, with no typist or director test.
                addSharemantosql(strLikeUserID, strsqlTemp);
                addSharedeparttosql(strsqlTemp);
                addPublicmarktosql(strsqlTemp);
            }
            addPopedomWraperTosql(strsql, strsqlTemp);
        }

        /// <summary>
        /// 创建排序语句
        /// </summary>
        /// <param name="strsql">添加排序语句的字符串</param>
        private void CreateQueryOrderPart(StringBuilder strsql) {
            //取得得排序XML字符串
            if (this.StrXMLOrder == "" || this.StrXMLOrder == null) {
                // Null or empty order XML leaves strsql and StrOutOrderPart untouched.
                return;
            }
            XmlDocument XmlOrderDoc = new XmlDocument();
            XmlOrderDoc.XmlResolver = null;
            XmlOrderDoc.InnerXml = StrXMLOrder;
            XmlElement QxmlRoot = XmlOrderDoc.DocumentElement;
            // 从 XML 文档中获取特定 XmlNode 对象的 XmlNodeList
            XmlNodeList Conditions = QxmlRoot.GetElementsByTagName("XMLOrderCondition");
            int WhoCount = Conditions.Count;
            int Checker = 0;
            if (WhoCount > 0) {
                StringBuilder strorderpart = new StringBuilder();
                foreach (XmlNode CondNode in Conditions) {
                    // The first item opens ORDER BY and each later one is preceded by a comma;
                    // items Name/DESC and Age/blank give " ORDER BY  Name  DESC , Age ".
                    if (Checker == 0) {
                        strorderpart.Append(" ORDER BY ");
                    }
                    else {
                        strorderpart.Append(",");
                    }
                    XmlNodeList XCNL = CondNode.ChildNodes;
                    foreach (XmlNode XN in XCNL) {
                        XmlElement XEL = (XmlElement)XN;
                        // Child tag names are lower-cased, so XFieldName and xfieldname are both
                        // read; other tags are ignored, but every child must be an element because
                        // of the cast above.
                        switch (XN.Name.ToLower()) {
                            case "xfieldname":
                                if (!IsSafeSqlName(XEL.InnerText)) {
                                    throw (new ArgumentException("排序字段名称无效"));
                                }
                                strorderpart.Append(" " + XEL.InnerText + " ");
                                break;
                            case "xorder":
                                String strOrderDir = XEL.InnerText.Trim().ToUpper();
                                // A blank direction is accepted and writes no direction keyword;
                                // the untrimmed original text is appended, limited by this check
                                // to ASC, DESC or whitespace in any letter case.
                                if (strOrderDir != "ASC" && strOrderDir != "DESC" && strOrderDir != "") {
                                    throw (new ArgumentException("排序方式无效"));
                                }
                                strorderpart.Append(" " + XEL.InnerText + " ");
                                break;
                        }

                    }
                    Checker = Checker + 1;
                }
                // Written only when at least one item exists, so an order XML with a root but no
                // items adds nothing.
                strsql.Append(strorderpart);
                this.StrOutOrderPart = strorderpart.ToString();
            }
        }

        /// <summary>
        /// 根据在XmlNodeList里的子节点的值创建查询字符串
        /// </summary>
        /// <param name="XCNL"></param>
        /// <param name="strquery"></param>
        /// <param name="boolEndCond"></param>
        private void GetNodeCondition(XmlNodeList XCNL, StringBuilder strquery, Boolean boolEndCond) {
            // Each child tag is read into one local; a repeated tag overwrites the earlier value,
            // tags are matched case-sensitively, and missing tags leave their local null.
            String strXLeftParenthesis = null;
            String strXFieldName = null;
            String strXOperator = null;
            String strXDataType = null;
            String strXConditionType = null;
            String strXConditionValue = null;
            String strXRightParenthesis = null;
            String strXLinkLogicChar = null;
            String strEMParam = null;
            foreach (XmlNode XN in XCNL) {
                // Every child must be an element, since the cast throws on text or comment nodes.
                XmlElement XEL = (XmlElement)XN;
                switch (XN.Name) {
                    case "XLeftParenthesis":
                        strXLeftParenthesis = "  " + XEL.InnerText + "  ";
                        break;
                    case "XFieldName":
                        strXFieldName = "  " + XEL.InnerText + "  ";
                        break;
                    case "XOperator":
                        strXOperator = TranslateStrOpertorToSQLOpertor(XEL.InnerText);
                        break;
                    case "XDataType":
                        strXDataType = XEL.InnerText;
                        break;
                    case "XConditionType":
                        strXConditionType = XEL.InnerText;
                        // For isfield the value is another column name written as text, so no
                        // parameter name is reserved; any other type reserves @emParaAuto plus the
                        // current counter, e.g. @emParaAuto3 after three values were bound.
                        if (XEL.InnerText.ToLower() == "isfield") {
                            strEMParam = null;
                        }
                        else {
                            strEMParam = '@' + "emParaAuto" + intParamNum.ToString();
                        }
                        break;
                    case "XConditionValue":
                        {
                            strXConditionValue = XEL.InnerText;
                            // UnRepXml runs on every value, including isfield column names, before
                            // the checks below.
                            strXConditionValue = this.UnRepXml(strXConditionValue);
                        }
                        break;
                    case "XRightParenthesis":
                        strXRightParenthesis = "  " + XEL.InnerText + "  ";
                        break;
                    case "XLinkLogic":
                        strXLinkLogicChar = XEL.InnerText;
                        break;
                }
            }
            // Brackets may only be runs of '(' or ')' with spaces, such as "((" or ")"; a missing
            // element passes as null and writes nothing.
            if (!IsOnlyChar(strXLeftParenthesis, '(') || !IsOnlyChar(strXRightParenthesis, ')')) {
                throw (new ArgumentException("查询条件括号无效"));
            }
            if (!IsSafeSqlName(strXFieldName)) {
                throw (new ArgumentException("查询字段名称无效"));
            }
            // A column-name value is checked like XFieldName because it is written into the SQL
            // text rather than bound.
            if (strXConditionType != null && strXConditionType.ToLower() == "isfield" && !IsSafeSqlName(strXConditionValue)) {
                throw (new ArgumentException("查询条件字段无效"));
            }
            // Only non-final links are checked, because the final link is never written; the
            // comparison ignores case and surrounding spaces.
            if (boolEndCond == false && strXLinkLogicChar != null) {
                String strLink = strXLinkLogicChar.Trim().ToUpper();
                if (strLink != "AND" && strLink != "OR" && strLink != "NONE" && strLink != "") {
                    throw (new ArgumentException("查询条件连接符无效"));
                }
            }
            // Left "(", field Age, operator greater, type int, value 30, right ")" and link AND
            // give, spacing aside, "( Age > @emParaAuto0 ) AND", with 30 bound as an int.
            strquery.Append(strXLeftParenthesis);
            strquery.Append(strXFieldName);
            strquery.Append(" " + strXOperator + " ");
            // A condition without an XConditionType element fails here with a
            // NullReferenceException; the isfield branch writes the checked column name and binds
            // nothing.
            if (strXConditionType.ToLower() == "isfield") {
                strquery.Append(strXConditionValue);
            }
            else {
                // IS NULL and IS NOT NULL bind nothing and leave intParamNum unchanged, even
                // though a name was reserved above.
                if (strXOperator != "IS NULL" && strXOperator != "IS NOT NULL") {
                    // IN / NOT IN: each value of the comma-separated list is a parameter of its own, in brackets
                    bool boolValueList = strXOperator == "IN" || strXOperator == "NOT IN";
                    // Pieces are not trimmed: "1, 2" gives "1" and " 2"; numeric and boolean
                    // parsing accept the surrounding space, while string values keep it.
                    String[] strXValues = boolValueList ? strXConditionValue.Split(',') : new String[] { strXConditionValue };
                    if (boolValueList) {
                        strquery.Append("(");
                    }
                    for (int intValue = 0; intValue < strXValues.Length; intValue++)
                    {
                        // For "1,2,3" with the counter at 0 this writes
                        // "(@emParaAuto0,@emParaAuto1,@emParaAuto2)"; the first name comes from
                        // the XConditionType step and later ones are made here from the advanced
                        // counter.
                        if (intValue > 0) {
                            strquery.Append(",");
                            strEMParam = '@' + "emParaAuto" + intParamNum.ToString();
                        }
                        strXConditionValue = strXValues[intValue];
                        // The name and its value are added in the same pass, which keeps the two
                        // lists aligned by index.
                        this.StrParamsNameList.Add(strEMParam);
                        intParamNum = intParamNum + 1;
                        strquery.Append(strEMParam);
                        // LIKE values are wrapped so they match anywhere in the column: "abc" is
                        // bound as "%abc%".
                        if (strXOperator == "LIKE" || strXOperator == "NOT LIKE") {
                            String strTemp = '%' + strXConditionValue + '%';
                            strXConditionValue = strTemp;
                        }
                        // XDataType chooses the CLR type of the bound value; the numeric parses
                        // use the current culture and throw FormatException on bad text, and any
                        // other type word binds the text as a string.
                        switch (strXDataType.ToLower()) {
                            case "int":
                                this.ParamsValueList.Add(int.Parse(strXConditionValue));
                                break;
                            case "float":
                                this.ParamsValueList.Add(float.Parse(strXConditionValue));
                                break;
                            case "double":
                                this.ParamsValueList.Add(double.Parse(strXConditionValue));
                                break;
                            case "decimal":
                                this.ParamsValueList.Add(decimal.Parse(strXConditionValue));
                                break;
                            case "boolean":
                                this.ParamsValueList.Add(bool.Parse(strXConditionValue));
                                break;
                            default:
                                this.ParamsValueList.Add(strXConditionValue);
                                break;
                        }


                    }
                    if (boolValueList) {
                        strquery.Append(")");
                    }

                }
            }
            strquery.Append(strXRightParenthesis);
            // Non-final conditions end with their link word written straight after the right
            // bracket; a missing XLinkLogic writes nothing there.
            if (boolEndCond == false) {
                // None names no link: the next condition is then joined by AND (inferred from the callers,
                // which exclude a list of IDs, one condition each, linked by None)
                if (string.Equals(strXLinkLogicChar, "None", StringComparison.OrdinalIgnoreCase)) {
                    strXLinkLogicChar = "AND";
                }
                strquery.Append(strXLinkLogicChar);
            }
        }
       
        /// <summary>
        /// 拼接共享人SQL语句
        /// </summary>
        /// <param name="strLikeUserID"></param>
        /// <param name="strsqlTemp"></param>
        private void addSharemantosql(String strLikeUserID, StringBuilder strsqlTemp) {
            // The fragment starts with " OR", so it relies on the caller having written a first
            // term.
            if (this.FExistShare) {
                strsqlTemp.Append(" OR   共享人编号 LIKE  @emParaUserShareEmployeeList");
                this.StrParamsNameList.Add("@" + "emParaUserShareEmployeeList");
                this.ParamsValueList.Add(strLikeUserID);
            }
        }

        /// <summary>
        /// 添加共享部门的SQL语句
        /// </summary>
        /// <param name="strsqlTemp"></param>
        private void addSharedeparttosql(StringBuilder strsqlTemp) {
            // Matches rows whose 共享部门编号 text contains the user's department ID, through the
            // strLikeDepartID pattern.
            if (this.ExistSharedepart) {
                strsqlTemp.Append(" OR   共享部门编号 LIKE  @emParaUserSharedepartList");
                this.StrParamsNameList.Add("@emParaUserSharedepartList");
                this.ParamsValueList.Add(this.strLikeDepartID);
            }
        }

        /// <summary>
        /// 添加公开的SQL语句
        /// </summary>
        /// <param name="strsqlTemp"></param>
        private void addPublicmarktosql(StringBuilder strsqlTemp) {
            // Binds the boolean true, so the column is compared with a boolean value, not text.
            if (this.ExistPublic) {
                strsqlTemp.Append(" OR   公开标志=@emParaPublicMark");
                this.StrParamsNameList.Add("@emParaPublicMark");
                this.ParamsValueList.Add(true);
            }
        }

        /// <summary>
        /// 添加录入人的SQL语句
        /// </summary>
        /// <param name="strsqlTemp"></param>
        private void addTypisttosql(StringBuilder strsqlTemp) {
            // Binds the raw user ID for an exact match, unlike the LIKE-based share test.
            if (this.ExistTypist) {
                strsqlTemp.Append(" OR  录入人编号=@emParaTypistID");
                this.StrParamsNameList.Add("@emParaTypistID");
                this.ParamsValueList.Add(this.AStrUserID);
            }
        }

        /// <summary>
        /// 添加密级的SQL语句
        /// </summary>
        /// <param name="strsql"></param>
        private void addSecretgradetosql(StringBuilder strsql) {
            // Appended after the permission group with AND, outside any OR, so it narrows results
            // for every grade, admins included.
            if (this.FExistsecretgrade) {
                strsql.Append(" AND  ( ");
                strsql.Append(" 密级<=@emParasecretgrade");
                strsql.Append(" ) ");
                this.StrParamsNameList.Add("@emParasecretgrade");
                this.ParamsValueList.Add(this.Fsecretgrade);
            }
        }

        /// <summary>
        /// 将权限的SQL语句添加到查询语句中
        /// </summary>
        /// <param name="strsql"></param>
        /// <param name="strsqlTemp"></param>
        private void addPopedomWraperTosql(StringBuilder strsql, StringBuilder strsqlTemp) {
            // The fragment is empty exactly when FindMode was not 1 at the test; then no AND group
            // is written.
            if (!strsqlTemp.ToString().Equals("")) {
                strsql.Append(" AND ( ");
                strsql.Append(strsqlTemp.ToString());
                strsql.Append(" ) ");
            }
            this.addSecretgradetosql(strsql);
        }
        #endregion 方法

        #region 过程变量
        /// <summary>
        /// 参数名称数组
        /// </summary>
        public ArrayList StrParamsNameList;

        /// <summary>
        /// 参数的值列表
        /// </summary>
        public ArrayList ParamsValueList;

        private String AStrViewName;
        private String AStrOutFields;
        private String AStrUserID;
        private String AStrUserDepartmentID;
        private String AStrUserSuperDepartmentID;
        private String AStrUserManagerialdepartID;
        private String FstrUserGrade;
        private String AStrXMLQuery;
        private String AStrXMLOrder;
        private String AStrOutSQL;
        private String AStrOutSQLNoOrder;
        private String AStrOutCountSQL;
        private String AStrOutWherePart;
        private String AStrOutFromPart;
        private String AStrOutOrderPart;
        private Int32 FFindMode;
        private Boolean FExistPrincipal;
        private Boolean FExistDepart;
        private Boolean FExistDirectorList;
        private Boolean FExistPublic;
        private Boolean FExistShare;
        private Boolean FExistSuperDepartList;
        private Boolean FExistTypist;
        private Boolean FExistSharedepart;
        private Boolean FExistmanagerialdepart;
        private String Fmanagerialdepartfield;
        private Int32 Fsecretgrade;
        private Boolean FExistsecretgrade;
        private Int32 FQueryBuilderVersion;

        private int intParamNum;
        /// <summary>
        /// These '%' + ID + '%' patterns are rebuilt at the start of each ExecuteBuild and read by
        /// the permission helpers.
        /// </summary>
        private string strLikeSuperDepartID;
        private string strLikeDepartID;
        private string strLikeUserID;


        #endregion 过程变量
    }
}

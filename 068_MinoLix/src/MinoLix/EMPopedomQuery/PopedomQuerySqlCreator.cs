/*
 * Turns a request XML document into permission-filtered query SQL by filling an
 * EMPopedomQueryBuilder. GetCreateSearchSql wraps the condition and order fragments in root
 * documents and copies the output fields, view and user identity. It also loads the function's
 * permission-field configuration from the database to set which permission columns exist, picks a
 * find mode, then runs ExecuteBuild and returns StrOutSQL. GetParaList copies the builder's
 * parameter names and values into an EMParameterList by pairing them by position.
 */
using System;
using MinoLix.DataBaseClient;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.EMPopedomQueryBuilderLib;
using Mirono.DEO.Typed;
using ContractMgrService.ROService.Logic.DataRevelationServer;
using MinoLix.EMData;
using System.Configuration;

namespace MinoLix.EMPopedomQuery
{
    /// <summary>
    /// 拼通用查询SqlCreator，用于生成界面查询的SqlCreator
    /// </summary>
    class PopedomQuerySqlCreator
    {
        /// <summary>
        /// 根据EMPopedomQueryBuilder，返回查询的参数列表到输出参数searchParaList
        /// </summary>
        /// <param name="searchParaList"></param>
        /// <param name="createQuerySql"></param>
        public  void GetParaList(EMParameterList searchParaList, EMPopedomQueryBuilder createQuerySql)
        {
            // The counter i keeps ParamsValueList in step with the names. For example, the second
            // name is added with ParamsValueList[1], so the value list needs at least as many
            // entries as the name list.
            int i=0;
            foreach (string StrParaName in createQuerySql.StrParamsNameList)
            {
                searchParaList.Add(StrParaName, createQuerySql.ParamsValueList[i]);
                i++;
            }
        }
        /// <summary>
        /// 根据webparameters，返回生成查询的sql语句
        /// </summary>
        /// <param name="oXml"></param>
        /// <param name="CreateQuerySql"></param>
        public string GetCreateSearchSql(XmlDocument oXml, EMPopedomQueryBuilder CreateQuerySql)
        {
            //搜索条件
            string StrTempValue = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");
            //通用搜索条件的xml
            XmlDocument SearchConditionXml = new XmlDocument();
            XmlDeclaration xmldecl = SearchConditionXml.CreateXmlDeclaration("1.0", "UTF-8", "");
            SearchConditionXml.PrependChild(xmldecl);
            XmlElement xmlelem = SearchConditionXml.CreateElement("root");
            // The condition fragment goes in as a text node, not as parsed child elements, so any
            // markup characters in it appear escaped in InnerXml.
            XmlText xmltext = SearchConditionXml.CreateTextNode(StrTempValue);
            SearchConditionXml.AppendChild(xmlelem);
            SearchConditionXml.LastChild.AppendChild(xmltext);
            // InnerXml includes the UTF-8 declaration and the root element, and the result passes
            // through StrOperator.ReplaceSpeStr before the builder stores it.
            CreateQuerySql.StrXMLQuery = StrOperator.ReplaceSpeStr(SearchConditionXml.InnerXml);
            //排序条件
            string strOrderTemp = XmlOperator.GetInnerXml(oXml, "XMLOrderConditionGroup");//排序条件
            //通用排序条件的xml
            XmlDocument SearchOrderXml = new XmlDocument();
            XmlDeclaration xmldeclone = SearchOrderXml.CreateXmlDeclaration("1.0", "UTF-8", "");
            SearchOrderXml.PrependChild(xmldeclone);
            XmlElement xmlelemone = SearchOrderXml.CreateElement("root");
            XmlText xmltextone = SearchOrderXml.CreateTextNode(strOrderTemp);
            SearchOrderXml.AppendChild(xmlelemone);
            // The order fragment is wrapped the same way as the conditions, as escaped text inside
            // a root element.
            SearchOrderXml.LastChild.AppendChild(xmltextone);
            CreateQuerySql.StrXMLOrder = StrOperator.ReplaceSpeStr(SearchOrderXml.InnerXml);
            CreateQuerySql.StrOutFields = XmlOperator.GetInnerText(oXml, "SearchFieldItem");//输出字段名
            CreateQuerySql.StrViewName = XmlOperator.GetInnerText(oXml, "ViewName");//目标视图名
            // int.Parse throws when FunCode is missing or not numeric, so a valid function code is
            // a precondition of the whole build.
            int functionCode = int.Parse(XmlOperator.GetInnerText(oXml, "FunCode"));
            //从数据库中读取功能资料是否设置成权限细化之一
            EMModulePopedomFieldConfig FieldConfigData = new EntitySet<EMModulePopedomFieldConfig>(new DataRevelationDAO().GetEMModulePopedomFieldConfigData(functionCode)).FindFirst("GNID", functionCode);
            // FindFirst returns no row when nothing matches GNID = functionCode. In that case this
            // flag and every other existence flag below default to false.
            bool bolDepartConfig = (FieldConfigData != null) ? FieldConfigData.ExistDepart : false;
            bool bolSuperDepartConfig = (FieldConfigData != null) ? FieldConfigData.ExistSuperDepart : false;
            bool bolPrincipalConfig = (FieldConfigData != null) ? FieldConfigData.ExistPrincipal : false;
            bool bolPublicConfig = (FieldConfigData != null) ? FieldConfigData.ExistPublic : false;
            bool bolShareConfig = (FieldConfigData != null) ? FieldConfigData.ExistShare : false;
            bool bolDirectorConfig = (FieldConfigData != null) ? FieldConfigData.ExistDirector : false;//专办人字段
            bool bolTypistConfig = (FieldConfigData != null) ? FieldConfigData.ExistTypist : false;//起草者字段

            CreateQuerySql.Existmanagerialdepart = (FieldConfigData != null) ? FieldConfigData.Existmanagerialdepart : false;//分管部门是否存在
            CreateQuerySql.ExistSharedepart = (FieldConfigData != null) ? FieldConfigData.ExistSharedepart : false;//共享部门
            CreateQuerySql.Existsecretgrade = (FieldConfigData != null) ? FieldConfigData.Existsecretgrade : false;//密级
            string queryBuilderVer = System.Configuration.ConfigurationManager.AppSettings["PopedomQueryVer"];
            // When PopedomQueryVer is absent the version is 0. A value that is present but not
            // numeric makes int.Parse throw.
            CreateQuerySql.QueryBuilderVersion = queryBuilderVer == null ? 0 : int.Parse(queryBuilderVer.ToString());
            CreateQuerySql.ExistDepart = bolDepartConfig;
            CreateQuerySql.ExistSuperDepartList = bolSuperDepartConfig;
            CreateQuerySql.ExistPrincipal = bolPrincipalConfig;
            CreateQuerySql.ExistPublic = bolPublicConfig;
            CreateQuerySql.ExistShare = bolShareConfig;
            CreateQuerySql.ExistDirectorList = bolDirectorConfig;
            CreateQuerySql.ExistTypist = bolTypistConfig;
            // The user's grade, department, parent department, ID and managed department all come
            // from the request XML, not from the database.
            CreateQuerySql.strUserGrade = XmlOperator.GetInnerText(oXml, "PopedomLevel");//用户密级
            CreateQuerySql.StrUserDepartmentID = XmlOperator.GetInnerText(oXml, "DeptCode");//用户部门代码
            CreateQuerySql.StrUserSuperDepartmentID = XmlOperator.GetInnerText(oXml, "UpDeptCode");//用户上级部门代码
            CreateQuerySql.StrUserID = XmlOperator.GetInnerText(oXml, "CurrentUser");//用户ID
            CreateQuerySql.StrUserManagerialdepartID = XmlOperator.GetInnerText(oXml, "UserManagerialdepartID");//用户分管部门代码
            //特殊模块权限设置
            string strFcode = XmlOperator.GetInnerText(oXml, "FunCode");//模块代码
            // FindMode is 0 when no principal column is configured or the code text is exactly
            // "104", "105" or "127". For example, "127" with a principal column gives 0, and "200"
            // gives 1. The check compares raw text, while int.Parse above tolerates surrounding
            // spaces, so " 104" would get mode 1.
            if (!bolPrincipalConfig || strFcode.Equals("104") || strFcode.Equals("105") || strFcode.Equals("127"))//（起草权限细化已去除）
            {
                CreateQuerySql.FindMode = 0;
            }
            else
            {
                CreateQuerySql.FindMode = 1;
            }
            // Every property above must be set before ExecuteBuild runs, because the SQL is read
            // from StrOutSQL only after it.
            CreateQuerySql.ExecuteBuild();
            return CreateQuerySql.StrOutSQL;//不能使用GetSqlTreeSqlBuilderByXml()方法转化成treeSql，treeSql需单独传sql语句过来处理
        }
    }
}

/*
 * Filters a set of rows that are about to be cited. It re-queries them through an extra search
 * condition configured for the sponsoring function and field. CiteDataChecked turns every source
 * row's key into an XML equality condition, ORs them together inside one pair of parentheses, and
 * appends the configured condition group. CreateSql hands that XML to EMPopedomQueryBuilder, and
 * GetParaList copies the builder's parameters. Only rows that satisfy both the key list and the
 * extra condition replace sourceDs. Exceptions are logged and reported through errMsg.
 */
using System;
using System.Linq;
using System.Text;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.EMData;
using MinoLix.DataCache;
using MinoLix.DA.ROService.CiteDataServer;
using System.Data;
using System.Xml;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;

namespace MinoLix.BL.ROService.CiteDataServer
{
    /// <summary>
    /// 引用数据选择前检查
    /// </summary>
    public class BeforeCiteChecked
    {
        /// <summary>
        /// 查找记录是否过滤
        /// </summary>
        /// <returns></returns>
        public bool CiteDataChecked(ref DataSet sourceDs, int SponsorGNID, string SponsorFieldName, int citeSourceFunId, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                // Looks up any extra condition for this sponsor function and field. With no
                // configuration row, sourceDs is returned untouched.
                DataSet resultDs = new BeformCiteCheckedDAL().GetEMCiteDataSearchConditionConfig(SponsorGNID, SponsorFieldName);
                if (!(MinoLix.Util.DS.DataSetUtil.IsEmptyRows(resultDs)))
                {
                    string searchCondition = resultDs.Tables[0].Rows[0]["AppendSearchCondition"].ToString();
                    // An empty condition or an empty source set also leaves sourceDs unchanged.
                    if (!string.IsNullOrEmpty(searchCondition) && !(MinoLix.Util.DS.DataSetUtil.IsEmptyRows(sourceDs)))
                    {
                        // The key field comes from the cited source function's metadata. That
                        // column must exist in sourceDs, because the loop below reads it from
                        // every row.
                        SysModuleList sysModuleItem = SysMetaDataSet.MetaData.SysModuleList.FindFirst("FunctionID", citeSourceFunId);
                        string viewName =sysModuleItem.DataViewName ;
                        string keyFieldName = sysModuleItem.KeyFieldName;

                        StringBuilder strBuilder = new StringBuilder();
                        int index = 0;
                        // Parsing the configured condition before building means malformed XML
                        // throws before any query is made.
                        XmlDocument xmlDoc = XmlOperator.Load(searchCondition);
                        strBuilder.Append("<XmlConditionGroup>");
                        // Example: keys 1, 2 and 3 produce "(" on row 0, "or" after rows 0 and 1,
                        // and ")" plus "and" on row 2. The result is (key=1 or key=2 or key=3) and
                        // the configured conditions. A single row gets both parentheses and "and".
                        foreach (DataRow dr in sourceDs.Tables[0].Rows)
                        {

                            strBuilder.Append("<XMLCondition>");
                            if (index == 0)
                            {
                                strBuilder.Append("<XLeftParenthesis>(</XLeftParenthesis>");
                            }
                            else
                            {
                                strBuilder.Append("<XLeftParenthesis></XLeftParenthesis>");
                            }
                            // XDataType is the lowercased .NET type name of the key column, for
                            // example "int32" or "string". Each value is inserted as text.
                            strBuilder.Append("<XFieldName>" + keyFieldName + "</XFieldName><XDataType>" + sourceDs.Tables[0].Columns[keyFieldName].DataType.Name.ToLower() + "</XDataType><XOperator>Equal</XOperator><XConditionValue>" + dr[keyFieldName].ToString() + "</XConditionValue><XConditionType>isvalue</XConditionType>");
                            if (index == (sourceDs.Tables[0].Rows.Count - 1))
                            {
                                strBuilder.Append("<XRightParenthesis>)</XRightParenthesis>");
                                strBuilder.Append("<XLinkLogic>and</XLinkLogic>" + "</XMLCondition>");
                            }
                            else
                            {
                                strBuilder.Append("<XRightParenthesis></XRightParenthesis>");
                                strBuilder.Append("<XLinkLogic>or</XLinkLogic>" + "</XMLCondition>");
                            }
                            index++;
                        }
                        // The configured conditions follow the closing parenthesis, so the
                        // trailing "and" on the last key condition joins them.
                        strBuilder.Append(XmlOperator.GetInnerXml(xmlDoc, "XmlConditionGroup"));
                        strBuilder.Append("</XmlConditionGroup>");
                        // Results are ordered by key ascending.
                        strBuilder.Append("<XMLOrderConditionGroup><XMLOrderCondition><XFieldName>" + keyFieldName + "</XFieldName><XOrder>asc</XOrder></XMLOrderCondition></XMLOrderConditionGroup>");

                        // Wrapping everything in a root element lets CreateSql pull out both
                        // groups from one document.
                        XmlDocument doc = XmlOperator.Load("<root>" + strBuilder.ToString() + "</root>");
                        EMPopedomQueryBuilder createSql = new EMPopedomQueryBuilder();
                        createSql = CreateSql(doc, viewName, citeSourceFunId, createSql);
                        EMParameterList searchParaList = new EMParameterList();
                        GetParaList(searchParaList, createSql);
                        string search = createSql.StrOutSQLNoOrder;
                        // Replaces the caller's DataSet through ref. Source rows that fail the
                        // configured condition no longer appear.
                        sourceDs = new BeformCiteCheckedDAL().GetCiteData(searchParaList, search);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves sourceDs as it was, unless the failure happens after the
                // reassignment above.
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return flag;
        }

        /// <summary>
        /// 创建参数列表
        /// </summary>
        /// <param name="searchParaList"></param>
        /// <param name="createQuerySql"></param>
        private void GetParaList(EMParameterList searchParaList, EMPopedomQueryBuilder createQuerySql)
        {
            // Names and values are paired by position. ParamsValueList must have at least as many
            // entries as StrParamsNameList, in the same order.
            int paraIndex = 0;
            foreach (string str in createQuerySql.StrParamsNameList)
            {
                searchParaList.Add(str, createQuerySql.ParamsValueList[paraIndex]);
                paraIndex++;
            }
        }

        /// <summary>
        /// 生成sql
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="viewName"></param>
        /// <param name="funcode"></param>
        /// <param name="createQuerySql"></param>
        /// <returns></returns>
        private EMPopedomQueryBuilder CreateSql(XmlDocument doc, string viewName, int funcode, EMPopedomQueryBuilder createQuerySql)
        {
            // Each group's inner XML goes into a new root element as a text node. The serialized
            // InnerXml therefore carries the markup as escaped text before ReplaceSpeStr processes
            // it for the builder.
            string searchItemXML = XmlOperator.GetInnerXml(doc, "XmlConditionGroup");
            XmlDocument searchItemXMLDoc = new XmlDocument();
            XmlDeclaration xmlDeclaration1 = searchItemXMLDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
            searchItemXMLDoc.PrependChild(xmlDeclaration1);
            XmlElement elementRoot1 = searchItemXMLDoc.CreateElement("root");
            XmlText elementText1 = searchItemXMLDoc.CreateTextNode(searchItemXML);
            searchItemXMLDoc.AppendChild(elementRoot1);
            searchItemXMLDoc.LastChild.AppendChild(elementText1);
            createQuerySql.StrXMLQuery = StrOperator.ReplaceSpeStr(searchItemXMLDoc.InnerXml);

            string strXMLOrder = XmlOperator.GetInnerXml(doc, "XMLOrderConditionGroup");
            XmlDocument XMLOrderDoc = new XmlDocument();
            XmlDeclaration xmlDeclaration = XMLOrderDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
            XMLOrderDoc.PrependChild(xmlDeclaration);
            XmlElement elementRoot = XMLOrderDoc.CreateElement("root");
            XmlText elementText = XMLOrderDoc.CreateTextNode(strXMLOrder);
            XMLOrderDoc.AppendChild(elementRoot);
            XMLOrderDoc.LastChild.AppendChild(elementText);
            createQuerySql.StrXMLOrder = StrOperator.ReplaceSpeStr(XMLOrderDoc.InnerXml);
            // Selects every column from the source view. Each Exist* switch below is turned off
            // and the user grade is fixed at "A" before the build.
            createQuerySql.StrOutFields = "*";
            createQuerySql.StrViewName = viewName;
            createQuerySql.ExistDepart = false;
            createQuerySql.ExistSuperDepartList = false;
            createQuerySql.ExistPrincipal = false;
            createQuerySql.ExistPublic = false;
            createQuerySql.ExistShare = false;
            createQuerySql.ExistDirectorList = false;
            createQuerySql.ExistTypist = false;
            createQuerySql.Existmanagerialdepart = false;
            createQuerySql.ExistSharedepart = false;
            createQuerySql.Existsecretgrade = false;
            createQuerySql.QueryBuilderVersion = ContractMgrService.UI.Logic.PopedomQueryBuilderVer.PopedomQueryVer;
            createQuerySql.strUserGrade = "A";
            try
            {
                // Build errors are logged and swallowed, and the builder is still returned. The
                // caller then uses whatever StrOutSQLNoOrder holds.
                createQuerySql.FindMode = 0;
                createQuerySql.ExecuteBuild();
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return createQuerySql;
        }
    }
}

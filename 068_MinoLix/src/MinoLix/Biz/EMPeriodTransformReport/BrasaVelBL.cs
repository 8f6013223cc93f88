/*
 * Runs multi-period report transformations and returns the results as XML, as session entries or
 * as a FlexCel-rendered Excel workbook. Each transform builds its relation list from the schema
 * configuration, which it reads through the DAO created in the constructor. Configuration rows
 * with Status 0 are expanded into one relation per year, quarter or month between the begin and
 * end dates, and EMDSTransformation then produces the result and related data sets. The workbook
 * path reruns the bool transform for page 1, loads its XML back into a DataSet and fills a
 * template from the FlexCelTemplates folder beside the assembly. The DTO overload returns full
 * exception text in Error, while the other public methods log failures and return false or null
 * with the message in errMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.IO;
using System.Reflection;
using FlexCel.Core;
using FlexCel.Report;
using RemObjects.SDK.Types;
using System.Security.Cryptography;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.Common.EmException;
using System.Data.Common;

namespace MinoLix.Biz.EMPeriodTransformReport
{
    public class BrasaVelBL
    {
        /// <summary>
        /// Assigned in the constructor and used by BuildRelations and GetSchemas; GetTemplateNames
        /// calls a static DAO method instead.
        /// </summary>
        DSTransformationDAO dao;

        /// <summary>
        /// 报表转换
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="schemaId">模式编号</param>
        /// <param name="searchGUID">模式条件参数json</param>
        /// <param name="dtbegin">开始日期</param>
        /// <param name="dtend">"结束日期"</param>
        /// <param name="decimalMultiple"></param>
        /// <param name="authorityControl"></param>
        /// <param name="currentPage">CurrentPage=-1 查询所有数据,'=1'查询第一页数据</param>
        /// <returns></returns>
        public BrasaVelDTO DSTransform(int funId, int schemaId, string searchGUID, string dtbegin, string dtend, int decimalMultiple = 1, bool authorityControl = true, int currentPage = -1)
        {
            BrasaVelDTO retValue = new BrasaVelDTO() { };
            try
            {
                // Relations and AuthorityControl are assigned before Transform is called so that
                // the transformation uses them.
                EMDSTransformation ds = new EMDSTransformation(funId, searchGUID, currentPage, schemaId);
                ds.Relations = BuildRelations(schemaId, dtbegin, dtend);
                ds.AuthorityControl = authorityControl;
                DataSet dsResult = ds.Transform();

                // The undivided result is both stored in session under a fresh key and serialized
                // to XML.
                retValue.TransReportID = SetDataSetSission(dsResult);
                retValue.DataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsResult);

                DataSet dsMuiltiplied;
                // decimalMultiple selects the primary data. With 1, the original key and XML are
                // reused. Any other nonzero value divides every decimal column of a copy (1000
                // turns 12345.6 into 12.3456) and stores that copy under its own key. With 0,
                // neither branch runs and the Primary fields stay unset.
                if (decimalMultiple == 1)
                {
                    retValue.PrimaryTransReportID = retValue.TransReportID;
                    retValue.PrimaryDataXml = retValue.DataXml;
                }
                else if (decimalMultiple != 0)
                {
                    // Working on a copy leaves dsResult, already stored in session and serialized,
                    // unaffected by the division.
                    dsMuiltiplied = dsResult.Copy();
                    SetFieldDataMultiple(decimalMultiple, dsMuiltiplied, "System.Decimal");
                    retValue.PrimaryTransReportID = SetDataSetSission(dsMuiltiplied);
                    retValue.PrimaryDataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsMuiltiplied);
                }

                DataSet reData = ds.GetRelativeData();
                retValue.DetailXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(reData);
            }
            catch (Exception e)
            {
                // The exception is not logged here; its full ToString, including the stack trace,
                // goes back in Error, and any fields set before the failure remain in the DTO.
                retValue.Error = e.ToString();
            }


            return retValue;
        }

        /// <summary>
        /// Needs an active HttpContext with session state. Each call adds an entry under a new GUID
        /// and sets the whole session's timeout to 30 minutes.
        /// </summary>
        private string SetDataSetSission(DataSet ds)
        {
            string retValue = Guid.NewGuid().ToString();
            HttpContext.Current.Session[retValue] = ds;
            HttpContext.Current.Session.Timeout = 30;
            return retValue;
        }

        private static void SetFieldDataMultiple(int decimalMultiple, DataSet dsResult, string fieldType)
        {
            // Only columns of the given type in the first table are scaled; they are collected
            // first so the type test runs once per column rather than once per cell.
            List<DataColumn> redcimalColumnList = new List<DataColumn>();
            foreach (DataColumn dc in dsResult.Tables[0].Columns)
            {
                if (dc.DataType.ToString() == fieldType)
                {
                    redcimalColumnList.Add(dc);
                }
            }
            foreach (DataRow dr in dsResult.Tables[0].Rows)
            {
                foreach (DataColumn dc in redcimalColumnList)
                {
                    // DBNull cells are skipped; the decimal cast relies on fieldType being
                    // System.Decimal, which is the value the caller passes.
                    if (dr[dc] != DBNull.Value)
                    {
                        dr[dc] = (decimal)dr[dc] / decimalMultiple;
                    }
                }
            }
        }

        /// <summary>
        /// 多期转换WebService调用
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="schemaId">模式编号</param>
        /// <param name="searchGUID">条件表达式GUID</param>
        /// <param name="currentPage">查询类型:0搜索所有记录，1查询客户端列表</param>
        /// <param name="authorityControl">是否进行数据权限控制</param>
        /// <param name="dtbegin">开始日期</param>
        /// <param name="dtend">结束日期</param>
        /// <param name="dataXml">返回数据集Xml</param>
        /// <param name="detailXml">返回数据集Xml</param>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage, bool authorityControl, string dtbegin, string dtend, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
        {
            bool flag;
            dataXml = "";
            detailXml = "";
            errMsg = "";
            pageCount = 0;
            try
            {
                EMDSTransformation ds = new EMDSTransformation(funId, searchGUID, currentPage, schemaId);
                ds.Relations = BuildRelations(schemaId, dtbegin, dtend);
                ds.AuthorityControl = authorityControl;
                DataSet dsResult = ds.Transform();
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsResult);
                DataSet reData = ds.GetRelativeData();
                detailXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(reData);
                // PageCount is read only after Transform has run on this transformation object.
                pageCount = ds.PageCount;
                flag = true;
            }
            catch (Exception ex)
            {
                // Only the message goes to errMsg, unlike the DTO overload; the exception is also
                // logged.
                errMsg = ex.Message;
                Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }


        /// <summary>
        /// 多期转换WebService调用
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="schemaId">模式编号</param>
        /// <param name="searchGUID">条件表达式GUID</param>
        /// <param name="currentPage">查询类型:0搜索所有记录，1查询客户端列表</param>
        /// <param name="strDTbegin">开始日期</param>
        /// <param name="strDTend">结束日期</param>
        /// <param name="dataXml">返回数据集Xml</param>
        /// <param name="detailXml">返回数据集Xml</param>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage, string strDTbegin, string strDTend, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
        {
            // Same transform with data-authority control turned off.
            return DSTransform(funId, schemaId, searchGUID, currentPage, false, strDTbegin, strDTend, out dataXml, out detailXml, out pageCount, out errMsg);
        }

        private List<EMDSTransformRelation> BuildRelations(int schemaID, string strDTbegin, string strDTend)
        {
            // DateTime.Parse uses the current culture and throws on unparsable text; that lands in
            // Error for the DTO method and in errMsg for the bool methods.
            DateTime dtbegin = DateTime.Parse(strDTbegin);
            DateTime dtend = DateTime.Parse(strDTend);
            List<EMDSTransformRelation> relationList = new List<EMDSTransformRelation>();
            DataSet ds = dao.GetSchemaConfig(schemaID);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                // One EMPeriodDict, built from the begin date, is shared by every relation created
                // for this schema.
                EMPeriodDict EMPDict = new EMPeriodDict(dtbegin);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    //是否有特殊状态配置
                    if (dr.EMGet<int>("Status") == 0)
                    {
                        SettingSpcecialStatus(relationList, dr, dtbegin, dtend, EMPDict);
                    }
                    else
                    {
                        relationList.Add(new EMDSTransformRelation(dr, dtbegin, dtend, EMPDict));
                    }
                }
            }
            return relationList;
        }

        /// <summary>
        /// 设置存在特殊状态时的关联关系配置
        /// </summary>
        /// <param name="relationList"></param>
        /// <param name="dr"></param>
        /// <param name="dtbegin"></param>
        /// <param name="dtend"></param>
        /// <param name="EMPDict"></param>
        private void SettingSpcecialStatus(List<EMDSTransformRelation> relationList, DataRow dr, DateTime dtbegin, DateTime dtend, EMPeriodDict EMPDict)
        {
            string keyword = dr.EMGet<string>("ResultColName");
            // Iterates each calendar year from the begin year through the end year inclusive; an
            // end year earlier than the begin year adds nothing. ResultColName is checked for
            // @YEAR, then @QUARTER, then @MONTH, the first found picks the expansion, and a row
            // with none of them yields no relation.
            for (int y = dtbegin.Year; y <= dtend.Year; y++)
            {
                if (keyword.Contains("@YEAR"))
                {
                    GetSpceialStatusDataRowByYear(dr, dtbegin, dtend, y, relationList, EMPDict);
                }
                else if (keyword.Contains("@QUARTER"))
                {
                    GetSpceialStatusDataRowByQuarter(dr, dtbegin, dtend, y, relationList, EMPDict);
                }
                else if (keyword.Contains("@MONTH"))
                {
                    GetSpceialStatusDataRowByMonth(dr, dtbegin, dtend, y, relationList, EMPDict);
                }
            }
        }

        /// <summary>
        /// 获取特殊状态是按季度配置时对应的按月关联关系
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dtbegin"></param>
        /// <param name="dtend"></param>
        /// <param name="y"></param>
        /// <param name="relationList"></param>
        /// <param name="EMPDict"></param>
        private static void GetSpceialStatusDataRowByQuarter(DataRow dr, DateTime dtbegin, DateTime dtend, int y, List<EMDSTransformRelation> relationList, EMPeriodDict EMPDict)
        {
            // Converts a month to its quarter: month 5 gives 5/3 = 1 plus 1 for the remainder, so
            // quarter 2; month 6 gives 2 with no remainder, also quarter 2. Years strictly between
            // the begin and end years cover quarters 1 to 4.
            int beginQuarter = y == dtbegin.Year ? dtbegin.Month / 3 + (dtbegin.Month % 3 == 0 ? 0 : 1) : 1;
            int endQuarter = y == dtend.Year ? dtend.Month / 3 + (dtend.Month % 3 == 0 ? 0 : 1) : 4;
            for (int q = beginQuarter; q <= endQuarter; q++)
            {
                DataRow drSpcecial = dr.Table.NewRow();
                string colName = string.Format("{0}年{1}季度", y, q);
                // Quarter q spans months (q-1)*3+1 to (q-1)*3+3, so q = 2 gives begin 'y-4-1' and
                // end 'y-6-30', with the last day taken from DaysInMonth.
                string paramBegin = string.Format("{0}-{1}-1", y, (q - 1) * 3 + 1);
                string paramEnd = string.Format("{0}-{1}-{2}", y, (q - 1) * 3 + 3, DateTime.DaysInMonth(y, (q - 1) * 3 + 3));
                SetSpceialStatusDataRow("@QUARTER", colName, "@QUARTERB", paramBegin, "@QUARTERE", paramEnd, dr, drSpcecial);
                relationList.Add(new EMDSTransformRelation(drSpcecial, dtbegin, dtend, EMPDict));
            }
        }

        /// <summary>
        /// 获取特殊状态是按年配置时对应的按月关联关系
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dtbegin"></param>
        /// <param name="dtend"></param>
        /// <param name="y"></param>
        /// <param name="relationList"></param>
        /// <param name="EMPDict"></param>
        private static void GetSpceialStatusDataRowByYear(DataRow dr, DateTime dtbegin, DateTime dtend, int y, List<EMDSTransformRelation> relationList, EMPeriodDict EMPDict)
        {
            // Year expansion gives one relation per year, bounded by 'y-1-1' and 'y-12-31', with
            // @YEAR in ResultColName replaced by the year number.
            DataRow drSpcecial = dr.Table.NewRow();
            string paramBegin = string.Format("{0}-1-1", y.ToString());
            string paramEnd = string.Format("{0}-12-31", y.ToString());
            SetSpceialStatusDataRow("@YEAR", y.ToString(), "@YEARB", paramBegin, "@YEARE", paramEnd, dr, drSpcecial);
            relationList.Add(new EMDSTransformRelation(drSpcecial, dtbegin, dtend, EMPDict));

        }

        /// <summary>
        /// 获取特殊状态是按月配置时对应的按月关联关系
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dtbegin"></param>
        /// <param name="dtend"></param>
        /// <param name="y"></param>
        /// <param name="relationList"></param>
        /// <param name="EMPDict"></param>
        private static void GetSpceialStatusDataRowByMonth(DataRow dr, DateTime dtbegin, DateTime dtend, int y, List<EMDSTransformRelation> relationList, EMPeriodDict EMPDict)
        {
            DataRow drSpcecial = dr.Table.NewRow();
            // The first and last years are clipped to the begin and end months, and a middle year
            // covers months 1 to 12. Month text is not zero-padded, for example 'y-3-1' to
            // 'y-3-31'.
            int beginMonth = y == dtbegin.Year ? dtbegin.Month : 1;
            int endMonth = y == dtend.Year ? dtend.Month : 12;
            for (int m = beginMonth; m <= endMonth; m++)
            {
                string colName = string.Format("{0}年{1}月", y, m);
                string paramBegin = string.Format("{0}-{1}-1", y, m);
                string paramEnd = string.Format("{0}-{1}-{2}", y, m, DateTime.DaysInMonth(y, m));
                SetSpceialStatusDataRow("@MONTH", colName, "@MONTHB", paramBegin, "@MONTHE", paramEnd, dr, drSpcecial);
                relationList.Add(new EMDSTransformRelation(drSpcecial, dtbegin, dtend, EMPDict));
            }
        }

        /// <summary>
        /// Copies dr into drSpcecial column by column. Status is forced to 1 so the copy is built
        /// as an ordinary relation. The begin and end placeholders in RelativeSelector are replaced
        /// by the period bounds, and the period placeholder in ResultColName is replaced by its
        /// label, such as 'y年3月'.
        /// </summary>
        private static void SetSpceialStatusDataRow(string colNameParam, string colNameValue, string beginParam, string beginValue, string endParam, string endValue,
                                        DataRow dr, DataRow drSpcecial)
        {
            foreach (DataColumn dc in dr.Table.Columns)
            {
                switch (dc.ColumnName)
                {
                    case "Status":
                        drSpcecial.SetField(dc.ColumnName, 1);
                        break;
                    case "RelativeSelector":
                        drSpcecial.SetField(dc.ColumnName, dr.EMGet<string>(dc.ColumnName).Replace(beginParam, beginValue).Replace(endParam, endValue));
                        break;
                    case "ResultColName":
                        drSpcecial.SetField(dc.ColumnName, dr.EMGet<string>(dc.ColumnName).Replace(colNameParam, colNameValue));
                        break;
                    default:
                        drSpcecial.SetField(dc.ColumnName, dr.EMGet(dc.ColumnName));
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the DAO's static method, so it does not touch the dao field; on failure it sets
        /// errMsg, logs the error and returns null.
        /// </summary>
        public string GetTemplateNames(int funCode, out string errMsg)
        {
            errMsg = "";
            try
            {
                return DSTransformationDAO.GetTemplateNames(funCode);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return null;

            }
        }

        /// <summary>
        /// 报表转换
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="schemaId">模式编号</param>
        /// <param name="searchGUID">模式条件参数json</param>
        /// <param name="templateName">报表模板</param>
        /// <param name="xlsData">Excel文件</param>
        /// <param name="strDTbegin">开始日期</param>
        /// <param name="strDTend">"结束日期"</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName, out Binary xlsData, string strDTbegin, string strDTend, out string errMsg)
        {
            // Convenience overload with authority control off; here xlsData comes before the dates
            // in the parameter list.
            return GetTransformReport(funId, schemaId, searchGUID, templateName, false, strDTbegin, strDTend, out xlsData, out errMsg);
        }

        /// <summary>
        /// 报表转换
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="schemaId">模式编号</param>
        /// <param name="searchGUID">模式条件参数json</param>
        /// <param name="templateName">报表模板</param>
        /// <param name="authorityControl">是否进行数据权限控制</param>
        /// <param name="xlsData">Excel文件</param>
        /// <param name="strDTbegin">开始日期</param>
        /// <param name="strDTend">"结束日期"</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName, bool authorityControl, string strDTbegin, string strDTend, out Binary xlsData, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            xlsData = null;
            try
            {
                // Any failure while producing the workbook, including a transform error or a
                // rejected template name, is caught here, logged and returned as false.
                xlsData = GetFlexReport(funId, schemaId, searchGUID, templateName, authorityControl, strDTbegin, strDTend);
                flag = true;
            }
            catch (Exception ex)
            {
                flag = false;
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return flag;
        }

        private Binary GetFlexReport(int funId, int schemaId, string searchGUID, string templateName, bool authorityControl, string strDTbegin, string strDTend)
        {
            FlexCelReport fr = new FlexCelReport(true);

            DataSet ds = new DataSet();
            string dataXml = "";
            string errMsg = "";
            string detailXml = "";
            int pageCount;
            // Page 1 is requested, so the report receives what DSTransform returns for that page;
            // a failed transform raises InvalidOperationException carrying its errMsg.
            if (DSTransform(funId, schemaId, searchGUID, 1, authorityControl, strDTbegin, strDTend, out dataXml, out detailXml, out pageCount, out errMsg))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
            }
            else
            {
                throw new InvalidOperationException(errMsg);
            }

            fr.AddTable(ds);

            // The template folder is FlexCelTemplates next to the executing assembly; the file:
            // prefix left from CodeBase is stripped to get a file-system path.
            string templateDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace("file:\\", ""), "FlexCelTemplates"));
            string reportPath = Path.GetFullPath(Path.Combine(templateDir, templateName));
            string templateDirPrefix = templateDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // templateName is resolved against the folder, and the name is refused unless the full
            // path still lies inside it. The trailing separator on the prefix means both
            // '..\x.xls' and a sibling folder such as 'FlexCelTemplatesOld' are refused; the
            // comparison ignores case.
            if (!reportPath.StartsWith(templateDirPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid report template name.", "templateName");
            }
            // The template is opened read-only with shared read access, and the rendered workbook
            // is written to memory.
            MemoryStream outStream = new MemoryStream();
            using (Stream stream = File.Open(reportPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                fr.Run(stream, outStream);
            }
            Binary result = new Binary();
            // Rewinds the stream that Run just wrote, so LoadFromStream reads the workbook from
            // its start.
            outStream.Position = 0;
            result.LoadFromStream(outStream);
            return result;
        }

        /// <summary>
        /// Serializes the DAO's schema list for the function and purpose to XML; errors go to
        /// errMsg and the log, leaving dataXml empty.
        /// </summary>
        public bool GetSchemas(int funID, string usePurpose, out string dataXml, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            dataXml = "";
            try
            {
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dao.GetSchemas(funID, usePurpose));
                flag = true;
            }
            catch (Exception ex)
            {
                flag = false;
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return flag;
        }

        /// <summary>
        /// This is the only place dao is assigned, so BuildRelations and GetSchemas depend on this
        /// constructor having run.
        /// </summary>
        public BrasaVelBL()
        {
            dao = new DSTransformationDAO();
        }
    }
}

/*
 * Turns one page of search results into XML data sets and fills Excel templates with that data.
 * BuildRelations reads the enabled relation rows for a schema from the DAO, and DSTransform hands
 * them to EMDSTransformation, which returns both the merged main rows and the related detail rows.
 * GetFlexReport runs that same transform for page 1 only and feeds the data set into a FlexCel
 * template. The public methods return true or false, pass the error text through an out parameter
 * and log each caught exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using FlexCel.Core;
using FlexCel.Report;
using RemObjects.SDK.Types;

namespace ContractMgrService.BrasaVel
{
    /// <summary>
    /// Uses one DSTransformationDAO, created in the constructor, for schema reads.
    /// </summary>
    class BrasaVelBL
    {
        DSTransformationDAO dao;

        /// <summary>
        /// A failure is reported through the return value and errMsg instead of being thrown.
        /// dataXml is filled before GetRelativeData runs, so if the detail step fails, dataXml can
        /// still hold the main rows while the method returns false.
        /// </summary>
        public bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage, bool authorityControl,
            out string dataXml, out string detailXml, out int pageCount, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            detailXml = "";
            errMsg = "";
            pageCount = 0;
            try
            {
                //去除子表行，将子表与主表列值转换至主表行
                EMDSTransformation emTrans = new EMDSTransformation(funId, searchGUID, currentPage, schemaId);
                // Relations and AuthorityControl are set on the transformation before Transform is
                // called.
                emTrans.Relations = BuildRelations(schemaId);
                emTrans.AuthorityControl = authorityControl;  //权限控制（自动权限）
                dataXml = DSXmlConvertor.GetXmlFromDS(emTrans.Transform());

                // The related data and PageCount are read only after Transform has run.
                DataSet dsRelat = emTrans.GetRelativeData();
                detailXml = DSXmlConvertor.GetXmlFromDS(dsRelat);
                pageCount = emTrans.PageCount;

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same as the overload above, with authority control turned off.
        /// </summary>
        public bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage,
            out string dataXml, out string detailXml, out int pageCount, out string errMsg)
        {
            return this.DSTransform(funId, schemaId, searchGUID, currentPage, false, out dataXml, out detailXml, out pageCount, out errMsg);
        }

        /// <summary>
        /// Maps each config row to one relation, keyed on its Status value: "1" is a selector
        /// relation, "2" a one-to-many child table, "3" a self relation and "4" an inner grouping.
        /// Each kind uses a different constructor with different columns. Rows with any other
        /// status are skipped, and an empty config gives an empty list.
        /// </summary>
        private List<EMDSTransformRelation> BuildRelations(int schemaID)
        {
            List<EMDSTransformRelation> lstResult = new List<EMDSTransformRelation>();
            DataSet ds = dao.GetSchemaConfig(schemaID);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    //只取出启用的关联
                    string status = row["Status"].ToString();
                    //选择器关联
                    if (status == "1")
                    {
                        lstResult.Add(new EMDSTransformRelation(row.EMGet<int>("RelativeGNID"), row.EMGet<string>("RelativeSelector"), row.EMGet<string>("Operation"), row.EMGet<string>("ResultColName"), row.EMGet<string>("OrderField"), row.EMGet<string>("ResultColType")));
                    }
                    else if (status == "3")//自关联
                    {
                        lstResult.Add(new EMDSTransformRelation(row.EMGet<int>("RelativeGNID"), row.EMGet<int>("TransCount"), row.EMGet<string>("AssColName"), row.EMGet<string>("ColPrefix"), row.EMGet<string>("OrderField"), row.EMGet<string>("ResultColType")));
                    }
                    //一对多子表
                    else if (status == "2")
                    {
                        lstResult.Add(new EMDSTransformRelation(row.EMGet<int>("RelativeGNID"), row.EMGet<string>("AssColName"), row.EMGet<string>("ColPrefix"), row.EMGet<string>("OrderField"), row.EMGet<string>("ResultColType")));
                    }
                    //内部分组
                    else if (status == "4")
                    {
                        lstResult.Add(new EMDSTransformRelation(row.EMGet<int>("RelativeGNID"), row.EMGet<int>("TransCount"), row.EMGet<string>("AssColName"), row.EMGet<string>("InnerTitlePrefix"), row.EMGet<string>("ResultColName"), row.EMGet<string>("OrderField"), row.EMGet<string>("ResultColType")));
                    }
                }
            }
            return lstResult;
        }

        /// <summary>
        /// Calls the static DAO method, not the dao field; returns null on failure, with the
        /// message in errMsg.
        /// </summary>
        public string GetTemplateNames(int funCode, out string errMsg)
        {
            errMsg = "";
            try
            {
                string templateNames =DSTransformationDAO.GetTemplateNames(funCode);
                return templateNames;
            }
            catch (Exception ex)
            {
               errMsg= ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                return null;
            }
        }

        /// <summary>
        /// Same as the overload below, with authority control turned off.
        /// </summary>
        public bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName, out Binary xlsData, out string errMsg)
        {
            return this.GetTransformReport(funId, schemaId, searchGUID, templateName, false, out xlsData, out errMsg);
        }
        public bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName, bool authorityControl, out Binary xlsData, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            xlsData = null;
            try
            {
                xlsData = GetFlexReport(funId, schemaId, searchGUID, templateName, authorityControl);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }


        /// <summary>
        /// Always renders page 1 only. If the transform fails, its error message is thrown as an
        /// exception and no report is built.
        /// </summary>
        private Binary GetFlexReport(int funId, int schemaId, string searchGUID, string templateName, bool authorityControl)
        {
            FlexCelReport xlsReport = new FlexCelReport(true);
            DataSet ds = new DataSet();
            string dataXml = "";
            string errMsg = "";
            string detailXml = "";
            int pageCount;
            if (DSTransform(funId, schemaId, searchGUID, 1, authorityControl, out dataXml, out detailXml, out pageCount, out errMsg))
            {
                // The XML from DSTransform is converted back into a DataSet so FlexCel can bind
                // its tables.
                ds = DSXmlConvertor.GetDSFromXml(dataXml);
            }
            else
            {
                throw new InvalidOperationException(errMsg);
            }
            xlsReport.AddTable(ds);
            // The template folder is "FlexCelTemplates" beside the running assembly; the "file:\"
            // prefix is stripped from CodeBase to get a file path.
            string templateDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", ""), "FlexCelTemplates"));
            string path = Path.GetFullPath(Path.Combine(templateDir, templateName));
            // A separator is added so the prefix check only passes for paths inside the folder
            // itself. For example, a name such as "..\x.xlsx" resolves outside the folder and is
            // rejected with ArgumentException.
            string templateDirPrefix = templateDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!path.StartsWith(templateDirPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid template name.", "templateName");
            }
            MemoryStream memStream = new MemoryStream();
            // The template is opened read-only with shared read, and the rendered workbook is
            // written to memStream.
            using (FileStream excelFileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                xlsReport.Run(excelFileStream, memStream);
            }
            Binary returnFlexReportFile = new Binary();
            // Run leaves the stream position at its end, so it is rewound before LoadFromStream
            // copies the bytes.
            memStream.Position = 0;
            returnFlexReportFile.LoadFromStream(memStream);
            return returnFlexReportFile;
        }


        /// <summary>
        /// Returns the DAO's schema list for the function and purpose as XML.
        /// </summary>
        public bool GetSchemas(int funID, string usePurpose, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            dataXml = ""; ;
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(dao.GetSchemas(funID, usePurpose));
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public BrasaVelBL()
        {
            dao = new DSTransformationDAO();
        }
    }
}

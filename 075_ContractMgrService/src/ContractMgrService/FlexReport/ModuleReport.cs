/*
 * Fills an Excel template from the FlexCelTemplates folder next to the running assembly with data
 * for one function code and key value, and returns the result as a RemObjects Binary. The
 * constructor fixes the function code, key and template name. GenerateModuleReport then loads data
 * through ModuleReportDAO, checks that the template path stays inside the template folder, runs
 * FlexCel from the template stream into memory and copies the bytes out. GetTemplateNames lists
 * the templates available for a function code.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Reflection;

using FlexCel.Report;
using FlexCel.Core;

using RemObjects.SDK.Types;

namespace ContractMgrService.FlexReport
{
    class ModuleReport
    {
        private int funCode;

        public int FunCode
        {
            get { return funCode; }
        }
        private string templateName;

        public string TemplateName
        {
            get { return templateName; }
        }

        /// <summary>
        /// Each report object gets its own DAO in the constructor.
        /// </summary>
        ModuleReportDAO dao;

        string keyValue = "";

        public ModuleReport(int funCode, string keyvalue, string templateName)
        {
            this.funCode = funCode;
            this.templateName = templateName;
            this.keyValue = keyvalue;
            this.dao = new ModuleReportDAO();

        }

        public Binary GenerateModuleReport()
        {
            FlexCelReport report1 = new FlexCelReport(true);
            // Data is loaded before the template path is checked, so a template name that is later
            // rejected still costs a DAO query.
            report1.AddTable(dao.GetData(FunCode, keyValue));

            // Calling GetDirectoryName on the CodeBase URI leaves a leading file:\ prefix, which
            // is stripped here to get a plain folder path.
            string templatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", ""), "FlexCelTemplates");
            string filepath = Path.Combine(templatePath, TemplateName);

            // The folder is normalized and given exactly one trailing separator, so a sibling
            // folder such as FlexCelTemplates2 fails the prefix test. A name such as ..\x.xls
            // resolves outside the root and is rejected.
            string templateRoot = Path.GetFullPath(templatePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(filepath).StartsWith(templateRoot, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid template name.", "templateName");
            }

            Binary binarydata1 = new Binary();

            using (FileStream stream = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    report1.Run(stream, memoryStream);
                    // Rewinds the stream so that reading starts at the first byte FlexCel wrote
                    // rather than at the end of the output.
                    memoryStream.Position = 0;
                    binarydata1.LoadFromStream(memoryStream);
                }
            }


            return binarydata1;
        }

        #region  获取报表模板名称
        /// <summary>
        /// 获取报表模板名称
        /// </summary>
        public static string GetTemplateNames(int funCode)
        {
            string templatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", ""), "FlexCelTemplates");

            // Template files follow the pattern funCode_*.xls. For funCode 12, the files 12_a.xls
            // and 12_b.xls yield "12_a.xls|12_b.xls". Because the pattern's extension has three
            // letters, .xlsx files also match.
            string[] strReportPaths = Directory.GetFiles(templatePath, funCode.ToString() + "_*.xls");

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // A null result, not an empty string, signals that no template exists for this code.
            if (strReportPaths.Length == 0)
                return null;

            foreach (string strReportPath in strReportPaths)
            {
                builder.Append(Path.GetFileName(strReportPath));
                builder.Append("|");
            }
            return builder.ToString().TrimEnd(new char[] { '|' });
        }
        #endregion
    }
}

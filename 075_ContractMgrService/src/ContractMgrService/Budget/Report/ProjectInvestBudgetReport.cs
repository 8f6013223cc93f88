/*
 * Produces a FlexCel spreadsheet of a project's investment budget. GetData loads master and detail
 * rows, and RebuildDS pivots the detail amounts onto the master rows as one column per year slot
 * and month, filling yearIndex and yearArr on the way. GenerateReport adds that table first and
 * only then publishes the three years as report values, so the call order there matters. The
 * template is read from a FlexCelTemplates folder beside the assembly, and the filled workbook is
 * returned as a Binary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using FlexCel.Report;
using RemObjects.SDK.Types;
using System.IO;
using System.Reflection;

namespace ContractMgrService.Budget.Report
{
    class ProjectInvestBudgetReport
    {
        private const int yearCount = 3; //查询结果的年份数

        private ContractMgrService.FlexReport.ProjectInvestBudgetReportDAL dao;

        private Dictionary<int,int> yearIndex; //key为每行数据中预计使用年的值，value为在循环中它对应的位置
        /// <summary>
        /// Report years in ascending order in slots 0 to 2; a slot stays 0 when fewer than three
        /// distinct years exist.
        /// </summary>
        private int[] yearArr;

        private string projectId;
        private string templateFileName;

        public ProjectInvestBudgetReport(string projId, string templateFile)
        {
            yearIndex = new Dictionary<int, int>(yearCount);
            yearArr = new int[yearCount];

            projectId = projId;
            templateFileName = templateFile;

            dao = new FlexReport.ProjectInvestBudgetReportDAL();
        }

        /// <summary>
        /// 生成计划投资预算报表
        /// </summary>
        /// <returns></returns>
        public Binary GenerateReport()
        {
            FlexCelReport report = new FlexCelReport(true);
			// GetData must run before the SetValue calls because RebuildDS is what fills yearArr.
			report.AddTable(GetData());
            report.SetValue("FirstYear", yearArr[0]);
            report.SetValue("SecondYear", yearArr[1]);
            report.SetValue("ThirdYear", yearArr[2]);

            // Replace strips the file: prefix that the CodeBase URI still carries after
            // GetDirectoryName, giving a plain directory path.
            string templateDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace("file:\\", ""), "FlexCelTemplates");
            string templatePath = Path.Combine(templateDir, templateFileName);

            // The trailing separator makes the prefix test require a real subpath. A sibling
            // folder whose name merely starts with FlexCelTemplates, or a name with .. that
            // resolves outside the folder, is rejected.
            string fullTemplateDir = Path.GetFullPath(templateDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            templatePath = Path.GetFullPath(templatePath);
            if (!templatePath.StartsWith(fullTemplateDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("模板文件不在模板目录中", "templateFile");
            }

            MemoryStream mStm = new MemoryStream();
            using (Stream inStream = File.Open(templatePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                report.Run(inStream, mStm);
            }

            Binary top = new Binary();
            // Run leaves the stream at its end; rewinding lets LoadFromStream read the whole
            // workbook.
            mStm.Position = 0;
            top.LoadFromStream(mStm);

            return top;
        }

        /// <summary>
        /// 查询数据，并进行二次处理
        /// </summary>
        /// <returns></returns>
        private DataSet GetData()
        {
            DataSet master = dao.GetMasterDS(projectId);
            DataSet detail = dao.GetDetailDS(projectId);

            return RebuildDS(master, detail);
        }

        /// <summary>
        /// 将detail中的数据移到master中
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detail"></param>
        private DataSet RebuildDS(DataSet master, DataSet detail)
        {
            var years = from y in detail.Tables[0].AsEnumerable()
                        select y.Field<int>("预计使用年");
            // Only the three earliest distinct years are kept, and yearIndex slots are 1-based:
            // years Y1 < Y2 < Y3 < Y4 map to 1, 2 and 3, and Y4 is dropped.
            var thisYears = (from i in years
                             select i).Distinct().OrderBy(i => i).Take(yearCount);
            int index = 0;
            foreach (int year in thisYears)
            {
                yearIndex.Add(year, index + 1);
                yearArr[index] = year;
                index++;
            }

            // 添加列
            for( int i=1;i<=yearCount;i++)
            {
                for (int j = 1; j <= 12; j++)
                {
                    // Adds 36 string-typed columns named slot_month, such as 2_7 for the second
                    // year's month 7, so amounts written later are held as text.
                    master.Tables[0].Columns.Add(i.ToString() + "_" + j.ToString());
                }
            }

            // 从detail中获取数据并赋值
            foreach (DataRow dr in master.Tables[0].Rows)
            {
                // Detail rows are matched to the master row by budget id; a master row with no
                // detail keeps all month columns empty.
                var thisDR = from d in detail.Tables[0].AsEnumerable()
                             where d.Field<string>("投资预算编号") == dr["投资预算编号"].ToString()
                             select d;
                if (thisDR.Count() > 0)
                {
                    foreach (DataRow drDetail in thisDR)
                    {
                        int index2 = yearIndex[drDetail.Field<int>("预计使用年")];
                        string colName = index2.ToString() + "_" + drDetail.Field<int>("预计使用月").ToString();
                        // Null amounts are skipped, so the cell stays empty rather than zero.
                        if (!drDetail.IsNull("预算金额"))
                        {
                            dr[colName] = drDetail.Field<decimal>("预算金额");
                        }
                    }
                }
            }

            return master;
        }
    }
}

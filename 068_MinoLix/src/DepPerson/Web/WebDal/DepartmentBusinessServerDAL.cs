/*
 * Builds a department-and-employee tree as one flat DataTable and returns it as an EMDataSet, and
 * also offers two plain queries over the department and employee views. QueryDepPerson defines the
 * table's columns and fills department rows by a recursion that runs one query per department for
 * its children. It then appends employee rows by running one query per row already in the table.
 * Each row points to its parent through ParentID and carries image bytes read from the
 * application's Images folder. EscapeSqlValue and IsSafeFieldName guard the text pasted into the
 * SQL strings.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.IO;
using System.Web;
using System.Web.Hosting;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.DynamicEntity.EMDataSetBase;
namespace DepPerson.Web.WebDal
{
    public class DepartmentBusinessServerDAL : DAOBase
    {
        /// <summary>
        /// 初始化组织机构
        /// </summary>
        /// <returns></returns>
        public EMDataSet QueryDepPerson()
        {
            DataSet depds = new DataSet();
            DataSet perds = new DataSet();
            DataSet mds = new DataSet();
            EMDataSet emds = new EMDataSet();
            // Roots are departments whose parent number is '-1'. This first level has no sort
            // column, while every deeper level is ordered by 部门排序.
            string strsql = SqlUtil.GetSelSql("*", "部门视图", "上级部门编号='-1'");
            depds = this.DataAccess.GetDBDataSet(strsql);
            // This result only decides, by being non-null, whether the employee pass runs;
            // employee rows are fetched again per department.
            strsql = SqlUtil.GetSelSql(null, "员工视图");
            perds = this.DataAccess.GetDBDataSet(strsql);

            // One schema serves both kinds of row. Departments fill ID, XingMing, ParentID,
            // ZaiBian, ImageSource and EMSort; employees also fill ZhiWu, Bumen and Gangwei, which
            // stay null on department rows.
            DataTable mertable = new DataTable("DepPer");
            DataColumn col1 = new DataColumn("ID", Type.GetType("System.String"));
            DataColumn col2 = new DataColumn("XingMing", Type.GetType("System.String"));
            DataColumn col3 = new DataColumn("ZaiBian", Type.GetType("System.Boolean"));
            DataColumn col4 = new DataColumn("ZhiWu", Type.GetType(" System.String"));
            DataColumn col5 = new DataColumn("Bumen", Type.GetType(" System.String"));
            DataColumn col6 = new DataColumn("Gangwei", Type.GetType(" System.String"));
            DataColumn col7 = new DataColumn("ParentID", Type.GetType(" System.String"));
            DataColumn col8 = new DataColumn("ImageSource", Type.GetType("System.Byte[]"));
            DataColumn col9 = new DataColumn("EMSort", Type.GetType("System.Int32"));
            mertable.Columns.Add(col1);
            mertable.Columns.Add(col2);
            mertable.Columns.Add(col3);
            mertable.Columns.Add(col4);
            mertable.Columns.Add(col5);
            mertable.Columns.Add(col6);
            mertable.Columns.Add(col7);
            mertable.Columns.Add(col8);
            mertable.Columns.Add(col9);

            // Departments must go in first, because the employee pass walks the rows already in
            // the table and uses each ID as a department number.
            if (depds != null)
            {
                createhirarchydepbyDictinarySort(depds, mertable);
            }
            if (perds != null)
            {
                createhirarchypersonbyDictinarySort(mertable);
            }
            if (mertable.Rows.Count > 0)
            {
                EMDataSetConverter edsc = new EMDataSetConverter();
                emds = edsc.GetEMDataSet(mertable);
            }
            return emds;
        }

        /// <summary>
        /// 创建有层次的组织机构
        /// </summary>
        /// <param name="depds"></param>
        /// <param name="mertable"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void createhirarchydepbyDictinarySort(System.Data.DataSet depds, System.Data.DataTable mertable)
        {
            // Each call appends one row per department in Tables[0], and right after each row it
            // queries and recurses into that department's children. Rows therefore come out in
            // pre-order, with every subtree directly under its parent. Example: A with children A1
            // and A2, and A1 with child A1a, gives A, A1, A1a, A2.
            DataTable dt = depds.Tables[0];
            DataSet cds = new DataSet();
            string strsql = "";
            int count = dt.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    DataRow deprow = mertable.NewRow();
                    deprow["ID"] = dt.Rows[i]["部门编号"].ToString();
                    deprow["XingMing"] = dt.Rows[i]["部门名称"].ToString();
                    deprow["ParentID"] = dt.Rows[i]["上级部门编号"].ToString();
                    // Convert.ToBoolean on a string accepts only True or False, in any case; a
                    // stored value such as 1 throws FormatException and stops the whole load.
                    deprow["ZaiBian"] = Convert.ToBoolean(dt.Rows[i]["在编标志"].ToString());
                    // Every department row gets the same image, read from disk again for each row.
                    string picpath = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath + @"Images/"+ @"0017.jpg";
                    deprow["ImageSource"] = GetImageData(picpath);

                    // Empty sort text becomes "0". Other text is assigned as a string and
                    // converted by the Int32 column, so non-numeric text throws here.
                    if (dt.Rows[i]["部门排序"].ToString() != string.Empty)
                    {
                        deprow["EMSort"] = dt.Rows[i]["部门排序"].ToString();
                    }
                    else
                    {
                        deprow["EMSort"] = "0";
                    }
                    mertable.Rows.Add(deprow);
                    // Children are found by this row's ID with quotes doubled. Recursion depth
                    // equals tree depth, and a cycle in the parent numbers would never end it.
                    strsql = SqlUtil.GetSelSql("*", "部门视图", "上级部门编号='" + EscapeSqlValue(deprow["ID"].ToString()) + "'", "部门排序 ");
                    cds = this.DataAccess.GetDBDataSet(strsql);
                    if (cds != null)
                    {
                        createhirarchydepbyDictinarySort(cds, mertable);
                    }
                }
            }
        }
        /// <summary>
        /// 创建有层次的员工信息
        /// </summary>
        /// <param name="mertable"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void createhirarchypersonbyDictinarySort(System.Data.DataTable mertable)
        {
            // dt and mertable are the same table, and Rows.Count is re-read on each pass. Employee
            // rows appended during the loop are therefore visited too, and their IDs are also
            // looked up as department numbers.
            DataTable dt = mertable;
            DataSet perds = new DataSet();
            string depid = string.Empty;
            string sql = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                depid = mertable.Rows[i]["ID"].ToString();
                // Employees come back per department, ordered by 人员排序, and are appended at the end
                // of the table after all department rows, grouped by department.
                sql = SqlUtil.GetSelSql("*", "员工视图", "部门编号='" + EscapeSqlValue(depid) + "'", "人员排序" );
                perds = this.DataAccess.GetDBDataSet(sql);
                if (perds != null)
                {
                    ConvertPerDSToTable(perds, mertable);
                }
            }
        }

        /// <summary>
        /// 将DataSet的数据转成Table
        /// </summary>
        /// <param name="perds"></param>
        /// <param name="mertable"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ConvertPerDSToTable(DataSet perds, DataTable mertable)
        {
            // ParentID gets the employee's department number, which links the row to the
            // department row with that ID. The ZaiBian, image and EMSort handling matches the
            // department rows.
            DataTable dt = perds.Tables[0];
            int count = dt.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    DataRow perrow = mertable.NewRow();
                    perrow["ID"] = dt.Rows[i]["员工编号"].ToString();
                    perrow["XingMing"] = dt.Rows[i]["姓名"].ToString();
                    perrow["ZhiWu"] = dt.Rows[i]["职务"].ToString();
                    perrow["Bumen"] = dt.Rows[i]["部门名称"].ToString();
                    perrow["Gangwei"] = dt.Rows[i]["岗位名称"].ToString();
                    perrow["ZaiBian"] = Convert.ToBoolean(dt.Rows[i]["在职标志"].ToString());
                    perrow["ParentID"] = dt.Rows[i]["部门编号"].ToString();
                    string picpath = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath + @"Images/"+@"logo.png";
                    perrow["ImageSource"] = GetImageData(picpath);
                    if (dt.Rows[i]["人员排序"].ToString() != string.Empty)
                    {
                        perrow["EMSort"] = dt.Rows[i]["人员排序"].ToString();
                    }
                    else
                    {
                        perrow["EMSort"] = "0";
                    }
                    mertable.Rows.Add(perrow);

                }
            }
        }

        /// <summary>
        /// 获得图纸的二进制数据
        /// </summary>
        /// <param name="imagepath"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetImageData(string imagepath)
        {
            // Reads the whole file into memory. FileMode.Open throws if the file is missing, and
            // the length is cast to int, so the file must be under 2 GB.
            FileStream fstream = new FileStream(imagepath, FileMode.Open, FileAccess.Read);
            BinaryReader binReader = new BinaryReader(fstream);
            byte[] blob = binReader.ReadBytes((int)fstream.Length);
            binReader.Close();
            fstream.Close();
            return blob;
        }

        /// <summary>
        /// 查询部门数据
        /// </summary>
        /// <param name="field"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMDataSet QueryDep(string field,string values)
        {
            DataSet depds = new DataSet();
            string strsql = string.Empty;
            // The LIKE filter runs only when both arguments are non-empty and field passes
            // IsSafeFieldName; otherwise the whole view comes back. Example: field 部门名称 with
            // values O'K gives 部门名称 like '%O''K%'. A null field fails the check and falls back to
            // everything. A null values passes the check and escapes to null, giving like '%%'.
            if (field != string.Empty && values != string.Empty && IsSafeFieldName(field))
            {
                strsql = SqlUtil.GetSelSql(null, "部门视图", " " + field + " like '%" + EscapeSqlValue(values) + "%'  ");
            }
            else
            {
                strsql = SqlUtil.GetSelSql(null, "部门视图");
            }
            depds = this.DataAccess.GetDBDataSet(strsql);
            EMDataSet emds = new EMDataSet();
            // Tables[0] is read without a check, so the query must return a DataSet with a table;
            // an empty result yields an empty EMDataSet.
            if (depds.Tables[0].Rows.Count > 0)
            {
                EMDataSetConverter edsc = new EMDataSetConverter();
                emds = edsc.GetEMDataSet(depds.Tables[0]);
            }
            return emds;
        }

        /// <summary>
        /// 查询员工的数据
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMDataSet QueryPerson()
        {
            DataSet perds = new DataSet();
            string strsql = SqlUtil.GetSelSql(null, "员工视图");
            perds = this.DataAccess.GetDBDataSet(strsql);
            EMDataSet emds = new EMDataSet();
            if (perds.Tables[0].Rows.Count > 0)
            {
                EMDataSetConverter edsc = new EMDataSetConverter();
                emds = edsc.GetEMDataSet(perds.Tables[0]);
            }
            return emds;
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a '...' SQL literal, e.g. O'Neil becomes
        /// O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Allows only word characters, dots and square brackets. Names like 部门名称 or [dbo].[Name]
        /// pass, since .NET's \w covers Unicode letters. Null, empty text, spaces, quotes and
        /// semicolons fail.
        /// </summary>
        private static bool IsSafeFieldName(string field)
        {
            return field != null && Regex.IsMatch(field, @"^[\w\.\[\]]+$");
        }
    }
}

/*
 * Writes rows of 部门表 from Department objects by building SQL text by hand and running it through
 * the inherited DataAccess. Add asks AutoCodeBuilder for a fresh 部门编号, resolves the parent through
 * GetDepartId, and inserts only the text fields that are not null. Update rewrites the row found
 * by 部门原始编号 and turns null text fields into SQL null. Both methods call GetDepartId first, so each
 * write costs one lookup query plus the statement itself. Every caller-supplied string passes
 * through SqlEscape before it is quoted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Util.DS;
using MinoLix.AutoCodeRule;

namespace MinoLix.ToDoList.Bravolor 
{
    public class DepartManager:DAOBase
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '…' literal, e.g. O'Neil becomes
        /// O''Neil; null comes back as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool Add(Department model)
        {
            AutoCodeBuilder autoBuilder = new AutoCodeBuilder();
            autoBuilder.DataBaseInf = this.DaoService;

            string departId=string.Empty;
            // If no new code can be produced, the method returns false before any SQL is built or
            // run.
            if (!autoBuilder.CreateNewCode("部门表", "部门编号", out departId))
            {
                return false;
            }
            StringBuilder strSql = new StringBuilder();
            // strSql1 collects column names and strSql2 the matching values, appended in pairs so
            // the nth column lines up with the nth value; every entry ends in a comma.
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            string superDepartLev = string.Empty;
            // When no row has this parent original number, both the returned id and superDepartLev
            // are empty, and they are still written below.
            string superDepartId = GetDepartId(model.上级部门原始编号,out superDepartLev);    
            if (model.部门名称 != null)
            {
                strSql1.Append("部门名称,");
                strSql2.Append("'" + SqlEscape(model.部门名称) + "',");
            }
            strSql1.Append("部门编号,");
            strSql2.Append("'" + departId + "',");
            if (model.部门原始编号 != null)
            {
                strSql1.Append("部门原始编号,");
                strSql2.Append("'" + SqlEscape(model.部门原始编号) + "',");
            }
            if (model.办公室 != null)
            {
                strSql1.Append("办公室,");
                strSql2.Append("'" + SqlEscape(model.办公室) + "',");
            }
            if (model.电话 != null)
            {
                strSql1.Append("电话,");
                strSql2.Append("'" + SqlEscape(model.电话) + "',");
            }
            if (model.传真 != null)
            {
                strSql1.Append("传真,");
                strSql2.Append("'" + SqlEscape(model.传真) + "',");
            }
            if (model.电子邮件 != null)
            {
                strSql1.Append("电子邮件,");
                strSql2.Append("'" + SqlEscape(model.电子邮件) + "',");
            }
            if (model.备注 != null)
            {
                strSql1.Append("备注,");
                strSql2.Append("'" + SqlEscape(model.备注) + "',");
            }
            strSql1.Append("独立组织机构标志,");
            // The flag goes in unquoted as 1 for true and 0 for false.
            strSql2.Append("" + Convert.ToInt32(model.独立组织机构标志) + ",");
          
            strSql1.Append("上级部门编号,");
            strSql2.Append("'" + superDepartId + "',");
            strSql1.Append("上级部门列表,");
            // superDepartLev is the parent's 部门名称 as read by GetDepartId, so that name is what
            // lands in 上级部门列表.
            strSql2.Append("'" + SqlEscape(superDepartLev) + "',");
            // For example, with only 部门名称 set to Sales, code D7 and no parent found, this yields
            // insert into 部门表(部门名称,部门编号,独立组织机构标志,上级部门编号,上级部门列表) values ('Sales','D7',1,'','').
            strSql.Append("insert into 部门表(");
            // Drops the trailing comma. 部门编号 and the other fixed columns are always appended, so
            // neither builder is empty here.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            
            // True when the insert reports at least one affected row.
            return this.DataAccess.ExecuteNonQuery(CommandType.Text, strSql.ToString(), null) > 0;        
        }

        /// <summary>
        /// Overwrites the row whose 部门原始编号 matches. 部门名称 and 部门编号 are not touched, and isExists is
        /// stored in 在编标志 as 1 or 0.
        /// </summary>
        public bool Update(Department model,bool isExists)
        {
            string superDepartLev = string.Empty;
            string superDepartId = GetDepartId(model.上级部门原始编号, out superDepartLev);            
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update 部门表 set ");
            
            if (model.办公室 != null)
            {
                strSql.Append("办公室='" + SqlEscape(model.办公室) + "',");
            }
            else
            {
                strSql.Append("办公室= null ,");
            }
            if (model.电话 != null)
            {
                strSql.Append("电话='" + SqlEscape(model.电话) + "',");
            }
            else
            {
                strSql.Append("电话= null ,");
            }
            if (model.传真 != null)
            {
                strSql.Append("传真='" + SqlEscape(model.传真) + "',");
            }
            else
            {
                strSql.Append("传真= null ,");
            }
            if (model.电子邮件 != null)
            {
                strSql.Append("电子邮件='" + SqlEscape(model.电子邮件) + "',");
            }
            else
            {
                strSql.Append("电子邮件= null ,");
            }
            strSql.Append("在编标志=" + Convert.ToInt32(isExists) + ",");
            if (model.备注 != null)
            {
                strSql.Append("备注='" + SqlEscape(model.备注) + "',");
            }
            else
            {
                strSql.Append("备注= null ,");
            }
            strSql.Append("独立组织机构标志=" + Convert.ToInt32(model.独立组织机构标志) + ",");
            strSql.Append("上级部门编号='" + superDepartId + "',");           
            strSql.Append("上级部门列表='" + SqlEscape(superDepartLev) + "',");
            // The 上级部门列表 entry always ends the set list, so the last comma is its trailing one and
            // removing it leaves a valid statement.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            strSql.Append(" where 部门原始编号='" + SqlEscape(model.部门原始编号) + "'");
           
            return this.DataAccess.ExecuteNonQuery(CommandType.Text, strSql.ToString(), null) > 0;        
        }

        /// <summary>
        /// 通过部门原始编号得到部门编号
        /// </summary>
        public string GetDepartId(string 部门原始编号,out string departName)
        {
            departName = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1  ");
            strSql.Append("部门名称,部门编号,部门原始编号,办公室,电话,传真,电子邮件,在编标志,备注,独立组织机构标志 ");
            strSql.Append(" from 部门表 ");
            strSql.Append(" where 部门原始编号='" + SqlEscape(部门原始编号) + "' ");
           
            // Ten columns are read, but only 部门名称 and 部门编号 are used. If several rows share the
            // original number, top 1 picks one of them without any ordering.
            DataSet ds = this.DataAccess.GetDBDataSet(strSql.ToString(), null);
            // When DataSetUtil.IsEmptyRows reports no rows, both the result and departName are
            // empty strings.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return string.Empty;
            }
            departName = ds.Tables[0].Rows[0]["部门名称"].ToString();
            return ds.Tables[0].Rows[0]["部门编号"].ToString();
        }
    }
}

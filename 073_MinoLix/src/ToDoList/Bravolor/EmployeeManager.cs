/*
 * Writes rows of 员工表 from Employee objects by assembling SQL text and running it through the
 * inherited DataAccess. Add gets a fresh 员工编号 from AutoCodeBuilder, hands it back through userId,
 * resolves the department with a new DepartManager's GetDepartId, and inserts the fields that are
 * not null. Update rewrites nearly every column of the rows matched by 身份证号. Both methods take the
 * department id from 部门原始编号, so an unknown original number stores an empty department id rather
 * than failing. Every caller-supplied string goes through SqlEscape before it is quoted.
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
    public class EmployeeManager:DAOBase
    {
        /// <summary>
        /// Same quoting helper as in DepartManager: each ' becomes '', and null stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// On success userId holds the new 员工编号. When code creation fails, the method returns false
        /// and no SQL runs.
        /// </summary>
        public bool Add(Employee model, out string userId)
        {
            AutoCodeBuilder autoBuilder = new AutoCodeBuilder();
            autoBuilder.DataBaseInf = this.DaoService;
            userId = string.Empty;
            // The code is created before the insert, so a failed insert still leaves userId set to
            // the generated code.
            if (!autoBuilder.CreateNewCode("员工表", "员工编号", out userId))
            {
                return false;
            }
            //通过部门原始编号查询部门ID
            string departName = string.Empty;
            // Only the department id is kept; the name returned through the out parameter is
            // discarded.
            string departID = new DepartManager().GetDepartId(model.部门原始编号, out departName);

            StringBuilder strSql = new StringBuilder();
            // strSql1 gets column names and strSql2 values, appended in pairs so their positions
            // match; every entry ends in a comma.
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // 员工编号 is always the first pair, which keeps both builders non-empty for the comma
            // trim below.
            strSql1.Append("员工编号,");
            strSql2.Append("'" + userId + "',");
            if (model.姓名 != null)
            {
                strSql1.Append("姓名,");
                strSql2.Append("'" + SqlEscape(model.姓名) + "',");
            }
            if (model.员工原始编号 != null)
            {
                strSql1.Append("员工原始编号,");
                strSql2.Append("'" + SqlEscape(model.员工原始编号) + "',");
            }          
            strSql1.Append("部门编号,");
            // Always written, as an empty string when the department lookup found nothing.
            strSql2.Append("'" + departID + "',");
            if (model.性别 != null)
            {
                strSql1.Append("性别,");
                strSql2.Append("'" + SqlEscape(model.性别) + "',");
            }
            if (model.籍贯 != null)
            {
                strSql1.Append("籍贯,");
                strSql2.Append("'" + SqlEscape(model.籍贯) + "',");
            }
            if (model.民族 != null)
            {
                strSql1.Append("民族,");
                strSql2.Append("'" + SqlEscape(model.民族) + "',");
            }
            if (model.学历 != null)
            {
                strSql1.Append("学历,");
                strSql2.Append("'" + SqlEscape(model.学历) + "',");
            }
            if (model.毕业院校 != null)
            {
                strSql1.Append("毕业院校,");
                strSql2.Append("'" + SqlEscape(model.毕业院校) + "',");
            }
            if (model.身份证号 != null)
            {
                strSql1.Append("身份证号,");
                strSql2.Append("'" + SqlEscape(model.身份证号) + "',");
            }
            // 生日 goes through SqlEscape, so it is a string here and is inserted as quoted text;
            // any date conversion is left to the database.
            if (model.生日!= null)
            {
                strSql1.Append("生日,");
                strSql2.Append("'" + SqlEscape(model.生日) + "',");
            }
            if (model.职务 != null)
            {
                strSql1.Append("职务,");
                strSql2.Append("'" + SqlEscape(model.职务) + "',");
            }
            if (model.职称 != null)
            {
                strSql1.Append("职称,");
                strSql2.Append("'" + SqlEscape(model.职称) + "',");
            }
            if (model.特长 != null)
            {
                strSql1.Append("特长,");
                strSql2.Append("'" + SqlEscape(model.特长) + "',");
            }
            if (model.办公地点 != null)
            {
                strSql1.Append("办公地点,");
                strSql2.Append("'" + SqlEscape(model.办公地点) + "',");
            }
            if (model.工作电话 != null)
            {
                strSql1.Append("工作电话,");
                strSql2.Append("'" + SqlEscape(model.工作电话) + "',");
            }
            if (model.移动电话 != null)
            {
                strSql1.Append("移动电话,");
                strSql2.Append("'" + SqlEscape(model.移动电话) + "',");
            }
            if (model.家庭电话 != null)
            {
                strSql1.Append("家庭电话,");
                strSql2.Append("'" + SqlEscape(model.家庭电话) + "',");
            }
            if (model.传真 != null)
            {
                strSql1.Append("传真,");
                strSql2.Append("'" + SqlEscape(model.传真) + "',");
            }
            if (model.OICQ != null)
            {
                strSql1.Append("OICQ,");
                strSql2.Append("'" + SqlEscape(model.OICQ) + "',");
            }
            if (model.邮件 != null)
            {
                strSql1.Append("邮件,");
                strSql2.Append("'" + SqlEscape(model.邮件) + "',");
            }
            if (model.国家 != null)
            {
                strSql1.Append("国家,");
                strSql2.Append("'" + SqlEscape(model.国家) + "',");
            }
            if (model.省份 != null)
            {
                strSql1.Append("省份,");
                strSql2.Append("'" + SqlEscape(model.省份) + "',");
            }
            if (model.城市 != null)
            {
                strSql1.Append("城市,");
                strSql2.Append("'" + SqlEscape(model.城市) + "',");
            }
            if (model.地区 != null)
            {
                strSql1.Append("地区,");
                strSql2.Append("'" + SqlEscape(model.地区) + "',");
            }
            if (model.地址 != null)
            {
                strSql1.Append("地址,");
                strSql2.Append("'" + SqlEscape(model.地址) + "',");
            }
            if (model.邮编 != null)
            {
                strSql1.Append("邮编,");
                strSql2.Append("'" + SqlEscape(model.邮编) + "',");
            }
            if (model.爱好 != null)
            {
                strSql1.Append("爱好,");
                strSql2.Append("'" + SqlEscape(model.爱好) + "',");
            }
            if (model.婚姻状态 != null)
            {
                strSql1.Append("婚姻状态,");
                strSql2.Append("'" + SqlEscape(model.婚姻状态) + "',");
            }
            if (model.配偶姓名 != null)
            {
                strSql1.Append("配偶姓名,");
                strSql2.Append("'" + SqlEscape(model.配偶姓名) + "',");
            }
            if (model.紧急联系人 != null)
            {
                strSql1.Append("紧急联系人,");
                strSql2.Append("'" + SqlEscape(model.紧急联系人) + "',");
            }
            if (model.紧急联系电话 != null)
            {
                strSql1.Append("紧急联系电话,");
                strSql2.Append("'" + SqlEscape(model.紧急联系电话) + "',");
            }
            if (model.简历 != null)
            {
                strSql1.Append("简历,");
                strSql2.Append("'" + SqlEscape(model.简历) + "',");
            }
            // Both dates are also strings and are inserted as quoted text, like 生日.
            if (model.入职日期 != null)
            {
                strSql1.Append("入职日期,");
                strSql2.Append("'" + SqlEscape(model.入职日期) + "',");
            }
            if (model.离职日期 != null)
            {
                strSql1.Append("离职日期,");
                strSql2.Append("'" + SqlEscape(model.离职日期) + "',");
            }
            if (model.备注 != null)
            {
                strSql1.Append("备注,");
                strSql2.Append("'" + SqlEscape(model.备注) + "',");
            }
           
            // For example, if every optional field except 姓名 is null, with code E1, name Li and
            // department D2, the statement becomes insert into 员工表(员工编号,姓名,部门编号) values
            // ('E1','Li','D2').
            strSql.Append("insert into 员工表(");
            // Strips the final comma from each list; 员工编号 and 部门编号 are always present, so Remove
            // never works on an empty string.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
           
            // True only if the insert reports at least one affected row.
            return this.DataAccess.ExecuteNonQuery(CommandType.Text, strSql.ToString(), null) > 0;        
        }

        /// <summary>
        /// Unlike Add, a null field here is written as SQL null rather than skipped, so the caller
        /// must supply every value it wants to keep. 在职标志 is set from isExists.
        /// </summary>
        public bool Update(Employee model, bool isExists)
        {
            string departName = string.Empty;
            string departID = new DepartManager().GetDepartId(model.部门原始编号, out departName);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update 员工表 set ");
            // The one field with no else branch: a null 姓名 leaves the stored name as it is.
            if (model.姓名 != null)
            {
                strSql.Append("姓名='" + SqlEscape(model.姓名) + "',");
            }
            if (model.员工原始编号 != null)
            {
                strSql.Append("员工原始编号='" + SqlEscape(model.员工原始编号) + "',");
            }
            else
            {
                strSql.Append("员工原始编号= null ,");
            }
            // The department is reassigned on every update; an unknown 部门原始编号 stores an empty id.
            strSql.Append("部门编号='" + departID + "',");                 
            if (model.性别 != null)
            {
                strSql.Append("性别='" + SqlEscape(model.性别) + "',");
            }
            else
            {
                strSql.Append("性别= null ,");
            }
            if (model.籍贯 != null)
            {
                strSql.Append("籍贯='" + SqlEscape(model.籍贯) + "',");
            }
            else
            {
                strSql.Append("籍贯= null ,");
            }
            if (model.民族 != null)
            {
                strSql.Append("民族='" + SqlEscape(model.民族) + "',");
            }
            else
            {
                strSql.Append("民族= null ,");
            }
            if (model.学历 != null)
            {
                strSql.Append("学历='" + SqlEscape(model.学历) + "',");
            }
            else
            {
                strSql.Append("学历= null ,");
            }
            if (model.毕业院校 != null)
            {
                strSql.Append("毕业院校='" + SqlEscape(model.毕业院校) + "',");
            }
            else
            {
                strSql.Append("毕业院校= null ,");
            }
            // 身份证号 is also the key in the where clause, so this writes back the same value the row
            // is matched by.
            if (model.身份证号 != null)
            {
                strSql.Append("身份证号='" + SqlEscape(model.身份证号) + "',");
            }
            else
            {
                strSql.Append("身份证号= null ,");
            }
            if (model.生日 != null)
            {
                strSql.Append("生日='" + SqlEscape(model.生日) + "',");
            }
            else
            {
                strSql.Append("生日= null ,");
            }
            if (model.职务 != null)
            {
                strSql.Append("职务='" + SqlEscape(model.职务) + "',");
            }
            else
            {
                strSql.Append("职务= null ,");
            }
            if (model.职称 != null)
            {
                strSql.Append("职称='" + SqlEscape(model.职称) + "',");
            }
            else
            {
                strSql.Append("职称= null ,");
            }
            if (model.特长 != null)
            {
                strSql.Append("特长='" + SqlEscape(model.特长) + "',");
            }
            else
            {
                strSql.Append("特长= null ,");
            }
            if (model.办公地点 != null)
            {
                strSql.Append("办公地点='" + SqlEscape(model.办公地点) + "',");
            }
            else
            {
                strSql.Append("办公地点= null ,");
            }
            if (model.工作电话 != null)
            {
                strSql.Append("工作电话='" + SqlEscape(model.工作电话) + "',");
            }
            else
            {
                strSql.Append("工作电话= null ,");
            }
            if (model.移动电话 != null)
            {
                strSql.Append("移动电话='" + SqlEscape(model.移动电话) + "',");
            }
            else
            {
                strSql.Append("移动电话= null ,");
            }
            if (model.家庭电话 != null)
            {
                strSql.Append("家庭电话='" + SqlEscape(model.家庭电话) + "',");
            }
            else
            {
                strSql.Append("家庭电话= null ,");
            }
            if (model.传真 != null)
            {
                strSql.Append("传真='" + SqlEscape(model.传真) + "',");
            }
            else
            {
                strSql.Append("传真= null ,");
            }
            if (model.OICQ != null)
            {
                strSql.Append("OICQ='" + SqlEscape(model.OICQ) + "',");
            }
            else
            {
                strSql.Append("OICQ= null ,");
            }
            if (model.邮件 != null)
            {
                strSql.Append("邮件='" + SqlEscape(model.邮件) + "',");
            }
            else
            {
                strSql.Append("邮件= null ,");
            }
            if (model.国家 != null)
            {
                strSql.Append("国家='" + SqlEscape(model.国家) + "',");
            }
            else
            {
                strSql.Append("国家= null ,");
            }
            if (model.省份 != null)
            {
                strSql.Append("省份='" + SqlEscape(model.省份) + "',");
            }
            else
            {
                strSql.Append("省份= null ,");
            }
            if (model.城市 != null)
            {
                strSql.Append("城市='" + SqlEscape(model.城市) + "',");
            }
            else
            {
                strSql.Append("城市= null ,");
            }
            if (model.地区 != null)
            {
                strSql.Append("地区='" + SqlEscape(model.地区) + "',");
            }
            else
            {
                strSql.Append("地区= null ,");
            }
            if (model.地址 != null)
            {
                strSql.Append("地址='" + SqlEscape(model.地址) + "',");
            }
            else
            {
                strSql.Append("地址= null ,");
            }
            if (model.邮编 != null)
            {
                strSql.Append("邮编='" + SqlEscape(model.邮编) + "',");
            }
            else
            {
                strSql.Append("邮编= null ,");
            }
            if (model.爱好 != null)
            {
                strSql.Append("爱好='" + SqlEscape(model.爱好) + "',");
            }
            else
            {
                strSql.Append("爱好= null ,");
            }
            if (model.婚姻状态 != null)
            {
                strSql.Append("婚姻状态='" + SqlEscape(model.婚姻状态) + "',");
            }
            else
            {
                strSql.Append("婚姻状态= null ,");
            }
            if (model.配偶姓名 != null)
            {
                strSql.Append("配偶姓名='" + SqlEscape(model.配偶姓名) + "',");
            }
            else
            {
                strSql.Append("配偶姓名= null ,");
            }
            if (model.紧急联系人 != null)
            {
                strSql.Append("紧急联系人='" + SqlEscape(model.紧急联系人) + "',");
            }
            else
            {
                strSql.Append("紧急联系人= null ,");
            }
            if (model.紧急联系电话 != null)
            {
                strSql.Append("紧急联系电话='" + SqlEscape(model.紧急联系电话) + "',");
            }
            else
            {
                strSql.Append("紧急联系电话= null ,");
            }
            if (model.简历 != null)
            {
                strSql.Append("简历='" + SqlEscape(model.简历) + "',");
            }
            else
            {
                strSql.Append("简历= null ,");
            }
            if (model.入职日期 != null)
            {
                strSql.Append("入职日期='" + SqlEscape(model.入职日期) + "',");
            }
            else
            {
                strSql.Append("入职日期= null ,");
            }
            if (model.离职日期 != null)
            {
                strSql.Append("离职日期='" + SqlEscape(model.离职日期) + "',");
            }
            else
            {
                strSql.Append("离职日期= null ,");
            }
            if (model.备注 != null)
            {
                strSql.Append("备注='" + SqlEscape(model.备注) + "',");
            }
            else
            {
                strSql.Append("备注= null ,");
            }
            // isExists goes in as its quoted text form, 'True' or 'False', whereas
            // DepartManager.Update writes 1 or 0.
            strSql.Append("在职标志='" + isExists + "',");
            // The 在职标志 entry is always last, so the last comma is its trailing one.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Rows are chosen by 身份证号, not by 员工编号, so every row sharing that number is updated. A
            // null number is written as the bare word null in the comparison.
            strSql.Append(" where 身份证号=" + (model.身份证号 == null ? "null" : "'" + SqlEscape(model.身份证号) + "'") + " ");
            // Returns true when the update affected at least one row.
            return this.DataAccess.ExecuteNonQuery(CommandType.Text, strSql.ToString(), null) > 0;        
        }
    }
}

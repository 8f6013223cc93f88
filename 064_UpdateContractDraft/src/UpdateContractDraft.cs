/*
 * Sets one column of the contract draft table for the rows where another column equals a given
 * value. Column names are pattern-checked and then written into the SQL text. Both values are
 * passed as parameters through the instance's shared ParamList.
 */
using MinoLix.DA;
using MinoLix.Util.Str;
using System;
using System.Text.RegularExpressions;

namespace UpdateContractDraft
{
    public class UpdateContractDraft : DAOBase
    {
        public UpdateContractDraft()
            : base()
        {
        }
		
		/// <summary>
        /// 草案变更
        /// </summary>
        /// <param name="FieldName">查询字段名</param>
        /// <param name="FieldVal">查询字段值</param>
        /// <param name="UpdateFieldName">修改字段名</param>
        /// <param name="UpdateFieldVal">修改字段值</param>
        /// <returns></returns>
        public bool UpDateContractDraft(string FieldName, object FieldVal, string UpdateFieldName, object UpdateFieldVal)
        {
            bool flag = false;
            try
            {
                // Column names cannot be bound as parameters, so both are checked before they are
                // concatenated into the statement.
                CheckFieldName(FieldName);
                CheckFieldName(UpdateFieldName);

                string updatesql = SqlUtil.GetUpdatesql("合同草案表", "" + UpdateFieldName + "=@UpdateFieldVal", "" + FieldName + "=@FieldVal");

                // ParamList is instance state, so clearing it keeps parameters left from an
                // earlier call out of this command.
                this.ParamList.Clear();
                this.ParamList.Add("@FieldVal", FieldVal);
                this.ParamList.Add("@UpdateFieldVal", UpdateFieldVal);
                this.DataAccess.ExecuteNonQuery(System.Data.CommandType.Text, updatesql, this.ParamList);

                flag = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a rejected name, is rethrown, so the method either
                // returns true or throws.
                throw new Exception(ex.ToString());
            }
            return flag;
        }

        private static void CheckFieldName(string name)
        {
            // Only word characters, dots and brackets pass: "dbo.[Status]" is accepted, while
            // "a=1", an empty name or null is rejected.
            if (!Regex.IsMatch(name ?? "", @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("Invalid field name.");
            }
        }
    }
}

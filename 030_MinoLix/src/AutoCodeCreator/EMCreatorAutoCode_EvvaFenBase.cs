/*
 * Shared base for the contract draft and amendment number generators. A subclass sets DataAccess
 * and gets the department through GetDepartId, which looks up the first row's 责任人 in 员工表. It then
 * calls GeneratorNewId, which runs NewId under a lock. NewId first tries to reuse a discarded
 * number for this year and department, from 合同草案表 and then from 合同变更细节表. A reused number's old row
 * is renamed and flagged, and the approval and flow tables that point at it follow the new name.
 * Only when neither table offers a number is a fresh one built from the configuration file and the
 * smallest free serial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.EvvaFen.ContractCode;

using System.IO;

namespace MinoLix.AutoCodeCreator
{
    /// <summary>
    /// 产品编号生成器基础类,所有产品编号生成器必须继承此产品编号生成器
    /// 并实现其方法: CreatAutoCode
    /// </summary>
    public abstract class EMCreatorAutoCode_EvvaFenBase : EMCreateCodeBaseClass
    {
         #region 构造函数 ...

         /// <summary>
         /// Must be assigned before the department lookup or GeneratorNewId runs. GeneratorNewId
         /// throws ArgumentNullException while it is null.
         /// </summary>
         public MinoLix.DataBaseClient.IEMDataAccess DataAccess
         {
             get;
             set;
         }

         /// <summary>
         /// Returns empty when the data set has no rows, and throws when the first table has no 责任人
         /// column. A present but blank 责任人 still goes to the employee lookup, which returns empty
         /// unless an employee matches.
         /// </summary>
         public virtual string GetDepartId(DataSet ds)
         {
             if (!DataSetUtil.IsEmptyRows(ds))
             {
                 if (ds.Tables[0].Columns.Contains("责任人"))
                 {
                     string userId = ds.Tables[0].Rows[0]["责任人"].ToString();

                     return GetDepartId(userId);
                 }
                 else
                 {
                     throw new Exception("责任人为空");
                 }
             }
             return string.Empty;
         }

         
         /// <summary>
         /// Reads 部门编号 from the first 员工表 row whose 员工编号 equals the user id, or returns empty when
         /// no row matches.
         /// </summary>
         string GetDepartId(string userId)
         {
             string sql = SqlUtil.GetSelSql("*", "员工表", "员工编号=@员工编号");
             EMParameterList pl = new EMParameterList();
             pl.Add("@员工编号", userId);

             DataSet ds = DataAccess.GetDBDataSet(sql, pl);
             if (!DataSetUtil.IsEmptyRows(ds))
             {
                 return ds.Tables[0].Rows[0]["部门编号"].ToString();
             }

             return string.Empty;

         }
         #endregion

        #region 子类来实现.

        /// <summary>
        /// Does nothing here; the 303 and 3810 generators override it to write the number into
        /// their own columns.
        /// </summary>
        public override void CreatAutoCode(DataSet ds, string primaryKeyFieldName, int funId, string strXml, IEMDataAccess dataAccess)
        {

        }

        #endregion

        /// <summary>
        /// Lock target for GeneratorNewId. Because it is an instance field, it only serializes
        /// calls made on the same generator object.
        /// </summary>
        private     object obj = string.Empty;

        #region 公共函数...
        /// <summary>
        /// 生成新编号
        /// </summary>
        /// <returns></returns>
        public string GeneratorNewId(string departId,out int currentSerialNumber)
        {
            if (DataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }
             // The lock covers the lookup, the discard update and new-number creation together, so
             // two calls on this object cannot pick the same discarded number or free serial
             // between them.
             lock(obj)
            {
                string cc=NewId(departId,out currentSerialNumber);
                return cc;
            }
        }

        private string NewId(string departId,out int currentSerialNumber)
        {
            currentSerialNumber = -1;
            string primaryKeyValue_1 = string.Empty;
            string primaryKeyValue_2 = string.Empty;
            // The draft lookup runs first, and the amendment lookup runs only when it finds
            // nothing. A discarded draft number therefore always wins over a discarded amendment
            // number.
            string result = GetContractDeaftDisCardId(departId,out primaryKeyValue_1,out currentSerialNumber);
            
            string  result2 = string.Empty;
            
            if (string.IsNullOrEmpty(result))
            {
                 result2 = GetContractChangeDisCardId(departId,out primaryKeyValue_2,out currentSerialNumber);
            }
            if (!string.IsNullOrEmpty(result))
            {
                // Marks the reused draft row as discarded before its number is handed out. The
                // return value does not depend on how many rows the update changed.
                UpdateContractDeaftDisCardId(primaryKeyValue_1);
               return result;
            }
            if (!string.IsNullOrEmpty(result2))
            {
                UpdateContractChangeDisCardId(primaryKeyValue_2);
                return result2;
            }

            // Neither table offered a reusable number, so a fresh one is built and
            // currentSerialNumber is overwritten with its serial.
            return CreateNewIdByConfigure(departId, out currentSerialNumber);
        }

        /// <summary>
        /// 得到最小可用流水号.
        /// </summary>
        /// <param name="departId"></param>
        /// <returns></returns>
        public virtual int GetMinSerialNumber(string departId)
        {
            // Both views feed one list, so drafts and amendments of a department share one serial
            // range.
            SerialNumber sn = new SerialNumber(DataAccess);
            List<int> serialList_1 = sn.GetAllSerialNumberList("合同草案视图", departId);
            List<int> serialList_2 = sn.GetAllSerialNumberList("合同变更细节视图", departId);

            return sn.GetEmptyMinSerialNumber(serialList_1, serialList_2);

        }

        private string CreateNewIdByConfigure(string departId,out int currentSerialNumber)
        {
            Generator g = new Generator(DataAccess);
            DepartBLL dBLL = new DepartBLL(DataAccess);
            // The file is read from the process's current directory. When it is missing or loads
            // as null, the defaults below stay in effect: separator "-" and three digits.
            string xmlFilePath = Environment.CurrentDirectory + "\\ContractCodeConfigure.xml";
            string connectionString = "-";
            int serialNumberLength = 3;
            if (File.Exists(xmlFilePath))
            {
                ContractCodeConfigure config = ObjectXMLSerializer<ContractCodeConfigure>.Load(xmlFilePath);
                if (config != null)
                {
                    connectionString = config.ConnectionString;
                    serialNumberLength = config.SerialNumberLength;
                }
            }
            // Empty when 部门表 has no row for the department; the number then starts with the
            // separator.
            string departShortId = dBLL.GetDepartShortIdByDepartFullId(departId);
           // The new number uses the smallest free serial number, not the serial after the largest
           // in Generator's other overload.
           int serialnumber=GetMinSerialNumber(departId);
           // Example: short code "SH", separator "-", length 3 and free serial 7 give "SH-" plus
           // the current year, "-" and "007". Lengths 4 and 5 give that many digits, 6 or more
           // give six, and a serial wider than the pad is printed in full.
           currentSerialNumber = serialnumber;
           return g.CreateNewId(departId, departShortId, connectionString, serialNumberLength, serialnumber);
        }

        #endregion

        #region 重用废弃合同编号....

        /// <summary>
        /// Only the first returned row is used. The query has no ORDER BY, so the database decides
        /// which of several matches that is.
        /// </summary>
        private string GetContractDeaftDisCardId(string departId,out string primarykeyValue, out int serialNumber)
        {
            serialNumber = -1;
            primarykeyValue="";
            string id = "";
            //筛选条件;1.已审批结束.2.已经废弃的合同.3.本年份的合同.  4. 当前部门的合同编号
            string sql = "select a.*,b.终审标志,c.部门编号 from 合同草案表 as a left join 审批记录表 as b on  a.合同编号=b.来源编号  left join 员工表 as c on a.责任人=c.员工编号 where  c.部门编号=@部门编号 and b.功能编号=@功能编号 and year(a.登记日期)=@年份 and b.审批结果<>@审批结果 and b.终审标志=@终审标志  and a.审批状态=@审批状态 and (a.废弃标志 is null or a.废弃标志=0)";
            var pl = new EMParameterList();
            pl.Clear();
            pl.Add("@年份", DateTime.Now.Year);//年份
            pl.Add("@功能编号", 303); //303表示表合同草案
            pl.Add("@审批状态", Const.VERIFY_STATE);
            pl.Add("@审批结果", "同意");//审批结果不是同意
            pl.Add("@终审标志", true);//终审标志  true表示已经审批结束
            pl.Add("@部门编号", departId);
            DataSet ds = DataAccess.GetDBDataSet(sql,pl);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // The same number is returned twice: as the result, and as the key
                // UpdateContractDeaftDisCardId later uses to find and rename this row.
                primarykeyValue = ds.Tables[0].Rows[0]["合同编号"].ToString();
                id = ds.Tables[0].Rows[0]["合同编号"].ToString();
                string serialNumberString = ds.Tables[0].Rows[0]["流水号"].ToString();
                // If 流水号 is blank or non-numeric, TryParse sets serialNumber to 0, replacing the
                // -1 set above.
                int.TryParse(serialNumberString, out serialNumber);
               
            }
            return id;
        }

        /// <summary>
        /// Same search over 合同变更细节表, keyed on 变更后合同编号 and accepting approval records from either
        /// amendment function. The loop stops after the first row, which is also the row the serial
        /// is read from.
        /// </summary>
        private string GetContractChangeDisCardId(string departId, out string primarykeyValue, out int serialNumber)
        {
            serialNumber = -1;
            primarykeyValue = "";
            string id = "";                    //筛选条件;     1.已审批结束.2.已经废弃的合同.3.本年份的合同.  4. 当前部门的合同编号
            string sql = "select a.*,b.终审标志,c.部门编号 from 合同变更细节表 as a left join 审批记录表 as b on  a.变更后合同编号=b.来源编号 left join 员工表 as c on a.责任人=c.员工编号 where  c.部门编号=@部门编号 and (b.功能编号=@功能编号_1 or b.功能编号=@功能编号_2) and year(a.登记日期)=@年份 and b.审批结果<>@审批结果 and b.终审标志=@终审标志 and a.审批状态=@审批状态 and (a.废弃标志 is null or a.废弃标志=0)";
           
            EMParameterList  pl = new EMParameterList();
            pl.Clear();
            pl.Add("@年份", DateTime.Now.Year);//年份
            pl.Add("@功能编号_1", 3810);//3810表示合同变更
            pl.Add("@功能编号_2", 3812);//3812表示限量允许状态下的合同变更
            pl.Add("@审批状态", Const.VERIFY_STATE);
            pl.Add("@审批结果", "同意");//审批结果不是同意
            pl.Add("@终审标志", true);//终审标志  true表示已经审批结束
            pl.Add("@部门编号", departId);
            DataSet ds = DataAccess.GetDBDataSet(sql, pl);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                  primarykeyValue = row["变更后合同编号"].ToString();
                    id = row["变更后合同编号"].ToString();
                  string serialNumberString = ds.Tables[0].Rows[0]["流水号"].ToString();
                  int.TryParse(serialNumberString, out serialNumber);
                  break;
                }
            }
            return id;
        }

        /// <summary>
        /// Builds the local time as a four-digit year followed by two-digit month, day and hour,
        /// ten characters in all. The int year becomes a string once it is added to the first
        /// formatted string.
        /// </summary>
        private string  GeneratorDateString()
        {
            return DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00")+DateTime.Now.Hour.ToString("00");
        }

        /// <summary>
        /// Renames the draft's number to the old number plus "_作废_" and the timestamp, and sets
        /// 废弃标志 to 1, so the row no longer matches the reuse query. The same state and flag
        /// conditions as that query guard the update.
        /// </summary>
        private void UpdateContractDeaftDisCardId(string primarykeyValue)
        {
            string sql = "update 合同草案表 set 合同编号=@合同编号,废弃标志=1  where 合同编号=@PrimaryKeyValue and 审批状态=@审批状态 and (废弃标志 is null or  废弃标志=0)";
            var pl = new EMParameterList();
            pl.Clear();

            string Id = primarykeyValue + "_作废_"+GeneratorDateString();
            pl.Add("@审批状态", Const.VERIFY_STATE);
            pl.Add("@合同编号",Id);
            pl.Add("@PrimaryKeyValue", primarykeyValue);
            int currentRows = DataAccess.ExecuteNonQuery(CommandType.Text,sql, pl);
            // The linked tables are repointed only when a row was actually renamed, so their 来源编号
            // keeps matching an existing row.
            if (currentRows > 0)
            {
                //审批记录表.
                UpdateContractDisCardForVerify(primarykeyValue, Id);
                UpdateContractIdForSubmitTable(primarykeyValue, Id);
                //自由流
                UpdateContractIdForFlowInstanceTable(primarykeyValue, Id);
            }
        }

        /// <summary>
        /// Amendment counterpart of UpdateContractDeaftDisCardId: it renames 变更后合同编号 and then moves
        /// the same three linked tables.
        /// </summary>
        private void UpdateContractChangeDisCardId(string primarykeyValue)
        {
            string sql = "update 合同变更细节表 set 变更后合同编号=@变更后合同编号,废弃标志=1 where 变更后合同编号=@PrimaryKeyValue and 审批状态=@审批状态 and  (废弃标志 is null or  废弃标志=0)";
            var pl = new EMParameterList();
            pl.Clear();

          
            string Id = primarykeyValue + "_作废_" + GeneratorDateString();
            pl.Add("@审批状态", Const.VERIFY_STATE);
            pl.Add("@变更后合同编号", Id);
            pl.Add("@PrimaryKeyValue", primarykeyValue);
            int currentRows = DataAccess.ExecuteNonQuery(CommandType.Text, sql, pl);
            if(currentRows>0)
            {
                //审批记录表.
                UpdateContractDisCardForVerify(primarykeyValue, Id);
                UpdateContractIdForSubmitTable(primarykeyValue, Id);
                //自由流
                UpdateContractIdForFlowInstanceTable(primarykeyValue, Id);
            }
        }

        /// <summary>
        /// Moves every 审批记录表 row from the reused number to the renamed one. The old approval
        /// history then stays with the discarded row and no longer joins to the reused number in
        /// the lookups above.
        /// </summary>
        private void UpdateContractDisCardForVerify(string primarykeyValue, string disId)
        {
            string sql = "update 审批记录表 set 来源编号=@来源编号 where 来源编号=@废弃编号";
            var pl = new EMParameterList();
            pl.Clear();
            pl.Add("@来源编号", disId);
            pl.Add("@废弃编号", primarykeyValue);
            DataAccess.ExecuteNonQuery(CommandType.Text,sql, pl);
        }
        
        /// <summary>
        /// Same repointing of 来源编号, for 岗位自由流提交流程表.
        /// </summary>
        private void UpdateContractIdForSubmitTable(string primarykeyValue, string disId)
        {
            string sql = "update 岗位自由流提交流程表 set 来源编号=@来源编号 where 来源编号=@废弃编号";
            var pl = new EMParameterList();
            pl.Clear();
            pl.Add("@来源编号", disId);
            pl.Add("@废弃编号", primarykeyValue);
            DataAccess.ExecuteNonQuery(CommandType.Text,sql, pl);
        }
        /// <summary>
        /// Same repointing of 来源编号, for 流程实例表.
        /// </summary>
        private void UpdateContractIdForFlowInstanceTable(string primarykeyValue, string disId)
        {
            string sql = "update 流程实例表 set 来源编号=@来源编号 where 来源编号=@废弃编号";
            var pl = new EMParameterList();
            pl.Clear();
            pl.Add("@来源编号", disId);
            pl.Add("@废弃编号", primarykeyValue);
            DataAccess.ExecuteNonQuery(CommandType.Text,sql, pl);
        }
        #endregion
    }
}

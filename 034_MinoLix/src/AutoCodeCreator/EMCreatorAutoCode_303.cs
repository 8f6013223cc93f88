/*
 * Assigns a contract number to the first row of a contract-draft DataSet, reusing a number freed
 * by a draft or change that was rejected this year before it makes a new one. CreatAutoCode checks
 * the row and passes its department number to GeneratorNewId, which holds a lock while NewId runs
 * the two reuse lookups. When a lookup finds a number, NewId overwrites that number on the old row
 * with a GUID so it cannot be handed out again. When neither lookup finds one,
 * CreateNewIdByConfigure reads the separator and serial width from an XML file, and Generator
 * builds the number from row counts.
 */
using System;
using System.Data;
using System.IO;
using MinoLix.DataBaseClient;
using MinoLix.EvvaFen.ContractCode;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.AutoCodeCreator
{
    /// <summary>
    /// 合同编号生成器
    /// </summary>
    public class EMCreatorAutoCode_303 : EMCreateCodeBaseClass
    {
        private IEMDataAccess _dataAccess;

        /// <summary>
        /// Every query and update in this class goes through this object, and Generator and
        /// DepartBLL receive it as well. GeneratorNewId throws ArgumentNullException while it is
        /// null, so it must be set before the first call.
        /// </summary>
        public IEMDataAccess DataAccess
        {
            get { return _dataAccess; }
            set { _dataAccess = value; }
        }

        /// <summary>
        /// 自动生成新合同编号
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="primaryKeyFieldName">主键字段名</param>
        /// <param name="funId">流程编号</param>
        /// <param name="strXml">配置XML</param>
        public override void CreatAutoCode(DataSet ds, string primaryKeyFieldName, int funId, string strXml, IEMDataAccess dataAccess)
        {
            // This check guards the Tables[0].Rows[0] reads below. Only the first row of the first
            // table is read and written, whatever else the set holds.
            if (DataSetUtil.IsEmptyRows(ds))
            {

                throw new Exception("合同草案数据为空,不能产生合同编号");
            }

            // DBNull.ToString() gives an empty string, so a null department value also reaches the
            // exception below.
            string departId = ds.Tables[0].Rows[0]["经手部门编号"].ToString();
            if (string.IsNullOrEmpty(departId))
            {
                throw new Exception("经手部门编号为空,不能产生合同编号");
            }

            string newId = GeneratorNewId(departId);
            if (string.IsNullOrEmpty(newId))
            {
                throw new Exception("生成合同编号编号失败!");
            }
            ds.Tables[0].Rows[0]["合同编号"] = newId;
        }

        /// <summary>
        /// Holds string.Empty, which is one shared object, so locking it serializes NewId across
        /// every instance of this class in the process, not only this instance.
        /// </summary>
        private object obj = string.Empty;
        /// <summary>
        /// 获得新合同编号
        /// </summary>
        /// <param name="departId">经手部门</param>
        /// <returns>新合同编号</returns>
        public string GeneratorNewId(string departId)
        {
            if (DataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }

            // The lock stops two callers from picking the same discarded number, or computing the
            // same count-based serial, between the lookup and the GUID update that retires the
            // number.
            lock (obj)
            {
                return NewId(departId);
            }
        }

        private string NewId(string departId)
        {
            string deaftPrimaryValue = string.Empty;
            string changePrimaryValue = string.Empty;

            // 查找废弃的合同编号
            string newId = GetContractDeaftDisCardId(out deaftPrimaryValue);
            // Both lookups run on every call, even when the draft lookup has already found a
            // number. Only one freed number is reused per call.
            string id = GetContractChangeDisCardId(out changePrimaryValue);

            // Draft numbers take priority over change numbers. The counting path runs only when
            // both lookups come back empty.
            if (!string.IsNullOrEmpty(newId))
            {
                // 更新合同编号
                UpdateContractDeaftDisCardId(deaftPrimaryValue);
                // 返回合同编号
                return newId;
            }
            else if (!string.IsNullOrEmpty(id))
            {
                // Retires the reused number on the change row the same way the draft branch does,
                // so the next lookup skips it.
                UpdateContractChangeDisCardId(changePrimaryValue);
                return id;
            }

            return CreateNewIdByConfigure(departId);
        }

        private string CreateNewIdByConfigure(string departId)
        {
            // 合同编号生成器
            Generator cg = new Generator(DataAccess);
            // 部门类
            DepartBLL dbl = new DepartBLL(DataAccess);
            // 取部门短代码
            string departShortId = dbl.GetDepartShortIdByDepartFullId(departId);

            // The path is built from the process's current working directory, which can differ
            // from the folder the executable is in.
            string path = Environment.CurrentDirectory + "\\ContractCodeConfigure.xml";

            // 如果文件不存在创建新的编号.
            if (!File.Exists(path))
            {
                // With no file the defaults are separator "_" and a 3-digit serial. For example,
                // department code XS with serial 7 gives XS_<year>_007.
                return cg.CreateNewId(departId, departShortId, "_", 3);
            }

            // 加载配置文件
            ContractCodeConfigure configure = ObjectXMLSerializer<ContractCodeConfigure>.Load(path);
            if (configure != null)
            {

                // 返回新生成的编号
                return cg.CreateNewId(departId
                    , departShortId
                    , configure.ConnectionString
                    , configure.SerialNumberLength);
            }
            else
            {
                // 返回新生成的编号
                return cg.CreateNewId(departId
                    , departShortId
                    , "_"
                    , 3);
            }

        }

        /// <summary>
        /// 返回草案编号
        /// </summary>
        /// <returns></returns>
        private string GetContractDeaftDisCardId(out string primarykeyValue)
        {
            primarykeyValue = "";
            string contractid = "";

            // A 36-character number is taken as the GUID left by a release and is skipped, and the
            // year filter uses the register date. Only drafts in the rejected status are matched.
            string sql = @"select a.*,b.终审标志 from 合同草案表 as a,审批记录表 as b where a.合同草案编号=b.来源编号 and b.流程编号='303' and a.审批状态=@审批状态 and year(a.登记日期)=@年份 and len(a.合同编号)<>36";

            EMParameterList pam = new EMParameterList();
            pam.Clear();
            pam.Add("@审批状态", "未通过审批会签");
            pam.Add("@年份", DateTime.Now.Year);

            DataSet ds = DataAccess.GetDBDataSet(sql, pam);
            // The query has no ORDER BY, so the row used is whichever one the database returns
            // first.
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // 合同草案主键值
                primarykeyValue = ds.Tables[0].Rows[0]["合同草案编号"].ToString();
                // 合同编号
                contractid = ds.Tables[0].Rows[0]["合同编号"].ToString();
            }
            return contractid;
        }

        /// <summary>
        /// 返回变更编号
        /// </summary>
        /// <returns></returns>
        private string GetContractChangeDisCardId(out string primarykeyValue)
        {
            primarykeyValue = "";
            string contractid = "";

            // As in the draft lookup, a 36-character number is the GUID left by a release and is skipped.
            string strsql = SqlUtil.GetSelSql("*", "合同变更细节表", "审批状态=@审批状态 and year(登记日期)=@年份 and len(合同编号)<>36");
            EMParameterList emps = new EMParameterList();
            emps.Clear();
            emps.Add("@审批状态", "未通过审批会签");
            emps.Add("@年份", DateTime.Now.Year);

            DataSet ds = DataAccess.GetDBDataSet(strsql, emps);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // The loop exits after its first row, so only one freed change number is taken, as
                // in the draft lookup.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // 合同变更主键值
                    primarykeyValue = dr["合同变更编号"].ToString();
                    // 合同编号
                    contractid = dr["合同编号"].ToString();
                    break;
                }
            }
            return contractid;
        }

        private void UpdateContractDeaftDisCardId(string primarykeyValue)
        {
            // The status condition repeats the lookup's filter, so a row that has since left the
            // rejected status is not changed.
            string sql = "update 合同草案表 set 合同编号=@合同编号 where 合同草案编号=@PrimaryKeyValue and 审批状态=@审批状态";
            EMParameterList emps = new EMParameterList();
            emps.Clear();
            emps.Add("@审批状态", "未通过审批会签");
            // A new GUID marks the row's number as released; its 36-character length is what the
            // draft lookup skips.
            emps.Add("@合同编号", Guid.NewGuid());
            emps.Add("@PrimaryKeyValue", primarykeyValue);
            DataAccess.ExecuteNonQuery(CommandType.Text, sql, emps);
        }

        private void UpdateContractChangeDisCardId(string primarykeyValue)
        {
            string sql = "update 合同变更细节表 set 合同编号=@合同编号 where 合同变更编号=@PrimaryKeyValue and 审批状态=@审批状态";
            EMParameterList emps = new EMParameterList();
            emps.Clear();
            emps.Add("@审批状态", "未通过审批会签");
            emps.Add("@合同编号", Guid.NewGuid());
            emps.Add("@PrimaryKeyValue", primarykeyValue);
            DataAccess.ExecuteNonQuery(CommandType.Text, sql, emps);
        }
    }
}

/*
 * Holds the context for a before-save validation under the IBeforeSaveValidateLib contract: a
 * data-access object, a function id, the master record's key value, and master and detail data.
 * Each value sits behind a plain property with no checks. ExecuteValidate reads none of these
 * properties; it sets an empty message and returns false.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.EMValidation;



namespace MinoLix.Customer
{
    /// <summary>
    /// 审批单状态控制
    /// </summary>
    public class ValidationContractBLL_303:IBeforeSaveValidateLib
    {
        private int _funId;

        public IEMDataAccess dataAccess { 
            set { m_DataAccess = value; } get { return m_DataAccess; }
        }

        /// <summary>
        /// Stays null until a value is assigned through dataAccess.
        /// </summary>
        private IEMDataAccess m_DataAccess = null;

        public ValidationContractBLL_303() { 
        
        }

        public int funId
        {
            get
            {
                return _funId;
            }
            set
            {
                _funId = value;
            }
        }

        private object _PrimaryKeyFieldValue;

        /// <summary>
        /// 主表主键
        /// </summary>
        public object PrimaryKeyFieldValue
        {
            get
            {
                return _PrimaryKeyFieldValue;
            }
            set
            {
                _PrimaryKeyFieldValue = value;
            }
        }

        private DataSet _MasterData;

        /// <summary>
        /// DataSet类型， 主表DataSet[0]， 明细DataSet[1]... 每个DataSet为一行
        /// </summary>
        public DataSet MasterData
        {
            get
            {
                return _MasterData;
            }
            set
            {
                _MasterData = value;
            }
        }

        /// <summary>
        /// Typed object rather than DataSet, so any reader must cast it before use.
        /// </summary>
        private object _DetailData;

        /// <summary>
        ///  DataSet类型， 主表[0], 明细DataSet[1].. 每个DataSet包含多行
        /// </summary>
        public object DetailData
        {
            get
            {
                return _DetailData;
            }
            set
            {
                _DetailData = value;
            }
        }


        /// <summary>
        /// 返回执行结果  true：执行成功  false: 执行失败
        /// </summary>
        /// <returns></returns>
        public bool ExecuteValidate(out string errMsg)
        {
            // An out parameter must be assigned on every path, so the message is set even though
            // it carries no text.
            errMsg = "";

            
            // The result is false for any stored data, and the doc comment above defines false as
            // failure.
            return false;
        }
        
    }

}

/*
 * Holds the contract-number settings that CreateNewIdByConfigure loads from
 * ContractCodeConfigure.xml through ObjectXMLSerializer. ConnectionString is the separator placed
 * between the department code, the year and the serial, and SerialNumberLength sets the serial's
 * zero-padded width.
 */
namespace MinoLix.EvvaFen.ContractCode
{
    class ContractCodeConfigure
    {
        private string _connectionString;
        private int _serialNumberLength;
        private bool _isOnlyYear;
        private bool _isOnlyYearAndMonth;

        /// <summary>
        /// 分格符
        /// </summary>
        internal string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// 序列号长度,一个年内合同编号的最大总编号
        /// </summary>
        internal int SerialNumberLength
        {
            // Generator honours only the values 4 and 5; any other value, 0 included, gives 3
            // digits.
            get { return _serialNumberLength; }
            set { _serialNumberLength = value; }
        }

        internal bool IsOnlyYear
        {
            get { return _isOnlyYear; }
            set { _isOnlyYear = value; }
        }

        internal bool IsOnlyYearAndMonth
        {
            get { return _isOnlyYearAndMonth; }
            set { _isOnlyYearAndMonth = value; }
        }

    }
}

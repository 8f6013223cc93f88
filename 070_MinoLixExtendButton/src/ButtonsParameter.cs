/*
 * Holds six string values describing a button action: a function code, a bill code, a user ID, a
 * free-form parameter, a DLL name and a class name. Each property reads and writes its backing
 * field directly, with no trimming, validation or defaults.
 */
namespace MinoLix.ExtendButton
{
    public class ButtonsParameter
    {
        /// <summary>
        /// None of these fields is initialized, so each property returns null until its setter has
        /// run.
        /// </summary>
        private string emgID;
        private string sourceID;
        private string userID;
        private string parameter;
        private string dllName;
        private string className;

        //功能编码
        public string EmgId
        {
            get
            {
                return emgID;
            }
            set
            {
                emgID = value;
            }
        }
        //单据编码
        public string SourceID
        {
            get
            {
                return sourceID;
            }
            set
            {
                sourceID = value;
            }
        }
        //用户ID
        public string UserID
        {
            get
            {
                return userID;
            }
            set
            {
                userID = value;
            }
        }
        //参数
        public string Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }
        //DLL名称
        public string DllName
        {
            get
            {
                return dllName;
            }
            set
            {
                dllName = value;
            }
        }
        //命名空间
        public string ClassName
        {
            get
            {
                return className;
            }
            set
            {
                className = value;
            }
        }
    }
}

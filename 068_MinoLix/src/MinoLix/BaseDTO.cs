/*
 * Base data-transfer class whose Error property logs every value assigned to it: setting Error
 * stores the text and passes it at once to the current error logger.
 */
using System;
using MinoLix.Util.Xml;
namespace MinoLix
{
    /// <summary>
    /// 基础的实体类 包含编号和名称属性
    /// </summary>
    [Serializable]
    public class BaseDTO
    {
        private string _error;
        public string Error
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
                SetLogMessage(_error);
            }
        }

        //保存日志
        public void SetLogMessage(string message)
        {
            System.ErrLogger.CurrentLogger.Error(message);
        }
        
    }
}

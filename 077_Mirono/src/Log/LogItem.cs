/*
 * Log record entity, with column names for text-file and Excel output on its properties; LogType
 * is marked as primary key. The static constructor registers the type with the typed entity
 * framework. Every constructor stamps the current local time. The two constructors that take
 * content also set the log type and the calling method's name. For an exception, the message comes
 * from the exception and the subject is its type name. CompareTo orders records by log type.
 */
using System;
using Mirono.DEO;
using Mirono.DEO.Typed;
using Mirono.DEO.Serialization;

namespace Mirono.Log {

    public class LogItem : Entity<LogItem> {

        /// <summary>
        /// Registration must happen before property lookups; TypedDataEntityType runs this
        /// constructor explicitly for that reason.
        /// </summary>
        static LogItem() {
            Entity<LogItem>.RegisterType();
        }

        /// <summary>
        /// The parameterless constructor serves Create and the new() constraint, and it leaves
        /// every field except the time at its default.
        /// </summary>
        public LogItem() {
            this.time = DateTime.Now;
        }

        public LogItem(int logType, Exception ex) {
            this.time = DateTime.Now;
            this.logType = logType;
            this.message = ex.Message;
            this.subject = ex.GetType().Name;
            this.SetInvokeMethodName();
        }

        public LogItem(int logType, string message) {
            this.time = DateTime.Now;
            this.logType = logType;
            this.message = message;
            this.SetInvokeMethodName();
        }

        [TextFileColumn(Name = "记录时间")]
        [ExcelColumn(Name = "记录时间", Width = 20)]
        public DateTime Time {
            get { return this.time; }
            set { this.time = value; }
        }

        [TextFileColumn(Name = "日志类型")]
        [PrimaryKey]
        [ExcelColumn(Name = "日志类型", Width = 5)]
        public int LogType {
            get { return this.logType; }
            set { this.logType = value; }
        }

        [ExcelColumn(Name = "调用方法名称", Width = 15)]
        [TextFileColumn(Name = "调用方法名称")]
        public string InvokeMethodName {
            get { return this.invokeMethodName; }
            set { this.invokeMethodName = value; }
        }

        [ExcelColumn(Name = "主题", Width = 5)]
        [TextFileColumn(Name = "主题")]
        public string Subject {
            get { return this.subject; }
            set { this.subject = value; }
        }

        [TextFileColumn(Name = "内容")]
        [ExcelColumn(Name = "内容", Width = 15)]
        public string Message {
            get { return this.message; }
            set { this.message = value; }
        }

        private void SetInvokeMethodName() {
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            // Frame 0 is this method, so the name recorded depends on how many calls deep the item
            // was built. On a shallower stack GetFrame returns null and the name stays unset.
            System.Diagnostics.StackFrame stackFrame = stackTrace.GetFrame(6);
            if (stackFrame == null) {
                return;
            }
            System.Reflection.MethodBase methodBase = stackFrame.GetMethod();
            // The result has the form "Type.Method(", for example "Logger.Write(".
            this.invokeMethodName = methodBase.DeclaringType.Name + "." + methodBase.Name + "(";
        }

        public override int CompareTo(object obj) {
            // The result is positive, zero or negative by log type, so 3 against 1 gives 2. A
            // non-LogItem argument throws InvalidCastException.
            return this.logType - ((LogItem)obj).LogType;
        }

        private DateTime time;
        private int logType;
        private string invokeMethodName;
        private string subject;
        private string message;
    }
}

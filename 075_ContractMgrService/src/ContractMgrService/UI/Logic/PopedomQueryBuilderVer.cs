/*
 * Holds three process-wide settings in static fields, with defaults of 0, true and false. Load
 * reads them from the XML elements PopedomQueryVer, CheckedMerchandiseExistToDBTable and
 * EnableRemindEngine in DBConfig.xml in the current working directory. Load is an instance method
 * but writes the statics, so every reader sees what the last Load set. Settings are read in order
 * and any exception is swallowed, so a failure keeps the values assigned before it and leaves the
 * later ones as they were.
 */
using System;
using System.Xml;
using MinoLix.Util.Xml;
using System.Windows.Forms;

namespace ContractMgrService.UI.Logic
{
    public class PopedomQueryBuilderVer
    {
        private static int _PopedomQueryVer = 0;
        private static bool _CheckedMerchandiseExistToDBTable = true;
        private static bool _EnableRemindEngine = false;

        /// <summary> 权限字符串能否使用? 1表示能使用 </summary>
        public static int PopedomQueryVer
        {
            get { return _PopedomQueryVer; }
            set { _PopedomQueryVer = value;   }
        }

        /// <summary> 检查商品图片在服务器磁盘上存在.并且同时插入相应商品号码到数据库中.  </summary>
        public static bool CheckedMerchandiseExistToDBTable
        {
            get { return _CheckedMerchandiseExistToDBTable; }
            set { _CheckedMerchandiseExistToDBTable = value; }
        }
        /// <summary> 是否启用系统中的提示引擎. </summary>
        public static bool EnableRemindEngine
        {
            get { return _EnableRemindEngine; }
            set { _EnableRemindEngine = value; }
        }

        public void Load()
        {
            try
            {
                XmlDataDocument doc = new XmlDataDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while it loads.
                doc.XmlResolver = null;
                doc.Load("DBConfig.xml");

                string temp1 = XmlOperator.GetInnerText(doc,"PopedomQueryVer");
                // Missing or empty text gives 0 and "1" gives 1. Text such as "abc" makes
                // int.Parse throw into the empty catch, so the two bool settings below are not
                // read.
                _PopedomQueryVer = string.IsNullOrEmpty(temp1) ? 0 : int.Parse(temp1);

                string temp2 = XmlOperator.GetInnerText(doc, "CheckedMerchandiseExistToDBTable");
                // bool.Parse takes "true" or "false" in any case, so "True" works, but "1" throws
                // and leaves EnableRemindEngine unread.
                _CheckedMerchandiseExistToDBTable = string.IsNullOrEmpty(temp2) ? true : bool.Parse(temp2);

                string temp3 = XmlOperator.GetInnerText(doc, "EnableRemindEngine");
                _EnableRemindEngine = string.IsNullOrEmpty(temp3) ? false : bool.Parse(temp3);
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Supplies the caption text for an auto-cooperation configuration form, chosen once in the
 * constructor from the AutoCoopCfgTable value passed in. Every case assigns the same five label
 * captions and differs only in the form title and, for helpcfg, an extra caption. Each property
 * has a public setter, so a caller can overwrite any caption after construction.
 */
using MinoLix.ZalvoTra.AutoCoop;

namespace MinoLix.AutoCoopConfigurator
{
    public class AutoCoopCfgUIDesc
    {
        public AutoCoopCfgUIDesc(AutoCoopCfgTable piEnumCfgTable)
        {
            // Only FrmTitle varies among the three cases, so changing a shared caption means
            // editing all three branches.
            switch (piEnumCfgTable)
            {
                case AutoCoopCfgTable.cfg:
                // Default shares the cfg branch, so any other value, including an undefined cast
                // integer, gets the cfg captions.
                default:
                    LabGnName = "模块列表:";
                    LabKindName = "接收者类型:";
                    LabAcceptedPost = "允许使用岗位:";
                    LabAcceptedUser = "允许使用人员:";
                    LabAcceptedField = "参与字段名称:";
                    FrmTitle = "保存后自动传阅配置";
                    break;

                case AutoCoopCfgTable.helpcfg:
                    LabGnName = "模块列表:";
                    LabKindName = "接收者类型:";
                    LabAcceptedPost = "允许使用岗位:";
                    LabAcceptedUser = "允许使用人员:";
                    LabAcceptedField = "参与字段名称:";
                    FrmTitle = "保存后自动协助配置";
                    // Only this branch sets LabExtendInfo; for cfg, IMcfg and the default it stays
                    // null.
                    LabExtendInfo = "协助类型:";
                    break;

                case AutoCoopCfgTable.IMcfg:
                    LabGnName = "模块列表:";
                    LabKindName = "接收者类型:";
                    LabAcceptedPost = "允许使用岗位:";
                    LabAcceptedUser = "允许使用人员:";
                    LabAcceptedField = "参与字段名称:";
                    FrmTitle = "保存后自动提醒配置";
                    break;

            }
        }
        private string _LabGnName;
        public string LabGnName
        {
            get { return _LabGnName; }
            set { _LabGnName = value; }
        }

        private string _LabKindName;
        public string LabKindName
        {
            get { return _LabKindName; }
            set { _LabKindName = value; }
        }

        private string _LabAcceptedPost;
        public string LabAcceptedPost
        {
            get { return _LabAcceptedPost; }
            set { _LabAcceptedPost = value; }
        }

        private string _LabAcceptedUser;
        public string LabAcceptedUser
        {
            get { return _LabAcceptedUser; }
            set { _LabAcceptedUser = value; }
        }

        private string _LabAcceptedField;
        public string LabAcceptedField
        {
            get { return _LabAcceptedField; }
            set { _LabAcceptedField = value; }
        }

        private string _FrmTitle;
        public string FrmTitle
        {
            get { return _FrmTitle; }
            set { _FrmTitle = value; }
        }

        /// <summary>
        /// Holds null unless the constructor took the helpcfg branch or a caller set it afterwards.
        /// </summary>
        private string _LabExtendInfo;
        public string LabExtendInfo
        {
            get { return _LabExtendInfo; }
            set { _LabExtendInfo = value; }
        }
    }
}

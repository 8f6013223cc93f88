/*
 * Provides the dialog for creating or editing one auto-cooperation configuration record (function
 * module, receiver kind, receiver, and the assist type for the apply table) and saves it through
 * the web service. The constructor fills the combo boxes and labels, copies the incoming record
 * into its own CfgInstance, and binds the form to that copy. A PropertyChanged handler clears the
 * chosen receiver when the receiver kind or function module changes, and it rebinds the receiver
 * label. The select buttons open picker windows, whose Closed handlers write comma-joined IDs and
 * names back into CfgInstance. OK validates the record and then inserts or updates it
 * asynchronously, and DialogResult is set to true only after the service reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv;
using MinoLix.ZalvoTra.AutoCoop;
using MinoLix.ZalvoTra.EntityRoleAndUser;
using MinoLix.ZalvoTra;
using MinoLix.SLControlLib;

namespace MinoLix.AutoCoopConfigurator
{
    public partial class CWConfig : ChildWindow
    {
        /// <summary>
        /// 接收者类别 人员
        /// </summary>
        private const string CON_ACCEPTERKIND_USER_CN = "人员";

       
        /// <summary>
        /// 接收者类别 岗位
        /// </summary>
        private const string CON_ACCEPTERKIND_POST_CN = "岗位";
        /// <summary>
        /// 接收者类别 表字段
        /// </summary>
        private const string CON_ACCEPTERKIND_TABFIELD_CN = "表字段";

        /// <summary>
        /// 岗位实体
        /// </summary>
        List<PostEntity> postcnlists = new List<PostEntity>();

        /// <summary>
        /// 当前实例
        /// </summary>
        public AutoCoopConfig CfgInstance = new AutoCoopConfig();
        /// <summary>
        /// 配置表类别
        /// </summary>
        public AutoCoopCfgTable EnumCfgTable;


        /// <summary>
        /// Supplies the table-specific label texts that the title and field labels bind to.
        /// </summary>
        public AutoCoopCfgUIDesc UIDesc;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="piEnumCfgTable"></param>
        /// <param name="piCfg"></param>
        /// <param name="piUserID"></param>
		public CWConfig(AutoCoopCfgTable piEnumCfgTable, AutoCoopConfig piCfg, string piUserID)
        {
            // EnumCfgTable must be set before initUI, because initUI uses it to decide whether to
            // show the assist-type panel.
            this.EnumCfgTable = piEnumCfgTable;
            this.UIDesc = new AutoCoopCfgUIDesc(piEnumCfgTable);

            InitializeComponent();
            // initUI runs before the window's DataContext is set, so it gives the labels their own
            // DataContext of UIDesc; otherwise they would inherit CfgInstance.
            initUI();
            //implicit copy                
            CfgInstance.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CfgInstance_PropertyChanged);
            // With a null piCfg the form starts from a fresh AutoCoopConfig. The handler above is
            // already attached, so any change notifications raised while copying reach it.
            if (null != piCfg)
            {
                CfgInstance.CopyFrom(piCfg);
            }
            // An empty kind name defaults to the post label, which matches the switch default in
            // CfgInstance_PropertyChanged that treats unknown kinds as post.
            CfgInstance.kindName = string.IsNullOrEmpty(CfgInstance.kindName) ? CON_ACCEPTERKIND_POST_CN : CfgInstance.kindName;
            // The current user is stored on the record and later passed to CWUserAll when users
            // are picked.
            CfgInstance.zrrid = piUserID; 
               

            //binding data source
            this.DataContext = CfgInstance;
        }

        /// <summary>
        /// The combo boxes and labels are filled here, and the label bindings are pointed at UIDesc
        /// rather than the record.
        /// </summary>
        private void initUI()
        {
            //数据填充
            if (EnumCfgTable == AutoCoopCfgTable.CoopApplyConfig)
            {
                // The assist-type panel is shown only for CoopApplyConfig, matching the OK check
                // that requires ExtendInfo only for that table.
                this.splExtendInfo.Visibility = Visibility.Visible;
            }
            // Each AccepterKind is paired with its display label. The combo shows Value and
            // selects by Key.
            List<KeyValuePair<AccepterKind, string>> lk = new List<KeyValuePair<AccepterKind, string>>()
            {
                new KeyValuePair<AccepterKind, string>(AccepterKind.Accepter_User,CON_ACCEPTERKIND_USER_CN),
                new KeyValuePair<AccepterKind, string>(AccepterKind.Accepter_Post,CON_ACCEPTERKIND_POST_CN),
                new KeyValuePair<AccepterKind, string>(AccepterKind.Accepter_TabField,CON_ACCEPTERKIND_TABFIELD_CN)
            };
            // These are the only two assist-type options offered in the combo box.
            List<string> lsExtendInfo = new List<string> { "修改", "补充" };
            //cbAccepterKind            
            this.cbAccepterKind.DisplayMemberPath = "Value";
            // SelectedValuePath "Key" makes the combo's selected value the AccepterKind enum
            // itself, not the label text.
            this.cbAccepterKind.SelectedValuePath = "Key";
            this.cbAccepterKind.ItemsSource = lk;
            //协助类型
            this.cbxAssistType.ItemsSource = lsExtendInfo;
            //binding 

            this.labAssistType.SetBinding(ContentProperty, new System.Windows.Data.Binding("LabExtendInfo"));
            // Bindings carry no source of their own, so they resolve against the DataContext
            // assigned just below.
            this.LabGnName.SetBinding(ContentProperty, new System.Windows.Data.Binding("LabGnName"));
            this.LabKindName.SetBinding(ContentProperty, new System.Windows.Data.Binding("LabKindName"));
            this.FrmTitle.DataContext = this.UIDesc;
            this.LabGnName.DataContext = this.UIDesc;
            this.LabKindName.DataContext = this.UIDesc;
            this.LabAccepter.DataContext = this.UIDesc;
            this.labAssistType.DataContext = this.UIDesc;

        }
        /// <summary>
        /// 修改所接收者显示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CfgInstance_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //当修改接收者类别时，置空里当前值
            if (e.PropertyName.ToLower() == "kind")
            {
                //修改接收者类别时，清除接收者信息

                CfgInstance.accepter = string.Empty;
                // IDs picked for one kind would be meaningless under another, so both the stored
                // value and the display text are emptied before the label is rebound.
                CfgInstance.accepterName = string.Empty;

                // Kinds other than user and table field fall through to the post branch.
                switch (CfgInstance.kind)
                {
                    case AccepterKind.Accepter_Post: //岗位接收者   
                    default:
                        // Rebinding swaps which UIDesc text the receiver label shows for the new
                        // kind.
                        this.LabAccepter.SetBinding(ContentProperty, new System.Windows.Data.Binding("LabAcceptedPost"));
                        CfgInstance.kindName = CON_ACCEPTERKIND_POST_CN;
                        break; 

                    case AccepterKind.Accepter_User:
                        this.LabAccepter.SetBinding(ContentProperty, new System.Windows.Data.Binding("LabAcceptedUser"));
                        CfgInstance.kindName = CON_ACCEPTERKIND_USER_CN;
                        break;
                    case AccepterKind.Accepter_TabField: //表字段接收者
                        this.LabAccepter.SetBinding(ContentProperty, new System.Windows.Data.Binding("LabAcceptedField"));
                        CfgInstance.kindName = CON_ACCEPTERKIND_TABFIELD_CN;
                        break;

                }
            }
            else if (e.PropertyName.ToLower() == "gnid" && CfgInstance.kind == AccepterKind.Accepter_TabField)
            {
                // A table field is chosen through chanageTabField for a specific Gnid, so changing
                // the function module makes the stored field stale.
                CfgInstance.accepter = string.Empty;
                CfgInstance.accepterName = string.Empty;
            }
        }

        #region 按钮事件

        /// <summary>
        /// The checks run in order and report only the first problem: function module, then
        /// receiver, then assist type for the apply table.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Gnid 0 means no function module has been picked through CiteFunList.
            if (CfgInstance.Gnid==0)
            {
                Message.InfoMessage("请选择功能模块!");
            }
            else if (string.IsNullOrEmpty(CfgInstance.accepter))
            {
                Message.InfoMessage("请选择接收方!");
            }
            else if ( string.IsNullOrEmpty(CfgInstance.ExtendInfo) && EnumCfgTable == AutoCoopCfgTable.CoopApplyConfig)
            {
                Message.InfoMessage("请填写协助类型");
            }
            else
                DataSave();           
        }

        /// <summary>
        /// An empty ID marks a new record, so it is inserted; otherwise the record is updated.
        /// </summary>
        private void DataSave()
        {
            // GetServerClient builds a new client on each call, so the handlers below are attached
            // to a fresh proxy each time.
            var client = ServerUtil.GetServerClient();
            if (string.IsNullOrEmpty(CfgInstance.ID))
            {
                // The GUID is assigned on the client before the insert is sent. The insert handler
                // empties it again if the insert fails.
                CfgInstance.ID = Guid.NewGuid().ToString();
                client.InsertConfigCompleted += new EventHandler<InsertConfigCompletedEventArgs>(emclient_InsertConfigTableCompleted);
                client.InsertConfigAsync(this.EnumCfgTable,CfgInstance);
            }
            else
            {
                client.UpdateConfigCompleted += new EventHandler<UpdateConfigCompletedEventArgs>(emclient_UpdateConfigCompleted);
                client.UpdateConfigAsync(this.EnumCfgTable, CfgInstance);
            }
        }

        /// <summary>
        /// The update result is treated as a count. A value above zero closes the dialog with
        /// success, and a transport error shows no message.
        /// </summary>
        void emclient_UpdateConfigCompleted(object sender,UpdateConfigCompletedEventArgs  e)
        {
            if (null == e.Error)
            {
                if (e.Result > 0)
                {
                    Message.InfoMessage("保存成功！");
                    DialogResult = true;
                }
                else
                {
                    Message.ErrorMessage("保存失败，请正确填写！");
                }
            }
        }

        /// <summary>
        /// The insert result is a bool, unlike the numeric update result.
        /// </summary>
        void emclient_InsertConfigTableCompleted(object sender, InsertConfigCompletedEventArgs e)
        {
            // A failed insert leaves the record new, so the next save inserts again.
            if (null != e.Error || !e.Result)
            {
                CfgInstance.ID = string.Empty;
            }
            // When the call itself errored, only the ID reset above happens, and no message is
            // shown.
            if (null == e.Error)
            {
                if (e.Result)
                {
                    Message.InfoMessage("保存成功！");
                    DialogResult = true;
                }
                else
                {
                    Message.ErrorMessage("保存失败，请正确填写！");
                }
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // False tells Main's Closed handlers not to copy CfgInstance back.
            DialogResult = false;
        }

        private void btn_citefunList_Click(object sender, RoutedEventArgs e)
        {
             CiteFunList form = new CiteFunList();
             form.Show();
             // The handler is attached after Show; it runs once the child window is closed.
             form.Closed += new EventHandler((s1, e1) =>
             {
                 if (form.DialogResult.Value)
                 {
                     // If the Gnid setter raises PropertyChanged while the table-field kind is
                     // selected, the chosen field is cleared.
                     this.CfgInstance.Gnid = form.FunID;
                     this.CfgInstance.GnName = form.FunName;
                 }
             });
        }

        /// <summary>
        /// The kind decides which picker opens. The table-field picker needs a function module
        /// first, because it is built from Gnid.
        /// </summary>
        private void btnSelectAccepter_Click(object sender, RoutedEventArgs e)
        {
            //接收者类别为人员
            if (CfgInstance.kind == AccepterKind.Accepter_User)
            {
                // The current accepter string and the user ID from the constructor are handed to
                // the user picker.
                CWUserAll selUserFrm = new CWUserAll(CfgInstance.accepter, CfgInstance.zrrid);
                selUserFrm.Show();
                selUserFrm.Closed += new EventHandler(selUserFrm_Closed);
            }   
            //接收者类别为岗位
            else if (CfgInstance.kind == AccepterKind.Accepter_Post)
            {
                CWSelectPost postfrm = new CWSelectPost(CfgInstance.accepter);
                postfrm.Show();
                postfrm.Closed += new EventHandler(postfrm_Closed);
            }
            //接收者类别为表字段
            else if (CfgInstance.kind == AccepterKind.Accepter_TabField)
            {
                if (this.CfgInstance.Gnid == 0)
                {
                    Message.InfoMessage("请先选择功能模块！");
                }
                else
                {
                    chanageTabField selFieldFrm = new chanageTabField(this.CfgInstance.Gnid);
                    selFieldFrm.Show();
                    selFieldFrm.Closed += new EventHandler(selFieldFrm_Closed);
                }

            }
            else
            {
                MessageBox.Show("无效的接收者类别，请重新选择。");
            }
        }

        void postfrm_Closed(object sender, EventArgs e)
        {
            CWSelectPost s=sender as CWSelectPost;
            // The post picker's list is kept on the window even when the picker was cancelled.
            this.postcnlists = s.SelectPostList;

            //选中岗位，才触发    
            if (s.DialogResult == true && this.postcnlists.Count > 0)
            {
                // IDs and names are joined with commas in the same order. For example, posts A (ID
                // 1) and B (ID 2) give "1,2" and "A,B" once the trailing comma is cut.
                string postname = "";
                string postID = "";

                foreach (PostEntity p in this.postcnlists)
                {
                    postname = postname + p.PostName + ",";
                    postID = postID + p.PostID + ",";
                }
                //去除最后的“，”
                postname = postname.Substring(0, postname.Length - 1);
                // Count > 0 ensures each string ends with a comma, so removing the last character
                // is always valid here.
                postID = postID.Substring(0, postID.Length - 1);

                CfgInstance.accepter = postID;
                CfgInstance.accepterName = postname;
                
                
            }

        }

        /// <summary>
        /// The user selection is handled the same way as posts: UserID values become accepter and
        /// UserName values become accepterName.
        /// </summary>
        void selUserFrm_Closed(object sender, EventArgs e)
        {
            CWUserAll s = (CWUserAll)sender;
            // Only a confirmed, non-empty selection replaces the current receiver; cancelling
            // keeps it.
            if (s.DialogResult == true && s.SelectList.Count > 0)
            {
                string str1 = "";
                string str2 = "";
                foreach (Popedom p in s.SelectList)
                {
                    str1 = str1 + p.UserName + ",";
                    str2 = str2 + p.UserID + ",";
                }
                //去除最后的“，”
                str1 = str1.Substring(0, str1.Length - 1);
                str2 = str2.Substring(0, str2.Length - 1);

                CfgInstance.accepter = str2;
                CfgInstance.accepterName = str1;
            }
        }

        void selFieldFrm_Closed(object sender, EventArgs e)
        {
            chanageTabField s = sender as chanageTabField;

            if (s.DialogResult == true)
            {
                // A table field has no separate display name, so the field name serves as both the
                // stored value and the shown text.
                CfgInstance.accepter = s.FieldName;
                CfgInstance.accepterName = s.FieldName;
            }
        }
        #endregion
    }
}

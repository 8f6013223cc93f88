/*
 * A Silverlight child window that edits the reminder settings of one workflow node. The
 * constructor starts an asynchronous service load; its callback fills drNode and pushes every
 * column into the controls through SetStepInformtaion. The picker buttons open further child
 * windows that write display names into control Text and IDs into control Tag. OK runs Check,
 * rebuilds a one-row table from the controls in GetStepInformation, and SaveData sends it as XML,
 * closing the window only when the service reports success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.SLControlLib;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using System.Windows.Controls.Primitives;
using C1.Silverlight.Data;
using MinoLix.SLControlLib.Common;

namespace MinoLix.EMRemindConfig.Setting
{
    public partial class ActivitySetting : ChildWindow
    {
        /// <summary>
        /// Row for the edited node, shared by loading and saving. It stays null until the load
        /// callback runs, and after a save it is replaced by the row that was sent, so a caller can
        /// read the saved values once the window closes.
        /// </summary>
        public DataRow drNode { get; set; }

        public ActivitySetting(string _NodeID, string _FlowID)
        {
            // Controls must exist before GetNodeData, because its callback writes into them. With
            // a null node ID nothing is loaded and drNode stays null.
            InitializeComponent();
            if (_NodeID == null)
            {
                return;
            }
            GetNodeData(_NodeID, _FlowID);
        }

        private void GetNodeData(string _NodeID, string _FlowID)
        {
            try
            {
                DataSet ds = new DataSet();
                EMRemindConfigServiceClient client = ServiceUtil.GetServiceClient();
                // The handler is attached before the async call below so the result cannot arrive
                // unobserved. It runs later, outside this try block, so its exceptions are not
                // caught by the catch below.
                client.GetBusinessDetialDataCompleted += (s, e) =>
                {
                    if (e.Error == null && e.Result != null)
                    {
                        ds.ReadXmlFromString(e.Result);

                        DataTable dt = new DataTable();
                        if (ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                        // With no stored row, a new row carrying only the node and flow IDs stands
                        // in, so a later save still posts those keys and the form opens blank.
                        if (dt.Rows.Count > 0)
                        {
                            drNode = dt.Rows[0];
                        }
                        else
                        {
                            drNode = dt.NewRow();
                            drNode["节点编号"] = _NodeID;
                            drNode["流程编号"] = _FlowID;
                        }
                        SetStepInformtaion(drNode);
                    }
                    else if (e.Error != null)
                    {
                        Message.ErrorMessage(e.Error.Message);
                    }
                };
                // Returns at once; the form is filled only when the completed handler above fires.
                client.GetBusinessDetialDataAsync(_NodeID);
            }
            catch (Exception ex)
            {
                // Catches only failures while setting up the call; service errors arrive through
                // e.Error in the handler.
                Message.InfoMessage(ex.Message);
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (!Check())
            {
                return;
            }
            // Validation runs first. The save itself is asynchronous, so the window stays open
            // until SaveData's callback sets DialogResult.
            SaveData(GetStepInformation());
        }

        //检查数据
        private bool Check()
        {
            bool isSuc = true;
            // The first empty required field stops the check with its own message; the person,
            // post and field boxes may be left empty.
            if (txtHodeName.Text == string.Empty)
            {
                Message.InfoMessage("提示：节点名称不能为空!");
                return false;
            }
            else if (txtModulelName.Text == string.Empty)
            {
                Message.InfoMessage("提示：功能名称不能为空!");
                return false;
            }
            else if (txtMessageTemplate.Text == string.Empty)
            {
                Message.InfoMessage("提示：消息模板不能为空!");
                return false;
            }
            else if (txtRemindDay.Text == string.Empty)
            {
                Message.InfoMessage("提示：时间间隔不能为空!");
                return false;
            }
            return isSuc;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the child window, and nothing is saved.
            this.DialogResult = false;
        }
        //数据绑定界面
        private void SetStepInformtaion(DataRow dr)
        {
            txtHodeName.Text = dr["节点名称"] == null ? "" : dr["节点名称"].ToString();
            txtModulelName.Text = dr["功能名称"] == null ? "" : dr["功能名称"].ToString();
            // Each picker box keeps the display name in Text and the ID list in Tag;
            // GetStepInformation reads the Tag values back, so both must stay in step.
            txtModulelName.Tag = dr["功能编号"] == null ? "" : dr["功能编号"].ToString();
            txtRemindPostName.Text = dr["提醒岗位全名列表"] == null ? "" : dr["提醒岗位全名列表"].ToString();
            txtRemindPostName.Tag = dr["提醒岗位列表"] == null ? "" : dr["提醒岗位列表"].ToString();
            txtRemindPersonName.Text = dr["提醒人全名列表"] == null ? "" : dr["提醒人全名列表"].ToString();
            txtRemindPersonName.Tag = dr["提醒人列表"] == null ? "" : dr["提醒人列表"].ToString();
            txtRemindPersonField.Text = dr["提醒人字段列表"] == null ? "" : dr["提醒人字段列表"].ToString();
            txtRemindPersonField.Tag = dr["提醒人字段列表"] == null ? "" : dr["提醒人字段列表"].ToString();
            txtMessageTemplate.Text = dr["消息模板"] == null ? "" : dr["消息模板"].ToString();
            txtMessageTemplate.Tag = dr["消息模板"] == null ? "" : dr["消息模板"].ToString();
            txtReferenceField.Text = dr["参考人字段"] == null ? "" : dr["参考人字段"].ToString();
            txtReferenceField.Tag = dr["参考人字段"] == null ? "" : dr["参考人字段"].ToString();
            // Selects the department-range item whose Tag equals the stored value;
            // GetStepInformation writes that Tag back on save.
            SetComboxItemSelectByValue(cmbDepRange, dr["部门范围"] == null ? "" : dr["部门范围"].ToString());
            // The interval is stored as days, a colon, then a time, as built in
            // GetStepInformation. For "3:08:30:00" the part before the first colon, "3", goes to
            // the day box, and "08:30:00" goes to the time picker. The stored value must contain a
            // colon for these substrings to be valid.
            string strTime = dr["间隔时间"] == null ? "" : dr["间隔时间"].ToString();
            if (strTime.Length > 0)
            {
                txtRemindDay.Text = strTime.Substring(0, strTime.IndexOf(':'));
                dtpRemindTime.Value = strTime.Substring(strTime.IndexOf(':') + 1, strTime.Length - (strTime.IndexOf(':') + 1)).EMTo<DateTime>();
            }
            chkIsAutoRemind.IsChecked = dr["是否自动提醒"].EMTo<bool>();
            chkIsRemindHanding.IsChecked = dr["是否提醒经手人"].EMTo<bool>();
            chkIsRemindResponsible.IsChecked = dr["是否提醒责任人"].EMTo<bool>();
            chkIsRemindSharePerson.IsChecked = dr["是否提醒共享人"].EMTo<bool>();
            chkIsReplyEmail.IsChecked = dr["是否发送电子邮件"].EMTo<bool>();
            chkIsSubmitMessage.IsChecked = dr["是否发送短信"].EMTo<bool>();

        }
        //获取界面数据连接到节点
        private DataTable GetStepInformation()
        {
            // Builds a fresh one-row table with the columns of the table drNode came from. This
            // needs drNode, which exists only after the load callback has run.
            DataTable tab = drNode.Table.Clone();
            DataRow dr = tab.NewRow();
            // The keys come from the loaded row rather than from controls, so the save targets the
            // node that was opened.
            dr["节点编号"] = drNode["节点编号"];
            dr["流程编号"] = drNode["流程编号"];
            dr["节点名称"] = txtHodeName.Text.ToString();
            dr["功能名称"] = txtModulelName.Text.ToString();
            dr["功能编号"] = txtModulelName.Tag.ToString();
            dr["提醒岗位全名列表"] = txtRemindPostName.Text.ToString();
            dr["提醒岗位列表"] = txtRemindPostName.Tag.ToString();
            dr["提醒人全名列表"] = txtRemindPersonName.Text.ToString();
            dr["提醒人列表"] = txtRemindPersonName.Tag.ToString();
            dr["提醒人字段列表"] = txtRemindPersonField.Text.ToString();
            dr["提醒人字段列表"] = txtRemindPersonField.Tag.ToString();
            dr["消息模板"] = txtMessageTemplate.Text.ToString();
            dr["参考人字段"] = (txtReferenceField.Tag == null ? "" : txtReferenceField.Tag.ToString());
            // Requires a selected department-range item, since its Tag is read directly.
            dr["部门范围"] = (cmbDepRange.SelectedItem as ComboBoxItem).Tag.ToString();
            // Recombines the two interval controls. Day box "3" with time 08:30 gives
            // "3:08:30:00", which SetStepInformtaion splits at the first colon.
            dr["间隔时间"] = txtRemindDay.Text.ToString() + ":" + dtpRemindTime.Value.EMTo<DateTime>().ToString("HH:mm:ss");
            // Nullable IsChecked values are stored as they are; loading converts them back with
            // EMTo<bool>.
            dr["是否自动提醒"] = chkIsAutoRemind.IsChecked;
            dr["是否提醒经手人"] = chkIsRemindHanding.IsChecked;
            dr["是否提醒责任人"] = chkIsRemindResponsible.IsChecked;
            dr["是否提醒共享人"] = chkIsRemindSharePerson.IsChecked;
            dr["是否发送电子邮件"] = chkIsReplyEmail.IsChecked;
            dr["是否发送短信"] = chkIsSubmitMessage.IsChecked;
            tab.Rows.Add(dr);
            return tab;
        }

        //修改后的保存操作
        private void SaveData(DataTable dt)
        {
            try
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // drNode now points at the row being sent, so the window's public row reflects the
                // saved values.
                drNode = dt.Rows[0];
                string strXML = ds.GetXml();
                EMRemindConfigServiceClient client = ServiceUtil.GetServiceClient();
                client.SetBusinessDetialDataCompleted += (s, e) =>
                {
                    // On a null result nothing is shown and the dialog stays open; a service
                    // error is shown to the user.
                    if (e.Error == null && e.Result != null)
                    {
                        // A non-negative result counts as success and closes the window with true;
                        // a negative result keeps it open for another try.
                        if (e.Result >= 0)
                        {
                            Message.InfoMessage("保存成功！");
                            this.DialogResult = true;
                        }
                        else
                        {
                            Message.InfoMessage("保存失败！");
                        }
                    }
                    else if (e.Error != null)
                    {
                        Message.ErrorMessage(e.Error.Message);
                    }
                };
                //调用服务端方法
                client.SetBusinessDetialDataAsync(strXML);
            }
            catch (Exception ex)
            {
                Message.ErrorMessage(ex.Message);
            }
        }

        private void ChildWindow_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Matches on each item's ToString text, and the last matching item wins.
        /// </summary>
        private void SetComboBoxItemSelect(ComboBox Cb, string str)
        {
            for (int i = 0; i < Cb.Items.Count; i++)
            {
                if (Cb.Items[i].ToString() == str)
                {
                    Cb.SelectedIndex = i;
                }
            }
        }

        private void SetComboxItemSelectByContent(ComboBox Cb, string value)
        {
            for (int i = 0; i < Cb.Items.Count; i++)
            {
                if ((Cb.Items[i] as ComboBoxItem).Content.ToString() == value)
                {
                    Cb.SelectedIndex = i;
                }
            }
        }
        private void SetComboxItemSelectByValue(ComboBox Cb, string value)
        {
            for (int i = 0; i < Cb.Items.Count; i++)
            {
                // Every item must be a ComboBoxItem with a Tag. The loop does not stop at a match,
                // so the last match wins, and if nothing matches the current selection is kept.
                if ((Cb.Items[i] as ComboBoxItem).Tag.ToString() == value)
                {
                    Cb.SelectedIndex = i;
                }
            }
        }

        private void btnModule_Click(object sender, RoutedEventArgs e)
        {
            // Hands the picker the current function ID from Tag; the result is applied only when
            // the picker closes with true.
            CWSelectFunctioin cwsf = new CWSelectFunctioin(txtModulelName.Tag.ToString());
            cwsf.Show();
            cwsf.Closed += (s1, e1) =>
            {
                CWSelectFunctioin cw = s1 as CWSelectFunctioin;
                if (cw.DialogResult == true)
                {
                    txtModulelName.Text = cw.strReturnName;
                    // The node name defaults to the chosen function name only while the node name
                    // is still empty, so a typed name is kept.
                    if (txtHodeName.Text.ToString() == "")
                    {
                        txtHodeName.Text = cw.strReturnName;
                    }
                    txtModulelName.Tag = cw.strReturnID;
                }
            };
        }

        private void btnPost_Click(object sender, RoutedEventArgs e)
        {
            CWSelectPost cwsp = new CWSelectPost(txtRemindPostName.Tag.ToString());
            cwsp.Show();
            cwsp.Closed += (s1, e1) =>
            {
                CWSelectPost cw = s1 as CWSelectPost;
                if (cw.DialogResult == true)
                {
                    txtRemindPostName.Text = cw.strReturnName;
                    txtRemindPostName.Tag = cw.strReturnID;
                }
            };
        }

        private void bntPerson_Click(object sender, RoutedEventArgs e)
        {
            // The person picker receives both the current IDs and names, and on confirm it
            // replaces both.
            CWUserAddPL cwuap = new CWUserAddPL(txtRemindPersonName.Tag.ToString(), txtRemindPersonName.Text.ToString());
            cwuap.Show();
            cwuap.Closed += (s1, e1) =>
            {
                CWUserAddPL cw = s1 as CWUserAddPL;
                if (cw.DialogResult == true)
                {
                    txtRemindPersonName.Text = cw.strReturnName;
                    txtRemindPersonName.Tag = cw.strReturnID;
                }
            };
        }

        private void bntField_Click(object sender, RoutedEventArgs e)
        {
            // The field pickers list fields of the chosen function, so a function ID must be
            // picked first; an empty Tag stops here with a message.
            string strFunID = txtModulelName.Tag.EMTo<string>();
            if (strFunID.Length <= 0)
            {
                Message.ErrorMessage("前选择功能编号！");
                return;
            }
            CWSelectField cwsp = new CWSelectField(txtRemindPersonField.Text.ToString(), strFunID);
            cwsp.Show();
            cwsp.Closed += (s1, e1) =>
            {
                CWSelectField cw = s1 as CWSelectField;
                if (cw.DialogResult == true)
                {
                    txtRemindPersonField.Text = cw.strReturnName;
                    txtRemindPersonField.Tag = cw.strReturnID;
                }
            };
        }

        private void btnReferenceField_Click(object sender, RoutedEventArgs e)
        {
            string strFunID = txtModulelName.Tag.EMTo<string>();
            if (strFunID.Length <= 0)
            {
                Message.ErrorMessage("前选择功能编号！");
                return;
            }
            // Same function-ID rule as the reminder-field picker; the chosen reference field is
            // written to Text and to Tag, and Tag is what gets saved.
            CWSelectOnlyField cwsp = new CWSelectOnlyField(txtReferenceField.Text.ToString(), strFunID);
            cwsp.Show();
            cwsp.Closed += (s1, e1) =>
            {
                CWSelectOnlyField cw = s1 as CWSelectOnlyField;
                if (cw.DialogResult == true)
                {
                    txtReferenceField.Text = cw.strReturnName;
                    txtReferenceField.Tag = cw.strReturnID;
                }
            };
        }

        private void btnMessageTemp_Click(object sender, RoutedEventArgs e)
        {

        }





    }
}

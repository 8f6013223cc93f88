/*
 * Adds, edits or copies a role, with the mode set through CallType before the window is shown. On
 * load, edit and copy modes fill the form from UpdateRole. On save, the form is validated and a
 * Role is built, put in RoleList and sent with InsertRoleAsync. In copy mode
 * CopyRolePermissionsAsync runs first, from UpdateRole's ID to the new ID, and the insert waits
 * for that call's completion handler. The department can be picked in a CWDepartmentDat child
 * window, which supplies both its name and its ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;
using MinoLix.PermissionsManager.PublicCommont;
using MinoLix.SLControlLib;


namespace MinoLix.PermissionsManager
{
    public partial class CWRoleAdd : ChildWindow
    {

        private ObservableCollection<Permissions> ChangerPer
            = new ObservableCollection<Permissions>();
        private String strDepartmentid = "";
        
        private List<Role> UserAllRoleList;

        /// <summary>
        /// Carries the role passed to InsertRoleAsync; MyRole is added to it on each save click
        /// before the service call.
        /// </summary>
        private ObservableCollection<Role> RoleList = new ObservableCollection<Role>();

        Role MyRole = new Role();

        public String WebName { get; set; }
        /// <summary>
        /// 0 adds, 1 updates and 2 copies, matching the messages in
        /// ServerClient_InsertRoleCompleted; modes 1 and 2 read UpdateRole on load and on save, so
        /// it must be set before then.
        /// </summary>
        public int CallType { get; set; }
        public Role UpdateRole { get; set; }
        CommontPublic CommontPublic = new CommontPublic();
        
        /// <summary>
        /// DepID seeds the department ID for a new role; in modes 1 and 2 LayoutRoot_Loaded
        /// replaces it with UpdateRole's department ID.
        /// </summary>
        public CWRoleAdd(List<Role> m_UserAllRoleList, String DepID)
        {
            InitializeComponent();
            UserAllRoleList = m_UserAllRoleList;
            strDepartmentid = DepID;
        }
        /// <summary>
        /// Checks the department text first, then the role name; the first one that is empty or
        /// only whitespace shows its prompt and returns false, so at most one prompt appears per
        /// click.
        /// </summary>
        private bool DetetmineLegality()
        {
            bool rbool = true;
              
            if (tbxDepartment.Text.ToString().Trim().Length <= 0)
            {
                Message.InfoMessage("请填写所属部门名称！");
                rbool = false;
                return rbool;
            }
             
            if (tbxRoleName.Text.ToString().Trim().Length <= 0)
            {
                Message.InfoMessage("请填写角色名称！");
                rbool = false;
                return rbool;
            }
            return rbool;
        }
        private void btnRoleAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!DetetmineLegality())
                {
                    return;
                }
                // Update reuses UpdateRole's ID, while add and copy both get a new GUID string; in
                // copy mode that new ID is the target passed to CopyRolePermissionsAsync.
                if (CallType == 1)
                {
                    MyRole.RoleID = UpdateRole.RoleID;
                }
                else
                {
                    MyRole.RoleID = Guid.NewGuid().ToString();
                }
                
                MyRole.RoleNAME = tbxRoleName.Text.Trim();
                MyRole.DepartmentNAME = tbxDepartment.Text.Trim();
                // IsChecked.Value throws if the check box is indeterminate, and the catch below
                // turns that into the generic failure message.
                MyRole.IsOpen = chkIsOpen.IsChecked.Value;
                MyRole.DepartmentID = strDepartmentid;
                RoleList.Add(MyRole);

                // The copy arguments are the token, the source role ID, the new role ID and the
                // new role name; this branch returns without inserting.
                if (CallType == 2)
                {

                    EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();

                    emClient.CopyRolePermissionsCompleted += new EventHandler<CopyRolePermissionsCompletedEventArgs>(ServerClient_CopyRolePermissionsCompleted);
                    emClient.CopyRolePermissionsAsync(CommontPublic.piToken,this.UpdateRole.RoleID.ToString(),this.MyRole.RoleID.ToString(),this.MyRole.RoleNAME);
                    return;
                }
                // A copy inserts the role from its completion handler once the copy result is known.
                InsertRole();
            }
            catch (Exception)
            {
                Message.InfoMessage("操作失败！");
            }
        }

        private void InsertRole()
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();

            emClient.InsertRoleCompleted += new EventHandler<InsertRoleCompletedEventArgs>(ServerClient_InsertRoleCompleted);
            // CallType goes to the service with the list, so the same insert call serves add,
            // update and copy.
            emClient.InsertRoleAsync(RoleList, CommontPublic.piToken, this.CallType);
        }
       
        private void ServerClient_CopyRolePermissionsCompleted(object sender, CopyRolePermissionsCompletedEventArgs e)
        {
            // An error or a negative result ends the flow here: no insert is sent and the dialog
            // stays open.
            if (e.Error == null && e.Result >= 0)
            {
                InsertRole();
            }
            else
            {
                Message.InfoMessage("复制失败！");
            }
        }
        /// <summary>
        /// Picks the message from CallType and Result: non-negative is success, -11 is a duplicate
        /// role name, and any other negative value is a plain failure. For example, adding a role
        /// whose name is already taken returns -11 and shows the duplicate-name message.
        /// </summary>
        private void ServerClient_InsertRoleCompleted(object sender, InsertRoleCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                if (this.CallType == 0)
                {
                    if (e.Result >= 0)
                    {
                        Message.InfoMessage("添加成功！");
                    }
                    else
                    {
                        if (e.Result == -11)
                        {
                            Message.InfoMessage("添加失败！角色名称不能够重复");
                        }
                        else
                        {
                            Message.InfoMessage("添加失败！");
                        }
                    }
                }
                if (this.CallType == 1)
                {
                    if (e.Result >= 0)
                    {
                        Message.InfoMessage("修改成功！");
                    }
                    else
                    {
                        if (e.Result == -11)
                        {
                            Message.InfoMessage("添加失败！角色名称不能够重复");
                        }
                        else
                        {
                            Message.InfoMessage("修改失败！");
                        }
                    }
                }
                if (this.CallType == 2)
                {
                    if (e.Result >= 0)
                    {
                        Message.InfoMessage("复制成功！");
                    }
                    else
                    {
                        if (e.Result == -11)
                        {
                            Message.InfoMessage("添加失败！角色名称不能够重复");
                        }
                        else
                        {
                            Message.InfoMessage("复制失败！");
                        }
                    }
                }
            }
            else
            {
                // The dialog stays open and the form keeps its values.
                Message.InfoMessage("操作失败！");
                return;
            }
            // The dialog closes once the service has answered without an error.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btnDepartmentSelect_Click(object sender, RoutedEventArgs e)
        {
            CWDepartmentDat emCWDepa = new CWDepartmentDat();
            emCWDepa.Show();
            // Show does not block, so the Closed handler attached after it still runs when the
            // department window closes.
            emCWDepa.Closed += new EventHandler(CWDepartmentDat_Closed);
        }
        private void CWDepartmentDat_Closed(object sender, EventArgs e)
        {
            CWDepartmentDat emCWDepa = (CWDepartmentDat)sender;
            // Only a confirmed choice with a department name replaces the text box and the
            // department ID; cancelling keeps the current values.
            if (emCWDepa.DialogResult == true && emCWDepa.strDepartment != null)
            {
                tbxDepartment.Text = emCWDepa.strDepartment;
                strDepartmentid = emCWDepa.strDepartmentID;
            }
        }
        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = WebName;
            // Edit mode loads the name, department name, open flag and department ID from
            // UpdateRole.
            if (CallType == 1)
            {
                this.tbxRoleName.Text = UpdateRole.RoleNAME;
                this.tbxDepartment.Text = UpdateRole.DepartmentNAME;
                chkIsOpen.IsChecked = UpdateRole.IsOpen;
                this.strDepartmentid = UpdateRole.DepartmentID;
            }
            if (CallType == 2)
            {
                // The copy's name gets a "-1" suffix, so "Admin" becomes "Admin-1" and starts out
                // different from the source name; the user can still change it.
                this.tbxRoleName.Text = UpdateRole.RoleNAME + "-1";
                this.tbxDepartment.Text = UpdateRole.DepartmentNAME;
                // Copy takes both the department name and ID from the source role.
                this.strDepartmentid = UpdateRole.DepartmentID;
                chkIsOpen.IsChecked = UpdateRole.IsOpen;
            }
        }

        private void ChildWindow_Closed(object sender, EventArgs e)
        {
             
        }

    }
}

/*
 * Shows, in a child window, the users assigned to one role. The role ID comes in through the
 * constructor. When the window loads, it asks the role-user service for that role's users using
 * the shared token, and the completion handler binds the returned list to the grid. OK and Cancel
 * only set the dialog result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.PermissionsManager.PublicCommont;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;

namespace MinoLix.PermissionsManager
{
    public partial class CWQueryRoleUser : ChildWindow
    {
        CommontPublic CommontPublic = new CommontPublic();
         String iRoleID;
        public CWQueryRoleUser(String RoleID)
        {
            InitializeComponent();
            this.iRoleID = RoleID;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();

            emClient.QueryRoleUserCompleted += new EventHandler<QueryRoleUserCompletedEventArgs>(emClient_QueryRoleUserCompleted);
            
            // The call is asynchronous, so the grid stays empty until
            // emClient_QueryRoleUserCompleted runs on completion.
            emClient.QueryRoleUserAsync(CommontPublic.piToken, this.iRoleID.ToString());
        }

        private void emClient_QueryRoleUserCompleted(object sender, QueryRoleUserCompletedEventArgs e)
        {
            // On a service error or a null list nothing is bound, so the grid keeps its current
            // contents, which are empty on first load.
            if (e.Error == null)
            {
                 
                System.Collections.ObjectModel.ObservableCollection<EMUserRoleManagerServer.RoleUser> RoleUseList = e.Result;
                if (RoleUseList == null) return;
                  
                this.dgUserList.ItemsSource = e.Result;
            }
        }
    }
}

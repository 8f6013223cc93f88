/*
 * Code-behind for a panel where a reminder recipient is chosen. The person, post and field pickers
 * open in separate windows; each writes the chosen name into a text box and the chosen ID into
 * that box's Tag. Two combo boxes are kept in step: the recipient list, supplied through
 * RemindRefeList, and the department scope, bound to ListConst.DepTypelist. The bound record comes
 * in through DataSoucer, which sets the DataContext.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight.Data;
namespace MinoLix.EMRemindConfig
{
    public partial class NewCTRemind : UserControl
    {
        /// <summary>
        /// Set only by the constructor that takes a table, then handed to the field picker. With
        /// the parameterless constructor it stays null.
        /// </summary>
        private C1.Silverlight.Data.DataTable dtField;
       
        public List<string> RemindRefeList
        {
            set { cmbRemindRefe.ItemsSource = value; }
        }
       
        public object DataSoucer
        {
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }

        public NewCTRemind()
        {
            InitializeComponent();
            this.cmbRemindRefeType.ItemsSource = ListConst.DepTypelist;
        }

        public NewCTRemind(C1.Silverlight.Data.DataTable _dtField)
        {
            InitializeComponent();
            this.cmbRemindRefeType.ItemsSource = ListConst.DepTypelist;
            this.dtField = _dtField;
        }

        private void btnShowPerson_Click(object sender, RoutedEventArgs e)
        {
            string strID = string.Empty;
            string strName = string.Empty;
            if (txtReturnPersonName.Tag != null)
            {
                strID = txtReturnPersonName.Tag.ToString();
                strName = txtReturnPersonName.Text;
            }
            CWUserAddPL u = new CWUserAddPL(strID, strName);
            u.Show();
            // The result is read when Closed fires. Only a true DialogResult overwrites the name
            // and ID, so cancelling keeps the earlier selection.
            u.Closed += (s1, e1) =>
            {
                CWUserAddPL u1 = s1 as CWUserAddPL;
                if (u1.DialogResult == true)
                {
                    txtReturnPersonName.Text = u1.strReturnName;
                    txtReturnPersonName.Tag = u1.strReturnID;
                }
            };
        }

        private void btnShowPost_Click(object sender, RoutedEventArgs e)
        {
            string strID = string.Empty;
            if (txtReturnPostName.Tag != null)
            {
                strID = txtReturnPostName.Tag.ToString();
            }
            CWSelectPost u = new CWSelectPost(strID);
            u.Show();
            u.Closed += (s1, e1) =>
            {
                CWSelectPost u1 = s1 as CWSelectPost;
                if (u1.DialogResult == true)
                {
                    txtReturnPostName.Text = u1.strReturnName;
                    txtReturnPostName.Tag = u1.strReturnID;
                }
            };
        }

        private void btnShowField_Click(object sender, RoutedEventArgs e)
        {
            string strID = string.Empty;
            // Unlike the person and post pickers, this one passes the current selection as the
            // displayed text, not the Tag.
            if (txtFieldName.Text != "")
            {
                strID = txtFieldName.Text.ToString();
            }
            CWSelectField u = new CWSelectField(this.dtField, strID);
            u.Show();
            u.Closed += (s1, e1) =>
            {
                CWSelectField u1 = s1 as CWSelectField;
                if (u1.DialogResult == true)
                {
                    txtFieldName.Text = u1.strReturnName;
                    txtFieldName.Tag = u1.strReturnID;
                }
            };
        }

        private void cmbRemindRefe_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recipient index 0 forces scope index 0 (code "-1"). Any other recipient forces scope
            // index 1 (code "0", the current department).
            if (cmbRemindRefe.SelectedIndex == 0)
            {
                cmbRemindRefeType.SelectedIndex = 0;
            }
            else
            {
                cmbRemindRefeType.SelectedIndex = 1;
            }
        }

        private void cmbRemindRefeType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //字段提醒人类别    '-1'  '0'  '1'  '2'
            if (cmbRemindRefeType.SelectedIndex == 0)
            {
                // Choosing the blank scope resets the recipient to index 0. Other scopes leave the
                // recipient unchanged.
                cmbRemindRefe.SelectedIndex = 0;
            }
            else
            { 
            }
        }
     }
}

/*
 * A dialog whose OK and Cancel buttons set DialogResult to true or false; setting it closes the
 * ChildWindow and gives the caller the user's choice.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MinoLix.PermissionsManager
{
    public partial class CWDepartmentSelect : ChildWindow
    {
        public CWDepartmentSelect()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}

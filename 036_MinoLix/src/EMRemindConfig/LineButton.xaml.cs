/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace MinoLix.EMRemindConfig
{
    public partial class LineButton : UserControl
    {
        public LineButton()
        {
            InitializeComponent();
        }
    }
}

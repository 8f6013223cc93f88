/*
 * WPF user control whose visual content is loaded from its XAML markup.
 */
using System.Windows.Controls;

namespace MinoLix.EMRemindConfig
{
    public partial class BeginButton : UserControl
    {
        public BeginButton()
        {
            InitializeComponent();
        }
    }
}

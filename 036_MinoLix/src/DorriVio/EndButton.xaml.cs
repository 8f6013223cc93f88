/*
 * WPF user control code-behind that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MinoLix.DorriVio
{
    public partial class EndButton : UserControl
    {
        /// <summary>
        /// Named XAML elements stay null until InitializeComponent runs.
        /// </summary>
        public EndButton()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;
using System.Windows.Navigation;

namespace MinoLix.EMStartApproveProxyConfig
{
    public partial class CWProxyConfigMainPage : Page
    {
        public CWProxyConfigMainPage()
        {
            // Must run first: it creates the named controls declared in the XAML.
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}

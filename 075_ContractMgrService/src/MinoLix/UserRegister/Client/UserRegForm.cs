using System.Windows.Forms;

namespace MinoLix.UserRegister.Client
{
    /// <summary>
    /// Stand-in for the registration form, whose code is not in the project: it registers nothing
    /// and only tells that the software stays unregistered.
    /// </summary>
    public class UserRegForm : Form
    {
        public UserRegForm()
        {
            Text = "软件注册";
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = "软件未注册：注册服务不可用。" });
        }
    }
}

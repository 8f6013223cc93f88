/*
 * Shows modal message dialogs through a custom MessageBoxForm instead of the system MessageBox.
 * Every overload fills in defaults (OK button, no icon and, in the shortest form, the
 * application's company name as caption) and passes to the full overload. That overload builds,
 * shows and disposes the form.
 */
using System.Windows.Forms;

namespace ContractMgrService.UI
{
    class MessageBoxEx
    {
        public static DialogResult Show(string message)
        {
            // Application.CompanyName comes from the assembly's company attribute and supplies the
            // caption.
            return Show(message, Application.CompanyName, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string message, string caption)
        {
            return Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string message, string caption, MessageBoxIcon icon)
        {
            return Show(message, caption, MessageBoxButtons.OK, icon);
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            return Show(message, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string message, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBoxForm mb = new MessageBoxForm();
            mb.Message = message;
            mb.Caption = caption;
            mb.Buttons = buttons;
            mb.MessageIcon = icon;

            // The form is centered on the screen, not on the owner window, because no owner is
            // passed to ShowDialog.
            mb.StartPosition = FormStartPosition.CenterScreen;
            DialogResult dr = mb.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is freed here
            // after its result is read.
            mb.Dispose();
            return dr;
        }
    }
}

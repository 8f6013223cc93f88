using System;
using System.Windows.Forms;


namespace ContractMgrService.UI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            MessageBox.Show("111");
            System.Threading.Thread.Sleep(6000);
        }
    }
}

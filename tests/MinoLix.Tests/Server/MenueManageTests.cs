/*
 * Opens SecondMenueManage on its own STA thread and swaps the data access inside its business
 * object for an in-memory table. It then plays a delete of the group's only menu entry and the
 * form's private refresh, and reads back the grid's row count and the form's no. The results and
 * any exception reach the test thread through locals that are checked after Join.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ContractMgrService.UI.MenueManage;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Server
{
    /// <summary>
    /// The server window's menu management (frmTask's menus), over the database stand-in. It needs the test run's
    /// display and runs on an STA thread as a window's click would.
    /// </summary>
    public class MenueManageTests
    {
        /// <summary>
        /// Reaches the form's private fields and refresh method, and the business object's private
        /// dal field.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void RefreshAfterTheGroupsLastEntryIsDeletedShowsNoRowAndClearsTheSelection()
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            var menus = data.Add("EMsysMenuList", "GroupID", "序号:Int32", "菜单名称");
            menus.Rows.Add("G1", 58, "合同查询");
            // The thread must overwrite these start values, so a thread that stops early fails the
            // asserts instead of passing by default.
            int rows = -1;
            string no = null;
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    using (SecondMenueManage form = new SecondMenueManage("G1", "合同管理"))
                    {
                        object bl = typeof(SecondMenueManage).GetField("bl", Private).GetValue(form);
                        InMemoryDataAccess.Attach((MinoLix.DAL.MenueManageDAL.MenueDal)bl.GetType().GetField("dal", Private).GetValue(bl), data);
                        form.Show();
                        Application.DoEvents();
                        form.no = "58";
                        form.menuename = "合同查询";
                        // Btn_Del's delete of the entry, then its refresh
                        menus.Rows.Clear();
                        typeof(SecondMenueManage).GetMethod("SeconMenuedataGridViewFresh", Private).Invoke(form, null);
                        Application.DoEvents();
                        rows = ((DataGridView)typeof(SecondMenueManage).GetField("SecondMnueGridView", Private).GetValue(form)).Rows.Count;
                        no = form.no;
                    }
                }
                catch (Exception ex)
                {
                    // An exception on this thread would not fail the test by itself, so it is kept
                    // and checked by Assert.Null after Join.
                    failure = ex;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(60000), "the window did not open in time");
            Assert.Null(failure);
            Assert.Equal(0, rows);
            Assert.Equal("", no);
        }
    }
}

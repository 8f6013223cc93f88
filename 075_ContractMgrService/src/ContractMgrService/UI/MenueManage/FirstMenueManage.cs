/*
 * Lists first-level menu groups from the MenueBill business object in a read-only grid and lets
 * the user add, edit or delete a group, open that group's second-level menus, or view the menu
 * tree. Entering a grid row looks the row up by index in a fresh query and saves its GroupId and
 * 功能组 values into the static fields Groupid and menueName. The edit, delete and second-level
 * buttons read those fields, so they act only after a row has been entered. The grid is rebound
 * after adding and after deleting, and SizeChanged resizes the panels and grid to fit the form.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MinoLix.BL.MenueManageBL;
using MinoLix.Util.DS;


namespace ContractMgrService.UI.MenueManage
{
    public partial class FirstMenueManage : Form
    {
        /// <summary>
        /// 菜单管理业务对象
        /// </summary>
        MenueBill bl = new MenueBill();
        /// <summary>
        /// 业务对象使用的存储错误信息的变量
        /// </summary>
        public string erorr = "";

        public static int columnIndex;
        /// <summary>
        /// 功能组子增加是需要用到的常量
        /// </summary>
        public static string Groupid = "";
        /// <summary>
        /// Groupid and menueName are static, so every instance of this form shares them; an empty
        /// string means no row has been entered yet.
        /// </summary>
        public static string menueName = "";




        public FirstMenueManage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 菜单管理界面initiation
        /// 加载菜单，将菜单显示到GridView上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirstMenueManage_Load(object sender, EventArgs e)
        {
            FirstMnueGridView.RowHeadersWidth = 20;
            this.FirstMnueGridViewdataBind();
        }
        #region 将数据库里的一级菜单绑定到GridView上
        /// <summary>
        /// 将数据库里的一级菜单绑定到GridView上
        /// </summary>
        protected void FirstMnueGridViewdataBind()
        {
            // This local hides the field erorr, so errors from this query are not stored on the
            // form.
            string erorr = "";
            // An error message is shown, but binding is still attempted with whatever DataSet came
            // back.
            DataSet ds = bl.firstmenueselect(out erorr);
            if (erorr != "")
            {
                MessageBox.Show(erorr);
            }
            // When the result is empty, DataSource is not changed, so the grid keeps the rows it
            // showed before.
            if (!DataSetUtil.IsEmpty(ds))
            {
                FirstMnueGridView.DataSource = ds.Tables[0];
            }
            //将自动排序关闭
            for (int i = 0; i < this.FirstMnueGridView.Columns.Count; i++)
            {
                // With sorting off, grid row positions stay equal to query row positions, which
                // RowEnter relies on when it indexes a fresh DataSet by row number.
                this.FirstMnueGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Without the blank new row, Rows.Count equals the number of data rows, which the
            // bound check in RowEnter uses.
            this.FirstMnueGridView.AllowUserToAddRows = false;

        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void FirstMnueGridView_SelectionChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// GridView的行点击上时执行的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirstMnueGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //确定点击上的行
            int i = e.RowIndex;
            // The group list is queried again rather than read from the bound row; for example,
            // entering grid row 2 reads Rows[2] of this new DataSet.
            DataSet ds = bl.firstmenueselect(out erorr);
            if (!DataSetUtil.IsEmpty(ds))
            {
                // The error is reported only when the query still returned rows.
                if (erorr != "")
                {
                    MessageBox.Show(erorr);
                }
                // A RowIndex of -1 or one past the grid's rows leaves Groupid and menueName
                // unchanged.
                if (i > -1 && i < FirstMnueGridView.Rows.Count)
                {
                    //确定该行的GroupId
                    Groupid = ds.Tables[0].Rows[i]["GroupId"].ToString();
                    menueName = ds.Tables[0].Rows[i]["功能组"].ToString();
                }
            }

        }

        private void FirstMnueGridView_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #region 一级菜单的增加
        /// <summary>
        /// 一级菜单的增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Add_Click(object sender, EventArgs e)
        {
            // The add dialog is centred on this form, and equal minimum and maximum sizes keep it
            // at a fixed size.
            FirstMenueAdd a = new FirstMenueAdd();
            a.MaximizeBox = false;
            a.StartPosition = FormStartPosition.CenterParent;
            a.MinimumSize = a.Size;
            a.MaximumSize = a.Size;
            // The grid is rebound after the add dialog closes so that a new group is shown.
            a.ShowDialog();
            this.FirstMnueGridViewdataBind();
        }
        #endregion

        #region 一级菜单的修改
        /// <summary>
        /// 一级菜单的修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Edit_Click(object sender, EventArgs e)
        {
            //字段取到后传到修改页面的textbox里面同时传入主键至修改页面

            //该功能组的Id
            string ID, chinese, englishi, CHINA, xulie;
            string erorr = "";
            if (Groupid != "")
            {
                // The single stored row for the selected group is loaded, and its columns fill the
                // edit dialog.
                DataSet ds = bl.GetalinefromFirstMenue(Groupid, out erorr);
                if (erorr != "")
                {
                    MessageBox.Show(erorr);
                }
                if (!DataSetUtil.IsEmpty(ds))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        xulie = ds.Tables[0].Rows[0]["序号"].ToString();
                        ID = ds.Tables[0].Rows[0]["功能组"].ToString();
                        chinese = ds.Tables[0].Rows[0]["Chinese"].ToString();
                        englishi = ds.Tables[0].Rows[0]["English"].ToString();
                        CHINA = ds.Tables[0].Rows[0]["FanTi"].ToString();
                        // The dialog receives the group id along with the field values, plus this
                        // form's edit button and grid; this method does not rebind the grid after
                        // the dialog closes.
                        FirstMenueAdd addwindow =
                            new FirstMenueAdd(xulie, Groupid, ID, chinese, englishi, CHINA, Btn_Edit, FirstMnueGridView);
                        addwindow.StartPosition = FormStartPosition.CenterParent;
                        addwindow.MaximizeBox = false;
                        addwindow.MaximumSize = addwindow.Size;
                        addwindow.MinimumSize = addwindow.Size;
                        addwindow.ShowDialog();

                    }
                }

            }
            else
            {
                // Shown when no row has been entered since the form was first used.
                MessageBox.Show("请选择一条数据！");
            }
        }
        #endregion

        #region 一级菜单的删除
        /// <summary>
        /// 一级菜单的删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Del_Click(object sender, EventArgs e)
        {
            //判断是否有选中项
            if (Groupid != "" && FirstMnueGridView.Rows.Count > 0)
            {


                //判断选定的一级菜单下面有没有二级菜单
                bool flag = bl.isExistSonMenueOfFirstMenue(Groupid, out erorr);
                // The error is shown, but the returned flag is still used to decide what happens
                // next.
                if (erorr != "")
                {
                    MessageBox.Show(erorr);
                }
                // A group that still has second-level menus is never deleted.
                if (flag == true)
                {
                    MessageBox.Show("菜单项有子菜单存在，不能删除！");
                }
                else if (flag == false)
                {
                    DialogResult message = MessageBox.Show("确认要删除吗?", "确认", MessageBoxButtons.YesNo);
                    if (message == DialogResult.Yes)
                    {

                        // The row whose GroupId column matches the selection is deleted from
                        // EMsysModuleGroup, and the grid is then rebound so that the row
                        // disappears.
                        bl.deletealineinMenue("EMsysModuleGroup", Groupid, "GroupId", out erorr);
                        if (erorr != "")
                        {
                            MessageBox.Show(erorr);
                        }
                        FirstMnueGridViewdataBind();
                    }

                }


            }
        }
        #endregion

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void FirstMnueGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void FirstMenueManage_SizeChanged(object sender, EventArgs e)
        {
            // Sizes cascade from the form inward; for example, a 700×470 form gives panel1
            // 670×410, panel2 660×390, the grid 640×370, and panel3 640 wide.
            panel1.Width = this.Width - 30;
            panel2.Width = panel1.Width - 10;
            FirstMnueGridView.Width = panel2.Width - 20;
            panel3.Width = FirstMnueGridView.Width;
            panel1.Height = this.Height - 60;
            panel2.Height = panel1.Height - 20;
            FirstMnueGridView.Height = panel2.Height - 20;
            panel1.Left = 10;
            panel2.Left = 10;
            panel3.Left = 20;
            FirstMnueGridView.Left = 10;
            // The minimum size is set again on each resize, which stops the form from shrinking
            // below 700×470.
            this.MinimumSize = new Size(700, 470);


        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        private void TreeView1_Show_Click(object sender, EventArgs e)
        {
            TreeMenue treeMenue = new TreeMenue();
            // The tree window is given a minimum size of 248×600 and is shown modally.
            treeMenue.MinimumSize = new Size(248,600);
            treeMenue.StartPosition = FormStartPosition.CenterScreen;
            treeMenue.ShowDialog();
        }

        private void Btn_SonMenue_Click(object sender, EventArgs e)
        {
            if (Groupid != "")
            {
                // The selected group's id and name are passed on, so the second-level form opens
                // for that group only.
                SecondMenueManage secondMenueManage = new SecondMenueManage(Groupid, menueName);
                secondMenueManage.StartPosition = FormStartPosition.CenterScreen;
                secondMenueManage.ShowDialog();
            }
            else
            {
                MessageBox.Show("请确定您要查看那个菜单的子菜单！");
            }
        }

    }
}

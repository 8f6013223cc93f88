/*
 * Lists the second-level menu entries of one group in a read-only grid and lets the user add,
 * edit, delete or refresh them, open the third-level manager for one entry, or view the whole menu
 * tree. Every database access goes through the bl field, and each call writes its error text into
 * erorr. RowEnter keeps menuename and no set to the selected entry, or empty when none. The edit,
 * delete and third-level buttons act on those two fields, so a row must have been entered first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MinoLix.Util.DS;
using MinoLix.BL.MenueManageBL;

namespace ContractMgrService.UI.MenueManage
{
    public partial class SecondMenueManage : Form
    {
        /// <summary>
        /// The selected entry's name and number; an empty string means no entry is selected.
        /// </summary>
        public string menuename;
        public string no;
        MinoLix.BL.MenueManageBL.MenueBill  bl = new MenueBill();
        /// <summary>
        /// Receives the error text of the last bl call; the handlers treat a non-empty value as
        /// failure.
        /// </summary>
        public string erorr = "";
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless one leaves both fields null.
        /// </summary>
        private string groupid;
        private string supermenue;


        public SecondMenueManage()
        {
            InitializeComponent();
            menuename = "";
            no = "";

        }

        public SecondMenueManage(string groupid,string  supermenue)
        {
            InitializeComponent();
            this.groupid = groupid;
            this.supermenue = supermenue;
            menuename = "";
            no = "";
        }

        private void Btn_SonMenue_Click(object sender, EventArgs e)
        {
            // Works only after RowEnter has stored a selected name; the child form gets that name
            // together with the group id.
            if (!string.IsNullOrEmpty(menuename))
            {
                ThirdMenueManage   thirdMenueManagedForm = new ThirdMenueManage(menuename,groupid);
                thirdMenueManagedForm.StartPosition = FormStartPosition.CenterScreen;
                thirdMenueManagedForm.ShowDialog();
                
            }
            else
            {
                MessageBox.Show("请选择要添加子菜单的项！");
            }
        }

        private void SecondMenueManage_Load(object sender, EventArgs e)
        {
            // When the query comes back empty, the grid stays unbound and shows nothing.
            DataSet ds= bl.seccondmenueselect(groupid, out erorr);
            if (!DataSetUtil.IsEmpty(ds))
            {
                SecondMnueGridView.DataSource =ds.Tables[0];
                SecondMnueGridView.RowHeadersWidth = 20;
                // Sorting is turned off because RowEnter reads values by grid row index from a
                // freshly queried table, so the grid order must match the query order.
                for (int i = 0; i < SecondMnueGridView.Columns.Count ; i++)
                {
                    SecondMnueGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // Without the placeholder new row, Rows.Count equals the table's row count, which
                // the bounds check in RowEnter relies on.
                SecondMnueGridView.AllowUserToAddRows = false;

            }
        }

        private void SecondMnueGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void SecondMnueGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int new_row = e.RowIndex;
            int row_number = SecondMnueGridView.Rows.Count;
            // The table is queried again rather than read from the grid, so the values come from
            // the database as it is now. A row index of 3, for example, reads row 3 of the new
            // result.
            DataSet ds=bl.seccondmenueselect(groupid, out erorr);
            if (erorr!="")
            {
                MessageBox.Show(erorr);
            }
            for (int i = 0; i < SecondMnueGridView.Columns.Count; i++)
            {
                SecondMnueGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // An index outside 0 to Rows.Count−1, or an empty result, clears the selection.
            if (!DataSetUtil.IsEmpty(ds) && ds.Tables[0].Rows.Count != 0 && new_row > -1 && new_row < row_number)
            {
                menuename = ds.Tables[0].Rows[new_row]["菜单名称"].ToString();
                no = ds.Tables[0].Rows[new_row]["序号"].ToString();
            }
            else
            {
                menuename = "";
                no = "";
            }
            
        }

        private void Btn_Add_Click(object sender, EventArgs e)
        {
        }

        private void Btn_Edit_Click(object sender, EventArgs e)
        {
            if (menuename!="")
            {
                string chinese;
                string english;
                string fantichinese;
                
                // The three language texts are looked up by entry number and passed to the dialog
                // together with this form's grid and edit button.
                DataSet ds=bl.GetalinefromSecondMenue(no,out erorr);
                if (!DataSetUtil.IsEmpty(ds) && ds.Tables[0].Rows.Count > 0)
                {
                    if (erorr != "")
                    {
                        MessageBox.Show(erorr);

                    }
                    chinese = ds.Tables[0].Rows[0]["Chinese"].ToString();
                    english = ds.Tables[0].Rows[0]["English"].ToString();
                    fantichinese = ds.Tables[0].Rows[0]["FanTi"].ToString();
                    SecondMenueAdd secondmenadd = new SecondMenueAdd(supermenue, no, groupid, menuename, chinese, english, fantichinese, Btn_Edit, SecondMnueGridView);
                    secondmenadd.StartPosition = FormStartPosition.CenterParent;
                    secondmenadd.MaximizeBox = false;
                    // Setting the minimum and maximum size to the current size keeps the dialog
                    // from being resized.
                    secondmenadd.MinimumSize = secondmenadd.Size;
                    secondmenadd.MaximumSize = secondmenadd.Size;
                    secondmenadd.ShowDialog();
                }

                
            }
        }

        /// <summary>
        /// Replaces the grid source whenever the query answers, also with no rows, which clears
        /// the selection as no row is left to enter; a failed query leaves the grid unchanged.
        /// </summary>
        protected void SeconMenuedataGridViewFresh()
        {
            DataSet ds = bl.seccondmenueselect(groupid, out erorr);
            if (!DataSetUtil.IsEmpty(ds))
            {
                if (ds.Tables[0].Rows.Count == 0)
                {
                    menuename = "";
                    no = "";
                }
                this.SecondMnueGridView.DataSource = ds.Tables[0];
            }
        }

        /// <summary>
        /// Unlike SeconMenuedataGridViewFresh, an empty result leaves the old rows and the current
        /// selection as they are.
        /// </summary>
        private void Btn_fresh_Click(object sender, EventArgs e)
        {
            DataSet ds = bl.seccondmenueselect(groupid, out erorr);
            if (!DataSetUtil.IsEmpty(ds))
            {
                if (ds.Tables[0].Rows.Count != 0)
                {
                    SecondMnueGridView.DataSource = ds.Tables[0];

                }
            }
        }

        private void Btn_Del_Click(object sender, EventArgs e)
        {
            if (no!=""&&SecondMnueGridView.Rows.Count>0)
            {
                // Child entries are looked up by name, not by number. A lookup error stops the
                // delete before any confirmation is asked.
                bool isExitSonMenue=bl.isExistSonMenueOfSecondMenue(menuename, out erorr);
                if (erorr!="")
                {
                    MessageBox.Show(erorr);
                    return;
                }
                if (isExitSonMenue)//存在子菜单不允许删除
                {
                    MessageBox.Show("存在子菜单，不能删除！");
                    return;
                }
                if (MessageBox.Show("确认要删除吗?", "确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The row is removed from the EMsysMenuList table where the "序号" column equals
                    // no.
                    bl.deletealineinMenue("EMsysMenuList", no, "序号", out erorr);
                    if (erorr!="")
                    {
                        MessageBox.Show(erorr);
                    }
                    // If the last entry was deleted, the refresh below shows the empty list and
                    // clears the selection.
                    SeconMenuedataGridViewFresh();

                }
            }
        }

        private void Btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SecondMenueManage_SizeChanged(object sender, EventArgs e)
        {
            // Each inner element is sized from its container. A form 800 wide gives panel1 770,
            // panel2 760, and 740 for both the grid and the button bar.
            this.panel1.Width = this.Width - 30;
            this.panel2.Width = panel1.Width - 10;
            SecondMnueGridView.Width = panel2.Width - 20;
            this.panel3.Width = SecondMnueGridView.Width;

            // A form 600 high gives panel1 540, panel2 520 and a grid of 500.
            this.panel1.Height = this.Height - 60;
            this.panel2.Height = panel1.Height - 20;
            SecondMnueGridView.Height = panel2.Height - 20;

            this.panel1.Left = 10;
            this.panel2.Left = 10;
            this.panel3.Left = 20;
            SecondMnueGridView.Left = 10;

            // The minimum size is set again on every resize.
            this.MinimumSize = new System.Drawing.Size(700, 470);
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void Btn_SdMuAdd_Click(object sender, EventArgs e)
        {
            if (groupid!="")
            {
                // The new entry's number is one above the highest number in the table; a maximum
                // of 41 gives 42. If an error is reported, the message is shown and the dialog
                // still opens.
                int maxno=bl.GetMaxtNoFromMenue("序号","EMsysMenuList", out erorr);
                if (erorr!="")
                {
                    MessageBox.Show(erorr);
                }
                maxno=maxno+1;
                // The dialog gets a new, unplaced button labelled here, while editing passes
                // Btn_Edit itself.
                Button okbtn = new Button();
                okbtn.Text = "增加";
                SecondMenueAdd secondmenadd = new SecondMenueAdd(maxno.ToString(), groupid, supermenue, okbtn, SecondMnueGridView);
                secondmenadd.StartPosition = FormStartPosition.CenterParent;
                secondmenadd.MaximizeBox = false;
                secondmenadd.MinimumSize = secondmenadd.Size;
                secondmenadd.MaximumSize = secondmenadd.Size;
                secondmenadd.ShowDialog();

            }
        }

        private void Btn_Treeview1_Show_Click(object sender, EventArgs e)
        {
            // The tree form opens modally, at least 248 by 600, and is independent of the selected
            // group.
            TreeMenue menutree = new TreeMenue();
            menutree.MinimumSize = new System.Drawing.Size(248, 600);
            menutree.StartPosition = FormStartPosition.CenterScreen;
            menutree.ShowDialog();
        }
        
    }
}

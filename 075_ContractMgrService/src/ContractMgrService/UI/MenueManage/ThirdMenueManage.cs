/*
 * Window that lists the child menu entries of one menu name from MenueBill and manages them. When
 * the user enters a grid cell, the GUID of that row is kept in the static Guid1, and Edit and
 * Delete act on that GUID. Add, Edit, Order and the tree buttons open other dialogs, while Delete
 * and Refresh rebind the grid through ThirdMenueDataBind. Each business call reports failure
 * through the shared erorr string, and the code shows it in a message box and then carries on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MinoLix.BL.MenueManageBL;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

namespace ContractMgrService.UI.MenueManage
{
    public class ThirdMenueManage : Form
    {
        public ThirdMenueManage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Overwritten by every MenueBill call; an empty string means the call reported no error.
        /// </summary>
        private string erorr = "";
        MenueBill bl = new MenueBill();
        /// <summary>
        /// Static, so it is shared by every open instance of this form. An empty string means no
        /// row is selected, and Edit and Delete then do nothing.
        /// </summary>
        public static  string Guid1 = "";
        /// <summary>
        /// 菜单名称（二级菜单的菜单名称，物业管理、供应商管理等菜单名作为一级菜单存在EmModuleGroup表中，故查找子菜单时要指定菜单名称）用于查找其下子菜单（菜单名称构成menueName,设备维护->设备信息，例如菜单名维护->设备，三级菜单为信息，两级菜单为设备故菜单名称为维护->设备）
        /// </summary>
        string menuename;
        /// <summary>
        /// Passed unchanged to ThirdMenueAdd by Add and Edit.
        /// </summary>
        string groupid;
        /// <summary>
        /// Clears Guid1 so a selection left by an earlier window is not reused.
        /// </summary>
        public ThirdMenueManage(string menuename, string groupid)
        {
            InitializeComponent();
            this.menuename = menuename;
            Guid1 = "";
            this.groupid = groupid;
        }

        /// <summary>
        /// 显示下子菜单信息
        /// </summary>
        protected void ThirdMenueDataBind()
        {
            // Binds the first table of a fresh query for menuename.
            DataSet ds = bl.Thirdmennueselect(menuename, out erorr);
            ThirdMnueGridView.DataSource = ds.Tables[0];
            ThirdMnueGridView.RowHeadersWidth = 20;
            for (int i = 0; i < ThirdMnueGridView.Columns.Count; i++)
            {
                // With sorting off, each grid row index matches the same row index in a new
                // Thirdmennueselect result, and CellEnter relies on this when it maps nRow into
                // its own query.
                ThirdMnueGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Hides the blank new-row line, so Rows.Count equals the number of data rows used in
            // CellEnter's bounds check.
            ThirdMnueGridView.AllowUserToAddRows = false;
        }

        private void ThirdMenueManage_Load(object sender, EventArgs e)
        {
           ThirdMenueDataBind();//三级菜单数据绑定
        }
        private void button5_Click(object sender, EventArgs e)
        {
         
        }
        /// <summary>
        /// 获取选中行的GUID
        /// </summary>
        private void ThirdMnueGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int nRow = e.RowIndex;
            int count = ThirdMnueGridView.Rows.Count;
            // Runs the query again instead of reading the bound row. For example, entering row 2
            // of 5 takes Rows[2]["GUID"] from the new result.
            DataSet ds = bl.Thirdmennueselect(menuename, out erorr);
            if (erorr != "")
            {
                MessageBox.Show(erorr);
            }
            // A row index of -1 or a row past the grid's count clears the selection, and so does
            // an empty result.
            if (!DataSetUtil.IsEmpty(ds) && ds.Tables[0].Rows.Count != 0 && nRow > -1 && nRow < count)
            {
                Guid1 = ds.Tables[0].Rows[nRow]["GUID"].ToString();
            }
            else
            {
                Guid1 = "";
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Btn_TdMnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 编辑
        /// </summary>
        private void Btn_TdMnEdit_Click(object sender, EventArgs e)
        {
            if (Guid1 != "")
            {
                // Loads the single configuration row for the selected GUID to pre-fill the edit
                // dialog.
                DataSet ds = bl.GetalinefromThirdMenue(Guid1, out erorr);
                if (erorr != "")
                {
                    MessageBox.Show(erorr);
                }
                if (!DataSetUtil.IsEmpty(ds) && ds.Tables[0].Rows.Count > 0)
                {
                    // This assigns the field, not a local, so later refreshes, adds and ordering
                    // query under this row's MenuName.
                    menuename = ds.Tables[0].Rows[0]["MenuName"].ToString();//用于自动填充
                    string emsortno = ds.Tables[0].Rows[0]["EMSort"].ToString();//菜单分类
                    string emgroupname = ds.Tables[0].Rows[0]["功能名称"].ToString();//菜单分类名
                    // The edit button and the grid are handed to the dialog.
                    ThirdMenueAdd thirdmenueform = new ThirdMenueAdd(menuename, Guid1, emsortno, emgroupname, groupid, Btn_TdMnEdit,ThirdMnueGridView);
                    thirdmenueform.StartPosition = FormStartPosition.CenterParent; //居中
                    thirdmenueform.MaximizeBox = false;
                    // Setting both the maximum and the minimum to the current size keeps the
                    // dialog from being resized.
                    thirdmenueform.MaximumSize = thirdmenueform.Size;
                    thirdmenueform.MinimumSize = thirdmenueform.Size;
                    thirdmenueform.ShowDialog();
                }
            }
        }
        
        private void button4_Click(object sender, EventArgs e)
        {
         
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ThirdMenueManage_SizeChanged(object sender, EventArgs e)
        {
            // Nested controls shrink from the form size. For a 1000×700 form, panel1 is 970×640,
            // panel2 960×620, the grid 940×600 and panel3 940 wide.
            this.panel1.Width = this.Width - 30;
            this.panel2.Width = this.panel1.Width - 10;
            this.ThirdMnueGridView.Width = this.panel2.Width - 20;
            this.panel3.Width = this.ThirdMnueGridView.Width;
            this.panel1.Height = this.Height - 60;
            this.panel2.Height = this.panel1.Height - 20;
            this.ThirdMnueGridView.Height = this.panel2.Height - 20;

            this.panel1.Left = 10;
            this.panel2.Left = 10;
            this.panel3.Left = 20;
            this.ThirdMnueGridView.Left = 10;

            // Reapplied on every resize, so the form cannot shrink below 800×600.
            this.MinimumSize = new System.Drawing.Size(800, 600);
        }

        private void button3_Click(object sender, EventArgs e)
        {
          
        }

        private void button5_Click_1(object sender, EventArgs e)
        {
            // Opened with Show, so it is modeless, unlike the one from Btn_Treeview1Show.
            TreeMenue form = new TreeMenue();
            form.MinimumSize = new System.Drawing.Size(248, 450);
            form.Show();
        }
        /// <summary>
        /// 添加下级菜单
        /// </summary>
        private void Btn_Add_Click(object sender, EventArgs e)
        {
            // Adding only goes ahead when a menu name is set and GetThirdMunueCollection returns
            // rows.
            if (menuename != "")
            {

                DataSet ds = bl.GetThirdMunueCollection(out erorr);
                if (erorr != "")
                {
                    MessageBox.Show(erorr);
                }
                if (!DataSetUtil.IsEmpty(ds) && ds.Tables[0].Rows.Count != 0)
                {
                    // The new GUID is the largest GUID in EMModuleGroupConfig plus one; a maximum
                    // of 41 gives "42". If the lookup reports an error, the message is shown and
                    // the dialog still opens.
                    string guid = (bl.GetMaxtNoFromMenue("GUID", "EMModuleGroupConfig", out erorr) + 1).ToString();
                    if (erorr != "")
                    {
                        MessageBox.Show(erorr);
                    }

                    // A new button with the add caption takes the place of the edit button that
                    // Edit passes in.
                    Button btn = new Button();
                    btn.Text = "菜单添加";
                    ThirdMenueAdd thirdmenueform = new ThirdMenueAdd(menuename, guid, groupid,btn,ThirdMnueGridView);
                    
                    thirdmenueform.StartPosition = FormStartPosition.CenterScreen; //居中
                    thirdmenueform.MaximizeBox = false;
                    thirdmenueform.MaximumSize = thirdmenueform.Size;
                    thirdmenueform.MinimumSize = thirdmenueform.Size;
                    thirdmenueform.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void Btn_Close_Click(object sender, EventArgs e)
        {
            // Deletion needs a selected GUID, at least one grid row and a Yes answer. It removes
            // the row of EMModuleGroupConfig whose GUID column matches, then rebinds the grid.
            if (Guid1 != "" && ThirdMnueGridView.Rows.Count>0)
            {
                if (MessageBox.Show("确认要删除吗?", "确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    bl.deletealineinMenue("EMModuleGroupConfig", Guid1, "GUID", out erorr);
                    if (erorr != "")
                    {
                        MessageBox.Show(erorr);
                    }                   
                    ThirdMenueDataBind();
                }
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        private void Btn_TdMuFresh_Click(object sender, EventArgs e)
        {
            ThirdMenueDataBind();
        }
        /// <summary>
        /// 菜单提示
        /// </summary>
        private void Btn_Treeview1Show_Click(object sender, EventArgs e)
        {
            TreeMenue form = new TreeMenue();
            form.MinimumSize = new System.Drawing.Size(248, 600);
            form.StartPosition = FormStartPosition.CenterScreen; //居中
            form.ShowDialog();
        }

        /// <summary>
        /// 排序
        /// </summary>
        private void Btn_Order_Click(object sender, EventArgs e)
        {
            // Ordering works on the current menuename, which Edit may have changed.
            ThirdMenueOrder order = new ThirdMenueOrder(menuename);
            order.StartPosition = FormStartPosition.CenterScreen;
            order.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The buttons in panel3 are wired to their click handlers, and the grid
        /// is read-only with single full-row selection and a CellEnter handler. button1 is 0×0 in
        /// size and has no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Btn_Treeview1Show = new System.Windows.Forms.Button();
            this.Btn_Add = new System.Windows.Forms.Button();
            this.Btn_TdMuFresh = new System.Windows.Forms.Button();
            this.Btn_TdMnClose = new System.Windows.Forms.Button();
            this.Btn_Close = new System.Windows.Forms.Button();
            this.Btn_TdMnEdit = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ThirdMnueGridView = new System.Windows.Forms.DataGridView();
            this.Btn_Order = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThirdMnueGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(968, 699);
            this.panel1.TabIndex = 1;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.Btn_Order);
            this.panel3.Controls.Add(this.Btn_Treeview1Show);
            this.panel3.Controls.Add(this.Btn_Add);
            this.panel3.Controls.Add(this.Btn_TdMuFresh);
            this.panel3.Controls.Add(this.Btn_TdMnClose);
            this.panel3.Controls.Add(this.Btn_Close);
            this.panel3.Controls.Add(this.Btn_TdMnEdit);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Location = new System.Drawing.Point(18, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(931, 30);
            this.panel3.TabIndex = 1;
            // 
            // Btn_Treeview1Show
            // 
            this.Btn_Treeview1Show.Location = new System.Drawing.Point(333, 2);
            this.Btn_Treeview1Show.Name = "Btn_Treeview1Show";
            this.Btn_Treeview1Show.Size = new System.Drawing.Size(75, 23);
            this.Btn_Treeview1Show.TabIndex = 7;
            this.Btn_Treeview1Show.Text = "菜单树查看";
            this.Btn_Treeview1Show.UseVisualStyleBackColor = true;
            this.Btn_Treeview1Show.Click += new System.EventHandler(this.Btn_Treeview1Show_Click);
            // 
            // Btn_Add
            // 
            this.Btn_Add.Location = new System.Drawing.Point(3, 2);
            this.Btn_Add.Name = "Btn_Add";
            this.Btn_Add.Size = new System.Drawing.Size(60, 23);
            this.Btn_Add.TabIndex = 6;
            this.Btn_Add.Text = "添加";
            this.Btn_Add.UseVisualStyleBackColor = true;
            this.Btn_Add.Click += new System.EventHandler(this.Btn_Add_Click);
            // 
            // Btn_TdMuFresh
            // 
            this.Btn_TdMuFresh.Location = new System.Drawing.Point(201, 2);
            this.Btn_TdMuFresh.Name = "Btn_TdMuFresh";
            this.Btn_TdMuFresh.Size = new System.Drawing.Size(60, 23);
            this.Btn_TdMuFresh.TabIndex = 5;
            this.Btn_TdMuFresh.Text = "刷新";
            this.Btn_TdMuFresh.UseVisualStyleBackColor = true;
            this.Btn_TdMuFresh.Click += new System.EventHandler(this.Btn_TdMuFresh_Click);
            // 
            // Btn_TdMnClose
            // 
            this.Btn_TdMnClose.Location = new System.Drawing.Point(414, 2);
            this.Btn_TdMnClose.Name = "Btn_TdMnClose";
            this.Btn_TdMnClose.Size = new System.Drawing.Size(60, 23);
            this.Btn_TdMnClose.TabIndex = 4;
            this.Btn_TdMnClose.Text = "关闭";
            this.Btn_TdMnClose.UseVisualStyleBackColor = true;
            this.Btn_TdMnClose.Click += new System.EventHandler(this.Btn_TdMnClose_Click);
            // 
            // Btn_Close
            // 
            this.Btn_Close.Location = new System.Drawing.Point(135, 2);
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.Size = new System.Drawing.Size(60, 23);
            this.Btn_Close.TabIndex = 3;
            this.Btn_Close.Text = "删除";
            this.Btn_Close.UseVisualStyleBackColor = true;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Btn_TdMnEdit
            // 
            this.Btn_TdMnEdit.Location = new System.Drawing.Point(69, 2);
            this.Btn_TdMnEdit.Name = "Btn_TdMnEdit";
            this.Btn_TdMnEdit.Size = new System.Drawing.Size(60, 23);
            this.Btn_TdMnEdit.TabIndex = 2;
            this.Btn_TdMnEdit.Text = "修改";
            this.Btn_TdMnEdit.UseVisualStyleBackColor = true;
            this.Btn_TdMnEdit.Click += new System.EventHandler(this.Btn_TdMnEdit_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(27, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 0;
            this.button1.Text = "子菜单管理";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ThirdMnueGridView);
            this.panel2.Location = new System.Drawing.Point(12, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(942, 648);
            this.panel2.TabIndex = 0;
            // 
            // ThirdMnueGridView
            // 
            this.ThirdMnueGridView.AllowUserToOrderColumns = true;
            this.ThirdMnueGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ThirdMnueGridView.Location = new System.Drawing.Point(6, 0);
            this.ThirdMnueGridView.MultiSelect = false;
            this.ThirdMnueGridView.Name = "ThirdMnueGridView";
            this.ThirdMnueGridView.ReadOnly = true;
            this.ThirdMnueGridView.RowTemplate.Height = 23;
            this.ThirdMnueGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ThirdMnueGridView.Size = new System.Drawing.Size(933, 645);
            this.ThirdMnueGridView.TabIndex = 0;
            this.ThirdMnueGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ThirdMnueGridView_CellEnter);
            // 
            // Btn_Order
            // 
            this.Btn_Order.Location = new System.Drawing.Point(267, 2);
            this.Btn_Order.Name = "Btn_Order";
            this.Btn_Order.Size = new System.Drawing.Size(60, 23);
            this.Btn_Order.TabIndex = 8;
            this.Btn_Order.Text = "排序";
            this.Btn_Order.UseVisualStyleBackColor = true;
            this.Btn_Order.Click += new System.EventHandler(this.Btn_Order_Click);
            // 
            // ThirdMenueManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 723);
            this.Controls.Add(this.panel1);
            this.Name = "ThirdMenueManage";
            this.Text = "三级菜单管理";
            this.Load += new System.EventHandler(this.ThirdMenueManage_Load);
            this.SizeChanged += new System.EventHandler(this.ThirdMenueManage_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ThirdMnueGridView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null because InitializeComponent adds nothing to it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button Btn_TdMnClose;
        private System.Windows.Forms.Button Btn_Close;
        private System.Windows.Forms.Button Btn_TdMnEdit;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView ThirdMnueGridView;
        private System.Windows.Forms.Button Btn_TdMuFresh;
        private System.Windows.Forms.Button Btn_Add;
        private System.Windows.Forms.Button Btn_Treeview1Show;
        private System.Windows.Forms.Button Btn_Order;
    }
}

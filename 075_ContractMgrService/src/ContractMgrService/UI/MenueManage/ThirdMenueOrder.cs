/*
 * Shows the third-level menu entries of one menu in a list box, lets the user reorder them, and
 * writes the new order back through a MenueBill instance. Loading fixes the window size and fills
 * the list. The move buttons only swap neighbouring list items. Saving compares every pair of
 * entries, gives earlier entries the smaller sort value, and reloads the list from the store.
 * Every business call is keyed by the menuname field, which only the string constructor sets.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MinoLix.BL.MenueManageBL;
using MinoLix.Util.DS;

namespace ContractMgrService.UI.MenueManage
{
    public class ThirdMenueOrder : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button Btn_Up;
        private System.Windows.Forms.Button Btn_Down;
        private System.Windows.Forms.Button Btn_Close;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button Btn_Save;

        MenueBill bl = new MenueBill();
        private string menuname;
        /// <summary>
        /// Each business call overwrites this with its error text, so it only ever reflects the
        /// latest call.
        /// </summary>
        private string erorr = "";


        public ThirdMenueOrder()
        {
            InitializeComponent();

        }
        public ThirdMenueOrder(string menuname)
        {
            InitializeComponent();
            this.menuname = menuname;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.Btn_Up = new System.Windows.Forms.Button();
            this.Btn_Down = new System.Windows.Forms.Button();
            this.Btn_Close = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Btn_Save = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(12, 45);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(223, 496);
            this.listBox1.TabIndex = 0;
            // 
            // Btn_Up
            // 
            this.Btn_Up.Location = new System.Drawing.Point(3, 1);
            this.Btn_Up.Name = "Btn_Up";
            this.Btn_Up.Size = new System.Drawing.Size(48, 23);
            this.Btn_Up.TabIndex = 1;
            this.Btn_Up.Text = "上移";
            this.Btn_Up.UseVisualStyleBackColor = true;
            this.Btn_Up.Click += new System.EventHandler(this.Btn_Up_Click);
            // 
            // Btn_Down
            // 
            this.Btn_Down.Location = new System.Drawing.Point(57, 1);
            this.Btn_Down.Name = "Btn_Down";
            this.Btn_Down.Size = new System.Drawing.Size(48, 23);
            this.Btn_Down.TabIndex = 2;
            this.Btn_Down.Text = "下移";
            this.Btn_Down.UseVisualStyleBackColor = true;
            this.Btn_Down.Click += new System.EventHandler(this.Btn_Down_Click);
            // 
            // Btn_Close
            // 
            this.Btn_Close.Location = new System.Drawing.Point(165, 1);
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.Size = new System.Drawing.Size(48, 23);
            this.Btn_Close.TabIndex = 4;
            this.Btn_Close.Text = "关闭";
            this.Btn_Close.UseVisualStyleBackColor = true;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.Btn_Save);
            this.panel1.Controls.Add(this.Btn_Up);
            this.panel1.Controls.Add(this.Btn_Close);
            this.panel1.Controls.Add(this.Btn_Down);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(223, 28);
            this.panel1.TabIndex = 5;
            // 
            // Btn_Save
            // 
            this.Btn_Save.Location = new System.Drawing.Point(111, 1);
            this.Btn_Save.Name = "Btn_Save";
            this.Btn_Save.Size = new System.Drawing.Size(48, 23);
            this.Btn_Save.TabIndex = 5;
            this.Btn_Save.Text = "保存";
            this.Btn_Save.UseVisualStyleBackColor = true;
            this.Btn_Save.Click += new System.EventHandler(this.Btn_Save_Click);
            // 
            // ThirdMenueOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 561);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listBox1);
            this.Name = "ThirdMenueOrder";
            this.Text = "三级菜单顺序调整";
            this.Load += new System.EventHandler(this.ThirdMenueOrder_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void ThirdMenueOrder_Load(object sender, EventArgs e)
        {
            // Setting both limits to the current size stops the user from resizing the window.
            this.MaximumSize = this.Size;//窗体的最大尺寸
            this.MinimumSize = this.Size;//窗体的最小尺寸
            this.listBox1DataBind();
        }

        protected void listBox1DataBind()
        {
            listBox1.Items.Clear();

            DataSet ds = bl.Thirdmennueselect(menuname, out erorr);
            if (!DataSetUtil.IsEmpty(ds))
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Rows with an empty function-name column are skipped, so list positions need
                    // not match row positions.
                    if (ds.Tables[0].Rows[i]["功能名称"].ToString() != "")
                    {
                        this.listBox1.Items.Add(ds.Tables[0].Rows[i]["功能名称"].ToString());
                    }
                }

            }
            // With the selection cleared, the up and down buttons do nothing until the user picks
            // an item.
            this.listBox1.SelectedIndex = -1;
        }
       // 关闭
        private void Btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
       //往上移动
        private void Btn_Up_Click(object sender, EventArgs e)
        {
            // The check rejects both no selection (-1) and the top item. For example, with index 2
            // selected, items 1 and 2 trade places and the selection follows to 1.
            if (listBox1.SelectedIndex > 0)
            {
                int count = listBox1.SelectedIndex;
                string neighbourText = listBox1.Items[count - 1].ToString();
                this.listBox1.Items[count - 1] = this.listBox1.Items[count];
                this.listBox1.Items[count] = neighbourText;
                listBox1.SelectedIndex = count - 1;
            }
        }
          //往下移动
        private void Btn_Down_Click(object sender, EventArgs e)
        {
            // Both ends are excluded: -1 means nothing is selected, and the last index has no item
            // below it.
            if (listBox1.SelectedIndex < (listBox1.Items.Count - 1) && listBox1.SelectedIndex > -1)
            {
                int count = listBox1.SelectedIndex;
                string neighbourText = listBox1.Items[count + 1].ToString();
                this.listBox1.Items[count + 1] = this.listBox1.Items[count];
                this.listBox1.Items[count] = neighbourText;
                listBox1.SelectedIndex = count + 1;
            }

        }
        //保存三级菜单顺序
        private void Btn_Save_Click(object sender, EventArgs e)
        {
            // The outer loop stops before the last item because that item has no later partner; an
            // empty list goes straight to the reload.
            for (int i = 0; i < this.listBox1.Items.Count - 1; i++)
            {
                string functionname1 = this.listBox1.Items[i].ToString();
                int Emsort1 = Convert.ToInt32(bl.GetEmsortByFunctionName(functionname1, menuname, out erorr));
                string strGUid = bl.GetGuidinThirdMenue(this.menuname, functionname1, out erorr).ToString();
                for (int j = i + 1; j < listBox1.Items.Count; j++)
                {
                    string functionname2 = this.listBox1.Items[j].ToString();
                    int Emsort2 = Convert.ToInt32(bl.GetEmsortByFunctionName(functionname2, menuname, out erorr));
                    string strGUid1 = bl.GetGuidinThirdMenue(menuname, functionname2, out erorr).ToString();
                    if (erorr != "")
                    {
                        MessageBox.Show(erorr);
                    }
                    // Emsort1 ends up as the smaller value and carries into the next j, so item i
                    // keeps the lowest value seen so far. Example: list order B, A with stored A=1
                    // and B=2 gives Emsort1=2 and Emsort2=1; the swap yields 1 and 2, so B is
                    // written 1 and A is written 2.
                    if (Emsort1 >= Emsort2)//进行重排序的判断
                    {
                        int a = Emsort1;
                        Emsort1 = Emsort2;
                        Emsort2 = a;
                    }
                    if (functionname1 != "" && strGUid != "" && Emsort1.ToString() != "")
                    {
                        bl.UpdatealineinThirdMenue(menuname, functionname2, Emsort2.ToString(), strGUid1, out erorr);
                        bl.UpdatealineinThirdMenue(menuname, functionname1, Emsort1.ToString(), strGUid, out erorr);
                    }
                }
            }
            // Reloading shows the order as read back from the store after the updates.
            listBox1DataBind();
        }

    }
}

/*
 * Subclasses supply three steps: LoadRows and LoadChosenIds are called on Load, and Save is called
 * on 确定. Each row's name becomes a list item, checked when its id is among the comma-separated
 * chosen ids. The item index later finds the row again, so list order follows the table's row
 * order. Errors from any step are shown in a message box, and after a failed Save the dialog stays
 * open.
 */
namespace FastReportDesign
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// A dialog of rows in a checked list (their names shown, the chosen ids checked) under an optional
    /// caption line; 确定 hands the checked rows' ids and names to Save, each list comma separated.
    /// The template dialogs selPostWin and Frm_BranchWorkFlowStep are built on it.
    /// </summary>
    public abstract class CheckedRowsDialog : Form
    {
        private CheckedListBox lstRows;
        private Button btn_OK;
        private Button btnCancel;
        /// <summary>
        /// Table from LoadRows, kept so btn_OK_Click can map checked indices back to rows; null
        /// until Load has run.
        /// </summary>
        private DataTable rows;
        private string idColumn;
        private string nameColumn;

        protected CheckedRowsDialog(string caption, string line, string idColumn, string nameColumn)
        {
            this.idColumn = idColumn;
            this.nameColumn = nameColumn;
            // With a caption line the list starts 24 pixels lower, at 36 instead of 12.
            int top = 12;
            if (line != null)
            {
                Label lblLine = new Label();
                lblLine.Location = new System.Drawing.Point(12, 12);
                lblLine.Size = new System.Drawing.Size(260, 20);
                lblLine.Text = line;
                this.Controls.Add(lblLine);
                top = 36;
            }
            this.lstRows = new CheckedListBox();
            this.btn_OK = new Button();
            this.btnCancel = new Button();
            // One click toggles the check mark, not just the selection.
            this.lstRows.CheckOnClick = true;
            this.lstRows.Location = new System.Drawing.Point(12, top);
            // The height shrinks by the same amount, so the list always ends at y 272: 260 high
            // with no line, 236 with one, just above the buttons at 280.
            this.lstRows.Size = new System.Drawing.Size(260, 272 - top);
            this.btn_OK.Location = new System.Drawing.Point(116, 280);
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btnCancel.Location = new System.Drawing.Point(197, 280);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += delegate { this.Close(); };
            this.ClientSize = new System.Drawing.Size(284, 315);
            this.Controls.Add(this.lstRows);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = caption;
            this.Load += new EventHandler(this.CheckedRowsDialog_Load);
        }

        /// <summary>
        /// The rows to choose from.
        /// </summary>
        protected abstract DataTable LoadRows();

        /// <summary>
        /// The ids already chosen, comma separated.
        /// </summary>
        protected abstract string LoadChosenIds();

        /// <summary>
        /// Stores the checked rows' ids and names.
        /// </summary>
        protected abstract void Save(string ids, string names);

        private void CheckedRowsDialog_Load(object sender, EventArgs e)
        {
            try
            {
                this.rows = this.LoadRows();
                // Ids are compared as exact strings after splitting on commas, with no trimming,
                // so "1, 2" matches id "1" but not "2"; an empty chosen list gives one empty
                // entry.
                List<string> chosenIds = new List<string>(this.LoadChosenIds().Split(','));
                foreach (DataRow row in this.rows.Rows)
                {
                    this.lstRows.Items.Add(row[this.nameColumn].ToString(), chosenIds.Contains(row[this.idColumn].ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            List<string> names = new List<string>();
            // CheckedIndices run in list order, so ids and names keep the table's row order and
            // stay paired position by position.
            foreach (int index in this.lstRows.CheckedIndices)
            {
                ids.Add(this.rows.Rows[index][this.idColumn].ToString());
                names.Add(this.rows.Rows[index][this.nameColumn].ToString());
            }
            try
            {
                // With nothing checked, both arguments are empty strings.
                this.Save(string.Join(",", ids), string.Join(",", names));
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

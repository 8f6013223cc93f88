/*
 * Builds a fixed-size dialog in code. When the form loads, it fills the master-field column of the
 * mapping grid from the schema of the module's table. On save it writes the grid rows as an XML
 * map and passes them, with the trimmed names and condition, to
 * EMReportTemplate.SaveTemplateAppendDSConfig. The constructor stores the table name and template
 * id that Load and Save read. Errors from loading or saving are shown in a message box rather than
 * thrown.
 */
namespace FastReportDesign
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;
    using FastReportDesign.DAL;
    using FastReportDesign.DAL.ReportSave;

    /// <summary>
    /// 添加数据源: an extra data set of the template, read from another table. Each row of the grid pairs a
    /// field of the module's table (the master record) with the field of the other table that must equal
    /// it; a condition (XMLCondition XML) may narrow it further. 保存 adds the configuration that the
    /// report's data loading reads (EMReportTemplateAppendDSConfig).
    /// </summary>
    public class AddSourceDT : Form
    {
        private TextBox txt_DSName;
        private TextBox txt_SearchTable;
        private TextBox txt_Condition;
        private DataGridView dgvFieldMap;
        private DataGridViewComboBoxColumn SourceFieldName;
        private DataGridViewTextBoxColumn DestFieldName;
        private Button btn_Save;
        private Button btnCancel;
        /// <summary>
        /// Module table whose column names fill the master-field combo; set once in the
        /// constructor.
        /// </summary>
        private string tableName;
        /// <summary>
        /// Template the saved configuration belongs to, passed to SaveTemplateAppendDSConfig as
        /// given.
        /// </summary>
        private string templateId;

        public AddSourceDT(int funId, string tableName, string templateId)
        {
            this.tableName = tableName;
            this.templateId = templateId;
            this.txt_DSName = new TextBox();
            this.txt_SearchTable = new TextBox();
            this.txt_Condition = new TextBox();
            this.dgvFieldMap = new DataGridView();
            this.SourceFieldName = new DataGridViewComboBoxColumn();
            this.DestFieldName = new DataGridViewTextBoxColumn();
            this.btn_Save = new Button();
            this.btnCancel = new Button();
            // AddLabel places each caption at x 12 and the given top, three pixels below its box
            // (box at 12, label at 15), so captions line up beside the text boxes at x 90.
            this.AddLabel("数据集名称", 15);
            this.txt_DSName.Location = new System.Drawing.Point(90, 12);
            this.txt_DSName.Size = new System.Drawing.Size(300, 21);
            this.AddLabel("数据表名称", 42);
            this.txt_SearchTable.Location = new System.Drawing.Point(90, 39);
            this.txt_SearchTable.Size = new System.Drawing.Size(300, 21);
            this.SourceFieldName.HeaderText = "主表字段";
            this.SourceFieldName.Name = "SourceFieldName";
            this.SourceFieldName.Width = 175;
            this.DestFieldName.HeaderText = "数据表字段";
            this.DestFieldName.Name = "DestFieldName";
            this.DestFieldName.Width = 175;
            // SourceFieldName is a combo column whose items come from AddSourceDT_Load;
            // DestFieldName is free text, so the other table's field names are typed and not
            // checked here.
            this.dgvFieldMap.Columns.AddRange(new DataGridViewColumn[] { this.SourceFieldName, this.DestFieldName });
            this.dgvFieldMap.Location = new System.Drawing.Point(12, 68);
            this.dgvFieldMap.RowHeadersWidth = 20;
            this.dgvFieldMap.Size = new System.Drawing.Size(378, 180);
            this.AddLabel("附加条件", 259);
            this.txt_Condition.Location = new System.Drawing.Point(90, 256);
            this.txt_Condition.Multiline = true;
            this.txt_Condition.Size = new System.Drawing.Size(300, 60);
            this.btn_Save.Location = new System.Drawing.Point(234, 324);
            this.btn_Save.Text = "保存";
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            this.btnCancel.Location = new System.Drawing.Point(315, 324);
            this.btnCancel.Text = "取消";
            // Cancel closes without saving; nothing is written unless Save succeeds.
            this.btnCancel.Click += delegate { this.Close(); };
            this.ClientSize = new System.Drawing.Size(402, 359);
            this.Controls.Add(this.txt_DSName);
            this.Controls.Add(this.txt_SearchTable);
            this.Controls.Add(this.dgvFieldMap);
            this.Controls.Add(this.txt_Condition);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加数据源";
            // Load runs when the form is first shown, so the schema is only read for a dialog that
            // is opened.
            this.Load += new EventHandler(this.AddSourceDT_Load);
        }

        private void AddLabel(string text, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top);
            label.Text = text;
            this.Controls.Add(label);
        }

        private void AddSourceDT_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the column names of the first table of the returned set are used; if the
                // call throws, the message is shown and the combo column keeps no items.
                foreach (DataColumn column in new DataGridViewDAL().GetTableSchema(this.tableName).Tables[0].Columns)
                {
                    this.SourceFieldName.Items.Add(column.ColumnName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Both names are required, and whitespace-only text counts as empty. The condition and
            // the grid may be empty; with no rows the map is just an empty root element.
            if (string.IsNullOrWhiteSpace(this.txt_DSName.Text) || string.IsNullOrWhiteSpace(this.txt_SearchTable.Text))
            {
                MessageBox.Show("数据集名称和数据表名称不能为空！");
                return;
            }
            // <?xml ...?><root><Item><SourceFieldName/><DestFieldName/></Item>...</root>: the report reads
            // the items of the node after the declaration.
            XmlDocument mapXml = new XmlDocument();
            mapXml.AppendChild(mapXml.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = mapXml.CreateElement("root");
            mapXml.AppendChild(root);
            foreach (DataGridViewRow row in this.dgvFieldMap.Rows)
            {
                // The grid's trailing new row holds no entry, so it is left out of the map.
                if (row.IsNewRow)
                {
                    continue;
                }
                XmlElement item = mapXml.CreateElement("Item");
                // Convert.ToString turns an unset cell into an empty string, so every row yields
                // both elements; a row with only the master field chosen gives an empty
                // DestFieldName.
                item.AppendChild(mapXml.CreateElement("SourceFieldName")).InnerText = Convert.ToString(row.Cells["SourceFieldName"].Value);
                item.AppendChild(mapXml.CreateElement("DestFieldName")).InnerText = Convert.ToString(row.Cells["DestFieldName"].Value);
                root.AppendChild(item);
            }
            try
            {
                // The text fields are trimmed before saving, but grid values go into the XML as
                // entered; OuterXml includes the declaration added above.
                new EMReportTemplate().SaveTemplateAppendDSConfig(this.templateId, this.txt_SearchTable.Text.Trim(), mapXml.OuterXml, this.txt_Condition.Text.Trim(), this.txt_DSName.Text.Trim());
                MessageBox.Show("保存成功！");
                // The dialog closes only on success; on an exception the message is shown and the
                // form stays open with its input.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

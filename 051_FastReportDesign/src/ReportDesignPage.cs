/*
 * A window that hosts the FastReport designer for one template stored in EMReportTemplate. Callers
 * must set ReportTemplateID and ReportDataSet before the form loads. The Load handler attaches a
 * preview control and calls LoadReportTemplate, which registers the DataSet under the name
 * EMContract, loads the stored bytes into FReport when there are any, and hands FReport to the
 * designer control. Saving in the designer runs cmdSave_CustomAction, which serializes the active
 * report and writes it back to the same row. Errors during loading or saving are shown in a
 * message box.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReportDesign.DAL.ReportSave;


namespace FastReportDesign
{
    public partial class ReportDesignPage : Form
    {
        public ReportDesignPage()
        {
            InitializeComponent();
        } 
        private string _ReportTemplateID;
        private DataSet _reportDataSet;
        public string ReportTemplateID
        {
            get { return _ReportTemplateID; }
            set { _ReportTemplateID = value; }
        }
        public DataSet ReportDataSet
        {
            get { return _reportDataSet; }
            set { _reportDataSet = value; }
        }
        /// <summary>
        /// The save handler uses this instance; LoadReportTemplate creates its own.
        /// </summary>
        ReportTemplateOperatorData helper = new ReportTemplateOperatorData();

        private void LoadReportTemplate()
        {
            try
            {
                DAL.ReportSave.ReportTemplateOperatorData dal = new FastReportDesign.DAL.ReportSave.ReportTemplateOperatorData();
                byte[] templateByte =   dal.GetReportTemplateStream(_ReportTemplateID);
                RegisterData();

                // With no stored bytes, the designer gets FReport as InitializeComponent set it
                // up, so a new template starts from that built-in report.
                if (templateByte != null&&templateByte.Length>0)
                {
                    using (MemoryStream ReportStream = new MemoryStream(templateByte))
                    {
                        FReport.Load(ReportStream);
                    }
                }
                this.designerControl1.Report = FReport;    
                // The save command is routed to cmdSave_CustomAction. The handler is added each
                // time this method runs, which happens once per form load.
                this.designerControl1.Report.Designer.cmdSave.CustomAction += new EventHandler(cmdSave_CustomAction);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void cmdOpen_CustomAction(object sender, EventArgs e)
        {
            MessageBox.Show("open");
        }

        private void cmdSave_CustomAction(object sender, EventArgs e)
        {
            // perform some actions and do not execute default command handler
            try
            {
                using (MemoryStream ReportStream = new MemoryStream())
                {
                    // ActiveReport is saved rather than FReport, so the report currently open in
                    // the designer is the one that gets stored under _ReportTemplateID.
                    this.designerControl1.ActiveReport.Save(ReportStream);
                    byte[] templateByte = ReportStream.ToArray();
                    helper.UpdateReportTemplateData(_ReportTemplateID, templateByte);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        } 
        private void RegisterData()
        {
            FReport.RegisterData(_reportDataSet, "EMContract");
           
        }

        private void ReportDesignPage_Load(object sender, EventArgs e)
        {
            FastReport.Preview.PreviewControl previewControl1=new FastReport.Preview.PreviewControl();
           
            FReport.Preview = previewControl1;
            LoadReportTemplate();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            MemoryStream ReportStream = new MemoryStream();
            FReport.Save(ReportStream);

            MemoryStream ReportStream1 = new MemoryStream();
            this.designerControl1.ActiveReport.Save(ReportStream1);
             
        }

        private void environmentSettings1_ReportLoaded(object sender, FastReport.Design.ReportLoadedEventArgs e)
        {

        }
    }
}

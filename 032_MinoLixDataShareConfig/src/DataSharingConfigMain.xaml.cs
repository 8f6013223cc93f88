/*
 * Lists data-sharing records from the service in a grid and lets the user add, edit and delete
 * them. Each load replaces ds with a new DataSet, fills it from the reply XML and appends a
 * Selected column set to false; select-all, unselect-all and delete all work on that column. Add
 * and edit open CWAddSharingDataConfig, and the list reloads when that dialog closes or after a
 * successful delete.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel;
using MinoLix.SLControlLib;
using C1.Silverlight.Data;
using MinoLix.DataShareConfig.DataShareConfigService;

namespace MinoLix.DataShareConfig
{
    public partial class DataSharingConfigMain : Page
    {
        /// <summary>
        /// Current list; every QueryData call replaces it, and it has no tables until a non-empty
        /// reply is read.
        /// </summary>
        C1.Silverlight.Data.DataSet ds;
        /// <summary>
        /// Comma-separated Ids of the rows marked for deletion, rebuilt on every delete click.
        /// </summary>
        private string delids = string.Empty;
        public DataSharingConfigMain()
        {
            InitializeComponent();
            QueryData();

        }

        private void QueryData()
        {
            ds = new C1.Silverlight.Data.DataSet();
            DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.GetDataSharingAsync();
            client.GetDataSharingCompleted += new EventHandler<GetDataSharingCompletedEventArgs>(emClient_GetDataSharingCompleted);
        }

        void emClient_GetDataSharingCompleted(object sender, GetDataSharingCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // An empty reply clears the grid, so no rows from the previous load remain.
                if (e.Result == null || e.Result == "")
                {
                    dgDataSharing.ItemsSource = null;
                    return;
                }
                ds.ReadXmlFromString(e.Result);
                // Selected exists only on the client and marks rows for deletion; the delete click
                // reads it from every row.
                C1.Silverlight.Data.DataColumn dc = new C1.Silverlight.Data.DataColumn("Selected", typeof(bool));
                ds.Tables[0].Columns.Add(dc);
                foreach (C1.Silverlight.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    dr["Selected"] = false;
                }
                dgDataSharing.ItemsSource = ds.Tables[0].DefaultView;


            }
            else
            {
                MessageBox.Show(e.Error.Message);
            }
        }


        private string SelectALLId()
        {
            string str = string.Empty;
            object selectedItem = this.dgDataSharing.SelectedItem;

            return str;
        }


        /// <summary>
        /// Collects the Ids of rows whose Selected is true: selected Ids a and c give "a,c,", which
        /// becomes "a,c" once the trailing comma is cut.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            delids = string.Empty;
            // No tables means nothing has loaded yet or the last reply was empty.
            if (ds.Tables.Count == 0)
                return;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                bool value = Convert.ToBoolean(dr["Selected"]);
                if (value == true)
                {
                    delids = delids+ dr["Id"].ToString()+",";
                }
            }
            if (delids == string.Empty)
            {
                Message.InfoMessage("请选择要删除的记录!");
            }
            else 
            {
                delids=delids.Substring(0,delids.Length-1);
                string str = "是否删除?";
                CustomMessage message = new CustomMessage(str, CustomMessage.MessageType.Confirm);
                message.Show();
                // The delete request is sent only when the user confirms.
                message.OKButton.Click += delegate(object obj, RoutedEventArgs args)
                {
                    DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
                    client.DeleteDataSharingAsync(delids);
                    client.DeleteDataSharingCompleted+=new EventHandler<DeleteDataSharingCompletedEventArgs>(emClient_DeleteDataSharingCompleted);
                };
            
            }
        }

        /// <summary>
        /// On success the list is reloaded from the service rather than edited locally.
        /// </summary>
        private void emClient_DeleteDataSharingCompleted(object sender, DeleteDataSharingCompletedEventArgs e)
        {
            if(e.Error==null)
            {
                Message.InfoMessage("删除成功");
                QueryData();
            }
            else
                Message.InfoMessage(e.Error.Message);
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            CWAddSharingDataConfig sharingDataconfig = new CWAddSharingDataConfig(string.Empty);
            sharingDataconfig.Show();
            sharingDataconfig.Closed += new EventHandler(sharingDataconfig_Closed);
        }

        /// <summary>
        /// Reloads whether the dialog saved or was cancelled.
        /// </summary>
        void sharingDataconfig_Closed(object sender, EventArgs e)
        {
            QueryData();
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The link's Tag carries the record Id; a link without a Tag opens nothing.
            HyperlinkButton lbl = sender as HyperlinkButton;
            if (lbl.Tag != null)
            {
                CWAddSharingDataConfig sharingDataconfig = new CWAddSharingDataConfig(lbl.Tag.ToString());
                sharingDataconfig.Show();
                sharingDataconfig.Closed += new EventHandler(sharingDataconfig_Closed);
            }
        }

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            if (ds.Tables.Count == 0)
                return;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                dr["Selected"] = true;
            }
            // Resetting ItemsSource makes the grid redraw the changed Selected values.
            dgDataSharing.ItemsSource = null;
            dgDataSharing.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btnUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            if (ds.Tables.Count == 0)
                return;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                dr["Selected"] = false;
            }
            dgDataSharing.ItemsSource = null;
            dgDataSharing.ItemsSource = ds.Tables[0].DefaultView;
        }
    }
}

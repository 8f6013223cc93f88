/*
 * A page with tabs for a user's records. The first tab shows the current records and the second
 * shows the history, each loaded asynchronously from the service into its own grid. Selecting the
 * third tab opens AddPostAgency; closing it reloads the current records and switches back to the
 * first tab. Both loaders write their reply into the shared ds field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.PostAgency.PostAgencyService;
using C1.Silverlight.Data;
using C1.Silverlight.DataGrid;
using MinoLix.CiteData;
using C1.Silverlight;

namespace MinoLix.PostAgency
{
    public partial class PostAgencyInfoShow : Page
    {
        string userName = "";
        /// <summary>
        /// Static and shared by all instances; it is passed on to AddPostAgency unchanged.
        /// </summary>
        public static string _userID = "";
        DataSet ds = new DataSet();
        List<PostAgencyModel> LSM = new List<PostAgencyModel>();

        public PostAgencyInfoShow(string userID, string userName)
        {
            _userID = userID;
            this.userName = userName;
            InitializeComponent();
            BindDataGrid(userID);
        }

        private void BindDataGrid(string userID)
        {
            PostAgencyClient client = new PostAgencyClient();
            client.GetPostAgencyInfoCompleted
                += new EventHandler<GetPostAgencyInfoCompletedEventArgs>((s, e) =>
                {
                    // A new DataSet for each reply, so tables from an earlier load are not mixed
                    // in.
                    ds = new DataSet();
                    ds.ReadXmlFromString(e.Result);
                    PostAgencyRuning.ItemsSource = ds.Tables[0].DefaultView;
                });
            client.GetPostAgencyInfoAsync(userID);
        }

        private void BindHisDataGrid(string userID)
        {
            PostAgencyClient client = new PostAgencyClient();
            client.GetHisPostAgencyInfoCompleted
                += new EventHandler<GetHisPostAgencyInfoCompletedEventArgs>((s, e) =>
                {
                    ds = new DataSet();
                    ds.ReadXmlFromString(e.Result);
                    PostAgencyHis.ItemsSource = ds.Tables[0].DefaultView;
                });
            client.GetHisPostAgencyInfoAsync(userID);
        }

        private void tab1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When tab1 is null, control falls to the final else branch, which reloads the current
            // grid.
            if (tab1 != null && tab1.SelectedIndex == 2)//编辑代理
            {
                var addPostAgency = new AddPostAgency(_userID, userName);
                addPostAgency.Show();
                // Setting SelectedIndex to 0 fires this handler again and takes the else branch.
                // So one close reloads the current grid twice: once here and once in that branch.
                addPostAgency.Closed += (s, o) =>
                {
                    BindDataGrid(_userID);
                    tab1.SelectedIndex = 0;
                };
            }
            else if (tab1 != null && tab1.SelectedIndex == 1)//代理 历史
            {
                BindHisDataGrid(_userID);
            }
            else//代理中
            {
                BindDataGrid(_userID);
            }

        }
    }
}

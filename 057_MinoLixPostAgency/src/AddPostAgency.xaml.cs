/*
 * A child window where the user picks, row by row, who receives each record, and then sends the
 * changed rows back to the service. The constructor stores the user ID and calls BindDataGrid,
 * which asks the service for the rows and fills the grid when the reply arrives. A row's edit
 * button opens a StaffCite picker, and the chosen person is written into that row and queued in
 * LSM. OK sends each queued row through updatePost, and both OK and Cancel close the window by
 * setting DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using MinoLix.CiteData;
using DevExpress.Xpf.Editors;
using MinoLix.PostAgency.PostAgencyService;
using C1.Silverlight.Data;
using C1.Silverlight.DataGrid;
using System.Linq;

namespace MinoLix.PostAgency
{
    public partial class AddPostAgency : ChildWindow
    {
        /// <summary>
        /// Static, so all instances share one value; each new window overwrites it in its
        /// constructor.
        /// </summary>
        public static string _userID = "";
        /// <summary>
        /// Rows edited in this window and waiting for OK; the Contains check keeps each model
        /// object in it only once.
        /// </summary>
        List<PostAgencyModel> LSM = new List<PostAgencyModel>();
        string userName = "";
        DataSet ds = new DataSet();
        public AddPostAgency(string userID, string userName)
        {
            _userID = userID;
            this.userName = userName;
            InitializeComponent();
            // The load is asynchronous, so the grid stays empty until the service callback runs.
            BindDataGrid(userID);
        }

        private void BindDataGrid(string userID)
        {
            PostAgencyClient client = new PostAgencyClient();
            client.GetNoStationInfoCompleted
                += new EventHandler<GetNoStationInfoCompletedEventArgs>((s, e) =>
                {
                    // The service returns XML text, which is parsed into ds; only its first table
                    // is read below.
                    ds.ReadXmlFromString(e.Result);
                    // Each row becomes a PostAgencyModel; a cell that compares equal to null
                    // becomes "", except 代理状态, which becomes "未代理".
                    var list = ds.Tables[0].Rows.AsEnumerable().Select(u => new PostAgencyModel()
                    {
                        ID = Convert.ToInt32(u["ID"]),
                        代理接受人编号 = u["代理接受人编号"] == null ? "" : u["代理接受人编号"].ToString(),
                        代理接受人姓名 = u["代理接受人姓名"] == null ? "" : u["代理接受人姓名"].ToString(),
                        代理发起人编号 = u["代理发起人编号"] == null ? "" : u["代理发起人编号"].ToString(),
                        代理发起人姓名 = u["代理发起人姓名"] == null ? "" : u["代理发起人姓名"].ToString(),
                        代理岗位编号 = u["代理岗位编号"] == null ? "" : u["代理岗位编号"].ToString(),
                        岗位名称 = u["岗位名称"] == null ? "" : u["岗位名称"].ToString(),
                        代理开始时间 = u["代理开始时间"] == null ? "" : u["代理开始时间"].ToString(),
                        代理结束时间 = u["代理结束时间"] == null ? "" : u["代理结束时间"].ToString(),
                        代理状态 = u["代理状态"] == null ? "未代理" : u["代理状态"].ToString(),
                    });
                    // Clears the old source before assigning the new one.
                    substituteNameInfo.ItemsSource = null;
                    substituteNameInfo.ItemsSource = list;
                });
            client.GetNoStationInfoAsync(userID);

        }

        /// <summary>
        /// Starts an asynchronous update of one row; the callback sets flag to 1 when the service
        /// result converts to a number above zero.
        /// </summary>
        private int updatePost(PostAgencyModel sm)
        {
            int flag = 0;
            PostAgencyClient client = new PostAgencyClient();
            client.UpDateStationCompleted += new EventHandler<UpDateStationCompletedEventArgs>((s, e) =>
            {
                if (Convert.ToInt32(e.Result) > 0)
                {
                    flag = 1;
                }
            });
            client.UpDateStationAsync(sm);
            return flag;
        }

        private void btnEdDuty_DefaultButtonClick_1(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the model of the grid row it sits in.
            var sm = (sender as ButtonEdit).DataContext as PostAgencyModel;
            // Rows whose 代理状态 is "代理中" are left as they are, and no picker opens for them.
            if (sm.代理状态 == "代理中") { return; }
            var staffCite = new StaffCite(_userID, false);
            staffCite.Closed += (s, o) =>
            {
                StaffCite q = (StaffCite)s;
                if (q.DialogResult == true)
                {
                    // Only the first selected entry is used, even if the picker returned several.
                    sm.代理接受人编号 = q.SelectList[0].UserID;
                    sm.代理接受人姓名 = q.SelectList[0].UserName;
                    if (!LSM.Contains(sm)) { LSM.Add(sm); }
                }
            };
            staffCite.Show();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The update calls are started one after another without waiting for any of them to
            // finish.
            foreach (var sm in LSM)
            {
                updatePost(sm);
            }
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}

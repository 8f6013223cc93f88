/*
 * Backs a dialog that creates or edits one data-sharing record: a module, a set of posts, users
 * refused sharing and users allowed to modify. Each set is held as two parallel comma-separated
 * strings, one of ids and one of names. They are filled either from the record loaded by id or
 * from picker child windows, whose Closed handlers copy the chosen values back. Saving validates
 * the text boxes, packs the fields into a one-row table serialized as DataSet XML and sends it to
 * the service; the reply sets DialogResult, which closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.DataShareConfig.DataShareConfigService;
using MinoLix.SLControlLib;
using C1.Silverlight.Data;

namespace MinoLix.DataShareConfig
{
    public partial class CWAddSharingDataConfig : ChildWindow
    {
        /// <summary>
        /// Module id written to the saved row; it is set from the loaded record or the module
        /// picker, and stays 0 until either runs.
        /// </summary>
        private int moduelId=0;
        /// <summary>
        /// Post ids and names as parallel comma-separated lists; btnNoShar_Click will not open the
        /// user picker while the id list is empty.
        /// </summary>
        private string selectpostids = string.Empty;
        private string selectpostnames = string.Empty;
        /// <summary>
        /// Users refused sharing, again as parallel id and name comma lists, handed to
        /// CWSelectPerson and replaced by what it returns.
        /// </summary>
        private string NoSharUserId = string.Empty;
        private string NoSharUserName = string.Empty;
        /// <summary>
        /// Users allowed to modify; btnShar_Click passes them to the picker only when both strings
        /// are non-empty, and the name list is what Validate checks through txtShar.
        /// </summary>
        private string SharUserId = string.Empty;
        private string SharUserName = string.Empty;
        /// <summary>
        /// Record id; empty means a new record, which gets a fresh Guid when saved.
        /// </summary>
        private string Id = string.Empty;
        /// <summary>
        /// Backs the selected-user grid; bindingDataGrid shows its first table, and btnShar_Click
        /// swaps in the picker's DataSet.
        /// </summary>
        private C1.Silverlight.Data.DataSet dsSelectSharUser=new C1.Silverlight.Data.DataSet();
        private C1.Silverlight.Data.DataTable dtS;
        /// <summary>
        /// Receives the XML of the record loaded by id.
        /// </summary>
        private C1.Silverlight.Data.DataSet ds = new C1.Silverlight.Data.DataSet();
        public CWAddSharingDataConfig(string id)
        {
            InitializeComponent();
            // A non-empty id switches the dialog to edit mode: the add button gets its edit
            // caption and the record is requested from the service.
            if (id != string.Empty)
            {
                this.Id = id;
                this.addButton.Content = "修改";
                InitData(id);
            }
            // dtS is created after the load request starts, and the grid is bound to the view of
            // this same table that the reply handler later fills.
            dtS = UserTableStruct();
            dsSelectSharUser.Tables.Add(dtS);
            bindingDataGrid();
        }

        private void InitData(string id)
        {
            DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.GetDataSharingByIdAsync(id);
            client.GetDataSharingByIdCompleted += new EventHandler<GetDataSharingByIdCompletedEventArgs>(emClient_GetDataSharingByIdCompleted);
        }

        /// <summary>
        /// Copies the first row of the loaded record into the fields and text boxes; an empty reply
        /// leaves the dialog blank, and a failure only shows the error text.
        /// </summary>
        void emClient_GetDataSharingByIdCompleted(object sender, GetDataSharingByIdCompletedEventArgs e)
        {
             if (e.Error == null)
            {
                if (e.Result == null || e.Result == "")
                    return;
                ds.ReadXmlFromString(e.Result);
                DataTable dt = ds.Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    this.moduelId = Convert.ToInt32(dt.Rows[0]["功能编号"].ToString());
                    this.selectpostids = dt.Rows[0]["共享岗位编号列表"].ToString();
                    this.selectpostnames = dt.Rows[0]["共享岗位名称列表"].ToString();
                    this.NoSharUserId = dt.Rows[0]["拒绝共享用户编号列表"].ToString();
                    this.NoSharUserName = dt.Rows[0]["拒绝共享用户名称列表"].ToString();
                    this.SharUserId = dt.Rows[0]["允许修改用户编号列表"].ToString();
                    this.SharUserName = dt.Rows[0]["允许修改用户名称列表"].ToString();
                    this.txtmodelName.Text = dt.Rows[0]["功能名称"].ToString();
                    this.txtPostName.Text = this.selectpostnames;
                    this.txtNoshar.Text = NoSharUserName;
                    this.txtShar.Text = SharUserName;
                    // Pairs ids and names by position to rebuild the allowed-user rows: ids
                    // "u1,u2" with names "A,B" give rows (u1, A) and (u2, B).
                    string[] keys1 = SharUserId.Split(',');
                    string[] values1 = SharUserName.Split(',');
                    for (int i = 0; i < keys1.Length; i++)
                    {
                        DataRow dr = dtS.NewRow();
                        dr["用户编号"] = keys1[i].ToString();
                        dr["用户名称"] = values1[i].ToString();
                        dtS.Rows.Add(dr);
                    }
                    // Clearing and re-adding leaves dtS as the set's only table, so Tables[0] in
                    // bindingDataGrid refers to it.
                    dsSelectSharUser.Tables.Clear();
                    dsSelectSharUser.Tables.Add(dtS);
                    
                }
            }
            else
            {
                Message.InfoMessage(e.Error.Message);
            }
        }
        
        /// <summary>
        /// Checks module name, then post names, then allowed users, stopping at the first empty one
        /// so only one message appears; the refused-user list may stay empty.
        /// </summary>
        private bool Validate()
        {
            bool flag = true;
            if (this.txtmodelName.Text == string.Empty)
            {
                Message.InfoMessage("功能编号不能为空!");
                flag = false;
            }
            else if (this.txtPostName.Text == string.Empty)
            {
                Message.InfoMessage("岗位名称不能为空!");
                flag = false;
            }
            else if (this.txtShar.Text == string.Empty)
            {
                Message.InfoMessage("已选共享用户不能为空!");
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Wraps the one-row table in a new DataSet so it can be sent as DataSet XML; the
        /// completion handler is attached before the call starts.
        /// </summary>
        private void SaveData(C1.Silverlight.Data.DataTable dt)
        {
            C1.Silverlight.Data.DataSet ds1 = new C1.Silverlight.Data.DataSet();
            ds1.Tables.Add(dt);
            string xml = ds1.GetXml();
            DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.SaveDataSharingCompleted+=new EventHandler<SaveDataSharingCompletedEventArgs>((s, e) =>
            {
                // A negative result counts as failure, as does a transport error.
                if (e.Error != null || e.Result < 0)
                {
                    Message.InfoMessage("保存失败！");
                }
                else
                {                   
                    Message.InfoMessage("保存成功！");

                }
                // Set on success and failure alike, so the dialog closes either way and the main
                // page's Closed handler reloads the list.
                DialogResult = true;
            });
            client.SaveDataSharingAsync(xml);
        }

        /// <summary>
        /// Column layout of the saved row; the names must match the keys addButton_Click writes and
        /// the ones the load handler reads back.
        /// </summary>
        private DataTable GeneratorTableStruct()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add("功能编号", typeof(int));
            dt.Columns.Add("共享岗位编号列表", typeof(string));
            dt.Columns.Add("共享岗位名称列表", typeof(string));
            dt.Columns.Add("拒绝共享用户编号列表", typeof(string));
            dt.Columns.Add("拒绝共享用户名称列表", typeof(string));
            dt.Columns.Add("允许修改用户编号列表", typeof(string));
            dt.Columns.Add("允许修改用户名称列表", typeof(string));
            dt.Columns.Add("说明", typeof(string));
            return dt;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Module picker: only an OK result replaces the module name and id, so cancelling keeps
        /// the previous choice.
        /// </summary>
        private void btnModel_Click(object sender, RoutedEventArgs e)
        {
            CWSelectPostNew cw = new CWSelectPostNew();
            cw.Show();
            cw.Closed += new EventHandler(delegate(object s1, EventArgs e1)
            {
                if (cw.DialogResult == true)
                {
                    this.txtmodelName.Text = cw.drPost["功能名称"].ToString();
                    this.moduelId = Convert.ToInt32(cw.drPost["功能编号"]);
                }
            });
        }

        private void btnPost_Click(object sender, RoutedEventArgs e)
        {
            // Passes the record id and the current post ids to the post picker; chickpost_Closed
            // copies the chosen ids and names back.
            CWPostChickPost postwindow = new CWPostChickPost(this.Id,selectpostids);
            postwindow.Show();
            postwindow.Closed += new EventHandler(chickpost_Closed);
        }

        void chickpost_Closed(object sender, EventArgs e)
        {
            CWPostChickPost postwindow = sender as CWPostChickPost;
            if (postwindow.DialogResult == true)
            {
                selectpostids = postwindow.selectedPostsId;
                selectpostnames = postwindow.selectedPostsName;
                this.txtPostName.Text = selectpostnames;
            }
        }

        private void btnNoShar_Click(object sender, RoutedEventArgs e)
        {
            // Refused users are picked from within the chosen posts, so posts must be selected
            // first.
            if (string.IsNullOrEmpty(selectpostids))
            {
                Message.InfoMessage("请先选择岗位！");
            }
            else
            {
                C1.Silverlight.Data.DataSet dsS = new C1.Silverlight.Data.DataSet();
                // The picker gets the selected post ids, an empty DataSet and the current refused
                // ids.
                CWSelectPerson CWSelectPerson = new CWSelectPerson(selectpostids, dsS,NoSharUserId);
                CWSelectPerson.Show();
                CWSelectPerson.Closed += new EventHandler(delegate(object s1, EventArgs e1)
                {
                    CWSelectPerson cw = s1 as CWSelectPerson;
                    if (cw.DialogResult == true)
                    {
                        NoSharUserId = cw.selectedUserId;
                        NoSharUserName = cw.selectedUserName;
                        this.txtNoshar.Text = NoSharUserName;
                    }
                });
            }
        }

        private void btnShar_Click(object sender, RoutedEventArgs e)
        {
            C1.Silverlight.Data.DataSet dsS = new C1.Silverlight.Data.DataSet();
            // Turns the current allowed-user lists into a two-column table for the picker; when
            // either list is empty the picker gets a DataSet with no tables.
            C1.Silverlight.Data.DataTable dt = UserTableStruct();
            if (SharUserId != string.Empty && SharUserName != string.Empty)
            {
                string[] keys1 = SharUserId.Split(',');
                string[] values1 = SharUserName.Split(',');
                for (int i = 0; i < keys1.Length; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["用户编号"] = keys1[i];
                    dr["用户名称"] = values1[i];
                    dt.Rows.Add(dr);
                }
                dsS.Tables.Add(dt);
            }
            CWSelectDepPerson CWSelectDepPerson = new CWSelectDepPerson(dsS);
            CWSelectDepPerson.Show();
            CWSelectDepPerson.Closed += new EventHandler(delegate(object s1, EventArgs e1)
            {
                CWSelectDepPerson cw = s1 as CWSelectDepPerson;
                if (cw.DialogResult == true)
                {
                    SharUserId = cw.selectedUserId;
                    SharUserName = cw.selectedUserName;
                    this.txtShar.Text = cw.selectedUserName;
                    // The picker's DataSet replaces the grid source, and the grid is rebound only
                    // if that set holds a table, because bindingDataGrid reads Tables[0].
                    this.dsSelectSharUser = cw.DsSelect;
                    if (dsSelectSharUser != null && dsSelectSharUser.Tables.Count > 0)
                    {
                        bindingDataGrid();
                    }
                }
            });

        }

        private void bindingDataGrid()
        {
            // Clearing ItemsSource first makes the grid drop its rows and rebind, even when the
            // new view is the same object.
            this.dgrdSelectUser.ItemsSource = null;
            this.dgrdSelectUser.ItemsSource = dsSelectSharUser.Tables[0].DefaultView;
        }

        /// <summary>
        /// Two-column user table (id, name) used by the grid, the load handler and the picker
        /// hand-off.
        /// </summary>
        private C1.Silverlight.Data.DataTable UserTableStruct()
        {
            C1.Silverlight.Data.DataTable dt = new C1.Silverlight.Data.DataTable();
            dt.Columns.Add("用户编号");
            dt.Columns.Add("用户名称");
            return dt;
        }

        private C1.Silverlight.Data.DataTable PostTableStruct()
        {
            C1.Silverlight.Data.DataTable dt = new C1.Silverlight.Data.DataTable();
            dt.Columns.Add("岗位编号");
            dt.Columns.Add("岗位名称");
            return dt;
        }

        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
                C1.Silverlight.Data.DataTable dt = GeneratorTableStruct();
                C1.Silverlight.Data.DataRow nrw = dt.NewRow();
                // An empty Id marks a new record, so a new Guid string becomes its key; an edit
                // keeps the loaded Id so the service receives the same key.
                nrw["Id"] = this.Id==string.Empty?Guid.NewGuid().ToString():this.Id ;
                nrw["功能编号"] = moduelId;
                nrw["共享岗位编号列表"] = selectpostids == string.Empty ? string.Empty : selectpostids;
                nrw["共享岗位名称列表"] = selectpostnames == string.Empty ? string.Empty : selectpostnames;
                nrw["拒绝共享用户编号列表"] = NoSharUserId == string.Empty ? string.Empty : NoSharUserId;
                nrw["拒绝共享用户名称列表"] = NoSharUserName == string.Empty ? string.Empty : NoSharUserName;
                nrw["允许修改用户编号列表"] = SharUserId == string.Empty ? string.Empty : SharUserId;
                nrw["允许修改用户名称列表"] = SharUserName == string.Empty ? string.Empty : SharUserName;
                nrw["说明"] = string.Empty;
                dt.Rows.Add(nrw);
                SaveData(dt);
            }
        }
    }
}

/*
 * Lets the user pick posts from the full post list returned by the role-manager service, and hands
 * the picks back through SelectPostList when OK closes the dialog. Loading the window starts the
 * async query, and its completion fills the grid. As each row loads, its checkbox is restored from
 * m_checkedPosts, and posts named in the comma-separated PostAll string are ticked. Tick changes
 * flow through chkSelect_Changed into m_checkedPosts, so ticks are kept for rows that have no
 * generated checkbox. Search and show-all only swap the grid's ItemsSource between a filtered list
 * and QuerypostList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.ZalvoTra;
using MinoLix.ZalvoTra.EntityRoleAndUser;
using MinoLix.AutoCoopConfigurator.UserRoleManagerSvc;
namespace MinoLix.AutoCoopConfigurator
{
    public partial class CWSelectPost : ChildWindow
    {
        /// <summary>
        /// Comma-separated PostIDs from the constructor, never null; LoadUser ticks the posts it
        /// names.
        /// </summary>
        string PostAllID;
        public List<PostEntity> SelectPostList
        {
            get { return m_selectPostList; }
        }
        /// <summary>
        /// Filled only by OKButton_Click and not cleared anywhere here.
        /// </summary>
        List<PostEntity> m_selectPostList = new List<PostEntity>();

        ObservableCollection<PostEntity> QuerypostList = new ObservableCollection<PostEntity>();

        /// <summary>
        /// Posts whose checkbox is ticked, kept by chkSelect_Changed so a tick outlives its row's
        /// generated content.
        /// </summary>
        List<PostEntity> m_checkedPosts = new List<PostEntity>();

    
        public CWSelectPost(String PostAll)
        {
            InitializeComponent();
            PostAllID = PostAll == null ? string.Empty : PostAll;
        }

        /// <summary>
        /// Only items of the grid's current ItemsSource are returned, so after a search a ticked
        /// post outside the filtered list is left out.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            PostEntity post = new PostEntity();
            CheckBox ck;
                // Rows that have generated cell content are read from their checkbox; other rows
                // use the ticks recorded while their rows were shown.
                foreach (var p in this.dg_postList.ItemsSource)
                {
                    if (dg_postList.Columns[0].GetCellContent(p) != null)
                    {
                        ck = dg_postList.Columns[0].GetCellContent(p).FindName("chkSelect") as CheckBox;
                        if ((bool)ck.IsChecked)
                        {

                            post = (PostEntity)p;
                            SelectPostList.Add(post);
                        }
                    }
                    else if (m_checkedPosts.Contains(p as PostEntity))
                    {
                        SelectPostList.Add((PostEntity)p);
                    }
                }

            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            if (this.txt_postName.Text.Length > 0)
            {               
                // This is a case-sensitive substring match on the trimmed text. The length check
                // uses the raw text, so input of only spaces trims to an empty string, IndexOf
                // finds that at 0, and every post is listed. Empty input leaves the grid as it is.
                var list = QuerypostList.Where(t => t.PostName.IndexOf(this.txt_postName.Text.ToString().Trim()) >= 0).ToList();
                this.dg_postList.ItemsSource = list;
            }         
        }

        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            this.dg_postList.ItemsSource = QuerypostList;

        }

        /// <summary>
        /// Only checkboxes of rows with generated content change, and each change raises
        /// chkSelect_Changed, which updates m_checkedPosts.
        /// </summary>
        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            if (this.dg_postList.ItemsSource != null)
            {
            object s;
            CheckBox c;

                if ((bool)(sender as CheckBox).IsChecked)
                {
                    foreach (var p in this.dg_postList.ItemsSource)
                    {
                        s = p;
                        if (dg_postList.Columns[0].GetCellContent(s) != null)
                        {
                            c = dg_postList.Columns[0].GetCellContent(s).FindName("chkSelect") as CheckBox;
                            c.IsChecked = true;
                            
                        }
                    }
                }
                else
                {
                    foreach (var p in this.dg_postList.ItemsSource)
                    {
                        s = p;
                        if (dg_postList.Columns[0].GetCellContent(s) != null)
                        {
                            c = dg_postList.Columns[0].GetCellContent(s).FindName("chkSelect") as CheckBox;
                            c.IsChecked = false;

                        }
                    }
                }
            }
        }

        private void dg_postList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // A row can be loaded for a different item, so its checkbox is reset here and again
            // once the row is loaded and its template exists.
            SyncRowCheck(e.Row);
            e.Row.Loaded += (s1, e1) => 
            { 
                SyncRowCheck(e.Row);
                LoadUser(PostAllID);
            };
        }

        private void SyncRowCheck(DataGridRow row)
        {
            FrameworkElement content = dg_postList.Columns[0].GetCellContent(row);
            CheckBox cb = content == null ? null : content.FindName("chkSelect") as CheckBox;
            if (cb == null) return;
            // The handlers are removed before IsChecked is set, so restoring the state does not
            // write back into m_checkedPosts. Removing them first also keeps each handler attached
            // only once, however often the row is synced.
            cb.Checked -= chkSelect_Changed;
            cb.Unchecked -= chkSelect_Changed;
            cb.IsChecked = m_checkedPosts.Contains(row.DataContext as PostEntity);
            cb.Checked += chkSelect_Changed;
            cb.Unchecked += chkSelect_Changed;
        }

        private void chkSelect_Changed(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            PostEntity post = cb == null ? null : cb.DataContext as PostEntity;
            if (post == null) return;
            if (cb.IsChecked == true)
            {
                if (!m_checkedPosts.Contains(post)) m_checkedPosts.Add(post);
            }
            else
            {
                m_checkedPosts.Remove(post);
            }
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            getPostCN();
        }

        private void getPostCN()
        {
            EMUserRoleManagerServerClient emclient = new EMUserRoleManagerServerClient();
            emclient.AllPostQueryCompleted += new EventHandler<AllPostQueryCompletedEventArgs>(emclient_QueryPostCNCompleted);
            emclient.AllPostQueryAsync(null, "");
        }

        void emclient_QueryPostCNCompleted(object sender, AllPostQueryCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                QuerypostList = e.Result;
                this.dg_postList.ItemsSource = e.Result;
 
            }
        }

        private void LoadUser(String PostAllID)
        {
            if (this.dg_postList.ItemsSource != null)
            {
                PostEntity notenode;
                CheckBox ck;
                // Split does not trim, so "3,12" ticks PostIDs "3" and "12" but not "1", while "3,
                // 12" gives " 12", which matches no post.
                string[] postIDs = PostAllID == null ? null : PostAllID.Split(',');
            
                foreach (var s in this.dg_postList.ItemsSource)
                {
                    notenode = (PostEntity)s;

                    // A PostID counts as assigned when it is a whole comma-separated item of the
                    // PostAll string.
                    if (postIDs != null && postIDs.Contains(notenode.PostID))
                    {
                        if (dg_postList.Columns[0].GetCellContent(s) != null)
                        {
                            ck = dg_postList.Columns[0].GetCellContent(s).FindName("chkSelect") as CheckBox;
                            // SyncRowCheck attached the handler first, so this also puts the post
                            // into m_checkedPosts, where it stays selected after its row scrolls
                            // away.
                            ck.IsChecked = true;

                        }
                    }
                }
            }
        }
    }
}

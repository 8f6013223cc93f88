/*
 * Edits one approve-proxy configuration row in a child window and saves it through the service.
 * The constructor that takes a DataRow copies that row into tempdt and binds the form to it. Each
 * picker button opens a selection dialog seeded from tempdt's row, and when that dialog closes
 * with true the handler writes the choice into a text box and its Tag. OK checks that some proxy
 * target is set and that reference person and department scope are given together. It then
 * serializes tempdt to XML and sends it with SetApproveProxyDataAsync, and the completion handler
 * closes the window only on a non-negative result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.SLControlLib;
using MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService;

using C1.Silverlight.Data;
namespace MinoLix.EMStartApproveProxyConfig
{
    public partial class CWProxyConfig : ChildWindow
    {
        DataSet dsSelectSharUser = new DataSet();
        DataSet configds = new DataSet();
        DataTable configdt = new DataTable();

        /// <summary>
        /// Single-row working table. Every handler reads tempdt.Rows[0], and only the constructor
        /// that takes a DataRow fills it.
        /// </summary>
        DataTable tempdt = new DataTable();
        /// <summary>
        /// Fixed option lists, set as combo box items by the row-taking constructor; 人员 in TypeList
        /// is the exact value personpostCombox_SelectionChanged tests for.
        /// </summary>
        List<String> DepTypelist = new List<string>() { "本部门", "上级部门", "本部门及上级部门" };
        List<String> TypeList = new List<string>() { "人员", "岗位" };
        List<String> PersonList = new List<string>() { "责任人", "共享人", "录入人","代理人" };
        public CWProxyConfig()
        {
            InitializeComponent();
            // Only the selection handler is wired here; this constructor leaves tempdt empty and
            // sets no combo item sources.
            personpostCombox.SelectionChanged += new SelectionChangedEventHandler(personpostCombox_SelectionChanged);
        }
        public CWProxyConfig(DataRow row)
        {
            InitializeComponent();

            proxyuserdepscopeCombox.ItemsSource = DepTypelist;
            proxypostdepscopeCombox.ItemsSource = DepTypelist;
            personpostCombox.ItemsSource = TypeList;
            proxypostrefpersonCombox.ItemsSource = PersonList;
            // tempdt gets a table shaped like the row's own table and then receives the row's
            // values, so every lookup in this window goes through tempdt.Rows[0].
            tempdt = DataTableClone.Clone(row.Table);
           
            tempdt.Rows.Add(row.ItemArray);
            // The window's bindings resolve against this view of tempdt, and OK serializes that
            // same table.
            this.DataContext = tempdt.DefaultView;
            personpostCombox.SelectionChanged += new SelectionChangedEventHandler(personpostCombox_SelectionChanged);
        }
       
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            #region  ""
           
                // At least one proxy target (user list, post list or field list) must be filled;
                // all three empty leaves nothing to save.
                if ((proxyuserTxt.Text == string.Empty && proxypostTxt.Text == string.Empty  && proxyfieldTxt.Text == string.Empty ))
                {
                    Message.ErrorMessage("请配置代理!");
                    return;
                }
                // && binds tighter than ||, so the row is rejected when exactly one of 参考人字段 and
                // 岗位参照部门范围 is set; both set or both unset passes.
                if ((tempdt.Rows[0]["参考人字段"]!=null) &&( tempdt.Rows[0]["岗位参照部门范围"]==null)||
                        ( tempdt.Rows[0]["参考人字段"]==null)  && (tempdt.Rows[0]["岗位参照部门范围"]!=null))
                {
                    Message.ErrorMessage("请配置参考人和参照部门!");
                    return;
                }
                if (tempdt.Rows.Count > 0)
                {
                    // tempdt is attached to a throwaway DataSet only long enough to produce XML,
                    // then removed so the table stays unowned and a later OK can add it again.
                    DataSet backdata = new DataSet();
                    backdata.Tables.Add(tempdt);
                    string strXML = backdata.GetXml();
                    backdata.Tables.Remove(tempdt);

                    // The save runs asynchronously; the outcome is reported only by
                    // emClient_SetApproveProxyDataCompleted.
                    EMStartApproveProxyConfigServiceClient emClient = ServiceUtil.GetServiceClient();
                    emClient.SetApproveProxyDataAsync(strXML);
                    emClient.SetApproveProxyDataCompleted += new EventHandler<SetApproveProxyDataCompletedEventArgs>(emClient_SetApproveProxyDataCompleted);

                }
            #endregion
        }

        void emClient_SetApproveProxyDataCompleted(object sender, SetApproveProxyDataCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                string strMessage = "保存失败！";
                // Any non-negative result counts as success, e.g. 0 or 1 closes the window with
                // true; a negative value shows 保存失败 and leaves the window open.
                if (e.Result >=0)
                {
                    strMessage = "保存成功！";
                    this.DialogResult = true;
                }
                Message.InfoMessage(strMessage);
            }
            else
            {
                // Service or transport errors also keep the window open, with the error text
                // appended.
                Message.ErrorMessage("保存失败！" + e.Error.Message);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        void personpostCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any value other than 人员, including 岗位, shows the post picker and hides the person
            // picker.
            string strtype = personpostCombox.SelectedValue.ToString();
            if (strtype == "人员")
            {
                personTxt.Visibility = Visibility.Visible;
                personBtn.Visibility = Visibility.Visible;
                postTxt.Visibility = Visibility.Collapsed;
                postBtn.Visibility = Visibility.Collapsed;
            }
            else
            {
                personTxt.Visibility = Visibility.Collapsed;
                personBtn.Visibility = Visibility.Collapsed;
                postTxt.Visibility = Visibility.Visible;
                postBtn.Visibility = Visibility.Visible;
            }
        }

        private void funcBtn_Click(object sender, RoutedEventArgs e)
        {
            string strfunc = string.Empty;
            // The row's current function id is passed in so the function picker can pre-check it.
            if (tempdt.Rows[0]["功能编号"] != null)
            {
                strfunc = tempdt.Rows[0]["功能编号"].ToString();
            }
            CWSelectFunctioin cwfunc = new CWSelectFunctioin(strfunc);
            cwfunc.Show();
            cwfunc.Closed += new EventHandler(cwfunc_Closed);
        }

        void cwfunc_Closed(object sender, EventArgs e)
        {
            CWSelectFunctioin cwfunc = sender as CWSelectFunctioin;
            if (cwfunc.DialogResult == true)
            {
                // The proxy field list belongs to the chosen function (proxyFieldBtn_Click passes
                // funcTxt.Tag as the function id), so picking a function clears the previously
                // chosen field.
                proxyfieldTxt.Text = string.Empty;
                proxyfieldTxt.Tag = string.Empty;
                funcTxt.Text = cwfunc.strReturnName;
                funcTxt.Tag = cwfunc.strReturnID;
            }
        }

        private void personBtn_Click(object sender, RoutedEventArgs e)
        {
            string userid = string.Empty;
            string username = string.Empty;
            if (tempdt.Rows[0]["用户编号"] != null)
                userid = tempdt.Rows[0]["用户编号"].ToString();
            if (tempdt.Rows[0]["用户名称"] != null)
                username = tempdt.Rows[0]["用户名称"].ToString();
            // This is the same user dialog that proxypersonBtn_Click opens. Here it gets the row's
            // single user id and name with flag false; the proxy version passes the list columns
            // with true.
            CWUserAddPL cwpl = new CWUserAddPL(userid,username, false);
            cwpl.Show();
            cwpl.Closed += new EventHandler(cwpl_Closed);
        }

        void cwpl_Closed(object sender, EventArgs e)
        {
            CWUserAddPL cwpl = sender as CWUserAddPL;
            // The choice is applied only when the dialog closed with true; cancelling leaves the
            // text box and Tag as they were.
            if (cwpl.DialogResult == true)
            {
                personTxt.Text = cwpl.strReturnName;
                personTxt.Tag = cwpl.strReturnID;
            }
        }

        private void postBtn_Click(object sender, RoutedEventArgs e)
        {
            string strpost = string.Empty;
            if (tempdt.Rows[0]["岗位编号"] != null)
                strpost = tempdt.Rows[0]["岗位编号"].ToString();
            // Flag false here; proxypostBtn_Click opens the same dialog with true for the proxy
            // post list.
            CWSelectPost cwpost = new CWSelectPost(strpost, false);
            cwpost.Show();
            cwpost.Closed += new EventHandler(cwpost_Closed);
        }

        void cwpost_Closed(object sender, EventArgs e)
        {
            CWSelectPost cwpost = sender as CWSelectPost;
            if (cwpost.DialogResult == true)
            {
                postTxt.Text = cwpost.strReturnName;
                postTxt.Tag = cwpost.strReturnID;
            }
        }

        private void proxyFieldBtn_Click(object sender, RoutedEventArgs e)
        {
            string strfieldname = string.Empty;
            string strfuncid = string.Empty;
            // The field picker is scoped by function id, so a function must be chosen first (Tag
            // set and visible text non-empty).
            if (funcTxt.Tag != null && funcTxt.Text != string.Empty)
            {
                strfuncid = funcTxt.Tag.ToString();
                if (tempdt.Rows[0]["充当代理人字段列表"] != null)
                    strfieldname = tempdt.Rows[0]["充当代理人字段列表"].ToString();
                CWSelectField cwfield = new CWSelectField(strfieldname, strfuncid);
                cwfield.Show();
                cwfield.Closed += new EventHandler(cwfield_Closed);
            }
            else
            {
                Message.ErrorMessage("请选择功能编号!");
            }
        }

        void cwfield_Closed(object sender, EventArgs e)
        {
            CWSelectField cwfield = sender as CWSelectField;
            if (cwfield.DialogResult == true)
            {
                // Only the text box's Text is set from the field picker's return name.
                proxyfieldTxt.Text = cwfield.strReturnName;
            }
        }

        private void proxypersonBtn_Click(object sender, RoutedEventArgs e)
        {
            string userid = string.Empty;
            string username = string.Empty;
            if (tempdt.Rows[0]["代理用户编号列表"] != null)
                userid = tempdt.Rows[0]["代理用户编号列表"].ToString();
            if (tempdt.Rows[0]["代理用户名称列表"] != null)
                username = tempdt.Rows[0]["代理用户名称列表"].ToString();
            CWUserAddPL cwpl = new CWUserAddPL(userid, username, true);
            cwpl.Show();
            cwpl.Closed += new EventHandler(cwproxyperson_Closed);
        }

        void cwproxyperson_Closed(object sender, EventArgs e)
        {
            CWUserAddPL cwpl = sender as CWUserAddPL;
            if (cwpl.DialogResult == true)
            {
                proxyuserTxt.Text = cwpl.strReturnName;
                proxyuserTxt.Tag = cwpl.strReturnID;
            }
        }

        private void proxypostBtn_Click(object sender, RoutedEventArgs e)
        {
            string strpost = string.Empty;
            if (tempdt.Rows[0]["代理岗位编号列表"] != null)
                strpost = tempdt.Rows[0]["代理岗位编号列表"].ToString();
            CWSelectPost cwpost = new CWSelectPost(strpost, true);
            cwpost.Show();
            cwpost.Closed += new EventHandler(cwproxypost_Closed);
        }

        void cwproxypost_Closed(object sender, EventArgs e)
        {
            CWSelectPost cwpost = sender as CWSelectPost;
            if (cwpost.DialogResult == true)
            {
                proxypostTxt.Text = cwpost.strReturnName;
                proxypostTxt.Tag = cwpost.strReturnID;
            }
        }
    }
}

/*
 * Dialog for adding or editing a business engine configuration, which holds a flow name and is
 * saved through the EMRemindConfig service. A non-empty guid starts an asynchronous load of the
 * stored record as DataSet XML into configds, and the reply fills the name box. The continue
 * button builds a one-row table of flow id, flow name and xml, keeping the loaded id and xml or
 * making a new GUID. It sends that table's XML to SetBusinessDataAsync and replaces configds with
 * it. The modify button closes the dialog with DialogResult true and passes the typed name out
 * through FlowName.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using MinoLix.SLControlLib; 
using C1.Silverlight.Data;
namespace MinoLix.EMRemindConfig
{
    public partial class CWAddOrUpdateBusiness : ChildWindow
    {
        /// <summary>
        /// Last loaded or sent record set; stays null until a load reply arrives or a save is sent.
        /// </summary>
        private C1.Silverlight.Data.DataSet configds;
        private string businessguid = string.Empty;
        /// <summary>
        /// One client serves both load and save, so both completion handlers attach to this
        /// instance.
        /// </summary>
        private EMRemindConfigServiceClient emClient = ServiceUtil.GetServiceClient();
        public string FlowName = string.Empty;
        public CWAddOrUpdateBusiness(string guid, string flag)
        {
            InitializeComponent();
            this.businessguid = guid;
            // The title depends only on the guid argument; the flag argument is never read.
            this.childwindow.Title = (guid == "新增" ? "新增业务引擎配置" : "修改业务引擎配置");
            this.BindData(guid);
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="guid"></param>
        private void BindData(string guid)
        {
            // An empty guid skips loading and leaves configds null, so the first save gets a fresh
            // GUID.
            if (guid != string.Empty)
            {
                configds = new C1.Silverlight.Data.DataSet();
                emClient.GetBusinessDataByIdAsync(guid);
                emClient.GetBusinessDataByIdCompleted+=new EventHandler<GetBusinessDataByIdCompletedEventArgs>(emClient_GetBusinessDataByIdCompleted);
            }
        }
        void emClient_GetBusinessDataByIdCompleted(object sender, GetBusinessDataByIdCompletedEventArgs e)
        {
            if (e.Error != null || string.IsNullOrWhiteSpace(e.Result))
                return;
            // configds was created in BindData before the request, so it is not null here.
            this.configds.ReadXmlFromString(e.Result);
            if (this.configds != null && this.configds.Tables.Count > 0 && this.configds.Tables[0].Rows.Count > 0)
            {
                // Only the first row of the first table is shown; any further rows are ignored.
                string flowName = this.configds.Tables[0].Rows[0]["流程名称"].ToString();
                this.nameTxt.Text = flowName;
            }
        }
        /// <summary>
        /// 保存业务引擎配置信息操作结果返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emSaveClient_SetBusinessDataCompleted(object sender, EMRemindConfigService.SetBusinessDataCompletedEventArgs e)
        {
            // The handler detaches itself, and continBtn_Click attaches a new one on each click,
            // so each reply is handled once.
            this.emClient.SetBusinessDataCompleted -= new EventHandler<SetBusinessDataCompletedEventArgs>(emSaveClient_SetBusinessDataCompleted);
            if (e.Error != null || string.IsNullOrEmpty(e.Result.ToString()))            
                return;
            string strMsg = string.Empty;
            // The label text prefixes the success message, so "新增" yields "新增成功!".
            if (this.modifylbl.Content != null)
                strMsg = this.modifylbl.Content.ToString();
            Message.InfoMessage(strMsg + "成功!");
            this.FlowName = this.nameTxt.Text;
            // After a first add succeeds, the title becomes the edit title, since configds now
            // holds the new id.
            if (this.modifylbl.Content.ToString() == "新增")
            {
                this.childwindow.Title = "修改业务引擎配置";
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modifyBtn_Click(object sender, RoutedEventArgs e)
        {
            this.FlowName = nameTxt.Text;
            this.DialogResult = true;
        }
        /// <summary>
        /// 继续
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void continBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty box is rejected; a box of spaces passes this check and is
            // trimmed to an empty name below.
            if (nameTxt.Text == string.Empty)
            {
                Message.InfoMessage("流程名称不能为空!");
                return;
            }
            C1.Silverlight.Data.DataTable dataTable = GeneratoBusinessTableStruct();
            C1.Silverlight.Data.DataRow emrw = dataTable.NewRow();
            if (this.configds != null && this.configds.Tables.Count > 0 && this.configds.Tables[0].Rows.Count>0)
            {
                // Reusing the stored id makes repeated saves target the same record instead of
                // creating a new one each time.
                if (this.configds.Tables[0].Rows[0]["流程编号"] != null && this.configds.Tables[0].Rows[0]["流程编号"].ToString() != string.Empty)
                {
                    emrw["流程编号"] = this.configds.Tables[0].Rows[0]["流程编号"].ToString();
                }
                else
                {
                    emrw["流程编号"] = Guid.NewGuid().ToString();
                }
                if (this.configds.Tables[0].Rows[0]["xml"] != null && this.configds.Tables[0].Rows[0]["xml"].ToString() != string.Empty)
                {
                    emrw["xml"] = this.configds.Tables[0].Rows[0]["xml"].ToString();
                }
                else
                {
                    emrw["xml"] = string.Empty;
                }
            }
            else
            {
                emrw["流程编号"] = Guid.NewGuid().ToString();
                emrw["xml"] = string.Empty;
            }
            emrw["流程名称"] = nameTxt.Text.Trim();
            dataTable.Rows.Add(emrw);
            C1.Silverlight.Data.DataSet currentDs = new C1.Silverlight.Data.DataSet();
            currentDs.Tables.Add(dataTable);
            // Keeping the sent set means a second click reuses the GUID generated by the first.
            this.configds = currentDs;
            string xml = currentDs.GetXml();
            emClient.SetBusinessDataAsync(xml);
            emClient.SetBusinessDataCompleted += new EventHandler<SetBusinessDataCompletedEventArgs>(emSaveClient_SetBusinessDataCompleted);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 业务引擎配置表架构
        /// </summary>
        /// <returns></returns>
        private C1.Silverlight.Data.DataTable GeneratoBusinessTableStruct()
        {
            // Column names must match those read and written in continBtn_Click and the load
            // reply.
            C1.Silverlight.Data.DataTable dataTable = new C1.Silverlight.Data.DataTable();
            dataTable.Columns.Add("流程编号", typeof(string));
            dataTable.Columns.Add("流程名称", typeof(string));
            dataTable.Columns.Add("xml", typeof(string));
            return dataTable;
        }
    }
}

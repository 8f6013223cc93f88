/*
 * Shows the enabled system functions of one execute mode in a searchable list and returns the
 * chosen function's ID and name through FunID and FunName. The constructor starts the async module
 * query, and its completion keeps the full list and binds a copy to the list box. Typing filters a
 * fresh copy. The focus handlers swap a placeholder text in and out and set flags so it is not
 * used as a filter. OK, or a double click on one item, sets the result and closes the dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MinoLix.SLControlLib;
using MinoLix.ZalvoTra;
using System.Linq;
using MinoLix.AutoCoopConfigurator.EMBaseService;


namespace MinoLix.AutoCoopConfigurator
{
    public partial class CiteFunList : ChildWindow
    {
        /// <summary>
        /// 系统功能列表数据源
        /// </summary>
        private ObservableCollection<EMSysModuleSummary> m_SysModuleList = new ObservableCollection<EMSysModuleSummary>();

        /// <summary>
        /// listbox数据源
        /// </summary>
        private ObservableCollection<EMSysModuleSummary> m_ListBoxSource = new ObservableCollection<EMSysModuleSummary>();

        /// <summary>
        /// 引用功能ID
        /// </summary>
        public int FunID { get; set; }

        /// <summary>
        /// 引用功能名称
        /// </summary>
        public string FunName { get; set; }

        /// <summary>
        /// Set when placeholder handling changes the text; while either is set, TextChanged does
        /// not refilter.
        /// </summary>
        bool IsFocus = false;
        bool IsLoseFocus = false;
        DateTime dtLeftLastTime = DateTime.Now;
        /// <summary>
        /// Two left-button releases on the same index within this many milliseconds count as a
        /// double click.
        /// </summary>
        int DuratonMilisecondLimitation = 300;
        int recordFunListIndex = -1;

        //构造函数
        public CiteFunList()
        {
            InitializeComponent();

            EMBaseServiceClient emClient = new EMBaseServiceClient();
            emClient.FindSysModListByPropsCompleted += new EventHandler<FindSysModListByPropsCompletedEventArgs>(emClient_GetSysModuleListByPropsCompleted);
            // The two lists pair by position: Enabled must be true and ExecuteMode must equal the
            // given string.
            ObservableCollection<string> ocProps = new ObservableCollection<string> { "Enabled", "ExecuteMode"};
            ObservableCollection<object> ocVals = new ObservableCollection<object> { true, "录入数据" };
            emClient.FindSysModListByPropsAsync(ocProps, ocVals);
        }

        private void emClient_GetSysModuleListByPropsCompleted(object sender, FindSysModListByPropsCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                m_SysModuleList = e.Result;

                // The list box gets a copy, so filtering never shrinks m_SysModuleList.
                m_ListBoxSource = new ObservableCollection<EMSysModuleSummary>(m_SysModuleList);
                this.lst_funList.ItemsSource = m_ListBoxSource;
                this.lst_funList.SelectedValuePath = "FunctionID";
                this.lst_funList.DisplayMemberPath = "FunctionName";

            }
            else
            {
                Message.ErrorMessage(e.Error.Message.ToString());
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.lst_funList.SelectedIndex == -1)
            {
                Message.InfoMessage("请选择功能！");
            }
            else
            {
                EMSysModuleSummary moduleSummary = this.lst_funList.SelectedItem as EMSysModuleSummary;
                if (null != moduleSummary)
                {
                    FunID = moduleSummary.FunctionID;
                    FunName = moduleSummary.FunctionName;
                    this.DialogResult = true;
                }

            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (null != m_ListBoxSource)
            {
                string serachTxt = this.tbSearch.Text;
                // Real search text clears both flags, so filtering resumes until a focus handler
                // sets one again.
                if (serachTxt != "" && serachTxt != "请输入功能名称")
                {
                    IsFocus = false;
                    IsLoseFocus = false;
                }
                if (!IsFocus && !IsLoseFocus)
                {
                    var querySysMs =
                    from t in m_SysModuleList
                    where t.FunctionName.Contains(serachTxt)
                    select t;
                    m_ListBoxSource = new ObservableCollection<EMSysModuleSummary>(querySysMs);
                    this.lst_funList.ItemsSource = m_ListBoxSource;
                }
            }
        }

        private void lst_funList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // recordFunListIndex starts at -1, so the first release on an item only records time
            // and index, and a second one within 300 ms on the same index calls OK.
            if ((DateTime.Now - dtLeftLastTime).TotalMilliseconds < DuratonMilisecondLimitation && recordFunListIndex == this.lst_funList.SelectedIndex)
            {
                OKButton_Click(sender, e);
            }
            dtLeftLastTime = DateTime.Now;
            recordFunListIndex = this.lst_funList.SelectedIndex;
        }

        private void ShowButton_Click(object sender, RoutedEventArgs e)
        {
            // IsFocus is set before the placeholder is written, so the resulting TextChanged does
            // not filter on it; the full list is restored here instead.
            IsFocus = true;
            this.tbSearch.Text = "请输入功能名称";
            m_ListBoxSource = new ObservableCollection<EMSysModuleSummary>(m_SysModuleList);
            this.lst_funList.ItemsSource = m_ListBoxSource;
        }

        private void tbSearch_GotFocus(object sender, RoutedEventArgs e)
        {
            if (this.tbSearch.Text == "请输入功能名称")
            {
                this.tbSearch.Text = "";
                IsFocus = true;
            }           
        }

        private void tbSearch_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.tbSearch.Text == "")
            {
                // Setting the flag first keeps the placeholder from being used as a filter, so the
                // list keeps its last filtering.
                IsLoseFocus = true;
                this.tbSearch.Text = "请输入功能名称";
            }
        }

    }
}

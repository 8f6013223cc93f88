/*
 * A Silverlight user control for choosing who a reminder goes to. cmbRemindType switches between a
 * person mode (the item whose content is "人员") and a post mode. Each switch clears the chosen name
 * and ID and rearranges the grid columns. btnShow opens a person or post picker window, and the
 * picker's result is written back through ReturnName and ReturnID, which live in txtReturnName's
 * Text and Tag. Hosts should set CTRemindType first, because that setter attaches the type handler
 * and may remove the reference controls that SetPost and the handler later show or hide.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel;
using MinoLix.SLControlLib;

namespace MinoLix.EMRemindConfig
{
    public partial class CTRemind : UserControl
    {
        /// <summary>
        /// Whether the reference combos stay in the layout; SetPost and the type handler read it to
        /// pick the width of txtReturnName.
        /// </summary>
        bool _CTRemindType = false;
        /// <summary>
        /// Backing value of SetPost; only the exact string "Post" changes the layout.
        /// </summary>
        string setpeopleorpost = string.Empty;
        public CTRemind()
        {
            InitializeComponent();
        }

        public bool CTRemindType
        {
            get { return _CTRemindType; }
            // When false, the four reference controls are removed from LayoutRoot rather than
            // hidden, so later visibility changes on them have no visible effect. Each handler is
            // removed before it is added, so setting the property twice still leaves one
            // subscription. The closing direct call applies the layout for the current type. For a
            // type other than "人员", that call makes the type combo and label collapsed above
            // visible again.
            set
            {
                _CTRemindType = value;
                if (!value)
                {
                    LayoutRoot.Children.Remove(cmbRemindRefeType);
                    LayoutRoot.Children.Remove(cmbRemindRefe);
                    LayoutRoot.Children.Remove(this.lblRemindRefe);
                    LayoutRoot.Children.Remove(this.lblRemindRefeType);
                    txtReturnName.SetValue(Grid.ColumnProperty, 2);
                    txtReturnName.SetValue(Grid.ColumnSpanProperty, 5);
                }
                else
                {
                    this.cmbRemindRefeType.Visibility = Visibility.Collapsed;
                    this.lblRemindRefeType.Visibility = Visibility.Collapsed;
                    this.cmbRemindRefe.SelectionChanged -= new SelectionChangedEventHandler(cmbRemindRefe_SelectionChanged);
                    this.cmbRemindRefe.SelectionChanged += new SelectionChangedEventHandler(cmbRemindRefe_SelectionChanged);
                }
                this.cmbRemindType.SelectionChanged -= new SelectionChangedEventHandler(cmbRemindType_SelectionChanged);
                this.cmbRemindType.SelectionChanged += new SelectionChangedEventHandler(cmbRemindType_SelectionChanged);
                cmbRemindType_SelectionChanged(this, null);
            }
        }

        public string RemindType
        {
            get
            {
                // Needs a selected item; with none, the `as` cast gives null and reading Content
                // throws.
                return (this.cmbRemindType.SelectedItem as ComboBoxItem).Content.ToString();
            }
            set
            {
                // ComboBoxSelect ignores blank values, but the handler below still runs, so even a
                // blank assignment clears the chosen name and ID.
                ComboBoxSelect(cmbRemindType, value);
                cmbRemindType_SelectionChanged(this, null);
            }
        }


        public string RemindTitle
        {
            get
            {
                return this.lbTitle.Content.ToString();
            }
            set
            {
                this.lbTitle.Content = value;
            }
        }

        public string ReturnName
        {
            get
            {
                // Both branches give the trimmed text; a whitespace-only box reads as empty.
                return this.txtReturnName.Text.ToString().Trim() == string.Empty ? string.Empty : this.txtReturnName.Text.Trim();
            }
            set
            {
                this.txtReturnName.Text = value;
            }
        }

        public string ReturnID
        {
            get
            {
                // The ID is kept in the text box's Tag; a null Tag reads as empty.
                return this.txtReturnName.Tag == null ? string.Empty : this.txtReturnName.Tag.ToString();
            }
            set
            {
                this.txtReturnName.Tag = value;
            }
        }

        public string ReturnRemindRefe
        {
            get
            {
                // Like the other getters, this throws when nothing is selected.
                ComboBoxItem selectedItem = this.cmbRemindRefe.SelectedItem as ComboBoxItem;
                return selectedItem.Content.ToString();
            }
            set
            {
                ComboBoxSelect(this.cmbRemindRefe, value);
            }
        }

        public string ReturnRemindRefeType
        {
            get
            {
                ComboBoxItem selectedItem = this.cmbRemindRefeType.SelectedItem as ComboBoxItem;
                // Returns the selected item's Tag rather than its Content, or null when that item
                // has no Tag.
                return selectedItem.Tag == null ? null : selectedItem.Tag.ToString();
            }
            set
            {
                ComboBoxSelect(this.cmbRemindRefeType, value);
            }
        }

        public string SetPost
        {
            get
            {
                return setpeopleorpost;
            }
            set
            {
                setpeopleorpost = value;
                // Setting the SelectedIndex of cmbRemindType raises SelectionChanged when the
                // index actually changes. Once CTRemindType has attached the handler, that change
                // also clears any name and ID already set.
                if (setpeopleorpost == "Post")
                {
                    this.cmbRemindRefeType.Visibility = Visibility.Visible;
                    this.cmbRemindRefe.Visibility = Visibility.Visible;
                    this.lblRemindRefe.Visibility = Visibility.Visible;
                    this.lblRemindRefeType.Visibility = Visibility.Visible;

                    this.txtReturnName.Visibility = Visibility.Visible;
                    this.btnShow.Visibility = Visibility.Visible;
                    this.txtReturnName.SetValue(Grid.ColumnProperty, 6);
                    this.txtReturnName.SetValue(Grid.ColumnSpanProperty, 1);
                    // Without the reference combos, the name box is widened back to column 2 with
                    // a span of 5.
                    if (!_CTRemindType)
                    {
                        this.txtReturnName.SetValue(Grid.ColumnProperty, 2);
                        this.txtReturnName.SetValue(Grid.ColumnSpanProperty, 5);
                    }
                    this.cmbRemindType.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Matches an item by its Content or its Tag text. There is no break, so when several items
        /// match, the last one stays selected. Null, empty or whitespace values leave the selection
        /// as it is.
        /// </summary>
        private void ComboBoxSelect(ComboBox cb, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return;
            foreach (ComboBoxItem item in cb.Items)
            {
                if (item.Content.ToString() == value ||
                    (item.Tag != null && item.Tag.ToString() == value))
                {
                    cb.SelectedItem = item;
                }
            }
        }
        #region

        private void btnShow_Click(object sender, RoutedEventArgs e)
        {
            // Picks the window by the current type: "人员" opens the person picker seeded with both
            // ID and name, and any other type opens the post picker seeded with the ID string
            // only.
            if ((this.cmbRemindType.SelectedItem as ComboBoxItem).Content.ToString() == "人员")
            {
                CWUserAddPL window = new CWUserAddPL(this.ReturnID, this.ReturnName);
                window.Show();
                // ChildWindow.Show does not block, so the result is read in Closed. It is applied
                // only when the picker closed with DialogResult true; Cancel keeps the old values.
                window.Closed += (s1, e1) =>
                {
                    CWUserAddPL window1 = s1 as CWUserAddPL;
                    if (window1.DialogResult == true)
                    {
                        this.ReturnName = window1.strReturnName;
                        this.ReturnID = window1.strReturnID;
                    }
                };
            }
            else
            {

                // CWSelectPost hands back comma-joined IDs and names, for example "P01,P03", and
                // these are stored as they are.
                CWSelectPost window = new CWSelectPost(this.ReturnID);
                window.Show();
                window.Closed += (s1, e1) =>
                {
                    CWSelectPost window1 = s1 as CWSelectPost;
                    if (window1.DialogResult == true)
                    {
                        this.ReturnName = window1.strReturnName;
                        this.ReturnID = window1.strReturnID;
                    }
                };
            }
        }

        private void cmbRemindRefe_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void cmbRemindType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // These guards let the method be called directly with null arguments before anything
            // is selected.
            if (this.cmbRemindType == null) return;
            if (this.cmbRemindType.SelectedItem == null) return;

            // A type change drops the previous choice, since an ID picked in one mode means
            // nothing in the other.
            if (this.txtReturnName.Tag != null) this.txtReturnName.Tag = string.Empty;

            if (this.txtReturnName.Text.Trim() != string.Empty) this.txtReturnName.Text = string.Empty;

            if ((this.cmbRemindType.SelectedItem as ComboBoxItem).Content.ToString().Trim() == "人员")
            {
                this.cmbRemindRefeType.Visibility = Visibility.Collapsed;
                this.cmbRemindRefe.Visibility = Visibility.Collapsed;
                this.lblRemindRefeType.Visibility = Visibility.Collapsed;
                this.lblRemindRefe.Visibility = Visibility.Collapsed;

                this.txtReturnName.Visibility = Visibility.Visible;
                this.btnShow.Visibility = Visibility.Visible;

                this.txtReturnName.SetValue(Grid.ColumnProperty, 2);
                this.txtReturnName.SetValue(Grid.ColumnSpanProperty, 5);
            }

            else
            {
                this.cmbRemindRefeType.Visibility = Visibility.Visible;
                this.cmbRemindRefe.Visibility = Visibility.Visible;
                this.lblRemindRefeType.Visibility = Visibility.Visible;
                this.lblRemindRefe.Visibility = Visibility.Visible;

                this.txtReturnName.Visibility = Visibility.Visible;
                this.btnShow.Visibility = Visibility.Visible;
                // Post mode with reference combos puts the name box in column 6 with a span of 1,
                // next to the combos. When CTRemindType is false those combos are gone, so it
                // reverts to column 2 with a span of 5.
                this.txtReturnName.SetValue(Grid.ColumnProperty, 6);
                this.txtReturnName.SetValue(Grid.ColumnSpanProperty, 1);
                if (!_CTRemindType)
                {
                    this.txtReturnName.SetValue(Grid.ColumnProperty, 2);
                    this.txtReturnName.SetValue(Grid.ColumnSpanProperty, 5);
                }
            }
        }
        #endregion
    }
}

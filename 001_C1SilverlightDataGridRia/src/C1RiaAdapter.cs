/*
 * Hosts a DomainDataSource as its content and wraps it in a RiaCollectionView exposed as Data,
 * keeping that view's filter operator and grid in step with the adapter's own dependency
 * properties. When a C1DataGrid is assigned, the adapter detaches from any previous grid and
 * subscribes to the new grid's column, filter, sort and group events. Numeric and combo box
 * columns get replacement filter controls through FilterLoading unless UseDefaultFilters is set.
 * In Prompt mode, a filter, group or sort change that the grid does not allow is cancelled and its
 * columns are stored, and the user is asked to submit pending changes. After a successful submit,
 * the stored change is reapplied to the grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;
using System.Windows.Controls.DomainServices;
using C1.Silverlight.DataGrid.Ria.Resources;

namespace C1.Silverlight.DataGrid.Ria
{
  public class C1RiaAdapter : ContentControl
  {
    // Using a DependencyProperty as the backing store for InteractionMode.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty InteractionModeProperty =
        DependencyProperty.Register("InteractionMode", typeof(InteractionMode), typeof(C1RiaAdapter), new PropertyMetadata(InteractionMode.Preventive));

    public InteractionMode InteractionMode
    {
      get { return (InteractionMode)GetValue(InteractionModeProperty); }
      set { SetValue(InteractionModeProperty, value); }
    }

    // Using a DependencyProperty as the backing store for DataGrid.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty DataGridProperty =
        DependencyProperty.Register("DataGrid", typeof(C1DataGrid), typeof(C1RiaAdapter), new PropertyMetadata(OnDataGridPropertyChanged));

    public C1DataGrid DataGrid
    {
      get { return (C1DataGrid)GetValue(DataGridProperty); }
      set { SetValue(DataGridProperty, value); }
    }

    // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty DataProperty =
        DependencyProperty.Register("Data", typeof(RiaCollectionView), typeof(C1RiaAdapter), null);

    public RiaCollectionView Data
    {
      get { return (RiaCollectionView)GetValue(DataProperty); }
      private set { SetValue(DataProperty, value); }
    }

    // Using a DependencyProperty as the backing store for FilterOperator.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty FilterOperatorProperty =
        DependencyProperty.Register("FilterOperator", typeof(FilterDescriptorLogicalOperator), typeof(C1RiaAdapter), new PropertyMetadata(FilterDescriptorLogicalOperator.And, OnFilterOperatorPropertyChanged));

    public FilterDescriptorLogicalOperator FilterOperator
    {
      get { return (FilterDescriptorLogicalOperator)GetValue(FilterOperatorProperty); }
      set { SetValue(FilterOperatorProperty, value); }
    }

    /// <summary>
    /// Yields null when the content is anything other than a DomainDataSource.
    /// </summary>
    private DomainDataSource DomainDataSource
    {
      get { return Content as DomainDataSource; }
    }

    /// <summary>
    /// Columns that already have a FilterLoading handler, so repeated column scans never subscribe
    /// the same column twice.
    /// </summary>
    private List<DataGridColumn> AttachedColumns
    {
      get;
      set;
    }

    /// <summary>
    /// When true, columns keep the grid's own filters and no FilterLoading handler is attached.
    /// </summary>
    public bool UseDefaultFilters
    {
      get;
      set;
    }

    /// <summary>
    /// Columns requested by a cancelled change, kept until the submit completes.
    /// </summary>
    private DataGridColumnValue<DataGridFilterState>[] desiredFilters;
    private DataGridColumnValue<DataGridSortDirection>[] desiredSorting;
    private DataGridColumnValue<DataGridSortDirection>[] desiredGrouping;
    /// <summary>
    /// Each flag marks a stored change that still awaits reapplying; it is cleared when the user
    /// cancels or once the change is applied.
    /// </summary>
    private bool applyGrouping;
    private bool applySorting;
    private bool applyFilters;

    public C1RiaAdapter()
    {
      UseDefaultFilters = false;
      this.AttachedColumns = new List<DataGridColumn>();
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
      base.OnContentChanged(oldContent, newContent);
      DomainDataSource dataSource = newContent as DomainDataSource;
      // Data is replaced only for a DomainDataSource outside design mode; other content leaves the
      // previous Data in place.
      if (dataSource != null && !DesignerProperties.GetIsInDesignMode(dataSource))
      {
        this.Data = new RiaCollectionView(dataSource);
        // Copies the current values here because their change callbacks only update an existing
        // Data.
        this.Data.FilterOperator = FilterOperator;
        this.Data.DataGrid = this.DataGrid;
      }
    }

    private static void OnFilterOperatorPropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      C1RiaAdapter source = d as C1RiaAdapter;
      source.OnFilterOperatorPropertyChanged();
    }

    private void OnFilterOperatorPropertyChanged()
    {
      if (this.Data != null)
      {
        this.Data.FilterOperator = this.FilterOperator;
      }
    }

    private static void OnDataGridPropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      C1RiaAdapter source = d as C1RiaAdapter;
      // The old grid is passed along so its handlers can be removed.
      source.OnDataGridPropertyChanged(e.OldValue as C1DataGrid);
    }

    private static void OnInteractionModePropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
    {
    }

    private void OnDataGridPropertyChanged(C1DataGrid oldDataGrid)
    {
      // Detaching first stops a previously assigned grid from still driving this adapter.
      if (oldDataGrid != null)
      {
        oldDataGrid.Columns.CollectionChanged -= DataGrid_ColumnsCollectionChanged;
        oldDataGrid.FilterChanging -= DataGrid_FilterChanging;
        oldDataGrid.FilterOpened -= DataGrid_FilterOpened;
        oldDataGrid.SortChanging -= DataGrid_SortChanging;
        oldDataGrid.GroupChanging -= DataGrid_GroupChanging;
      }

      // Data follows the grid even when the new grid is null.
      if (this.Data != null)
      {
        this.Data.DataGrid = this.DataGrid;
      }

      if (this.DataGrid == null)
      {
        return;
      }

      // Scans the columns already present before subscribing, so they get filters even though no
      // CollectionChanged event fired for them.
      this.DataGrid_ColumnsCollectionChanged(null, null);

      this.DataGrid.Columns.CollectionChanged += DataGrid_ColumnsCollectionChanged;

      this.DataGrid.FilterChanging += DataGrid_FilterChanging;
      this.DataGrid.FilterOpened += DataGrid_FilterOpened;
      this.DataGrid.SortChanging += DataGrid_SortChanging;
      this.DataGrid.GroupChanging += DataGrid_GroupChanging;
    }

    /// <summary>
    /// Ignores its arguments and rescans every column, which lets the call above pass nulls.
    /// </summary>
    private void DataGrid_ColumnsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      foreach (DataGridColumn column in this.DataGrid.Columns)
      {
        if (!this.AttachedColumns.Contains(column))
        {
          // Only numeric or combo box columns whose filter is not already the matching Ria filter
          // qualify.
          if ((column is DataGridNumericColumn && !(column.GetFilter() is DataGridRiaNumericFilter)) ||
          (column is DataGridComboBoxColumn && !(column.GetFilter() is DataGridRiaComboBoxFilter)))
          {
            if (!this.UseDefaultFilters)
            {
              column.FilterLoading += new System.EventHandler<DataGridFilterLoadingEventArgs>(column_FilterLoading);
              this.AttachedColumns.Add(column);
            }
          }
        }
      }
    }

    private void DataGrid_FilterChanging(object sender, DataGridFilterChangingEventArgs e)
    {
      // When filtering is disallowed, the change is cancelled and stored for replay after a
      // submit; in Preventive mode, or when filtering is allowed, the event passes through
      // untouched.
      if (this.InteractionMode == InteractionMode.Prompt && !this.DataGrid.IsFilteringRowsAllowed)
      {
        this.desiredFilters = e.ChangingColumns;
        e.Cancel = true;
        this.applyFilters = true;

        this.PromptSaveChanges();
      }
    }

    private void DataGrid_GroupChanging(object sender, DataGridGroupChangingEventArgs e)
    {
      if (this.InteractionMode == InteractionMode.Prompt && !this.DataGrid.IsGroupingRowsAllowed)
      {
        this.desiredGrouping = e.ChangingColumns;
        e.Cancel = true;
        this.applyGrouping = true;

        this.PromptSaveChanges();
      }
    }

    private void DataGrid_SortChanging(object sender, DataGridSortChangingEventArgs e)
    {
      if (this.InteractionMode == InteractionMode.Prompt && !this.DataGrid.IsSortingRowsAllowed)
      {
        this.desiredSorting = e.ChangingColumns;
        e.Cancel = true;
        this.applySorting = true;

        this.PromptSaveChanges();
      }
    }

    /// <summary>
    /// Shows a modal OK/Cancel box; OK hooks SubmittedChanges before calling SubmitChanges so the
    /// handler is in place when the result arrives.
    /// </summary>
    private void PromptSaveChanges()
    {
      MessageBoxResult mr = MessageBox.Show(C1_Silverlight_DataGrid_Ria.SubmitChanges, string.Empty, MessageBoxButton.OKCancel);

      if (mr == MessageBoxResult.OK)
      {
        this.DomainDataSource.SubmittedChanges += this.DomainDataSource_SubmittedChanges;
        this.DomainDataSource.SubmitChanges();
      }
      else
      {
        // Cancel drops all pending changes at once, including any stored by an earlier prompt.
        this.applyFilters = this.applyGrouping = this.applySorting = false;
      }
    }

    private void DataGrid_FilterOpened(object sender, DataGridColumnValueEventArgs<IDataGridFilter> e)
    {
      // In Prompt mode the filter editor is disabled while filtering is disallowed, so the user
      // cannot edit it until changes are submitted.
      if (this.InteractionMode == InteractionMode.Prompt)
      {
        DataGridFilter filter = e.Value as DataGridFilter;
        filter.IsEnabled = this.DataGrid.IsFilteringRowsAllowed;
      }
    }

    private void DomainDataSource_SubmittedChanges(object sender, SubmittedChangesEventArgs e)
    {
      // Unhooking first means each OK in the prompt triggers this handler once.
      this.DomainDataSource.SubmittedChanges -= DomainDataSource_SubmittedChanges;
      // On an error the flags are left set; otherwise the stored changes are applied in the order
      // filter, group, sort, and each flag is reset.
      if (!e.HasError)
      {
        if (this.applyFilters)
        {
          this.DataGrid.FilterBy(this.desiredFilters);
          this.applyFilters = false;
        }

        if (this.applyGrouping)
        {
          this.DataGrid.GroupBy(this.desiredGrouping);
          this.applyGrouping = false;
        }

        if (this.applySorting)
        {
          this.DataGrid.SortBy(this.desiredSorting);
          this.applySorting = false;
        }
      }
    }

    private void column_FilterLoading(object sender, DataGridFilterLoadingEventArgs e)
    {
      // Only numeric and combo box columns are subscribed, so any sender that is not numeric is
      // taken as a combo box column, which its filter receives.
      if (sender is DataGridNumericColumn)
      {
        (e.Filter as DataGridFilter).InnerControl = new DataGridRiaNumericFilter();
      }
      else
      {
        (e.Filter as DataGridFilter).InnerControl = new DataGridRiaComboBoxFilter(sender as DataGridComboBoxColumn);
      }
    }
  }
}

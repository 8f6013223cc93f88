using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using C1.Silverlight.DataGrid.Data;
using System.Collections.Generic;
using System.Windows;

namespace C1.Silverlight.DataGrid.Ria {
    /// <summary>
    /// The CollectionView class that for the DomainDataSource.
    /// It implements the ICollectionViewFilterExtension interface to allow the DomainDataSource to handle filtering while the 
    /// rest of the binding mechanism is used.
    /// The only other major difference is the ToRiaFilterDescriptions and ToC1FilterDescriptions functions that manage the filtering
    /// between a DataGrid filter and a DomainDataSource filter.
    /// </summary>
    public class RiaCollectionView : BaseCollectionView, ICollectionViewFilterExtension {
        /// <summary>
        /// The DataGrid, it is used to convert between DataGrid filters and RIA filters.
        /// </summary>
        public C1DataGrid DataGrid { get; set; }

        /// <summary>
        /// The DomainDataSource of the CollectionView
        /// </summary>
        public DomainDataSource DomainDataSource {
            get;
            set;
        }

        /// <summary>
        /// Controls whether filtering is applied using logical AND or OR. The default it AND, and it is the default behavior of RIA
        /// Filtering. OR allows for a combination filter, and it is not yet supported by the DataGrid.
        /// </summary>
        public FilterDescriptorLogicalOperator FilterOperator {
            get;
            set;
        }

        /// <summary>
        /// Creates a new instance of RiaCollectionView
        /// </summary>
        /// <param name="domainDataSource">The DomainDataSource of the CollectionView</param>
        public RiaCollectionView( DomainDataSource domainDataSource ) {

            // In the designer the Data collection is not read and CollectionView stays unset, so
            // only the properties below are assigned.
            if ( !DesignerProperties.GetIsInDesignMode( domainDataSource ) ) {
                this.CollectionView = domainDataSource.Data as ICollectionView;
            }
                
            DomainDataSource = domainDataSource;
            // And is the default, so a grid filter on several columns narrows the rows.
            FilterOperator = FilterDescriptorLogicalOperator.And;
        }

        /// <summary>
        /// Whether filtering is supported. If the DomainDataSource is loading, it returns false.
        /// If C1ContextMenu is used, there may be other conditions, but they are not yet covered.
        /// </summary>
        public override bool CanFilter {
            get {
                // CanLoad is false while the source is loading, so filtering is unavailable until
                // the load completes.
                return this.DomainDataSource.CanLoad;
            }
        }

        /// <summary>
        /// Support grouping if the DomainDataSource supports it and is not busy loading.
        /// </summary>
        public override bool CanGroup {
            get {
                // Both conditions are needed: the view must support grouping and the source must
                // not be busy.
                return this.DomainDataSource.DataView.CanGroup && this.DomainDataSource.CanLoad;
            }
        }

        /// <summary>
        /// Gets the filtered columns and the list of DataGridFilterInfo mapping the DataGrid columns to filtering statements.
        /// Every <see cref="DataGridColumnValue{DataGridFilterState}"/> has a column that was filtered and the filters for that column.
        /// </summary>
        public DataGridColumnValue<DataGridFilterState>[] C1FilterDescriptions {
            get {
                // Each read builds a new array from the source's current descriptors, so changing
                // the returned array does not change the filters.
                return ToC1FilterDescriptions();
            }
            set {
                // Assigning this property replaces the source filters, and the getter rebuilds
                // them, so a value read back may not equal the value assigned.
                ToRiaFilterDescriptions(value);
            }
        }

        /// <summary>
        /// Converts from DataGrid filter description model to RIA filters. It clears the existing filters and sets the new filters.
        /// </summary>
        /// <param name="FilterDescriptions">The DataGrid C1FilterDescriptions</param>
        private void ToRiaFilterDescriptions( DataGridColumnValue<DataGridFilterState>[] FilterDescriptions ) {
            if ( this.DomainDataSource != null ) {
                // DeferLoad batches the clear and every add below into at most one reload when the
                // block ends, instead of a reload per descriptor change.
                using ( this.DomainDataSource.DeferLoad() ) {
                    // Any existing descriptors are replaced, so passing an empty array removes all
                    // RIA filters.
                    this.DomainDataSource.FilterDescriptors.Clear();
                    // The logical operator is copied each time, so a FilterOperator change reaches
                    // the source only on the next filter assignment.
                    this.DomainDataSource.FilterOperator = this.FilterOperator;


                    // The initial value is only a placeholder, since each column overwrites it
                    // before use.
                    string propertyName = "";
                    FilterDescriptor fd;

                    foreach ( DataGridColumnValue<DataGridFilterState> cfs in FilterDescriptions ) {
                        //The path to the property being filtered
                        propertyName = cfs.Column.FilterMemberPath;

                        // A column that holds several conditions gets one descriptor per
                        // condition, all joined by the source-wide FilterOperator rather than by
                        // each condition's own combination.
                        foreach ( DataGridFilterInfo fi in cfs.Value.FilterInfo ) {
                            fd = this.ToRiaDescriptor( propertyName, fi );
                            this.DomainDataSource.FilterDescriptors.Add( fd );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a DataGridFilterInfo to a RIA FilterDescriptor. All of the DataGrid filtering functionality is not supported by RIA so:
        /// <see cref="DataGridFilterOperation.IsEmpty"/>, <see cref="DataGridFilterOperation.IsNotEmpty"/>, <see cref="DataGridFilterOperation.IsNull"/>, <see cref="DataGridFilterOperation.IsNotNull"/>, <see cref="DataGridFilterOperation.Custom"/> are NOT supported and 
        /// will not work with the DataGrid until fixed.
        /// </summary>
        /// <param name="propertyName">The name of the property to filter</param>
        /// <param name="fi">The DataGridFilterInfo to convert</param>
        /// <returns>The correct RIA FilterDescriptor to use with RIA</returns>
        private FilterDescriptor ToRiaDescriptor( string propertyName, DataGridFilterInfo fi ) {
            // Matching is always case-insensitive, whatever the grid setting.
            FilterDescriptor fd = new FilterDescriptor( ) {
                PropertyPath = propertyName,
                IsCaseSensitive = false,
                Value = fi.Value
            };

            // Operations not matched below, such as IsNull, IsNotNull and Custom, leave Operator
            // at the FilterDescriptor default while still carrying fi.Value.
            switch ( fi.FilterOperation ) {
                case DataGridFilterOperation.Contains:
                    fd.Operator = FilterOperator.Contains;
                    break;
                case DataGridFilterOperation.Equals:
                    fd.Operator = FilterOperator.IsEqualTo;
                    break;
                case DataGridFilterOperation.GreaterThan:
                    fd.Operator = FilterOperator.IsGreaterThan;
                    break;
                case DataGridFilterOperation.GreaterThanOrEqual:
                    fd.Operator = FilterOperator.IsGreaterThanOrEqualTo;
                    break;
                case DataGridFilterOperation.StartsWith:
                    fd.Operator = FilterOperator.StartsWith;
                    break;
                case DataGridFilterOperation.LessThan:
                    fd.Operator = FilterOperator.IsLessThan;
                    break;
                case DataGridFilterOperation.LessThanOrEqual:
                    fd.Operator = FilterOperator.IsLessThanOrEqualTo;
                    break;
                case DataGridFilterOperation.NotEquals:
                    fd.Operator = FilterOperator.IsNotEqualTo;
                    break;
                case DataGridFilterOperation.IsNull:
                    break;
                case DataGridFilterOperation.IsNotNull:
                    break;
                case DataGridFilterOperation.Custom:
                    break;
            }

            return fd;
        }

        /// <summary>
        /// Converts from RIA FilterDescription model to DataGrid filters. It usese the existing filters and creates DataGridFilterState for them.
        /// RIA filters always contain a single DataGridFilterInfo per column since it only has simple filters.
        /// </summary>
        /// <returns>
        /// An array of type DataGridColumnValue that is a result of findings the filtered columns and converting the RIA FilterDescription into a DataGridFilterInfo.
        /// </returns>
        private DataGridColumnValue<DataGridFilterState>[] ToC1FilterDescriptions() {
            List<DataGridColumnValue<DataGridFilterState>> columnInfoList = new List<DataGridColumnValue<DataGridFilterState>>();

            // Without a source or any descriptors the result is an empty array, never null.
            if ( this.DomainDataSource != null && this.DomainDataSource.FilterDescriptors != null && this.DomainDataSource.FilterDescriptors.Count > 0 ) {
                DataGridColumn column;

                // Each descriptor yields its own entry, so two descriptors on one property give
                // two entries for the same column rather than one entry with two conditions.
                foreach ( FilterDescriptor fd in this.DomainDataSource.FilterDescriptors ) {
                    // Columns are matched by exact, case-sensitive FilterMemberPath. A descriptor
                    // with no matching column is dropped, and a column whose FilterMemberPath is
                    // null throws here.
                    column = this.DataGrid.Columns.FirstOrDefault( c => c.FilterMemberPath.Equals(fd.PropertyPath));

                    if ( column != null ) {
                        columnInfoList.Add( new DataGridColumnValue<DataGridFilterState>( column, new DataGridFilterState() { FilterInfo = new List<DataGridFilterInfo>() { this.ToFilterInfo(fd) } }));
                    }
                }
            }

            return columnInfoList.ToArray();
        }

        /// <summary>
        /// Converts a FilterDescriptor to a DataGridFilterInfo.
        /// </summary>
        /// <param name="fd">The FilterDescriptor to convert</param>
        /// <returns>The resulting DataGridFilterInfo</returns>
        private DataGridFilterInfo ToFilterInfo(FilterDescriptor fd ) {
            // The round trip is lossy: every condition comes back as a text-column filter combined
            // with And, whatever its original type or combination.
            var dgFilterInfo = new DataGridFilterInfo() {
                FilterType = DataGridFilterType.TextColumn,
                Value = fd.Value,
                FilterCombination = DataGridFilterCombination.And
            };

            // Operators not listed below keep the default FilterOperation of DataGridFilterInfo.
            switch ( fd.Operator ) {
                case FilterOperator.Contains:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.Contains;
                    break;
                // IsContainedIn maps to NotContains only in this direction. The grid-to-RIA switch
                // has no NotContains case, so it would not map back to IsContainedIn.
                case FilterOperator.IsContainedIn:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.NotContains;
                    break;
                case FilterOperator.StartsWith:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.StartsWith;
                    break;
                case FilterOperator.IsEqualTo:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.Equals;
                    break;
                case FilterOperator.IsGreaterThan:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.GreaterThan;
                    break;
                case FilterOperator.IsGreaterThanOrEqualTo:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.GreaterThanOrEqual;
                    break;
                case FilterOperator.IsLessThan:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.LessThan;
                    break;
                case FilterOperator.IsLessThanOrEqualTo:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.LessThanOrEqual;
                    break;
                case FilterOperator.IsNotEqualTo:
                    dgFilterInfo.FilterOperation = DataGridFilterOperation.NotEquals;
                    break;
            }

            return dgFilterInfo;
        }
    }

    /// <summary>
    /// Level for interaction with user
    /// </summary>
    public enum InteractionMode {
        /// <summary>
        /// Use preventive mode
        /// </summary>
        Preventive,
        /// <summary>
        /// Use prompt mode
        /// </summary>
        Prompt,
        /// <summary>
        /// Interaction with user off
        /// </summary>
        None
    }

    /// <summary>
    /// Style of pager
    /// </summary>
    public enum PagerDisplayMode {
        /// <summary>
        /// First last numeric
        /// </summary>
        FirstLastNumeric,
        /// <summary>
        /// First last previous next
        /// </summary>
        FirstLastPreviousNext,
        /// <summary>
        /// First last previous next numeric
        /// </summary>
        FirstLastPreviousNextNumeric,
        /// <summary>
        /// Numeric
        /// </summary>
        Numeric,
        /// <summary>
        /// Previous next
        /// </summary>
        PreviousNext,
        /// <summary>
        /// Previous next numeric
        /// </summary>
        PreviousNextNumeric
    }

   
}

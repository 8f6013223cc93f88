/*
 * Process-wide registry of storage settings for six features: advanced search, group summary, the
 * Popdom operator, detail grid editing, cited data checkboxes and online-order detail tables. Each
 * feature has a nullable DataStoreType mode and an untyped container object. Both are plain static
 * fields behind pass-through accessors. Whatever one caller sets is therefore seen by every other
 * caller in the same application domain until it is set again.
 */
namespace MinoLix.BeldeVex
{
    public static class DataStoreTypeManager
    {
        /// <summary>
        /// Each mode starts as null until assigned, so code reading it must handle HasValue being
        /// false before comparing against DataStoreType values.
        /// </summary>
        private static DataStoreType? _AdvancedSearchStoreType;
        /// <summary>
        /// Containers are typed as object, so the reader casts to whatever type the writer stored;
        /// a wrong explicit cast fails only at that point, with InvalidCastException.
        /// </summary>
        private static object _AdvancedSearchContainer;
        private static DataStoreType? _GroumpSummaryStoreType;
        private static object _GroumpSummaryContainer;
        private static DataStoreType? _PopdomOperatorStoreType;
        private static object _PopdomOperatorContainer;
        private static DataStoreType? _DetailGridEditStoreType;
        private static object _DetailGridEditContainer;
        private static DataStoreType? _CitedDataStoreType;
        private static object _CitedDataContainer;
        /// <summary>
        /// Like each pair above, this mode and the container on the next line are set
        /// independently, so nothing keeps a mode and its container in step.
        /// </summary>
        private static DataStoreType? _BusinessSupplyDetailTableStoreType;
        private static object _BusinessSupplyDetailTableStoreTypeContainer;

        /// <summary>
        /// 跨页面的高级搜索之SQLSERVER数据保存模式。
        /// </summary>
        public static DataStoreType? AdvancedSearchStoreType
        {
            // No validation or copying happens here: the stored value itself is returned, and
            // assigning null clears the setting for all callers.
            get { return DataStoreTypeManager._AdvancedSearchStoreType; }
            set { DataStoreTypeManager._AdvancedSearchStoreType = value; }
        }


        /// <summary>
        /// 跨页面的高级搜索之SQLSERVER的数据集保存器，容器是静态类属性。
        /// </summary>
        public static object AdvancedSearchContainer
        {
            // A container set here is reachable from any page or request, because it lives in a
            // static field rather than in a session.
            get { return DataStoreTypeManager._AdvancedSearchContainer; }
            set { DataStoreTypeManager._AdvancedSearchContainer = value; }
        }

        /// <summary>
        /// 汇总数据集之是否缓存模式
        /// </summary>
        public static DataStoreType? GroumpSummaryStoreType
        {
            get { return DataStoreTypeManager._GroumpSummaryStoreType; }
            set { DataStoreTypeManager._GroumpSummaryStoreType = value; }
        }

        /// <summary>
        /// 汇总数据集之是否缓存数据的容器
        /// </summary>
        public static object GroumpSummaryContainer
        {
            get { return DataStoreTypeManager._GroumpSummaryContainer; }
            set { DataStoreTypeManager._GroumpSummaryContainer = value; }
        }


        /// <summary>
        /// 权限运算器之数据缓存模式
        /// </summary>
        public static DataStoreType? PopdomOperatorStoreType
        {
            get { return DataStoreTypeManager._PopdomOperatorStoreType; }
            set { DataStoreTypeManager._PopdomOperatorStoreType = value; }
        }


        /// <summary>
        /// 权限运算器之SQLSERVER数据保存容器
        /// </summary>
        public static object PopdomOperatorContainer
        {
            get { return DataStoreTypeManager._PopdomOperatorContainer; }
            set { DataStoreTypeManager._PopdomOperatorContainer = value; }
        }


        /// <summary>
        /// 表格编辑器模式的缓存模式
        /// </summary>
        public static DataStoreType? DetailGridEditStoreType
        {
            get { return DataStoreTypeManager._DetailGridEditStoreType; }
            set { DataStoreTypeManager._DetailGridEditStoreType = value; }
        }

        /// <summary>
        /// 表格编辑器模式的缓存容器
        /// </summary>
        public static object DetailGridEditContainer
        {
            get { return DataStoreTypeManager._DetailGridEditContainer; }
            set { DataStoreTypeManager._DetailGridEditContainer = value; }
        }

        /// <summary>
        /// 引用数据复选选框的缓存模式
        /// </summary>
        public static DataStoreType? CitedDataStoreType
        {
            get { return DataStoreTypeManager._CitedDataStoreType; }
            set { DataStoreTypeManager._CitedDataStoreType = value; }
        }

        /// <summary>
        /// 引用数据复选框的缓存容器
        /// </summary>
        public static object CitedDataContainer
        {
            get { return DataStoreTypeManager._CitedDataContainer; }
            set { DataStoreTypeManager._CitedDataContainer = value; }
        }

        /// <summary>
        /// 在线订货的购物明细之缓存模式
        /// </summary>
        public static DataStoreType? BusinessSupplyDetailTableStoreType
        {
            get { return DataStoreTypeManager._BusinessSupplyDetailTableStoreType; }
            set { DataStoreTypeManager._BusinessSupplyDetailTableStoreType = value; }
        }

        /// <summary>
        /// 在线订货的购物明细之缓存容器
        /// </summary>
        public static object BusinessSupplyDetailTableStoreTypeContainer
        {
            get { return DataStoreTypeManager._BusinessSupplyDetailTableStoreTypeContainer; }
            set { DataStoreTypeManager._BusinessSupplyDetailTableStoreTypeContainer = value; }
        }
    }
}

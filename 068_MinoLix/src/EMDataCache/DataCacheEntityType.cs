/*
 * Declares an internal enum whose members name the tables held in the data cache. Most members
 * note the business-layer entity type they correspond to.
 */
using System.Web.Caching;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web;

namespace EMDataCache
{
    //约定数据缓存表名对应的Enum类型,说明数据缓存存储对应的数据实体或数据集
    enum DataCacheEntityType
    {
        /// <summary>
        /// 对应业务层的实体类型BaseData.SystemTools.SysModule.SysModuleList
        /// </summary>
        SysModuleList, //此功能也采用XML方式进行缓存，对应系统菜单界面
        EMSysModuleDetailConfig,//对应业务层的实体类型BaseData.SystemTools.SysModule.EMSysModuleDetailConfigEntity
        /// <summary>
        /// FormInputUIControl and FormDetailGridUIControl share one entity type, so the member, not
        /// the stored type, tells which cache table an entry belongs to.
        /// </summary>
        FormInputUIControl,//对应业务层的实体类型Data.SystemTools.SysCommon.FormUIDesignEntity
        FormDetailGridUIControl,//对应业务层的实体类型Data.SystemTools.SysCommon.FormUIDesignEntity
        FormDispUIControl,//对应业务层的实体BaseData.SystemTools.SysCommon.FormUIDesignEntity,只有真对显示界面的是集合，其他的均为单个对象
        /// <summary>
        /// No entity type is noted for this member or for the members from EMLoadSearchFieldConfig
        /// to the end.
        /// </summary>
        EMModuleCiteFieldMapConfig,
        EMImportDataConfig,//对应业务层的实体类型导入数据配置BaseData.SystemTools.SysModule.EMImportDataConfigEntity
        StockAndSellManageConfig,//对应业务层的实体类型BaseData.SystemTools.SysModule.StockAndSellManageConfigEntity
        EMModulePopedomFieldConfig,//对应业务层的实体类型BaseData.EMModulePopedomRelated.EMModulePopedomFieldConfigEntity
        EMUILanguage,//对应业务层的实体类型BaseData.SystemTools.SysCommon.EMUILanguageEntity
        SysBaseDataDict,//对应业务层的实体类型BaseData.SystemTools.SysCommon.SysBaseDataDictEntity
        EMDesignControlPos,//对应业务层的实体类型BaseData.SystemTools.SysCommon.EMDesignControlPosEntity
        SysEMGlobalConfig,//对应业务层的实体类型BaseData.SystemTools.SysModule.SysEMGlobalConfigEntity，如果没有特殊情况传入，每次都要获取所有记录
        EMUIOtherControl,//对应业务层的实体类型BaseData.SystemTools.SysCommon.EMUIOtherControlEntity
        //for DataGrid
        EMCustomStyleForGridCell,//对应业务层的实体类型：BaseData.DataGrid.EMCustomStyleForGridCellEntity
        EMCustomStyleForGridRow,//对应业务层的实体类型：BaseData.DataGrid.EMCustomStyleForGridRowEntity
        EMLoadSearchFieldConfig,
        EMCustomStyleFields,
        EMSysModuleExtendConfig,
        EMSysMasterFieldAccessLimitConfig,
        EMSysDetailFieldAccessLimitConfig,
        SysBaseViewFindConfig,
        /// <summary>
        /// Append new members after this one. Each member's implicit int value is its position
        /// counting from 0 (SysModuleList is 0, EMSysModuleDetailConfig is 1), so inserting a
        /// member earlier shifts every later value wherever values are stored or compared as ints.
        /// </summary>
        EMModuleAssistantFieldManageCenter
    }
}

/*
 * Exposes goods unit conversion as a remote service. Each public method hands its arguments
 * unchanged to one GoodsUnitConversion instance and returns that object's boolean result. Any XML
 * result and error text come back through out parameters. The instance is created in the
 * constructor, so every call on a service object shares it.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic;
using RemObjects.SDK.Server.ClassFactories;

namespace ContractMgrService.ROService.GoodsUnitConversionServer
{
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
  [RemObjects.SDK.Server.ServiceAttribute(Name="GoodsUnitConversionService", InvokerClass=typeof(GoodsUnitConversionService_Invoker), ActivatorClass=typeof(GoodsUnitConversionService_Activator))]
  public class GoodsUnitConversionService : RemObjects.SDK.Server.Service, IGoodsUnitConversionService
  {
    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Created once per service instance and used by all four service methods, so it must be
    /// assigned before any of them runs.
    /// </summary>
    private GoodsUnitConversion GoodsUnit;
    public GoodsUnitConversionService()
    {
      InitializeComponent();
      GoodsUnit = new GoodsUnitConversion();
    }

    #region 组件设计器生成的代码
    /// <summary> 
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
    }
    #endregion

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose( bool aDisposing )
    {
      // The null test skips disposal when no container was created; base disposal runs in every
      // case.
      if (aDisposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose( aDisposing );
    }

    public virtual bool GetGoodsUnitInfo(string goodsId, out string outXml, out string errMsg)
    {
      return GoodsUnit.GetGoodsUnitInfo(goodsId, out outXml, out errMsg);
    }

    public virtual bool AddInfoToTable(string goodsId, string Unit, string UnitChange, out string errMsg)
    {
      return GoodsUnit.Add(goodsId, Unit, UnitChange,out errMsg);
    }

    /// <summary>
    /// The ID argument goes to Update exactly as given, together with the new Unit and UnitChange
    /// values.
    /// </summary>
    public virtual bool UpdateTableByGoodsID(string ID, string Unit, string UnitChange,  out string errMsg)
    {
      return GoodsUnit.Update(ID, Unit, UnitChange, out errMsg);
    }

    public virtual bool DelGoodsUnitInfoByID(string ID, out string errMsg)
    {
      return GoodsUnit.Delete(ID, out errMsg);
    }
  }
}

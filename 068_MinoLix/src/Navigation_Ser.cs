/*
 * Forwards flow-navigation requests to a remote INavigationService. The reads cover tab sheets,
 * control info, icons, flow views and control positions; the writes save, update, delete or
 * restore flow tabs, flow functions and control positions. Every public method reads navSer, which
 * builds a new proxy over binMessageStand and ipTcpChannelStand on each access. Each method
 * returns the remote bool result together with its out XML and error text unchanged. Between calls
 * this class keeps no state of its own.
 */
using RemObjects.SDK;
using MinoLix.DA;
using System.IO;
using Mirono.DEO;
using MinoLix.DataBaseClient;
using System.Data.Common;
using MinoLix.Handler;
using System.Data.OleDb;

using System.Web;
using MilaVan;
using EMDataCache;
using DevExpress.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;

using MinoLix.Util.Xml;
using MinoLix.Util;
using MinoLix.Util.DS;

using MinoLix.BL.ROService.NavigationServer;


public class Navigation_Ser : AccessROServer
{
        
    public Navigation_Ser()
    {
    
    }
    /// <summary>
    /// This is a property rather than a stored field, so each call gets its own proxy from
    /// CoNavigationService.Create.
    /// </summary>
    private INavigationService navSer
    {
        get
        {
            return CoNavigationService.Create(this.binMessageStand, this.ipTcpChannelStand);
        }
    }

    /// <summary>
    /// 主流程信息
    /// </summary>
    /// <returns></returns>
    public bool GetFlowNavTabSheet(out string dataXml,out string errMsg)
    {
        return this.navSer.GetFlowNavTabSheet(out dataXml,out errMsg);
    }
    /// <summary>
    /// This is the only virtual member here, so a subclass can change how control info for a tab
    /// sheet is fetched.
    /// </summary>
    public virtual bool GetControlInfo(int tabSheetId, out string dataXml, out string errMsg)
    {
        return this.navSer.GetControlInfo(tabSheetId,out dataXml,out errMsg);
    }
    /// <summary>
    /// 根据选项卡id获到其他的图标
    /// </summary>
    /// <param name="tabSheetId"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetOtherIcon(int tabSheetId, out string dataXml, out string errMsg)
    {
        return this.navSer.GetOtherIcon(tabSheetId, out dataXml, out errMsg);
    }
    /// <summary>
    /// 获所以所有的流程控制
    /// </summary>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetAllFlowControlPos(out string dataXml, out string errMsg)
    {
        return this.navSer.GetAllFlowControlPos(out dataXml, out errMsg);
    }
    /// <summary>
    /// 根据id获取流程控制
    /// </summary>
    /// <param name="id"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetFlowControlById(int id, out string dataXml, out string errMsg)
    {
        return this.navSer.GetFlowControlById(id,out dataXml,out errMsg);
    }
    public bool GetEMFlowView(out string dataXml, out string errMsg)
    {
        return this.navSer.GetEMFlowView(out dataXml, out errMsg);
    }
    /// <summary>
    /// Adds a function with its picture name to a flow tab; UpdateFlowFunList takes the same values
    /// plus keyVal.
    /// </summary>
    public bool AddFlowFun(int funId, string picName, int tabId, out string errMsg)
    {
        return this.navSer.AddFlowFun(funId, picName, tabId, out errMsg);
    }
    public bool UpdateFlowFunList(int funId, string picName, int tabId,int keyVal, out string errMsg)
    {
        return this.navSer.UpdateFlowFunList(funId, picName,tabId,keyVal, out errMsg);
    }
    /// <summary>
    /// 修改流程标签
    /// </summary>
    /// <param name="caption"></param>
    /// <param name="tabId"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool UpdateFlowTab(string caption, string tabId, out string errMsg)
    {
        // UpdateFlowTab and DeleteFlowTab take tab ids as strings, while the read methods take int
        // tab ids.
        return this.navSer.UpdateFlowTab(caption,tabId, out errMsg);
    }
    /// <summary>
    /// 保存流程标签
    /// </summary>
    /// <param name="caption"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool SaveFlowTab(string caption,out string errMsg)
    {
        return this.navSer.SaveFlowTab(caption,out errMsg);
    }
    public bool DeleteFlowTab(string tabSheetId, out string errMsg)
    {
        return this.navSer.DeleteFlowTab(tabSheetId,out errMsg);
    }
    /// <summary>
    /// Control positions are saved as one XML document and deleted by int id.
    /// </summary>
    public bool SaveFlowControlPos(string dataXml, out string errMsg)
    {
        return this.navSer.SaveFlowControlPos(dataXml, out errMsg);
    }
    public bool DeleteFlowControlPos(int id, out string errMsg)
    {
        return this.navSer.DeleteFlowControlPos(id, out errMsg);
    }
    
    public bool GetFlowControlByTabId(int tabId, out string dataXml, out string errMsg)
    {
        return this.navSer.GetFlowControlByTabId(tabId,out dataXml,out errMsg);
    }

    /// <summary>
    /// 恢复原来的导航设置
    /// </summary>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool ResumeNavConfig(string dataXml, out string errMsg)
    {
        // dataXml is sent as given to the remote service, which performs the restore.
        return this.navSer.ResumeNavConfig(dataXml, out errMsg);
    }

}

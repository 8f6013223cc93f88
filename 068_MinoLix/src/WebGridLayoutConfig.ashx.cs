/*
 * Reads and saves stored grid layouts as XML strings. Each public method picks the
 * EMGridLoayoutOperator call that matches the requested WebGridType, and turns a false result into
 * an Exception carrying the operator's error message. Layouts are addressed either by user and
 * layout name or by user and integer gnid.
 */
using System;
using System.Web;
using MinoLix.BL.GridLoayout;
using MinoLix.Util.Xml;

/// <summary>
/// EMWepGridLayoutConfig 的摘要说明
/// 对外接口类，所有网格布局记忆的配置改为通过该接口来获取
/// </summary>
public class EMWebGridLayoutConfig
{
    /// <summary>
    /// Created once in the constructor and used by all four methods of the instance.
    /// </summary>
    private EMGridLoayoutOperator emwebgridlayoutserwarp;
    /// <summary>
    /// Overwritten through the out parameter of each operator call, so it carries the message from
    /// the most recent call on this instance.
    /// </summary>
    private string errMsg;

    /// <summary>
    /// 类构造函数
    /// </summary>
    public EMWebGridLayoutConfig()
    {
        errMsg = "";
        emwebgridlayoutserwarp = new EMGridLoayoutOperator();
    }

    /// <summary>
    /// 保存网格布局
    /// </summary>
    /// <param name="uid">用户Guid</param>
    /// <param name="gridLayoutName">网格布局名称</param>
    /// <param name="GridLayout">网格布局（xml格式）</param>
    /// <param name="gridType">网格类型（普通EMGrid，DevGrid）</param>
    /// <returns>是否保存成功</returns>
    public bool SaveWebGridLayout(string uid, string gridLayoutName, string GridLayout, WebGridType gridType)
    {
        // Starts as false, so a gridType matching none of the three cases reaches the throw with
        // errMsg as the previous call or the empty initial value left it.
        bool Result = false;
        switch (gridType)
        {
            case WebGridType.DevGrid:
                Result = this.emwebgridlayoutserwarp.SaveDevGridLayout(gridLayoutName, uid, GridLayout, out errMsg);
                break;
            case WebGridType.EMGrid:
                Result = this.emwebgridlayoutserwarp.SaveEMGridLayout(gridLayoutName, uid, GridLayout, out errMsg);
                break;
            case WebGridType.ExtGrid:
                Result = this.emwebgridlayoutserwarp.SaveExtGridLayout(gridLayoutName, uid, GridLayout, out errMsg);
                break;
        }
        // The method never returns false: failure surfaces as an Exception whose message is
        // errMsg, so callers must catch it rather than test the result.
        if (!Result)
        {
            throw new Exception(errMsg);
        }
        return Result;
    }

    /// <summary>
    /// 通过gridnameid进行保存
    /// </summary>
    /// <param name="uid">用户Guid</param>
    /// <param name="gnid">网格布局名称Id</param>
    /// <param name="GridLayout">网格布局（xml格式）</param>
    /// <param name="gridType">网格类型（普通EMGrid，DevGrid)</param>
    /// <returns></returns>
    public bool SaveWebGridLayout(string uid, int gnid, string GridLayout, WebGridType gridType)
    {
        bool Result = false;
        switch (gridType)
        {
            case WebGridType.DevGrid:
                // The gnid overloads of the operator take the user id first, the reverse of the
                // name-based overloads, where the layout name leads.
                Result = this.emwebgridlayoutserwarp.SaveDevGridLayout(uid, gnid, GridLayout, out errMsg);
                break;
            case WebGridType.EMGrid:
                Result = this.emwebgridlayoutserwarp.SaveEMGridLayout(uid, gnid, GridLayout, out errMsg);
                break;
            case WebGridType.ExtGrid:
                Result = this.emwebgridlayoutserwarp.SaveExtGridLayout(uid, gnid, GridLayout, out errMsg);
                break;
        }
        if (!Result)
        {
            throw new Exception(errMsg);
        }
        return Result;
    }

    /// <summary>
    /// 获取网格布局
    /// </summary>
    /// <param name="uid">用户Guid</param>
    /// <param name="gridLayoutName">网格布局名称</param>
    /// <param name="gridType">网格类型</param>
    /// <returns>网格布局（xml格式）</returns>
    public string GetWebGridLayout(string uid, string gridLayoutName, WebGridType gridType)
    {
        // dataXml is returned only when the operator reports success; on failure the exception
        // replaces any value it may have set.
        string dataXml = "";
        bool result = false;
        switch (gridType)
        {
            case WebGridType.DevGrid:
                result = emwebgridlayoutserwarp.GetDevGridLayout(gridLayoutName, uid, out dataXml, out errMsg);
                break;
            case WebGridType.EMGrid:
                result = emwebgridlayoutserwarp.GetEMGridLayout(gridLayoutName, uid, out dataXml, out errMsg);
                break;
            case WebGridType.ExtGrid:
                result = emwebgridlayoutserwarp.GetExtGridLayout(gridLayoutName, uid, out dataXml, out errMsg);
                break;
        }
        if (!result)
        {
            throw new Exception(errMsg);
        }
        return dataXml;
    }

    /// <summary>
    /// 通过gridnameId获取网格布局
    /// </summary>
    /// <param name="uid">用户Guid</param>
    /// <param name="gnid">网格布局名称</param>
    /// <param name="gridType">网格类型</param>
    /// <returns>网格布局（xml格式）</returns>
    public string GetWebGridLayout(string uid, int gnid, WebGridType gridType)
    {
        string dataXml = "";
        bool result = false;
        // A null uid is replaced with an empty string before the operator call, whereas the
        // name-based overload passes uid through unchanged.
        if (string.IsNullOrEmpty(uid))
        {
            uid = "";
        }
        switch (gridType)
        {
            case WebGridType.DevGrid:
                result = emwebgridlayoutserwarp.GetDevGridLayout(uid, gnid, out dataXml, out errMsg);
                break;
            case WebGridType.EMGrid:
                result = emwebgridlayoutserwarp.GetEMGridLayout(uid, gnid, out dataXml, out errMsg);
                break;
            case WebGridType.ExtGrid:
                result = emwebgridlayoutserwarp.GetExtGridLayout(uid, gnid, out dataXml, out errMsg);
                break;
        }
        if (!result)
        {
            throw new Exception(errMsg);
        }
        return dataXml;
    }


}

/*
 * Exposes saving and loading of grid layouts as virtual methods. Each method forwards its
 * arguments to a remote grid layout service and returns that service's bool result, with the error
 * text in errMsg. Layouts are keyed by user id plus either a layout name or an integer function
 * id, with Dev, EM and Ext variants of each. A Cite pair is keyed by function id. No state is kept
 * here: the service handle comes from the inherited message and channel settings.
 */
using System.ServiceModel;
using MinoLix.GridLoayOutServer;

public class EMGridLoayOutSer_Wrap:AccessROServer
{
    /// <summary>
    /// This is a property, not a field, so every call to it runs CoGridLoayOutServer.Create again
    /// with the current binMessageStand and ipTcpChannelStand values.
    /// </summary>
    private IGridLoayOutServer gridloayoutSer
    {
        get
        {
            return CoGridLoayOutServer.Create(binMessageStand, ipTcpChannelStand);
        }
    }

    /// <summary>
    /// The layout text in GridLayout is passed through unchanged. Success or failure and errMsg
    /// come entirely from the service.
    /// </summary>
    public virtual bool SaveDevGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
    {
        return gridloayoutSer.SaveDevGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
    }
    public virtual bool SaveEMGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
    {
        return gridloayoutSer.SaveEMGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
    }
    public virtual bool SaveExtGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
    {
        return gridloayoutSer.SaveExtGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
    }

    /// <summary>
    /// The FunId variants key the stored layout by function id instead of by layout name.
    /// </summary>
    public virtual bool SaveFunIdDevGridLayout(int funId, string userId, string GridLayout, out string errMsg)
    {
        return gridloayoutSer.SaveFunIdDevGridLayout(funId, userId, GridLayout,out errMsg);
    }
    public virtual bool SaveFunIdEMGridLayout(int funId, string userId, string GridLayout, out string errMsg)
    {
        return gridloayoutSer.SaveFunIdEMGridLayout(funId, userId, GridLayout, out errMsg);
    }
    public virtual bool SaveFunIdExtGridLayout(int funId, string userId, string GridLayout, out string errMsg)
    {
        return gridloayoutSer.SaveFunIdExtGridLayout(funId, userId, GridLayout, out errMsg);
    }

    /// <summary>
    /// On success the loaded layout comes back in dataXml. This wrapper does not inspect or convert
    /// it.
    /// </summary>
    public virtual bool GetDevGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
    {
        return gridloayoutSer.GetDevGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
    }
    public virtual bool GetEMGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
    {
        return gridloayoutSer.GetEMGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
    }
    public virtual bool GetExtGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
    {
        return gridloayoutSer.GetExtGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
    }

    public virtual bool GetFunIdDevGridLayout(int funId, string userId, out string dataXml, out string errMsg)
    {
        return gridloayoutSer.GetFunIdDevGridLayout(funId, userId,out dataXml, out errMsg);
    }
    public virtual bool GetFunIdEMGridLayout(int funId, string userId, out string dataXml, out string errMsg)
    {
        return gridloayoutSer.GetFunIdEMGridLayout(funId, userId, out dataXml, out errMsg);
    }

    public virtual bool GetFunIdExtGridLayout(int funId, string userId, out string dataXml, out string errMsg)
    {
        return gridloayoutSer.GetFunIdExtGridLayout(funId, userId, out dataXml, out errMsg);
    }

    public virtual bool GetCiteLayout(int funId,string userId,out string dataXml,out string errMsg)
    {
        // The service call takes userId before funId, unlike this method's own parameters, so the
        // arguments are deliberately swapped here.
        return gridloayoutSer.GetCiteGridLayout(userId, funId, out dataXml, out errMsg);
    }

    public virtual bool SaveCiteLayout(int funId, string userId, string GridLayout, out string errMsg)
    {
        // The same userId-first argument order as GetCiteLayout applies to the save call.
        return gridloayoutSer.SaveCiteGridLayout(userId, funId, GridLayout, out errMsg);
    }
}

using MinoLix.BL.ROService.CommonUseSentenceServer;

/// <summary>
/// Pass-through wrapper: every method forwards to the common-sentence service and returns its flag
/// and out values unchanged.
/// </summary>
public class ComUseSentence_Ser : AccessROServer
{
    /// <summary>
    /// Fetched through GetComUseSentenceService on every access; no instance is kept here.
    /// </summary>
    private MinoLix.BL.ROService.CommonUseSentenceServer.IComUseSentenceService conusesentenceSer
    {
        get { return this.GetComUseSentenceService(); }
    }

    #region GetCurrentUserSentence
    /// <summary>
    /// 获取当前用户常用语句
    /// </summary>
    /// <param name="gNId">物理表编码</param>
    /// <param name="userId">当前操作用户</param>
    /// <param name="sponsor">发起人ID</param>
    /// <param name="dataXml">常用语句xml</param>
    /// <param name="errMsg">错误信息</param>
    /// <returns>成功返回True,否则返回False</returns>
    public bool GetCurrentUserSentence(int gNId, string userId, string sponsor, out string dataXml, out string errMsg)
    {
        return conusesentenceSer.GetCurrentUserSentence(gNId, userId, sponsor, out dataXml, out errMsg);
    }
    #endregion

    #region GetBaseDataDict
    /// <summary>
    /// 获取初始化评论常用语句类
    /// </summary>
    /// <param name="id">评论物理实体编码</param>
    /// <param name="dataXml">初始化评论常用语句xml</param>
    /// <param name="errMsg">错误信息</param>
    /// <returns>成功返回True,否则返回False</returns>
    public bool GetBaseDataDict(string id, out string dataXml, out string errMsg)
    {
        return conusesentenceSer.GetBaseDataDict(id, out dataXml, out errMsg);
    }
    #endregion

    #region Load
    /// <summary>
    /// 加载
    /// </summary>	
    /// <param name="guid">加载的常用语句guid</param>
    /// <param name="errMsg">错误信息</param>
    /// <returns>成功返回True,否则返回False</returns>
    public bool Load(string guid, out string dataXml, out string errMsg)
    {
        return conusesentenceSer.Load(guid, out dataXml, out errMsg);
    }
    #endregion

    #region Update
    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="guid">修改guid</param>
    /// <param name="isPublic">是否公开修改</param>
    /// <param name="sponsor">发起人修改</param>
    /// <param name="description">描述修改</param>
    /// <param name="remark">备注修改</param>
    /// <param name="errMsg">错误信息</param>
    public bool Update(string guid, bool isPublic, string sponsor, string description, string remark, out string errMsg)
    {
        return conusesentenceSer.Update(guid, isPublic, sponsor, description, remark, out errMsg);
    }
    #endregion

    #region Delete
    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="guid">删除guid</param>
    /// <param name="errMsg">错误信息</param>
    /// <returns>成功返回True,否则返回False</returns>
    public bool Delete(string guid, out string errMsg)
    {
        return conusesentenceSer.Delete(guid, out errMsg);
    }
    #endregion

    #region Insert
    /// <summary>
    /// 新建
    /// </summary>
    /// <param name="gNId">物理表编码</param>
    /// <param name="userId">当前用户</param>
    /// <param name="isPublic">是否公开</param>
    /// <param name="sponsor">发起人</param>
    /// <param name="remark">备注</param>
    /// <param name="description">描述</param>
    /// <param name="errMsg">错误信息</param>
    public bool Insert(string gNId, string userId, bool isPublic, string sponsor, string remark, string description, out string errMsg)
    {
        return conusesentenceSer.Insert(gNId, userId, isPublic, sponsor, remark, description, out errMsg);
    }
    #endregion
}

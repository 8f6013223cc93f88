/*
 * Builds the search settings for a session and saves them, returning the GUID that SaveSearch
 * produces. For Login mode the user's department, post and managing-department codes come from
 * CurrentUserInfoEntity. For any other mode they come from the cached UserInfo XML of a session,
 * located through OldGUID when one is set. SaveSearchCondition writes the settings through
 * DBInsert.
 */
using System;
using System.Xml;
using EMDataCache;
using MinoLix.EMGeneral;
using MinoLix.Util.Xml;

/// <summary>
/// 生成查询参数并保存 (web site): the user values come from the logged-in user's summary at login
/// and from the client cache's UserInfo of the session the new window opens from; the settings are
/// saved through the application server.
/// </summary>
public class EMSessionCreator : EMSessionCreatorFastReport
{
    /// <summary>
    /// Must be set before GetSearchGUID runs in any mode other than Login, because that path reads
    /// the UserInfo entry from it. The module lookup at the end is skipped while it is null.
    /// </summary>
    private EMClientDataCache _clientCache;
    /// <summary>
    /// 客户端缓存
    /// </summary>
    public EMClientDataCache ClientCache
    {
        get { return _clientCache; }
        set { _clientCache = value; }
    }

    /// <summary>
    /// Read only on the Login path, so it must be set before a Login-mode call.
    /// </summary>
    private LoginUserSummaryInfoEntity _currentUserInfoEntity;
    /// <summary>
    /// 登录用户摘要信息
    /// </summary>
    public LoginUserSummaryInfoEntity CurrentUserInfoEntity
    {
        get { return _currentUserInfoEntity; }
        set { _currentUserInfoEntity = value; }
    }

    /// <summary>
    /// 生成查询参数并保存,用于获取数据
    /// </summary>
    /// <param name="oMode">执行模式:Login 或 OpenNewWin</param>
    /// <returns>GUID</returns>
    public new string GetSearchGUID(ExecMode oMode)
    {
        string deptCode = "";
        string upDeptCode = "";
        string upUserCode = "";
        string popedomLevel = "";
        string strPostCode = "";
        string strAManageDeptCode = "";
        // On this path popedomLevel stays an empty string, and UserID, AppID, SessionID and
        // Language keep whatever values they already had.
        if (oMode == ExecMode.Login)
        {
            deptCode = CurrentUserInfoEntity.strDeptCode;
            upDeptCode = CurrentUserInfoEntity.strUpDeptCode;
            upUserCode = CurrentUserInfoEntity.strUpUserCode;
            strAManageDeptCode = CurrentUserInfoEntity.strAManageDeptCode;
            strPostCode = CurrentUserInfoEntity.strPostCode;
        }
        else
        {
            // When the stored session XML for OldGUID is found, its SessionID replaces the current
            // one and becomes the cache key. Otherwise the current SessionID is used as the key.
            if (!string.IsNullOrEmpty(OldGUID))
            {
                string errMsg, oldSessionXml;
                new EMGeneralSer().ReadEMSessionXML(OldGUID, out errMsg, out oldSessionXml);
                if (!string.IsNullOrEmpty(oldSessionXml))
                {
                    SessionID = XmlOperator.GetInnerText(XmlOperator.Load(oldSessionXml), "SessionID");
                }
            }
            string strProperty;
            ClientCache.LoadPeronalData("UserInfo" + SessionID, out strProperty);
            // If no cached user info exists for that key, an exception is thrown and nothing is
            // saved.
            if (string.IsNullOrEmpty(strProperty))
            {
                throw new Exception("出错");
            }
            XmlDocument oDoc = XmlOperator.Load(strProperty);
            UserID = XmlOperator.GetInnerText(oDoc, "CurrentUser");
            deptCode = XmlOperator.GetInnerText(oDoc, "DeptCode");
            upDeptCode = XmlOperator.GetInnerText(oDoc, "UpDeptCode");
            upUserCode = XmlOperator.GetInnerText(oDoc, "UpUserCode");
            AppID = XmlOperator.GetInnerText(oDoc, "AppID");
            // SessionID is overwritten again, this time with the value stored in the user info.
            SessionID = XmlOperator.GetInnerText(oDoc, "SessionID");
            // Computed only after UserID, AppID and SessionID have been assigned from the cache.
            popedomLevel = getPopedomLevel();
            strPostCode = XmlOperator.GetInnerText(oDoc, "PositionID");
            Language = XmlOperator.GetInnerText(oDoc, "Language");
            strAManageDeptCode = XmlOperator.GetInnerText(oDoc, "UserManagerialdepartID");
        }
        // An already assigned ModuleList is kept.
        if (ModuleList == null && ClientCache != null)
        {
            ModuleList = ClientCache.SysModuleList.FindFirst("FunctionID", FunCode);
        }
        return SaveSearch(popedomLevel, deptCode, upDeptCode, upUserCode, strPostCode, strAManageDeptCode);
    }

    /// <summary>
    /// The settings are saved through the application server.
    /// </summary>
    protected override void SaveSearchCondition(string guid, string searchXml)
    {
        // Stores searchXml keyed by guid through DBInsert.
        new DBInsert().SaveSearchConditionXml(guid, searchXml);
    }
}

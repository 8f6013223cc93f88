/*
 * Server-side ShortCutConfigService for the RemObjects SDK, offering the same three operations as
 * ShortCutConfig but calling the DAO directly. The readers fetch a DataSet, convert it to XML, and
 * report exceptions through a logged errMsg. Saving passes straight to the DAO.
 */
using System;
using RemObjects.SDK;
using MinoLix.DA.ROService.Configuration.ShortcutConfig;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using System.Data;

namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    /// <summary>
    /// 此类用来和客户端进行通讯。
    /// </summary>
    public class ShortCutConfigService : ROServiceBase,IShortCutConfigService
    {
        /// <summary>
        /// The DAO is created with each service instance, and the activator makes a new instance on
        /// every CreateInstance call.
        /// </summary>
        private MinoLix.DA.ROService.Configuration.ShortcutConfig.ShortcutConfigDAO shortcutConfigDao = new MinoLix.DA.ROService.Configuration.ShortcutConfig.ShortcutConfigDAO();
        
        
        public bool GetPopedomList(string userId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = String.Empty;
            errMsg = String.Empty;
            try
            {
                DataSet ds = shortcutConfigDao.GetPopedomList(userId);
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool GetShortcutData(string userId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty ;
            try
            {
                // A failure in either step leaves dataXml empty and result false.
                DataSet ds = shortcutConfigDao.GetShortcutData(userId);
                dataXml  = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (System.Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool SaveShortcutConfig(string userId, string configXml, out string errMsg)
        {
            // Exceptions from SaveShortcutConfig are not caught here and propagate to the invoker.
            return shortcutConfigDao.SaveShortcutConfig(userId, configXml, out errMsg);
        }
    }
}

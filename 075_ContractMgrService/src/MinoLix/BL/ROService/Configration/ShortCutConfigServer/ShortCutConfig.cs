/*
 * Business-layer wrapper over ShortcutConfigDAO for a user's popedom list and shortcut settings.
 * The two readers convert the DAO's DataSet to XML and catch exceptions into a logged errMsg,
 * while saving forwards straight to the DAO.
 */
using System;
using MinoLix.Common.EmException;
using MinoLix.DA.ROService.Configuration.ShortcutConfig;
using MinoLix.Util.Xml;
using System.Data;
namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    public class ShortCutConfig
    {
        private MinoLix.DA.ROService.Configuration.ShortcutConfig.ShortcutConfigDAO shortcutConfigDao = null;
        public ShortCutConfig()
        {
            // Each ShortCutConfig owns its own DAO, created here before any method can use it.
            shortcutConfigDao = new ShortcutConfigDAO();
        }

        public bool GetPopedomList(string userId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // dataXml is assigned only if both the query and the conversion finish, so a
                // failure leaves it empty.
                dataXml = DSXmlConvertor.GetXmlFromDS(shortcutConfigDao.GetPopedomList(userId));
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
            errMsg = string.Empty;
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(shortcutConfigDao.GetShortcutData(userId));
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool SaveShortcutConfig(string userId, string configXml, out string errMsg)
        {
            // There is no try here, so the DAO's result and errMsg come back unchanged, and any
            // exception it throws reaches the caller.
            return shortcutConfigDao.SaveShortcutConfig(userId, configXml, out errMsg);
        }
    }
}

/*
 * Business layer for a function's search-field configuration. It passes each call to its own DAO,
 * created once in the constructor, and returns the DAO's result and messages unchanged.
 */
using ContractMgrService.ROService.Logic.FunModuleMulSearchDefField;

namespace ContractMgrService.ROService.Logic.FunModuleMulSearchDefField {
    internal class FunModuleMulSearchDefFieldBL {
        private FunModuleMulSearchDefFieldDAO dao;
        public FunModuleMulSearchDefFieldBL() {
            this.dao = new FunModuleMulSearchDefFieldDAO();
        }

        public bool GetConfig(int funId, out string dataXml, out string errMsg) {
            return dao.GetConfig(funId, out dataXml, out errMsg);
        }

        public bool UpdateConfig(int funId, string searchFields, out string errMsg) {
            return dao.UpdateConfig(funId, searchFields, out errMsg);
        }

    }
}

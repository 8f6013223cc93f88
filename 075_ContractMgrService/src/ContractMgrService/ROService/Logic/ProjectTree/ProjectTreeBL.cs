/*
 * Business layer for project tree data. It loads whole tables through ProjectTreeDAO and returns
 * them as XML, in one method together with a chart-data search done by DataStatDAO. Methods return
 * a success flag and put the error detail in errMsg, while the two IsExist checks pass straight
 * through to the DAO.
 */
using System;
using System.Data;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.Logic.ProjectTree
{
    class ProjectTreeBL
    {
        ProjectTreeDAO dao;

        public bool GetTreeDSByTableAndGUID(string searchGUID, string SearchField, string SearchTableName,
            out string SearchDataXml, out string AllDataXml, out string errMsg)
        {
            bool returnState = false;
            SearchDataXml = "";
            AllDataXml = "";
            errMsg = "";

            try
            {
                DataSet dsTree = dao.GetAllDS(SearchTableName, SearchField);
                Logic.DataStat.DataStatDAO dataStat = new ContractMgrService.ROService.Logic.DataStat.DataStatDAO();

                // A false result is rethrown with its message so the shared catch reports it and
                // the method returns false. If a later step throws instead, SearchDataXml keeps
                // what this call wrote.
                bool returnStateGetGenreated = dataStat.GetChartDataDSFromGUID(searchGUID, SearchField, out SearchDataXml, out errMsg);
                if (returnStateGetGenreated == false)
                {
                    throw new Exception(errMsg);
                }

                AllDataXml = DSXmlConvertor.GetXmlFromDS(dsTree);
                returnState = true;
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, unlike
                // GetAllTableData, which returns only ex.Message.
                errMsg = ex.ToString();
            }
            return returnState;
        }

        public bool GetAllTableData(string searchFields, string searchTableName, out string dataXml, out string errMsg)
        {
            bool returnState = false;
            dataXml = "";
            errMsg = "";
            try
            {
                DataSet dsTree = new DataSet();
                dsTree = dao.GetAllDS(searchTableName, searchFields);
                dataXml = DSXmlConvertor.GetXmlFromDS(dsTree);

                returnState = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                returnState = false;
            }
            return returnState;
        }

        public bool IsExistParentProjId()
        {
            return dao.IsExistParentProjId();
        }

        public bool IsExistParentContractId()
        {
            return dao.IsExistParentContractId();
        }

        public ProjectTreeBL()
        {
            dao = new ProjectTreeDAO();
        }
    }
}

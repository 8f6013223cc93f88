/*
 * Reads and updates the EMUILanguage table, which holds English, Chinese and FanTi button captions
 * and their tooltip titles. Load returns seven chosen columns as XML through a DataServer. The two
 * LoadPagination overloads page through the table 50 rows at a time. The XML overload wraps the
 * DataSet overload and turns any exception into errMsg. Update parses an XML document of new
 * captions and writes them to the row with the given ID. The inherited paraList and strSql are
 * shared by every method on an instance, and each method clears paraList before adding its own
 * parameters.
 */
using System;
using MinoLix.DataBaseClient;
using System.Xml;
using ContractMgrService.ROService.Common;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Data;

namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer
{
    class ButtonTileConfig : DataAccessBase
    {
        /// <summary>
        /// Created once in the constructor and used by Load and Update, while LoadPagination goes
        /// through the inherited dataAccessIntf instead.
        /// </summary>
        private DataServer dataServer;

        public ButtonTileConfig()
        {
            this.dataServer = new DataServer();
        }

        /// <summary>
        /// <功能：加载>
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Load(out string dataXml, out string errMsg)
        {
            // The first argument names the seven columns returned to the caller, and the second is
            // the table; the XML and any error text come back through the out parameters.
            return dataServer.GetKeyDataXml("ID,English,Chinese,English_Title,Chinese_Title,FanTi,FanTi_Title",
                "EMUILanguage", "1", "1", out dataXml, out errMsg);
        }

        /// <summary>
        /// <功能：加载（分页）>
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool LoadPagination(int currentPage, out int allPageCount, out string dataXml, out string errMsg)
        {
            bool success = false;
            allPageCount = 0;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                // Any exception raised by the count query, the page query or the XML conversion
                // lands in the catch below, so the caller only sees false and a message.
                dataXml = DSXmlConvertor.GetXmlFromDS(this.LoadPagination(currentPage, out allPageCount));
                success = true;
            }
            catch (Exception em_err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(em_err);
                success = false;
            }
            return success;
        }
        
        /// <summary>
        /// <功能：加载（分页）>
        /// </summary>
        /// <param name="currentPage">当前页</param>
        /// <param name="allPageCount">总页数</param>
        /// <returns></returns>
        public DataSet LoadPagination(int currentPage, out int allPageCount)
        {
            DataSet result = null;
            // Fixed page size, used both to compute the page count and as the TOP value of the
            // final query.
            int pageCount = 50;
            string sSQL = SqlUtil.GetSelSql("COUNT(*) as CountPage", "EMUILanguage");
            object oCountPage = this.dataAccessIntf.ExecuteScalar(CommandType.Text, sSQL, null);
            // A null or empty scalar is treated as an empty table rather than failing in
            // int.Parse.
            int countRows = oCountPage == null || string.IsNullOrEmpty(oCountPage.ToString()) ? 0 : int.Parse(oCountPage.ToString());
            // Rounds up by integer division: 120 rows gives (119)/50+1 = 3 pages and 100 rows
            // gives 2. Zero rows gives (-1)/50+1 = 1, because C# division truncates toward zero.
            allPageCount = (countRows - 1) / pageCount + 1;
            int minPageIndex = 0;
            // A requested page past the end is clamped to the last page. For example, page 5 of 3
            // gives minPageIndex 50*2 = 100, while pages 0 and 1 leave it at 0.
            if (allPageCount < currentPage)
            {
                if (allPageCount > 1)
                {
                    minPageIndex = pageCount * (allPageCount - 1);
                }
            }
            else
            {
                if (currentPage > 1)
                {
                    minPageIndex = pageCount * (currentPage - 1);
                }
            }

            // Fetches the ids of every row before the wanted page in id order. The last of them is
            // the boundary the page starts after, so page 3 reads the first 100 ids.
            sSQL = SqlUtil.GetSelSql("top " + minPageIndex + " id", "EMUILanguage", "", "id");
            DataSet dsTemp = this.dataAccessIntf.GetDBDataSet(sSQL, null);
            object id = null;
            if (!DataSetUtil.IsEmptyRows(dsTemp))
            {
                // The last row of the ordered list holds the largest id before the page. On the
                // first page "top 0" returns no rows and id stays null.
                id = dsTemp.Tables[0].Rows[dsTemp.Tables[0].Rows.Count - 1]["id"];
            }
            // Takes up to pageCount rows whose id is above the boundary found above.
            sSQL = SqlUtil.GetSelSql("top " + pageCount + " *", "EMUILanguage", "id>@maxId");
            paraList.Clear();
            // With no boundary row, 0 is bound instead of null.
            paraList.Add("@maxId", id == null ? 0 : id);
            result = this.dataAccessIntf.GetDBDataSet(sSQL, paraList);
            return result;
        }

        /// <summary>
        /// <功能：更新>
        /// </summary>
        /// <param name="updateXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Update(string updateXml, out string errMsg)
        {
            bool success = false;
            errMsg = string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(updateXml);
                // Apart from ID, the element names are the Chinese labels the client sends, so
                // renaming a column label on either side breaks the mapping.
                string id = XmlOperator.GetInnerText(xmlDoc, "ID");
                string chinese = XmlOperator.GetInnerText(xmlDoc, "中文标题");
                string fanTi = XmlOperator.GetInnerText(xmlDoc, "繁体标题");
                string english = XmlOperator.GetInnerText(xmlDoc, "英文标题");
                string chineseTitle = XmlOperator.GetInnerText(xmlDoc, "中文提示标题");
                string fanTitle = XmlOperator.GetInnerText(xmlDoc, "繁体提示标题");
                string englishTitle = XmlOperator.GetInnerText(xmlDoc, "英文提示标题");

                // The row is chosen only by ID; all six caption and title columns are overwritten,
                // even with empty strings when an element is blank.
                this.strSql = SqlUtil.GetUpdatesql("EMUILanguage", "Chinese=@chinese,English=@english,FanTi=@fanTi,Chinese_Title=@chineseTitle,english_Title=@englishTitle,FanTi_Title=@fanTitle", "ID=@ID");
                paraList.Clear();
                paraList.Add("@chinese", chinese);
                paraList.Add("@fanTi", fanTi);
                paraList.Add("@english", english);
                paraList.Add("@chineseTitle", chineseTitle);
                paraList.Add("@fanTitle", fanTitle);
                paraList.Add("@englishTitle", englishTitle);
                paraList.Add("@ID", id);
                // success and errMsg come straight from DataServer.ExcuteSQL.
                success = dataServer.ExcuteSQL(this.strSql, paraList, out errMsg);
            }
            catch (Exception em_err)
            {
                // Malformed updateXml fails in LoadXml and is reported here instead of being
                // thrown to the caller.
                errMsg = ExceptionHandler.GetMessageAndLogByException(em_err);
                success = false;
            }
            return success;
        }
    }
}

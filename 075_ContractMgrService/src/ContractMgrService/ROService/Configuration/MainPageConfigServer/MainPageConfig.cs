/*
 * Manages a function's form configuration. GetSchema forwards a table-schema request to
 * DataServer. Update takes one XML document and writes per-field settings for the input form and
 * the display form. It reads parallel element lists from the XML and turns each index into one
 * parameterized UPDATE on a shared transaction object, updating grid captions between the two form
 * loops. It commits only after both loops finish, and any exception rolls the transaction back and
 * returns false with errMsg set.
 */
using System;
using System.Xml;
using ContractMgrService.ROService.Common.Tran;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Logic.GridColumnCaptionConfigServer;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    class MainPageConfig
    {
        /// <summary>
        /// 得到功能的表格结构
        /// </summary>
        /// <returns></returns>
        public bool GetSchema(string tableName, out string dataXml, out string errMsg)
        {
            DataServer dataSer = new DataServer();
            // Passes the table name through with two fixed string arguments; the success flag,
            // schema XML and error text all come straight from DataServer.
            return dataSer.GetTableDataSchemaXml(tableName, "1", "2", out dataXml, out errMsg);
        }

        /// <summary>
        /// 更新功能的字段控件
        /// </summary>
        /// <returns></returns>
        public bool Update(int funId, string language, string dataXml, out string errMsg)
        {
            bool ok = false;
            errMsg = string.Empty;
            // One transaction object runs every UPDATE below: each statement sets Sql and adds its
            // parameters before ExcuteDataOperate. The Commit or Rollback at the end covers all of
            // them.
            var DbTran = new EMDbTranOperateFactory().Instance();
            try
            {
                // The language value is spliced into the SQL text as a column name, not passed as
                // a parameter, so only word characters are accepted. Null becomes empty and fails
                // the match, and the ArgumentException goes to the rollback path below.
                if (!System.Text.RegularExpressions.Regex.IsMatch(language ?? string.Empty, @"^\w+$"))
                {
                    throw new ArgumentException("语言字段名无效");
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(dataXml);

                //用于窗体的配置
                XmlNodeList fieldNameNodeList = XmlOperator.GetNodeList(xmlDoc, "FieldName");
                XmlNodeList fieldCaptionNodeList = XmlOperator.GetNodeList(xmlDoc, "FieldCaption");
                XmlNodeList fieldShowPageNodeList = XmlOperator.GetNodeList(xmlDoc, "FieldShowPage");
                XmlNodeList fieldDisabledNodeList = XmlOperator.GetNodeList(xmlDoc, "FieldDisabled");
                XmlNodeList fieldDisplayNodeList = XmlOperator.GetNodeList(xmlDoc, "FieldDisplay");
                XmlNodeList captionDisplayNodeList = XmlOperator.GetNodeList(xmlDoc, "CaptionDisplay");
                XmlNodeList fieldMustNodeList = XmlOperator.GetNodeList(xmlDoc, "FieldMust");
                XmlNodeList imputTypeNodeList = XmlOperator.GetNodeList(xmlDoc, "EMImputType");
                
                // The element lists are matched by position, so the i-th FieldName pairs with the
                // i-th FieldCaption, FieldShowPage and so on. Every list needs at least as many
                // entries as FieldName. With no FieldName elements the loop is skipped and the
                // commit still returns true. A flag written as 1 instead of True or False makes
                // bool.Parse throw and rolls everything back.
                for (int i = 0; i < fieldNameNodeList.Count; i++)
                {
                    string sql = SqlUtil.GetUpdatesql("FormInputUIControl",language + "=@Language,EMDisplayTabSheetID=@EMDisplayTabSheetID,EMMustFillMark=@EMMustFillMark,EMReadOnlyMark=@EMReadOnlyMark,EMFieldVisible=@EMFieldVisible,EMCaptionVisible=@EMCaptionVisible,EMImputType=@EMImputType", "EMFieldName=@EMFieldName and EMGNID=@EMGNID");                    
                    DbTran.Sql = sql;
                    // Names and values pair by position in the two lists: @EMFieldName gets the
                    // field name, @EMGNID gets funId, and the caption lands in the language
                    // column.
                    DbTran.AddCmdParamList(new string[] { "@Language", "@EMDisplayTabSheetID", "@EMMustFillMark", "@EMReadOnlyMark", "@EMFieldVisible", "@EMFieldName", "@EMGNID", "@EMCaptionVisible", "@EMImputType" },
                        fieldCaptionNodeList[i].InnerText, int.Parse(fieldShowPageNodeList[i].InnerText), bool.Parse(fieldMustNodeList[i].InnerText), bool.Parse(fieldDisabledNodeList[i].InnerText),
                        bool.Parse(fieldDisplayNodeList[i].InnerText), fieldNameNodeList[i].InnerText, funId, bool.Parse(captionDisplayNodeList[i].InnerText), int.Parse(imputTypeNodeList[i].InnerText));
                    DbTran.ExcuteDataOperate();
                }

                // The grid captions are written outside the transaction, under the requested language,
                // and each call overwrites errMsg.
                for (int i = 0; i < fieldNameNodeList.Count; i++)
                {
                    new GridColumnCaptionConfigServer().UpdateDetailGridViewCaption(funId, fieldNameNodeList[i].InnerText, language, fieldCaptionNodeList[i].InnerText, out errMsg);
                }

                //用于显示窗体的配置
                XmlNodeList reamFieldNameNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamFieldName");
                XmlNodeList reamFieldCaptionNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamFieldCaption");
                XmlNodeList reamFieldShowPageNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamFieldShowPage");
                XmlNodeList reamFieldDisplayNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamFieldDisplay");
                XmlNodeList reamCaptionDisplayNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamCaptionDisplay");
                XmlNodeList reamEMciteGNIDNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamEMciteGNID");
                XmlNodeList reamEMSponsorFieldNameNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamEMSponsorFieldName");
                XmlNodeList reamEMImputTypeNodeList = XmlOperator.GetNodeList(xmlDoc, "ReamEMImputType");
                // This loop uses the same positional pairing, but a display row is matched on four
                // keys: field name, function id, EMciteGNID and EMSponsorFieldName.
                for (int i = 0; i < reamFieldNameNodeList.Count; i++)
                {
                    string sql = SqlUtil.GetUpdatesql("FormDispUIControl", language + "=@Language,EMDisplayTabSheetID=@EMDisplayTabSheetID,EMFieldVisible=@EMFieldVisible,EMCaptionVisible=@EMCaptionVisible,EMImputType=@EMImputType", "EMFieldName=@EMFieldName and EMGNID=@EMGNID and EMciteGNID=@EMciteGNID and EMSponsorFieldName=@EMSponsorFieldName");
                    DbTran.Sql = sql;
                    DbTran.AddCmdParamList(new string[] { "@Language", "@EMDisplayTabSheetID", "@EMFieldVisible", "@EMFieldName", "@EMGNID", "@EMciteGNID", "@EMSponsorFieldName", "@EMCaptionVisible", "@EMImputType" },
                        reamFieldCaptionNodeList[i].InnerText, reamFieldShowPageNodeList[i].InnerText, bool.Parse(reamFieldDisplayNodeList[i].InnerText), reamFieldNameNodeList[i].InnerText, funId, reamEMciteGNIDNodeList[i].InnerText, reamEMSponsorFieldNameNodeList[i].InnerText,
                       bool.Parse(reamCaptionDisplayNodeList[i].InnerText), int.Parse(reamEMImputTypeNodeList[i].InnerText));
                    DbTran.ExcuteDataOperate();
                }
                // Commit runs only after both loops, so input-form and display-form rows are saved
                // together or not at all; the caption calls above have already run by this point.
                DbTran.Trans.Commit();
                ok = true;
            }
            catch (Exception ex)
            {
                DbTran.Trans.Rollback();
                // On failure errMsg is replaced by the handler's text, discarding any message left
                // by the caption calls.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                ok = false;
            }

            return ok;
        }
    }
}

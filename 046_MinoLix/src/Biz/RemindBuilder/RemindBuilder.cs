/*
 * Produces the to-do reminder text for one business record. Both overloads read one module
 * configuration row: the first fetches it by function id through CommonModelDAO.GetSysConfigForWF,
 * and the second receives it. They use its view name and key field to load the record with
 * CommonModelDAO.GetData, and return an empty string if either lookup has no rows. If the
 * configuration names a template for the requested info type, InfoSequenceBuilder renders the
 * record; otherwise the configured fields are joined with single spaces. Only the first row of
 * each DataSet is used.
 */
namespace MinoLix.Biz.RemindBuilder
{
    using System;
    using System.Data;

    using MinoLix.Biz.InfoBuilder;
    using MinoLix.DA;
    using MinoLix.Util.DS;

    /// <summary>
    /// 待办提醒内容生成器
    /// </summary>
    public class RemindBuilder
    {
        /// <summary>
        /// 获取制定功能导航任务，制定数据的提醒内容
        /// </summary>
        /// <param name="funID">功能编号</param>
        /// <param name="strKeyFieldVal">关键字段值</param>
        /// <param name="infoType">提醒信息类型:MailRemindInfo：邮件提醒,aiSpeakerRemindInfo:智能播报,BizaAssist:业务小助手</param>
        /// <returns>获取待办提醒内容</returns>
        public string GetRemindInfo(int funID, string strKeyFieldVal, string infoType = "")
        {
            string remindInfo = string.Empty;

            CommonModelDAO commonDao = new CommonModelDAO();
            DataSet dsModuleInfo = commonDao.GetSysConfigForWF(funID);
            // These two checks guard the Tables[0].Rows[0] access below.
            if (DataSetUtil.IsNullOrEmpty(dsModuleInfo)
                || DataSetUtil.IsEmptyRows(dsModuleInfo))
            {
                return string.Empty;
            }

            DataRow moduleDR = dsModuleInfo.Tables[0].Rows[0];
            string strViewName = moduleDR["数据视图名称"].ToString();
            // When no reminder field is configured (DBNull), the key field name is used, so the
            // text falls back to the key value.
            string strRemindInfoField = moduleDR["提醒内容字段"] == DBNull.Value ? moduleDR["关键字段名称"].ToString() : moduleDR["提醒内容字段"].ToString();
            string strKeyField = moduleDR["关键字段名称"].ToString();
            // The record is looked up in the configured view by key field and value; only its
            // first row is rendered.
            DataSet dsKeyFieldoInfo = commonDao.GetData(strViewName, strKeyField, strKeyFieldVal);
            if (DataSetUtil.IsNullOrEmpty(dsKeyFieldoInfo)
                || DataSetUtil.IsEmptyRows(dsKeyFieldoInfo))
            {
                return string.Empty;
            }

            DataRow KeyFieldDR = dsKeyFieldoInfo.Tables[0].Rows[0];

            //如果数据视图配置了模版信息，则按照模版信息生成待办描述信息
            bool boIsBuilderByMode = false;
            string sInfoSequenceBuilderId = "EMInfoSequenceBuilderID";
            // Only 'BizaAssist' switches to its own template column; every other infoType,
            // including the default empty string, uses EMInfoSequenceBuilderID.
            switch (infoType)
            {
                case "BizaAssist":
                    sInfoSequenceBuilderId = "EMBizaAssistInfoSequenceBuilderID";
                    break;
                default:
                    sInfoSequenceBuilderId = "EMInfoSequenceBuilderID";
                    break;
            }

            // The template column is optional. Without it, or with a DBNull or empty value, the
            // code falls through to field joining.
            if (dsModuleInfo.Tables[0].Columns.Contains(sInfoSequenceBuilderId))
            {
                string sTemplateId = moduleDR[sInfoSequenceBuilderId] == DBNull.Value ? "" : moduleDR[sInfoSequenceBuilderId].ToString();
                if (!string.IsNullOrEmpty(sTemplateId))
                {
                    boIsBuilderByMode = true;

                    InfoSequenceBuilder InfoSequenceBuilder = new InfoSequenceBuilder(sTemplateId);
                    // Once a template id is set, its output is returned as is, even the '未定义模版！'
                    // message for an empty template, and field joining is skipped.
                    remindInfo = InfoSequenceBuilder.BuildStringInfoDataRow(KeyFieldDR);
                }
            }

            if (!boIsBuilderByMode)
            {
                //如果数据视图配置了提醒信息描述字段，则按照该字段生成待办描述信息
                string[] remindInfoFieldColl = strRemindInfoField.Split(',');
                foreach (string remindInfoField in remindInfoFieldColl)
                {
                    // Field names are matched exactly, so 'A, B' looks for ' B' and skips it;
                    // unknown names are skipped without error.
                    if (dsKeyFieldoInfo.Tables[0].Columns.Contains(remindInfoField))
                    {
                        // Example for fields 'Code,Name' holding 'A1' and 'Pump': '' becomes '
                        // A1', then ' A1 Pump'. A DBNull value adds only a space, which the next
                        // TrimEnd removes.
                        remindInfo = remindInfo.TrimEnd() + " " + (KeyFieldDR[remindInfoField] == DBNull.Value ? "" : KeyFieldDR[remindInfoField].ToString());
                    }
                }

                // TrimStart drops the leading space from the first join; a trailing space left by
                // a DBNull last field remains.
                remindInfo = remindInfo.TrimStart();
            }

            return remindInfo;
        }

        /// <summary>
        /// 获取待办提醒内容
        /// </summary>
        /// <param name="moduleDS">业务信息</param>
        /// <param name="strKeyFieldVal">关键字段值</param>
        /// <param name="infoType">提醒信息类型:MailRemindInfo：邮件提醒,aiSpeakerRemindInfo:智能播报</param>
        /// <returns>提醒提示内容</returns>
        public string GetRemindInfo(DataSet moduleDS, string strKeyFieldVal, string infoType = "")
        {
            // These are the same steps as the overload above, minus the configuration lookup.
            // moduleDS must have the columns 数据视图名称, 提醒内容字段 and 关键字段名称, or the row indexer throws.
            string remindInfo = string.Empty;

            if (DataSetUtil.IsNullOrEmpty(moduleDS)
                || DataSetUtil.IsEmptyRows(moduleDS))
            {
                return string.Empty;
            }

            DataRow moduleDR = moduleDS.Tables[0].Rows[0];
            string strViewName = moduleDR["数据视图名称"].ToString();
            string strRemindInfoField = moduleDR["提醒内容字段"] == DBNull.Value ? moduleDR["关键字段名称"].ToString() : moduleDR["提醒内容字段"].ToString();
            string strKeyField = moduleDR["关键字段名称"].ToString();
            DataSet dsKeyFieldoInfo = new CommonModelDAO().GetData(strViewName, strKeyField, strKeyFieldVal);
            if (DataSetUtil.IsNullOrEmpty(dsKeyFieldoInfo)
                || DataSetUtil.IsEmptyRows(dsKeyFieldoInfo))
            {
                return string.Empty;
            }

            DataRow KeyFieldDR = dsKeyFieldoInfo.Tables[0].Rows[0];

            //如果数据视图配置了模版信息，则按照模版信息生成待办描述信息
            bool boIsBuilderByMode = false;
            string sInfoSequenceBuilderId = "EMInfoSequenceBuilderID";
            switch (infoType)
            {
                case "BizaAssist":
                    sInfoSequenceBuilderId = "EMBizaAssistInfoSequenceBuilderID";
                    break;
                default:
                    sInfoSequenceBuilderId = "EMInfoSequenceBuilderID";
                    break;
            }

            // The template column is checked on the caller's moduleDS, so a configuration built by
            // the caller can opt in by including it.
            if (moduleDS.Tables[0].Columns.Contains(sInfoSequenceBuilderId))
            {
                string sTemplateId = moduleDR[sInfoSequenceBuilderId] == DBNull.Value ? "" : moduleDR[sInfoSequenceBuilderId].ToString();
                if (!string.IsNullOrEmpty(sTemplateId))
                {
                    boIsBuilderByMode = true;

                    InfoSequenceBuilder InfoSequenceBuilder = new InfoSequenceBuilder(sTemplateId);
                    remindInfo = InfoSequenceBuilder.BuildStringInfoDataRow(KeyFieldDR);
                }
            }

            if (!boIsBuilderByMode)
            {
                //如果数据视图配置了提醒信息描述字段，则按照该字段生成待办描述信息
                string[] remindInfoFieldColl = strRemindInfoField.Split(',');
                foreach (string remindInfoField in remindInfoFieldColl)
                {
                    if (dsKeyFieldoInfo.Tables[0].Columns.Contains(remindInfoField))
                    {
                        remindInfo = remindInfo.TrimEnd() + " " + (KeyFieldDR[remindInfoField] == DBNull.Value ? "" : KeyFieldDR[remindInfoField].ToString());
                    }
                }

                remindInfo = remindInfo.TrimStart();
            }

            return remindInfo;
        }
    }
}

/*
 * Renders an HTML table in which each saved grid column of a function gets a row with its caption
 * and a select of aggregate choices. ToGridCalculate first fills the option labels from the
 * language set, then loads the user's saved field rows and the empty schema of the module's data
 * view through GridCalculateConfigDAL. It emits a row only for saved fields that still exist in
 * that schema. SelectOptions builds each select, preselecting the saved operation and offering
 * aggregates according to the column's type. The three entity sets must be assigned before
 * rendering, since their getters throw when unset.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using MinoLix.EMData;
using Mirono.DEO.Typed;

/// <summary>
/// GridCalculateConfig 的摘要说明
/// </summary>
    public class GridCalculateConfig
    {
        /// <summary>
        /// Backing fields for the three entity sets; each stays null until assigned through its
        /// property, whose getter then throws instead of returning null.
        /// </summary>
        private EntitySet<SysBaseViewFindConfig> _SysBaseViewFindConfigSet;
        private EntitySet<SysModuleList> _SysModuleListConfig;
        private string _Language;

        /// <summary>
        /// Passed to EMLanguageManage and to SysBaseViewFindConfig.GetValue, so it picks which
        /// language text both the option labels and the column captions use.
        /// </summary>
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        //EMLanguage
        private EntitySet<EMUILanguage> _uiLanguageEntitySet = null;

        public EntitySet<SysBaseViewFindConfig> SysBaseViewFindConfigSet
        {
            get
            {
                if (_SysBaseViewFindConfigSet == null)
                {
                    throw new Exception("SysBaseViewFindConfigSet为空!");
                }
                return _SysBaseViewFindConfigSet;
            }
            set
            {
                _SysBaseViewFindConfigSet = value;
            }
        }

        public EntitySet<SysModuleList> SysModuleListConfig
        {
            get
            {
                if (_SysModuleListConfig == null)
                {
                    throw new Exception("SysModuleList为空!");
                }
                return _SysModuleListConfig;
            }
            set
            {
                this._SysModuleListConfig = value;
            }
        }

        public EntitySet<EMUILanguage> UILanguageEntity
        {
            get
            {
                if (_uiLanguageEntitySet == null)
                {
                    throw new Exception("UILanguage为空!");
                }
                return _uiLanguageEntitySet;
            }
            set
            {
                _uiLanguageEntitySet = value;
            }
        }
        #region 获取语言
        /// <summary>
        /// Resolves both texts for a language entry id through a new EMLanguageManage built from
        /// the current Language and the language set.
        /// </summary>
        public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
        {
            // Reading UILanguageEntity throws when the set was never assigned, so that case raises
            // an exception here.
            if (this.UILanguageEntity != null)
            {
                EMLanguageManage lManage = new EMLanguageManage(Language, this.UILanguageEntity);
                lManage.getLanguage(iID, out strCaption, out strTitle);
            }
            else
            {
                strTitle = "";
                strCaption = "";
            }
        }
        #endregion
        #region 字典
        /// <summary>
        /// Display labels for the option values emitted by SelectOptions; they are null until
        /// InitalSelCaption runs.
        /// </summary>
        public string UnUser;
        public string Count;
        public string Max;
        public string Min;
        public string Aver;
        public string Num;

        /// <summary>
        /// Each call passes one field as both outputs, so the field ends with whichever of caption
        /// or title the language manager writes last.
        /// </summary>
        public void InitalSelCaption()
        {
            GetEMLanguage(358,out UnUser,out UnUser);
            GetEMLanguage(297, out Count, out Count);
            GetEMLanguage(298, out Max, out Max);
            GetEMLanguage(299, out Min, out Min);
            GetEMLanguage(300, out Aver, out Aver);
            GetEMLanguage(301, out Num, out Num);            
        }
        #endregion

        /// <summary>
        /// Same output as the two-argument overload, and also sets HidConfigState to "true" when
        /// the user has at least one saved configuration row.
        /// </summary>
        public string ToGridCalculate(int iFunCode, string sUserID,HtmlInputHidden HidConfigState)
        {
            //语言
            InitalSelCaption();

            // The saved rows are loaded first, so the DAL call runs even when the function code
            // has no module.
            DataSet dsFreeGridConfig = SysFreeGridConfig(iFunCode, sUserID);
            
            SysModuleList ModulList = this.SysModuleListConfig.FindFirst("FunctionID", iFunCode);

            //获取一条空数据集
            if (ModulList == null)
            {
                // An unknown function code yields an empty string and leaves HidConfigState
                // unchanged.
                return "";
            }

            // An empty result set of the module's view is used only for its column names and
            // types.
            DataSet NullDataSet = GetNullDataSet(ModulList.DataViewName);
            StringBuilder CalcHtml = new StringBuilder();
            CalcHtml.Append("<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%; height:100%; border-collapse:collapse; border-color:Gray; \">");
            // The flag depends only on saved rows existing, not on any of them matching a current
            // column, and it is never set back to false here.
            if (dsFreeGridConfig.Tables[0].Rows.Count > 0)
            {
                HidConfigState.Value = "true";
            }
            //初始化：
            for (int j = 0; j < dsFreeGridConfig.Tables[0].Rows.Count; j++)
            {
                string columnName = dsFreeGridConfig.Tables[0].Rows[j]["字段名称"].ToString();
                // Saved fields no longer present in the view are skipped without output.
                if (NullDataSet.Tables[0].Columns.Contains(columnName))
                {
                    CalcHtml.Append("    <tr style=\"font-weight:bold; font-size:9pt;\">");

                    //先重新获取EmSysColCaption表中的语言
                    SysBaseViewFindConfig Config = this.SysBaseViewFindConfigSet.FindFirst(new string[] { "GNID", "FieleName" }, new object[] { iFunCode, columnName });
                    // Caption falls back to the raw column name when no config row matches GNID
                    // and the field; for example an unmatched column Amount is shown as Amount.
                    string ColumnCaption = Config == null ? columnName : Config.GetValue(Language).ToString();
                    
                    // Both inputs are disabled, and disabled controls are left out of a normal
                    // HTML form post.
                    CalcHtml.Append("        <td align=\"center\" style=\"width:435px;\"><input type=\"text\" disabled=\"true\" value=\"" + ColumnCaption + "\" name=\"FieldCaption\" style=\"width:100%; height:100%;border-bottom:0px gray solid; border-left:0px gray solid; border-right:0px gray solid; border-top:0px gray solid;\"><input type=\"hidden\" disabled=\"true\" value=\"" + columnName + "\" name=\"FieldName\" ></td>");

                    // CLR type name such as Int32, Decimal or String, which SelectOptions uses to
                    // decide which aggregates to offer.
                    string ColumnType = NullDataSet.Tables[0].Columns[columnName].DataType.Name;
                    // The saved operation type from the row becomes the preselected option.
                    CalcHtml.Append("        <td align=\"center\"><select name=\"FieldShowCount\" style=\"width:100%; height:100%;border-bottom:0px gray solid; border-left:0px gray solid; border-right:0px gray solid; border-top:0px gray solid;\">" + SelectOptions(iFunCode, dsFreeGridConfig.Tables[0].Rows[j]["运算类型"].ToString(), ColumnType) + "</select></td>");                    

                    CalcHtml.Append("    </tr>");
                }
            }
            CalcHtml.Append("</table>");
            return CalcHtml.ToString();
        }

        /// <summary>
        /// 没有消息处理的转换
        /// </summary>
        /// <param name="iFunCode"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public string ToGridCalculate(int iFunCode,string sUserID)
        {
            //语言
            InitalSelCaption();

            // Same steps as the overload above, minus the hidden-field update.
            DataSet dsFreeGridConfig = SysFreeGridConfig(iFunCode, sUserID);

            SysModuleList ModulList = this.SysModuleListConfig.FindFirst("FunctionID", iFunCode);

            //获取一条空数据集
            if (ModulList == null)
            {
                return "";
            }
            DataSet NullDataSet = GetNullDataSet(ModulList.DataViewName);
            StringBuilder CalcHtml = new StringBuilder();
            CalcHtml.Append("<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%; height:100%; border-collapse:collapse; border-color:Gray; \">");

            for (int j = 0; j < dsFreeGridConfig.Tables[0].Rows.Count; j++)
            {
                string columnName = dsFreeGridConfig.Tables[0].Rows[j]["字段名称"].ToString();
                // As above, fields missing from the view's schema produce no row.
                if (NullDataSet.Tables[0].Columns.Contains(columnName))
                {
                    CalcHtml.Append("    <tr style=\"font-weight:bold; font-size:9pt;\">");

                    //先重新获取EmSysColCaption表中的语言
                    SysBaseViewFindConfig Config = this.SysBaseViewFindConfigSet.FindFirst(new string[] { "GNID", "FieleName" }, new object[] { iFunCode, columnName });
                    string ColumnCaption = Config == null ? columnName : Config.GetValue(Language).ToString();

                    CalcHtml.Append("        <td align=\"center\" style=\"width:435px;\"><input type=\"text\" disabled=\"true\" value=\"" + ColumnCaption + "\" name=\"FieldCaption\" style=\"width:100%; height:100%;border-bottom:0px gray solid; border-left:0px gray solid; border-right:0px gray solid; border-top:0px gray solid;\"><input type=\"hidden\" disabled=\"true\" value=\"" + columnName + "\" name=\"FieldName\" ></td>");

                    string ColumnType = NullDataSet.Tables[0].Columns[columnName].DataType.Name;
                    CalcHtml.Append("        <td align=\"center\"><select name=\"FieldShowCount\" style=\"width:100%; height:100%;border-bottom:0px gray solid; border-left:0px gray solid; border-right:0px gray solid; border-top:0px gray solid;\">" + SelectOptions(iFunCode, dsFreeGridConfig.Tables[0].Rows[j]["运算类型"].ToString(), ColumnType) + "</select></td>");

                    CalcHtml.Append("    </tr>");
                }
            }
            CalcHtml.Append("</table>");
            return CalcHtml.ToString();
        }

        /// <summary>
        /// Builds option tags for one column: the 不用 and 数目 options always appear, while 总计, 最大, 最小
        /// and 平均 appear only for types other than string, boolean and datetime.
        /// </summary>
        private string SelectOptions(int iFunCode,string SelID, string FieldType)
        {
            StringBuilder SelectHtml = new StringBuilder();
            // SelID is compared exactly; a value matching no option marks none as selected, so the
            // browser shows the first option, 不用.
            if (SelID == "不用")
            {
                SelectHtml.Append("<option value=\"不用\" selected>"+UnUser+"</option>");
            }
            else
            {
                SelectHtml.Append("<option value=\"不用\" >"+UnUser+"</option>");
            }

            // Lowercasing makes the match case-insensitive: DateTime becomes datetime and gets
            // only two options, while Int32 gets all six.
            if (FieldType.ToLower() != "string" && FieldType.ToLower() != "boolean" && FieldType.ToLower() != "datetime")
            {
                if (SelID == "总计")
                {
                    SelectHtml.Append("<option value=\"总计\" selected>"+Count+"</option>");
                }
                else
                {
                    SelectHtml.Append("<option value=\"总计\" >"+Count+"</option>");
                }

                if (SelID == "最大")
                {
                    SelectHtml.Append("<option value=\"最大\" selected>"+Max+"</option>");
                }
                else
                {
                    SelectHtml.Append("<option value=\"最大\" >"+Max+"</option>");
                }

                if (SelID == "最小")
                {
                    SelectHtml.Append("<option value=\"最小\" selected>"+Min+"</option>");
                }
                else
                {
                    SelectHtml.Append("<option value=\"最小\" >"+Min+"</option>");
                }

                if (SelID == "平均")
                {
                    SelectHtml.Append("<option value=\"平均\" selected>"+Aver+"</option>");
                }
                else
                {
                    SelectHtml.Append("<option value=\"平均\" >"+Aver+"</option>");
                }
            }
            if (SelID == "数目")
            {
                SelectHtml.Append("<option value=\"数目\" selected>"+Num+"</option>");
            }
            else
            {
                SelectHtml.Append("<option value=\"数目\" >"+Num+"</option>");
            }
            return SelectHtml.ToString();
        }

        /// <summary>
        /// Asks the DAL for the view's schema as a DataSet; a new DAL object is created on each
        /// call.
        /// </summary>
        private DataSet GetNullDataSet(string DataViewName)
        {
            DataSet nullds;
            MinoLix.DA.SysFreeGridConfig.GridCalculateConfigDAL data = new MinoLix.DA.SysFreeGridConfig.GridCalculateConfigDAL();
            data.GetTableSchema(DataViewName, out nullds);
            return nullds;
        }

        /// <summary>
        /// Loads the user's saved per-field rows for the function code, later read by name through
        /// the 字段名称 and 运算类型 columns.
        /// </summary>
        private DataSet SysFreeGridConfig(int iFunCode, string sUserID)
        {
            DataSet Ds;
            MinoLix.DA.SysFreeGridConfig.GridCalculateConfigDAL data = new MinoLix.DA.SysFreeGridConfig.GridCalculateConfigDAL();
            data.GetSysFreeGridConfig(iFunCode, sUserID, out Ds);
            return Ds;          
        }

    }

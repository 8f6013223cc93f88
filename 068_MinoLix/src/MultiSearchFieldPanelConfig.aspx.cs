/*
 * Builds the field-selection panel for a multi-field search. Page_Load reads the request GUID,
 * user, function code and view name, loads captions, and then CreateUI asks GetSearchViewFieldList
 * for an HTML table of checkboxes, which it places in div_ControlXml. The field list comes from
 * the cached search-view configuration for the function code. The user's saved choices decide
 * which boxes start checked, and the view's schema is used to drop very long text columns. The
 * helper queries go through RMSFPC, which Page_Load creates, so they cannot run before Page_Load.
 */
#region using

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using MinoLix.CommonService;
using MinoLix.OperateDataSet;
using MinoLix.EMData;


#endregion



    
  public partial class EMSoft_Configure_SearchFieldConfig_MultiSearchFieldPanelConfig : EMSessionPage
    {
        protected HtmlInputHidden hidGUID;
        protected HtmlButton cmdSave;
        protected HtmlButton cmdClose;
        protected HtmlGenericControl div_ControlXml;
        protected HtmlForm form1;

	    public string strViewName = "";
        public string strFormTitle = "";
        public string strcmdSaveTitle = "";
        public string strcmdSaveName = "";
        public string strcmdCloseName = "";
        public string strcmdCloseTitle = "";
        public string strFieldName = "";
        public string stryunsuanName = "";
        public string strcmdCreateName = "";
        public string strcmdCreateTitle = "";
        public string strUserCode = "";
        public string strFunCode = "";
        public string strAlertInfo;
        /// <summary>
        /// Created anew on each request in Page_Load; GetTableSchema and GetWebEM_MoreSearchConfig
        /// use it, so calling them before Page_Load finds it null.
        /// </summary>
        private RemMultiSearchFieldPanelConfigOp RMSFPC;
              
         public string SaveSuccess = "";
        public string SaveFalute = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            RMSFPC = new RemMultiSearchFieldPanelConfigOp();//初始化对象
            
            string GUID = Request.QueryString["GUID"];
            // The GUID from the query string is stored before base.Page_Load runs and is then
            // written into hidGUID, so it goes back with the form.
            this.GUID = GUID;
            
            base.Page_Load(sender, e);
            this.hidGUID.Value = this.GUID;
            

            Mirono.DEO.Typed.EntitySet<EMUILanguage> UILanguageEntity = base.UILanguageEntity;

            // Both out arguments are the same field, so strAlertInfo keeps whichever value
            // GetEMLanguage assigns last.
            GetEMLanguage(950, out strAlertInfo, out strAlertInfo);   //查询视图：查询视图请选择一个查询视图后方可显示页面布局界面

            strUserCode = EMSessionBaseInfo.CurrentUserID;
            strFunCode = EMModuleInfo.FunCode.ToString();
            strViewName = EMModuleInfo.ViewName;
            
            string Language = EMSessionBaseInfo.Language;   //当前界面显示语言
            SetButtonTitleAndButtonName(Language);
            // The function code is parsed back to an int for CreateUI, and the view name is passed
            // as the table whose schema is read.
            CreateUI(EMModuleInfo.ViewName, Language, int.Parse(strFunCode));
        }

        private void SetButtonTitleAndButtonName(string Language)
        {
           
            Mirono.DEO.Typed.EntitySet<EMUILanguage> UILanguageEntity = base.UILanguageEntity;

            GetEMLanguage(239, out strFormTitle, out strFormTitle);   //显示字段：显示字段
            GetEMLanguage(101, out strcmdSaveName, out strcmdSaveTitle);      //保存：保存
            GetEMLanguage(124, out strcmdCloseName, out strcmdCloseTitle);   //关闭：关闭
            GetEMLanguage(201, out strcmdCreateName, out strcmdCreateTitle);   //生成页面： 生成页面
            GetEMLanguage(195, out strFieldName, out strFieldName);   //字段名称
            GetEMLanguage(200, out stryunsuanName, out stryunsuanName);   //运算符名称

            GetEMLanguage(211, out SaveSuccess, out SaveSuccess);   //显示提示：保存成功
            GetEMLanguage(616, out SaveFalute, out SaveFalute);   //显示提示：保存失败

        }
        /// <summary>
        /// Fills div_ControlXml only when the field list was built; on failure the error message is
        /// dropped and the div keeps its markup.
        /// </summary>
        private void CreateUI(string TableName, string strLanguage, int iFunCode)
        {

            string strDataXml, strErrMsg;
            bool res;
            res = GetSearchViewFieldList(TableName, this.strUserCode, iFunCode, strLanguage, out strDataXml, out strErrMsg);
            if (res)
            {
                this.div_ControlXml.InnerHtml = strDataXml;
            }
        }

         /// <summary>
        /// GetTableSchema
        /// </summary>
        /// <param name="TableOrViewName"></param>
        /// <returns></returns>
        public System.Data.DataSet GetTableSchema(string TableOrViewName)
        {
            return RMSFPC.GetTableSchema(TableOrViewName);
        }

        /// <summary>
        /// GetWebEM_MoreSearchConfig
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public System.Data.DataSet GetWebEM_MoreSearchConfig(int GNID, string UserID)
        {
            return RMSFPC.GetWebEM_MoreSearchConfig(GNID, UserID);
        }

        /// <summary>
        /// 获取不同视图的查询基本视图条件
        /// </summary>
        /// <param name="TableName">视图名</param>
        /// <param name="strUserCode">用户代码</param>
        /// <param name="iFunCode">视图号</param>
        /// <param name="strLanguage">当前语言</param>
        /// <param name="strDataXml"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetSearchViewFieldList(string TableName, string strUserCode, int iFunCode, string strLanguage,out string strDataXml, out string strErrMsg)
        {
            strDataXml = "";
            strErrMsg = "";
            bool res = false;
            EMDataCache.EMClientDataCache oDataCache = new EMDataCache.EMClientDataCache();
            oDataCache.DataCacheContainer = this.Application;

            int i=-1;
            try
            {
                
                // ds lists the candidate fields for this function code, with a 字段名称 column and
                // caption columns named by language; dsChk holds the fields this user has already
                // saved.
                DataSet ds = oDataCache.SysBaseViewFindConfig.SelectEntitySet("GNID", iFunCode).ToDataSet();
                DataSet dsChk = GetWebEM_MoreSearchConfig(iFunCode, strUserCode);


                System.Text.StringBuilder strh = new System.Text.StringBuilder();
                // The schema is used only to read each field's .NET type name and MaxLength.
                DataSet dsColumnType = GetTableSchema(TableName);

                strh.Append("<table border=\"0\" style=\"width:100%;  padding-left:30px;\">"); 
               
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    string strFieldName = ds.Tables[0].Rows[j]["字段名称"].ToString();  //字段名称
                    string strColumnType; //字段类型
                    int ColumnLength; //字段长度
                    try
                    {
                        // If the field is missing from the schema, Columns[...] returns null and
                        // the catch below swallows the error; the field is still emitted, but i is
                        // not advanced.
                        strColumnType = dsColumnType.Tables[0].Columns[strFieldName].DataType.Name.ToString().ToLower();
                        ColumnLength = dsColumnType.Tables[0].Columns[strFieldName].MaxLength;
                        // The skip happens before i is incremented, so skipped fields do not
                        // affect the two-per-row layout.
                        if (ColumnLength > 200000000 && strColumnType.Equals("string"))
                        {
                            //当前字段为备注字段，会导致程序大量内存溢出，此处设置为不加载到界面
                            continue;
                        }

                        // i counts fields that passed the schema check, starting from -1, so the
                        // first such field gets i = 0.
                        i = i + 1;
                    }
                    catch
                    { }

                    string filter = "SearchField='" + strFieldName + "'";
                    // A matching saved row means the user chose this field before, so its checkbox
                    // is rendered checked.
                    DataRow[] drs = dsChk.Tables[0].Select(filter);

                    // Pairs fields two per table row. With i = 0, (0 - 1) % 2 is -1 in C#, so the
                    // else branch opens a <tr>. With i = 1 the result is 0, and this branch closes
                    // the row. With i = 2 the else branch opens the next row, and so on.
                    if ((i - 1) % 2 == 0)  
                    {
                        strh.Append("<td style='width:30px;'>");
                        if (drs.Length == 0)
                        {
                            // The tooltip reads the column named by the page's Language member,
                            // while the visible text below uses the strLanguage argument; all
                            // values are HTML-encoded.
                            strh.Append("<input type='checkbox' name='chkName' title=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[j][Language].ToString()) + "\"/>");
                        }
                        else
                        {
                            strh.Append("<input type='checkbox' name='chkName' title=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[j][Language].ToString()) + "\" checked/>");
                        }
                        // Each checkbox is followed by a hidden HidFieldName input that carries
                        // the field name, not its caption.
                        strh.Append("<input type=\"hidden\" name=\"HidFieldName\"  value=\"" + HttpUtility.HtmlEncode(strFieldName) + "\" />");
                        strh.Append("</td>");
                        strh.Append("<td>");
                        strh.Append(HttpUtility.HtmlEncode(ds.Tables[0].Rows[j][strLanguage].ToString()));
                        strh.Append("</td>");
                        strh.Append("</tr>");
                    }
                    else
                    {
                        strh.Append("<tr>");
                        strh.Append("<td style='width:30px;'>");
                        if (drs.Length == 0)
                        {
                            strh.Append("<input type='checkbox' name='chkName' title=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[j][Language].ToString()) + "\"/>");
                        }
                        else
                        {
                            strh.Append("<input type='checkbox' name='chkName' title=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[j][Language].ToString()) + "\" checked/>");
                        }
                        strh.Append("<input type=\"hidden\" name=\"HidFieldName\"  value=\"" + HttpUtility.HtmlEncode(strFieldName) + "\" />");
                        strh.Append("</td>");
                        strh.Append("<td>");
                        strh.Append(HttpUtility.HtmlEncode(ds.Tables[0].Rows[j][strLanguage].ToString()));
                        strh.Append("</td>");
                    }
                    
                }
                strh.Append("</table>");
               
                
                strDataXml = strh.ToString();
                res = true;
            }
            catch (Exception ex)
            {

                // Any exception leaves res false and strDataXml empty, so partly built markup is
                // discarded.
                strErrMsg = ex.Message;
            }

         
            return res;
        }
    }

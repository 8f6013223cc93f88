/*
 * Builds the HTML for one module's extend buttons. The constructor loads the button rows for one
 * EMGNID and the event config. The rows come from a copy of the application-cached ButtonConfig
 * filtered by that ID, or else from the database. PermitCreateButton then removes rows whose page
 * status, page purpose or permission judge fail, and assigns the same DataSet to the param.
 * CreateButtonList renders one input per remaining row and collects script tags for js buttons,
 * which GetJSFiles returns. CreateButtonList loops over param.ButtonConfigDS, but its getters read
 * this.buttonConfigDS. So row indexes line up only after PermitCreateButton has shared the one
 * DataSet.
 */
using System;
using System.Web;
using System.Data;
using System.Text;


namespace MinoLix.ExtendButton
{
    public class CreateButtonConfig : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// Rows for the chosen EMGNID. PermitCreateButton shrinks it in place.
        /// </summary>
        private DataSet buttonConfigDS;
        /// <summary>
        /// Event lookups, matched to buttons through ButtonID filter expressions.
        /// </summary>
        private ButtonEventConfig bec;
        /// <summary>
        /// Script tags appended by CreateButtonList. It is never cleared, so GetJSFiles returns
        /// every tag added since construction.
        /// </summary>
        private StringBuilder sbjs;
        private ButtonsParameter parameter;    
        
        /// <summary>
        /// Leaves buttonConfigDS and bec unset. The row getters and CreateButtonList depend on
        /// both.
        /// </summary>
        public CreateButtonConfig()
        {
            sbjs = new StringBuilder();
            this.parameter = new ButtonsParameter();
        }

        public CreateButtonConfig(int emgnid, HttpApplicationState application)
        {
            sbjs = new StringBuilder();
            this.parameter = new ButtonsParameter();
             
            if (application != null)
            {
                DataSet eventDS = application.Get("ButtonEventConfig") as DataSet;
                DataSet configDS = application.Get("ButtonConfig") as DataSet;

                if (configDS != null)
                {
                    // Copying keeps the row removals below from shrinking the cached DataSet that
                    // other modules read.
                    this.buttonConfigDS = configDS.Copy();
                    if(!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(this.buttonConfigDS)
                        && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.buttonConfigDS))
                    {

                        for (int i = 0; i < this.buttonConfigDS.Tables[0].Rows.Count; i++)
                        {
                            if (!(Convert.ToInt32(this.buttonConfigDS.Tables[0].Rows[i]["EMGNID"]) == emgnid))
                            {
                                this.buttonConfigDS.Tables[0].Rows.RemoveAt(i);
                                // RemoveAt shifts the later rows down, so the index steps back to
                                // revisit the slot. Example with EMGNID values [5,7,5] and emgnid
                                // 5: i=1 is removed, i drops to 0, and the loop moves to 1, which
                                // now holds the former third row.
                                i--;
                            }
   
                        }
                    }
                }
                else                 
                {
                    // Cache miss: query only this module's rows.
                    this.buttonConfigDS = ReadConfigFormDB(emgnid);
                }

                if (eventDS != null)
                {
                    bec = new ButtonEventConfig(eventDS);
                }
                else
                {
                    bec = new ButtonEventConfig();
                }
            }
            else
            {
                // With no application state, both tables come from the database.
                this.buttonConfigDS = ReadConfigFormDB(emgnid);
                bec = new ButtonEventConfig();
            }
        }

        public DataSet ReadConfigFormDB()
        {
             DataSet ds = null;
             // Unfiltered read of every module's rows, with no parameters.
             string buttonconfig = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMModuleButtonConfig", "1=1");
             ds = this.DataAccess.GetDBDataSet(buttonconfig, null);
             return ds;
        }

        private DataSet ReadConfigFormDB(int emgnid)
        {
            DataSet ds = null;
            string buttonconfig = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMModuleButtonConfig","emgnid=@emgnid");
            this.ParamList.Clear();
            // The EMGNID is bound as a parameter rather than concatenated into the SQL.
            this.ParamList.Add("@emgnid", emgnid);
            ds = this.DataAccess.GetDBDataSet(buttonconfig, this.ParamList);

            return ds;
        }

        /// <summary>
        ///  判断按钮是否允许创建,配置按钮初始化；
        /// </summary>
        /// <param name="param"></param>
        public void PermitCreateButton(ExtendButtonExecParam param)
        {
            // Returns early when the utility reports no data. In that case param.ButtonConfigDS is
            // left as it was.
            if( MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(this.buttonConfigDS) ) 
                return;
            // Shares the reference, so removals below also change this.buttonConfigDS.
            param.ButtonConfigDS = this.buttonConfigDS;
            for (int rowindex = 0; rowindex < param.ButtonConfigDS.Tables[0].Rows.Count;rowindex++)
            {

                

                try
                {
                    string config_Status = Util.GetConfigTableField(param.ButtonConfigDS, 0, rowindex, "PageStatus");
                    string pagePurpose = Util.GetConfigTableField(param.ButtonConfigDS, 0, rowindex, "PagePurpose");
                    string exec_Type = Util.GetConfigTableField(param.ButtonConfigDS, 0, rowindex, "PermitExecType");
                    string permitExecProperty = Util.GetConfigTableField(param.ButtonConfigDS, 0, rowindex, "PermitExecFieldName");
                    string permitExecCompareProperty = Util.GetConfigTableField(param.ButtonConfigDS, 0, rowindex, "PermitExecFieldValue");
                    string xmlCondition = Util.GetConfigTableField(param.ButtonConfigDS, 0, rowindex, "AppendConditionXml");

                    // The judge reads these from param. Because they are overwritten per row,
                    // param holds the last processed row's values after the loop.
                    param.PermitExecProperty = permitExecProperty;
                    param.PermitExecCompareProperty = permitExecCompareProperty;
                    param.ConditionXml = xmlCondition;
                    param.ExecType = exec_Type;


                    // Trimmed config values are compared ordinally with the request's status and
                    // purpose. The permission judge runs only when both match.
                    if (!(config_Status.Trim().Equals(param.PageStatus)
                         && pagePurpose.Trim().Equals(param.PagePurpose)
                         && JudgePerimtExec(param)
                         ))
                    {
                        param.ButtonConfigDS.Tables[0].Rows.RemoveAt(rowindex);
                        // Step back because removal shifted the next row into this index.
                        rowindex--;

                    }
                    
                }
                catch (Exception ex)
                {
                    // A failure on one row, whether reading a field or judging, drops that row and
                    // logs it. The loop continues with the next row.
                    param.ButtonConfigDS.Tables[0].Rows.RemoveAt(rowindex);
                    rowindex--;
                    NLog.LogManager.GetCurrentClassLogger().Error(ex);
                }
            }

            return;
        }

        


        /// <summary>
        /// 判断按钮执行权限
        /// </summary>
        /// <returns></returns>
        private bool JudgePerimtExec(ExtendButtonExecParam param)
        {

            // The factory picks the judge implementation from the row's PermitExecType string.
            IExtendButtonExecJudge exec = ExtendButtonExecFactory.CreateInstance(param.ExecType);
            try
            {
                return exec.Judge(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

     

        /// <summary>
        /// 比较登陆用户和配置文件中的用户
        /// </summary>
        /// <param name="str_InLogin"></param>
        /// <returns></returns>
        private bool LoginAndConfigCompare(string str_InLogin,string str_SerchLogin)
        {
            bool b_Return = false;

            return str_InLogin.Trim().Equals(str_SerchLogin.Trim());
        }
        /// <summary>
        /// 创建按钮列表
        /// </summary>
        /// <param name="param"></param>
        public string CreateButtonList(ExtendButtonExecParam param)
        {


            string strOut = string.Empty;
            StringBuilder buttons = new StringBuilder();
            // Rows here must be the same rows the index getters read from buttonConfigDS.
            for (int rowindex=0;rowindex < param.ButtonConfigDS.Tables[0].Rows.Count; rowindex++)
            {

                try
                {
                    ExtendButtonBase button = new ExtendButtonBase();
                    button.Style = GetButtonCss(rowindex);
                    button.Id = GetButtonID(rowindex);
                    button.Title = GetButtonTip(rowindex);
                    button.Text = GetButtonCaption(rowindex);

                    // Example: id B01 gives the filter ButtonID='B01'. If no event row matches,
                    // ExecType is "". Neither branch below runs, and onclick renders empty.
                    button.ExecParameter = bec.GetExecParameter("ButtonID='" + button.Id + "'");
                    button.ExecType = bec.GetExecType("ButtonID='" + button.Id + "'");

                    // Only the exact, case-sensitive values "js" and "ajax" set an onclick.
                    if (button.ExecType.Equals("js"))
                    {
                        button.Event = bec.GetEventString("ButtonID='" + button.Id + "'");
                        this.sbjs.Append(bec.GetEventJS("ButtonID='" + button.Id + "'"));
                       
                    }
                    else if (button.ExecType.Equals("ajax"))
                    {
                        string dllName = bec.GetEventDll("ButtonID='" + button.Id + "'");
                        string className = bec.GetEventClass("ButtonID='" + button.Id + "'");
                        // Example result: ajaxExtendButtonClick('12','S1','u1','a.dll','Cls'),
                        // built from the module ID, source ID, user ID, dll and class.
                        button.Event = string.Format("ajaxExtendButtonClick('{0}','{1}','{2}','{3}','{4}')",param.Emgnid,param.SourceID,param.CurrentUser.UserID,dllName,className);
                    }
  
                    // Every button gets the same fixed size of 80 by 25 pixels.
                    button.Width = 80;
                    button.Height = 25;                   



                    strOut = CreateButtons(button);
                    buttons.Append(strOut);
                }
                catch (Exception ex)
                {
                    // A failing row is logged and skipped, and the remaining buttons still render.
                    NLog.LogManager.GetCurrentClassLogger().Error(ex);
                }
            }

            return buttons.ToString();
        }
      
        /// <summary>
        /// 创建按钮
        /// </summary>
        /// <param name="button"></param>
        public string CreateButtons(ExtendButtonBase button)
        {
            StringBuilder strHtml = new StringBuilder();
            strHtml.Append("<input " );
            strHtml.Append("class=\"" + button.Style + "\" " );

            // The id is prefixed with "ctrl", so B01 becomes ctrlB01. The trailing space separates
            // concatenated buttons.
            strHtml.Append("id=\"ctrl" + button.Id
                + "\"  onclick=\"" + button.Event
                +"\" type=\"button\" runat=\"server\" style=\"width:" + button.Width
                + "px; height:" + button.Height + "px\" title=\"" + button.Title
                + "\" value =\"" + button.Text + "\"> ");

            return strHtml.ToString();
        }

        /// <summary>  
        /// 获取DataSet中ID
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        public string GetButtonID(int rowIndex)
        {
            // The button ID comes from the EMGUID column. That value is what event rows are
            // matched against as ButtonID.
            string ret = Util.GetConfigTableField(buttonConfigDS, 0, rowIndex, "EMGUID");
            return ret;
        }

        /// <summary>  
        /// 获取DataSet中Caption
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        public string GetButtonCaption(int rowIndex)
        {
            return Util.GetConfigTableField(buttonConfigDS, 0, rowIndex, "ButtonCaption");
        }

        /// <summary>  
        /// 获取DataSet中Tip
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        public string GetButtonTip(int rowIndex)
        {
            return Util.GetConfigTableField(buttonConfigDS, 0, rowIndex, "ButtonTip");
        }

        /// <summary>
        /// 获取DataSet中的Css
        /// </summary>
        /// <param name="rowIndex"> DataRow </param>
        /// <returns></returns>
        public string GetButtonCss(int rowIndex)
        {
            return Util.GetConfigTableField(buttonConfigDS, 0, rowIndex, "ButtonCss");
        }
        
        /// <summary>
        ///  引用js文件
        /// </summary>
        /// <returns></returns>
        public string GetJSFiles()
        {

            return this.sbjs.ToString();

        }
    }
}

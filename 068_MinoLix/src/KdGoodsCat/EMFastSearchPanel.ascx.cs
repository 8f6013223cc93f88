/*
 * Builds a quick-search panel for a grid. On Load it lists the view's searchable string columns as
 * pre-checked checkboxes, localizes the menu captions, and produces a script block of localized
 * prompts and operator names. The field list comes from the per-view find configuration in the
 * application data cache when that exists, and otherwise from every eligible schema column.
 * ViewName and ViewSchemaXml must be set before Load, and Language picks captions in both passes.
 * ASPxMenu1 in markup must have enough children under its first item for the fixed indexes used.
 */
using System;
using DevExpress.Web;
using System.Data;
using System.Text;
namespace KdGoodsCat
{
    public partial class EMFastSearchPanel : System.Web.UI.UserControl
    {

        #region 成员变量

        private string viewName;

        private int functionID;

        /// <summary>
        /// Only the columns of its first table are used, both to decide which fields are searchable
        /// and to decide whether the modified-date menu item shows.
        /// </summary>
        private DataSet _ViewSchemaXml;

        private string strLanguage;

        private string _ClientInstanceName;

        public string SearchRemind = "";
        /// <summary>
        /// Default caption, which ClientReJs replaces in place through lookup 272 when that lookup
        /// assigns it.
        /// </summary>
        public string strFind = "查询";

        protected DevExpress.Web.ASPxMenu ASPxMenu1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl FieldListUL;
        #endregion
        #region 属性
        /// <summary>
        /// 视图名
        /// </summary>
        public string ViewName
        {
            set
            {
                viewName = value;
            }
            get
            {
                return viewName;
            }
        }
        /// <summary>
        /// 功能ID
        /// </summary>
        public int FunCode
        {
            get
            {
                return functionID;
            }
            set
            {
                functionID = value;
            }
        }
        /// <summary>
        /// 视图结构
        /// </summary>
        public DataSet ViewSchemaXml
        {
            get
            {
                return _ViewSchemaXml;
            }
            set
            {
                _ViewSchemaXml = value;
            }
        }

        /// <summary>
        /// 语言
        /// </summary>
        public string Language
        {
            set
            {
                strLanguage = value;
            }
            get
            {
                return strLanguage;
            }
        }
        /// <summary>
        /// 表格的客户端对象名称
        /// </summary>
        public string ClientInstanceName
        {
            get { return _ClientInstanceName; }
            set { _ClientInstanceName = value; }
        }


        public enum FindMode
        {
            GUID,
            Xml
        }
        private FindMode _SearchMode;
        /// <summary>
        /// 搜索模式
        /// </summary>
        public FindMode SearchMode
        {
            get { return _SearchMode; }
            set { _SearchMode = value; }
        }

        private DataSet _SysBaseViewFindConfigDataSet;
        /// <summary>
        /// 快速检索面板配置
        /// </summary>
        public DataSet SysBaseViewFindConfigDataSet
        {
            get { return _SysBaseViewFindConfigDataSet; }
            set { _SysBaseViewFindConfigDataSet = value; }
        }
        private string gridURL;

        public string GridURL
        {
            get { return gridURL; }
            set { gridURL = value; }
        }
        /// <summary>
        /// CreateSearchFieldList only changes this to "block", and only when the schema has the
        /// 修改日期 column.
        /// </summary>
        private string display = "none";

        public string Display
        {
            get { return display; }
            set { display = value; }
        }
        private string _guid;

        public string OlderGUID
        {
            get { return _guid; }
            set { _guid = value; }
        }


        /// <summary>
        /// Set on every Load to three days before server local time, formatted with the current
        /// culture's default DateTime.ToString().
        /// </summary>
        public string txtDateTime;
        public string strDataXml;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Order matters here. The field list runs first and may hide menu item 4, and
            // ClientReJs then sets only Text, so the hiding survives.
            CreateSearchFieldList();
            ClientReJs();
            this.txtDateTime = DateTime.Now.AddDays(-3).ToString();
        }
        /// <summary>
        /// 创建快速检索列表
        /// </summary>
        public void CreateSearchFieldList()
        {
            // With no view name there is no list and no exception; the modified-date item stays
            // visible and Display stays "none".
            if (string.IsNullOrEmpty(this.ViewName)) return;
            // A view name with no schema is treated as a caller error and fails the whole Load.
            if (_ViewSchemaXml == null) { throw new Exception("没有赋值"); }
            DataSet dsSchema = _ViewSchemaXml;
            
            DataColumnCollection Dcollection = dsSchema.Tables[0].Columns;
            DataSet ds = null; 
            EMDataCache.EMClientDataCache EMDC = new EMDataCache.EMClientDataCache();
            EMDC.DataCacheContainer = base.Application;
            // Any failure reading the configuration is swallowed and leaves ds null, which sends
            // control to the schema-default branch below.
            try
            {
                ds = EMDC.SysBaseViewFindConfig.FindAllToDataSet("ViewName", this.ViewName);
            }
            catch { }
            // This is loaded outside the try, so a failure here is not swallowed. It supplies the
            // per-field flags and captions, matched by view and field name.
            var EntitySetSysBaseViewFind = EMDC.SysBaseViewFindConfig.SelectEntitySet("ViewName", this.ViewName);

            #region 如果有配置，则按照业务配置生成查询面板
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
            {
                DataView dvFindField = ds.Tables[0].DefaultView;
                // Rows are visited in ascending 序号 order, which sets the checkbox order in the
                // list.
                dvFindField.Sort = "序号";
                for (int i = 0; i < dvFindField.Count; i++)
                {
                    string FieldName = dvFindField[i]["字段名称"].ToString();
                    // Fields named in the config but missing from the schema are skipped.
                    // DataColumn.MaxLength is -1 unless set, so this bound excludes only columns
                    // whose MaxLength equals int.MaxValue; a column with -1 or 50 passes.
                    if (Dcollection[FieldName] != null && Dcollection[FieldName].MaxLength < int.MaxValue)
                    {
                        // The lookup key is "FieleName" exactly as spelled. A null result drops
                        // the field, because the test below requires a config entity.
                        MinoLix.EMData.SysBaseViewFindConfig item = EntitySetSysBaseViewFind.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { this.ViewName, FieldName });
                        #region 快速查询字段条件
                        //出现快速查询字段的条件：1.该字段允许进行模糊查询 2.字符类型的

                        if (item!=null&&item.WithFindField && Dcollection[FieldName].DataType.Name.ToString().ToLower()== "string") {

                            // The caption comes from the config entity in the current language
                            // rather than from the schema caption.
                            AddFieldMetaToList(Dcollection[FieldName], item != null ? GetViewCaption(item) : Dcollection[FieldName].Caption);

                        }
                        #endregion
                    }

                }
            }
            #endregion
            else
            {//没有实体表配置默认按照视图显示
                for (int i = 0; i < Dcollection.Count; i++)
                {
                    // Without configuration, every string column qualifies in schema order under
                    // the same MaxLength bound. The label uses DataColumn.ToString(), which for a
                    // column without an expression is its name.
                    if (Dcollection[i].MaxLength < int.MaxValue && Dcollection[i].DataType.Name.ToLower() == "string")
                    {
                        AddFieldMetaToList(Dcollection[i], Dcollection[i].ToString().Trim());
                    }
                }
            }
            // Only the exact column name 修改日期 enables the date block. Otherwise the fifth child of
            // the first menu item is hidden.
            if (Dcollection.Contains("修改日期"))
            {
                this.display = "block";
            }
            else
            {
                this.ASPxMenu1.Items[0].Items[4].Visible = false;
            }
        }

        /// <summary>
        /// 获取视图的标题
        /// </summary>
        /// <param name="BaseView"></param>
        /// <returns></returns>
        private string GetViewCaption(MinoLix.EMData.SysBaseViewFindConfig BaseView)
        {
            string strCaption = "";
            // Only the exact strings "FanTi" and "English" select those captions; anything else,
            // including a null Language, falls back to Chinese.
            switch (Language)
            {
                case "FanTi":
                    strCaption = BaseView.FanTi;
                    break;//繁体
                case "English":
                    strCaption = BaseView.English;
                    break;//英语
                default:
                    strCaption = BaseView.Chinese;
                    break;//中文
            }
            return strCaption;

        }

        private void AddFieldMetaToList(DataColumn DCol, string Caption)
        {//添加检索列
            System.Web.UI.HtmlControls.HtmlGenericControl li = new System.Web.UI.HtmlControls.HtmlGenericControl("li");
            System.Web.UI.HtmlControls.HtmlInputCheckBox Mcheckbox = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
            // Every checkbox starts checked, so each listed field is selected by default, and its
            // value carries the column name.
            Mcheckbox.Checked = true;
            Mcheckbox.Value = DCol.ColumnName;
            System.Web.UI.WebControls.Label Mlabel = new System.Web.UI.WebControls.Label();
            Mlabel.Attributes.Add("for", DCol.ColumnName);
            Mlabel.Text = Caption;
            li.Controls.Add(Mcheckbox);
            li.Controls.Add(Mlabel);
            // Items are appended in call order, so the list order follows whichever loop calls
            // this.
            FieldListUL.Controls.Add(li);
        }
        /// <summary>
        /// 注册EMGrid事件的客户端JS脚本
        /// </summary>
        private void ClientReJs()
        {
            EMDataCache.EMClientDataCache EMDC = new EMDataCache.EMClientDataCache();
            EMDC.DataCacheContainer = base.Application;

            EMLanguageManage langManage = new EMLanguageManage(this.Language, EMDC.EMUILanguage);  
            string caption="";
            // One caption variable is reused for every lookup and passed as both ref arguments. If
            // a lookup leaves it unassigned, the previous caption carries into the next menu item.
            langManage.getLanguageref(976, ref caption, ref caption);
            ASPxMenu1.Items[0].Text =" ";
            langManage.getLanguageref(495, ref caption, ref caption);
            ASPxMenu1.Items[0].Items[0].Text = caption;
            langManage.getLanguageref(494, ref caption, ref caption);
            ASPxMenu1.Items[0].Items[1].Text = caption;
            
            langManage.getLanguageref(107, ref caption, ref caption);
            ASPxMenu1.Items[0].Items[3].Text = caption;
            langManage.getLanguageref(1912, ref caption, ref caption);
            ASPxMenu1.Items[0].Items[4].Text = caption;
            langManage.getLanguageref(1907, ref caption, ref caption);
            // Indexes 0, 1, 3, 4 and 5 are set and index 2 is left alone, so the first menu item
            // needs at least six children in markup.
            ASPxMenu1.Items[0].Items[5].Text = caption;  


            //提示语
            string nullSearchText = "请填写查询条件！";
            string notSelectSearchField = "请选择查询字段！";
            string notSelectOpera = "请选择查询运算符!";
            string checkNumber = "请填写整数！";
            string checkNumber1 = "请填写数字！";
            string checkDateTime = "请填写日期格式,格式为:2000-01-01!";
            
            string checkMaxDate = "最大日期不能大于或等于2079-01-01";
            string checkMinDate = "最小日期不能小于或等于1900-01-01";
            string checkBoolean = "请输入 false 或 true ";//当数据类型为Boolean时,输入true or false
            //运算符显示文本     
            string oper1 = "等于";
            string oper2 = "大于";
            string oper3 = "小于";
            string oper4 = "不等于";
            string oper5 = "大于等于";
            string oper6 = "小于等于";
            string oper7 = "空";
            string oper8 = "非空";
            string oper9 = "包含";

            
            // Each Chinese literal above is what its variable holds going into the by-ref lookup,
            // and it remains whenever the lookup does not assign it.
            langManage.getLanguageref(1078, ref nullSearchText, ref nullSearchText);
            langManage.getLanguageref(1079, ref notSelectSearchField, ref notSelectSearchField);
            langManage.getLanguageref(1906, ref notSelectOpera, ref notSelectOpera);
            
            langManage.getLanguageref(1153, ref checkNumber, ref checkNumber);
            langManage.getLanguageref(705, ref checkNumber1, ref checkNumber1);
            langManage.getLanguageref(1152, ref checkDateTime, ref checkDateTime);

            langManage.getLanguageref(1904, ref checkMaxDate, ref checkMaxDate);
            langManage.getLanguageref(1905, ref checkMinDate, ref checkMinDate);
            langManage.getLanguageref(1082, ref checkBoolean, ref checkBoolean);

            langManage.getLanguageref(1041, ref oper1, ref oper1);
            langManage.getLanguageref(1040, ref oper2, ref oper2);
            langManage.getLanguageref(1042, ref oper3, ref oper3);
            langManage.getLanguageref(1043, ref oper4, ref oper4);
            langManage.getLanguageref(1044, ref oper5, ref oper5);
            langManage.getLanguageref(1045, ref oper6, ref oper6);
            langManage.getLanguageref(1046, ref oper7, ref oper7);
            langManage.getLanguageref(1047, ref oper8, ref oper8);
            langManage.getLanguageref(1048, ref oper9, ref oper9);
            // Passing the public field by ref localizes strFind in place.
            langManage.getLanguageref(272, ref this.strFind, ref this.strFind);
            StringBuilder js = new StringBuilder();
            js.Append("<script type='text/javascript'>");
            // Each message becomes a global JavaScript variable named find_ plus its lookup
            // number, inserted between double quotes as is.
            js.Append("var find_1078 = \"" + nullSearchText + "\";");
            js.Append("var find_1079 = \"" + notSelectSearchField + "\";");
            js.Append("var find_1906 = \"" + notSelectOpera + "\";");
            js.Append("var find_1153 = \"" + checkNumber + "\";");
            js.Append("var find_705 = \"" + checkNumber1 + "\";");
            js.Append("var find_1152 = \"" + checkDateTime + "\";");
            js.Append("var find_1904 = \"" + checkMaxDate + "\";");
            js.Append("var find_1905 = \"" + checkMinDate + "\";");
            js.Append("var find_1082 = \"" + checkBoolean + "\";");
            js.Append("var find_1041 = \"" + oper1 + "\";");
            js.Append("var find_1040 = \"" + oper2 + "\";");
            js.Append("var find_1042 = \"" + oper3 + "\";");
            js.Append("var find_1043 = \"" + oper4 + "\";");
            js.Append("var find_1044 = \"" + oper5 + "\";");
            js.Append("var find_1045 = \"" + oper6 + "\";");
            js.Append("var find_1046 = \"" + oper7 + "\";");
            js.Append("var find_1047 = \"" + oper8 + "\";");
            js.Append("var find_1048 = \"" + oper9 + "\";");
            js.Append("</script>");
            // The script string is only kept in SearchRemind; nothing here registers it through
            // the page's ClientScript.
            SearchRemind = js.ToString();
        }


        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The 'as' cast yields null instead of throwing when the context profile is not a
                // DefaultProfile.
                return this.Context.Profile as System.Web.Profile.DefaultProfile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }
    }
}

/*
 * Builds a form's tab pages for design-time rendering. Callers set the DataSets through the
 * properties, then call CreateTabPages. That first merges display-only fields and group boxes into
 * the input-control table as extra rows. It then makes one FormTabPage per tab-sheet row, holding
 * that tab's controls sorted by EMSort along with the form's shared settings. ToXml serializes the
 * pages in order; the input table is changed in place, and the same DataSets, flags and ComboBox
 * are handed to every page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;


namespace MinoLix.ClientDesignControlCreator
{
    public  class ClientDesignForm
    {
        public ClientDesignForm()
        {
            // ComboBoxDataImpl is the default source of drop-down data; assigning ComboBox
            // replaces it for all pages built afterwards.
            comboBox = new ComboBoxDataImpl();
        }
        public enum CreateControlType
        {
            Main=0,
            Detail=1
        }
        private DataSet dVindicatorData;
        public DataSet DVindicatorData
        {
            get { return dVindicatorData; }
            set { dVindicatorData = value; }
        }
        private  CreateControlType _ControlType;
        public CreateControlType ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }
        /// <summary>
        /// Filled only by CreateTabPages, which clears it first; it cannot be reassigned from
        /// outside.
        /// </summary>
        List<FormTabPage> tabPages=new List<FormTabPage>();
        public List<FormTabPage> TabPages
        {
            get { return tabPages; }
         
        }
        private bool controlflag;
        public bool ControlFlag
        {
            get { return controlflag; }
            set { controlflag = value; }
        }

        private  DataSet _InputUIControl;
        public DataSet InputUIControl
        {
            get { return _InputUIControl; }
            set { _InputUIControl = value; }
        }
        private  DataSet _DispUIControl;
        public DataSet DispUIControl
        {
            get { return _DispUIControl; }
            set { _DispUIControl = value; }
        }
        private  DataSet _TabSheetUIControl;
        public DataSet TabSheetUIControl
        {
            get { return _TabSheetUIControl; }
            set { _TabSheetUIControl = value; }
        }
        private  DataSet controlPositionDs;
        public DataSet ControlPositionDs
        {
            get { return controlPositionDs; }
            set { controlPositionDs = value; }
        }
        private DataSet _GroupBoxcontrolDs;
        public DataSet GroupBoxcontrolDs
        {
            get { return _GroupBoxcontrolDs; }
            set { _GroupBoxcontrolDs = value; }
        }
        private  bool allowChecked=false;
        public bool AllowChecked
        {
            get { return allowChecked; }
            set { allowChecked = value; }
        }
        private bool allowModifyPrincipal = false;
        public bool AllowModifyPrincipal
        {
            get { return allowModifyPrincipal; }
            set { allowModifyPrincipal = value; }
        }
        IComboBoxData comboBox;
        public IComboBoxData ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }
        public void CreateTabPages(int emgnid,string language,string ieVersion)
        {
            // Throws before anything is built when DataSetUtil.IsEmpty reports the tab-sheet
            // DataSet as empty.
            if (MinoLix.Util.DS.DataSetUtil.IsEmpty(_TabSheetUIControl) == true)
            {
                throw new Exception("没有传入页签数据");
            }
            else
            {
                int MaxTabPageIndex = 0;
                // Clearing makes repeated calls rebuild the list instead of appending to it.
                tabPages.Clear();
                // The IsExtensionControl column marks that the merge already ran, so later calls
                // on the same InputUIControl do not add the display and group box rows again. Both
                // merges need DispUIControl and GroupBoxcontrolDs to have a first table.
                if (!_InputUIControl.Tables[0].Columns.Contains("IsExtensionControl"))
                {
                    GetExtensionFormInputUIControls(emgnid,language);
                    GetGroupBoxFormInputUIControls(emgnid,language);
                }
                int thispageifm=0;
                foreach (DataRow dr in _TabSheetUIControl.Tables[0].Rows)
                {
                    // int.Parse throws FormatException when TabSheetID is not an integer.
                    thispageifm = int.Parse(dr["TabSheetID"].ToString());
                    FormTabPage tabPage = new FormTabPage();
                    tabPage.CreateControlType = _ControlType;
                    // Takes the rows whose EMDisplayTabSheetID equals this tab's ID, in EMSort
                    // order; a tab with no matching rows still gets a page.
                    DataRow[] controlList= _InputUIControl.Tables[0].Select("EMDisplayTabSheetID=" + thispageifm,
                      "EMSort");
                    tabPage.ControlFlag = controlflag;
                    tabPage.TabPageIndex = thispageifm;
                    tabPage.TabPageName = dr["TabSheetCaption"].ToString();
                    tabPage.DVindicatorData = dVindicatorData;
                    tabPage.ControlPositionDs = controlPositionDs;
                    tabPage.AllowChecked = allowChecked;
                    tabPage.AllowModifyPrincipal = allowModifyPrincipal;
                    tabPage.ComboBox = comboBox;
                    // The page builds its controls only after all the settings above are assigned.
                    tabPage.CreateControls(tabPage.TabPageIndex, emgnid,language, ieVersion, controlList);
                    MaxTabPageIndex = tabPage.TabPageIndex;
                    tabPages.Add(tabPage);

                }

            }

        }
        /// <summary>
        /// Adds the IsExtensionControl column, then appends one read-only, non-mandatory input row
        /// per display row, copying sort order, tab, input type, captions and visibility.
        /// EMLinkKeyField gets a "Disp_" prefix, and EMFieldName joins the table, sponsor field and
        /// field names: "T", "S" and "F" give "TSF". Only these rows set IsExtensionControl to
        /// true.
        /// </summary>
        private void GetExtensionFormInputUIControls(int emgnid,string language)
        {
            _InputUIControl.Tables[0].Columns.Add("IsExtensionControl", typeof(bool));
            foreach (DataRow dr in _DispUIControl.Tables[0].Rows)
            {
                DataRow drInput = _InputUIControl.Tables[0].NewRow();
                drInput["EMGNID"] = dr["EMGNID"];
                drInput["EMCaptionVisible"] = true;
                drInput["EMHasExitEvent"] = false;
                drInput["EMSort"] = dr["EMSort"];
                drInput["EMDisplayTabSheetID"] = dr["EMDisplayTabSheetID"];
                drInput["EMReadOnlyMark"] = true;
                drInput["EMImputType"] =dr["EMImputType"];
                drInput["EMMustFillMark"] = false;
                drInput["EMLinkKeyField"] = "Disp_" + dr["EMLinkKeyField"];
                drInput["EMFieldName"] = dr["EMTableName"].ToString() + dr["EMSponsorFieldName"].ToString() + dr["EMFieldName"].ToString();
                drInput["Chinese"]=dr["Chinese"];
                drInput["English"]=dr["English"];
                drInput["FanTi"]=dr["FanTi"];  
                drInput["EMFieldVisible"] = dr["EMFieldVisible"];    
                drInput["IsExtensionControl"] = true;
                _InputUIControl.Tables[0].Rows.Add(drInput);
            }
            // AcceptChanges leaves the added rows in the Unchanged state instead of Added, so they
            // do not appear as pending inserts in the DataSet.
            _InputUIControl.AcceptChanges();
        }
        /// <summary>
        /// Appends one input row per group box row, on the tab given by its TabPage column, with
        /// EMImputType 0, the value HtmlGroupBox reports as its ControlType. The row's field name
        /// is its three caption texts joined together.
        /// </summary>
        private void GetGroupBoxFormInputUIControls(int emgnid,string language)
        {
            foreach (DataRow dr in _GroupBoxcontrolDs.Tables[0].Rows)
            {
                DataRow drInput = _InputUIControl.Tables[0].NewRow();
                drInput["EMGNID"] = emgnid;
                drInput["EMCaptionVisible"] = true;
                drInput["EMHasExitEvent"] = false;
                // int.MaxValue sorts group boxes after every control with a smaller EMSort on the
                // same tab.
                drInput["EMSort"] = int.MaxValue;
                drInput["EMDisplayTabSheetID"] = dr["TabPage"];
                drInput["EMReadOnlyMark"] = true;
                drInput["EMImputType"] = 0;
                drInput["EMMustFillMark"] = false;
                drInput["EMFieldName"] = dr["Chinese"].ToString() + dr["English"].ToString() + dr["FanTi"].ToString();
                drInput["Chinese"] = dr["Chinese"];
                drInput["English"] = dr["English"];
                drInput["FanTi"] = dr["FanTi"];
                drInput["EMFieldVisible"] = true;
                _InputUIControl.Tables[0].Rows.Add(drInput);
            }
            _InputUIControl.AcceptChanges();
        }

        /// <summary>
        /// Wraps each page's own XML in a Form element, in list order and one page per line; before
        /// CreateTabPages runs, the result holds no pages.
        /// </summary>
        public   string ToXml()
        {
            StringBuilder xmlStr = new StringBuilder();
            xmlStr.Append("<Form>\r\n");
            for (int i = 0; i <= tabPages.Count - 1; i++)
            {
                tabPages[i].ToXml(xmlStr);
                xmlStr.Append("\r\n");
            }
            xmlStr.Append("</Form>");
            return xmlStr.ToString();
        }
    }
}

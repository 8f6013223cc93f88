/*
 * Builds HTML table rows for a form-design page: one row per configured input field, or one per
 * display field, of a function code. Each row holds text boxes, a tab-sheet dropdown, checkboxes
 * and an input-type dropdown, all pre-filled from the stored configuration. The caller must assign
 * the tab-sheet, input-control and display-control entity sets and Language before calling
 * ToBasicFiledProperty or ToReamFiledProperty, because the getters throw while the tab-sheet set
 * or Language is unset. Both row builders filter the sets by function code and use SelectOptions
 * and getFieldTypeSelection for their dropdowns. ToBasicFiledProperty also reads the database
 * table schema through RFCC to set the required-field checkbox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI.HtmlControls;

using Mirono.DEO;
using Mirono.DEO.Typed;

using MinoLix.EMData;
using MinoLix.Web.BLL.EMDataCommon;

namespace BusinessLogic.UI.Controls
{
    /// <summary>
    /// 业务功能表单UI配置对象
    /// </summary>
    public class DesignFormInputUIControlConfig
    {
        /// <summary>
        /// Created once in the constructor and used only by GetTableSchema to fetch the schema of
        /// the table behind the input fields.
        /// </summary>
        private RemMainModuleDataVindicatePageConfigConfigOp RFCC;
        private EntitySet<FormTabSheetUIControl> _FormTabSheetUIControlSet;
        private EntitySet<FormInputUIControl> _FormInputUIControlConfigSet;
        private EntitySet<FormDispUIControl> _FormDispUIControlSet;

        /// <summary>
        /// Key passed to GetValue on each control to pick its caption text. The getter throws when
        /// the key is null or empty, so it must be set before either row builder runs.
        /// </summary>
        private string _Language;

        public DesignFormInputUIControlConfig() {
            RFCC = new RemMainModuleDataVindicatePageConfigConfigOp();
        }


        public EntitySet<FormTabSheetUIControl> FormTabSheetUIControlSet {
            get {
                // Throws instead of returning null, so a missing assignment shows up as an
                // exception naming the set rather than as a later null reference.
                if (_FormTabSheetUIControlSet == null) {
                    throw new Exception("FormTabSheetUIControlSet为空!");
                }
                return _FormTabSheetUIControlSet;
            }
            set { _FormTabSheetUIControlSet = value; }
        }

        public EntitySet<FormInputUIControl> FormInputUIControlConfigSet {
            get {
                if (_FormTabSheetUIControlSet == null) {
                    throw new Exception("_FormInputUIControlConfigSet为空!");
                }
                return _FormInputUIControlConfigSet;
            }
            set{ _FormInputUIControlConfigSet=value; }
        }

        public EntitySet<FormDispUIControl> FormDispUIControlSet {
            get {
                if (_FormTabSheetUIControlSet == null) {
                    throw new Exception("_FormTabSheetUIControlSet为空！");
                }
                return _FormDispUIControlSet;
            }
            set { _FormDispUIControlSet = value; }
        }

        public string Language {
            get {
                if (string.IsNullOrEmpty(_Language))
                    throw new Exception("Langauge为空！");
                else return _Language;
            }
            set { _Language = value; }
        }

        private System.Xml.XmlNodeList GetXmlNodeList(System.Xml.XmlDocument Dom, string NodeName) {
            return Dom.GetElementsByTagName(NodeName);
        }

        /// <summary>
        /// iFuncode展示页签
        /// </summary>
        /// <param name="iFuncode"></param>
        /// <param name="SelID"></param>
        /// <returns></returns>
        string SelectOptions(int iFunCode, int SelID) {
            // Lists only tab sheets of this function code whose type is the fixed master value.
            // The option whose TabSheetID equals SelID is marked selected, so a SelID matching no
            // sheet leaves nothing preselected and the browser shows the first option. With no
            // matching sheets the result is an empty string, giving an empty select.
            FormTabSheetUIControl[] fc = GetFormTabSheetUIControlByEMGNID("EMGNID", iFunCode);
            StringBuilder sb = new StringBuilder();
            for (Int32 i = 0; i < fc.Length; i++) {
                if (SelID == fc[i].TabSheetID)
                    sb.Append("<option value=\"" + fc[i].TabSheetID + "\" selected>" + fc[i].TabSheetCaption + "</option>");
                else
                    sb.Append("<option value=\"" + fc[i].TabSheetID + "\">" + fc[i].TabSheetCaption + "</option>");
            }
            return sb.ToString();
        }


        /// <summary>
        /// Returns one row per input-control entry of the function code, sorted by the comparer
        /// before rendering. Cells go in this order: name, caption, tab sheet, read-only, visible,
        /// caption-visible, required, input type. The required cell is added only when a schema
        /// column has the field's name, so a row can have seven cells instead of eight.
        /// </summary>
        public List<HtmlTableRow> ToBasicFiledProperty(int iFunCode) {
            DataEntitySet des = SelectFormInputUIControlEntitySet("EMGNID", iFunCode);

            des.Items.Sort(new BusinessLogic.UI.Controls.FormInputUIControlEMSortCompararer());

            int i = 0;

            FormInputUIControl fic = null;

            // Returns early on an empty set because the next step reads Items[0]. Every row is
            // then checked against the schema of the table named by that first entry only.
            if (des.Items.Count == 0) {
                return new List<HtmlTableRow>();
            }

            //功能添加的表名
            DataSet dsTab = GetTableSchema(((FormInputUIControl)des.Items[0]).EMTableName);

            List<HtmlTableRow> td8 = new List<HtmlTableRow>();

            for (i = 0; i < des.Items.Count; i++) {
                fic = (FormInputUIControl)des.Items[i];
                HtmlTableRow hr = new HtmlTableRow();
                td8.Add(hr);

                // The field name is shown disabled and read-only. Browsers do not submit disabled
                // controls, so no FieldName value is posted for it. HtmlAttributeEncode keeps
                // quotes in a name from breaking out of the value attribute.
                hr.Cells.Add(new HtmlTableCell(){
                    InnerHtml = "<div style='overflow:hidden;width:116px;'><input type=\"text\" disabled=\"true\" readonly=\"readonly\" value=\""
                    + System.Web.HttpUtility.HtmlAttributeEncode(fic.EMFieldName) + "\" name=\"FieldName\"></div>"
                });

                // The caption comes from GetValue(Language) and stays editable, and it is
                // attribute-encoded like the name.
                hr.Cells.Add(new HtmlTableCell(){
                    InnerHtml = "<div style='overflow:hidden;width:116px;'><input type=\"text\" value=\""
                    + System.Web.HttpUtility.HtmlAttributeEncode(fic.GetValue(Language).ToString()) + "\" name=\"FieldCaption\"></div>"
                });

                //这与单位表单展示页签选项

                hr.Cells.Add(new HtmlTableCell(){
                    InnerHtml = "<select name=\"FieldShowPage\" class='btn_select'>"
                    + SelectOptions(iFunCode, fic.EMDisplayTabSheetID) + "</select>"
                });

                // Read-only entries render a checked box. For the two fixed date field names the
                // box is also disabled, so the user cannot clear it, and by the HTML rule above
                // those rows post no FieldDisabled value.
                if (fic.EMReadOnlyMark) {
                    if (fic.EMFieldName == "登记日期" || fic.EMFieldName == "修改日期") {
                        hr.Cells.Add(new HtmlTableCell(){
                            InnerHtml = "<input type=\"checkbox\" checked=true disabled=\"true\" name=\"FieldDisabled\">"
                        });
                    }
                    else {
                        hr.Cells.Add(new HtmlTableCell(){
                            InnerHtml = "<input type=\"checkbox\" checked=true name=\"FieldDisabled\">"
                        });
                    }

                }
                else {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" name=\"FieldDisabled\">"
                    });
                }

                if (fic.EMFieldVisible) {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" checked=true name=\"FieldDisplay\">"
                    });
                }
                else {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" name=\"FieldDisplay\" >"
                    });
                }

                if (fic.EMCaptionVisible) {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" checked=true name=\"CaptionDisplay\">"
                    });
                }
                else {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" name=\"CaptionDisplay\">"
                    });
                }



                //查询表结构，是否允许为空
                foreach (DataColumn d in dsTab.Tables[0].Columns) {
                    // Scans every schema column for the one whose name equals the field name. A
                    // NOT NULL column forces a checked, disabled required box whatever
                    // EMMustFillMark says; otherwise the stored flag decides. If no column
                    // matches, no required cell is added for this row.
                    if (fic.EMFieldName == d.ColumnName) {
                        if (d.AllowDBNull == false) {
                            hr.Cells.Add(new HtmlTableCell(){
                                InnerHtml = "<input class='CheckBox' type=\"checkbox\" checked=true disabled=true name=\"FieldMust\">"
                            });
                        }
                        else {
                            if (fic.EMMustFillMark) {
                                hr.Cells.Add(new HtmlTableCell(){
                                    InnerHtml = "<input class='CheckBox' type=\"checkbox\" checked=true name=\"FieldMust\">"
                                });
                            }
                            else {
                                hr.Cells.Add(new HtmlTableCell(){
                                    InnerHtml = "<input class='CheckBox' type=\"checkbox\" name=\"FieldMust\">"
                                });
                            }
                        }
                    }

                }

                // Only input types 1 and 8 can be changed, and only to each other. Every other
                // type renders a disabled select holding just its current type.
                if (fic.EMImputType == 1 || fic.EMImputType == 8) {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<select name=\"EMImputType\" style=\"width:84px;\"  class='btn_select'>"
                        + getFieldTypeSelection(fic.EMImputType) + "</select></td>"
                    });
                }
                else {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<select name=\"EMImputType\" disabled=\"true\" style=\"width:84px;\"  class='btn_select'>"
                        + getFieldTypeSelection(fic.EMImputType) + "</select>"
                    });
                }


            }
            return td8;
        }

        /// <summary>
        /// Builds one row per display-control entry of the function code in the order FindAll
        /// returns them, with no sorting. Each row has name, caption, tab sheet, visible,
        /// caption-visible and input-type cells, then three cells given the HiddenItem class. Those
        /// three carry the function code, the cited function code and the sponsor field name.
        /// </summary>
        public List<HtmlTableRow> ToReamFiledProperty(int iFunCode) {
            FormDispUIControl[] frmDisUICtrlList = GetFormDispUIControl("EMGNID", iFunCode);

            int i = 0;

            List<HtmlTableRow> td8 = new List<HtmlTableRow>();

            for (i = 0; i < frmDisUICtrlList.Length; i++) {

                HtmlTableRow hr = new HtmlTableRow();
                td8.Add(hr);

                hr.Cells.Add(new HtmlTableCell(){
                    InnerHtml = "<div style='overflow:hidden;width:115px;'><input type=\"text\" disabled=\"true\" value=\""
                    + System.Web.HttpUtility.HtmlAttributeEncode(frmDisUICtrlList[i].EMFieldName) + "\" name=\"ReamFieldName\"></div>"
                });

                hr.Cells.Add(new HtmlTableCell(){
                    InnerHtml = "<div style='overflow:hidden;width:115px;'><input type=\"text\" value=\""
                    + System.Web.HttpUtility.HtmlAttributeEncode(frmDisUICtrlList[i].GetValue(Language).ToString()) + "\" name=\"ReamFieldCaption\"></div>"
                });

                //这与单位表单展示页签选项
                hr.Cells.Add(new HtmlTableCell(){
                    InnerHtml = "<select name=\"ReamFieldShowPage\">" +
                    SelectOptions(iFunCode, frmDisUICtrlList[i].EMDisplayTabSheetID)
                    + "</select>"
                });

                // The visible and caption-visible checkboxes mirror the stored flags in the same
                // way as ToBasicFiledProperty, under Ream-prefixed names so both tables can share
                // one form.
                if (frmDisUICtrlList[i].EMFieldVisible) {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" checked=true name=\"ReamFieldDisplay\">"
                    });
                }
                else {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" name=\"ReamFieldDisplay\" >"
                    });
                }

                if (frmDisUICtrlList[i].EMCaptionVisible) {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" checked=true name=\"ReamCaptionDisplay\">"
                    });
                }
                else {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<input class='CheckBox' type=\"checkbox\" name=\"ReamCaptionDisplay\" >"
                    });
                }

                // Applies the same 1-or-8 rule as the input rows, under the ReamEMImputType name.
                if (frmDisUICtrlList[i].EMImputType == 1 || frmDisUICtrlList[i].EMImputType == 8) {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<select name=\"ReamEMImputType\">"
                        + this.getFieldTypeSelection(frmDisUICtrlList[i].EMImputType) + "</select>"
                    });
                }
                else {
                    hr.Cells.Add(new HtmlTableCell(){
                        InnerHtml = "<select name=\"ReamEMImputType\" disabled=\"true\" >"
                        + this.getFieldTypeSelection(frmDisUICtrlList[i].EMImputType) + "</select>"
                    });
                }


                // Hidden only through the HiddenItem class rather than type="hidden". They stay
                // ordinary enabled text inputs, so their values are posted with the form like the
                // visible ones.
                HtmlTableCell td_ = null;

                td_ = new HtmlTableCell();
                hr.Cells.Add(td_);
                td_.InnerHtml = "<input type=\"text\" value=\"" +
                frmDisUICtrlList[i].EMGNID + "\" name=\"ReamEMGNID\">";
                td_.Attributes.Add("class", "HiddenItem");

                td_ = new HtmlTableCell();
                hr.Cells.Add(td_);
                td_.InnerHtml = "<input class='HiddenItem' type=\"text\" value=\"" +
                frmDisUICtrlList[i].EMciteGNID + "\" name=\"ReamEMciteGNID\">";
                td_.Attributes.Add("class", "HiddenItem");

                //增加审批单位的表头 20140827
                td_ = new HtmlTableCell();
                hr.Cells.Add(td_);
                td_.InnerHtml = "<input class='HiddenItem' type=\"text\" value=\"" +
                frmDisUICtrlList[i].EMSponsorFieldName + "\" name=\"ReamEMSponsorFieldName\">";
                td_.Attributes.Add("class", "HiddenItem");
            }

            return td8;
        }

        /// <summary>
        /// Returns the display entries whose EMGNID equals the function code.
        /// </summary>
        private FormDispUIControl[] GetFormDispUIControl(string p, int iFunCode) {
            return FormDispUIControlSet.FindAll("EMGNID", iFunCode);
        }

        private FormTabSheetUIControl[] GetFormTabSheetUIControlByEMGNID(string p, int iFunCode) {
            // Uses a two-key filter on function code and tab-sheet type, so sheets of any other
            // type never reach the dropdown.
            return FormTabSheetUIControlSet.FindAll(new string[] { "EMGNID", "TabeSheetType" }, new object[] { iFunCode, "MasterPC" });
        }

        private DataEntitySet SelectFormInputUIControlEntitySet(string p, int iFunCode) {
            // Unlike the other lookups this returns a DataEntitySet; ToBasicFiledProperty sorts
            // and indexes its Items list.
            return FormInputUIControlConfigSet.SelectEntitySet("EMGNID", iFunCode);
        }

        private DataSet GetTableSchema(string p) {
            // ToBasicFiledProperty reads only the columns of Tables[0] from this result, and of
            // those only the names and AllowDBNull.
            return RFCC.GetTableSchema(p);
        }


        string getFieldTypeSelection(int type) {

            // A new service instance is created on every call, and the row builders call this once
            // per row.
            MinoLix.Web.BLL.EMDataCommon.WebDALCommonService wlcDataCommon = new MinoLix.Web.BLL.EMDataCommon.WebDALCommonService();

            StringBuilder sb = new StringBuilder();

            // For 1 or 8 the current type is the selected first option and the other type comes
            // second. For example, type 8 gives option 8 (selected) and then option 1. Any other
            // type produces a single selected option named by GetUIControlTypeName.
            if (type == 1) {
                sb.Append("<option value=\"" + type.ToString() + "\" selected>");
                sb.Append(wlcDataCommon.GetUIControlTypeName(type));
                sb.Append("</option>");

                sb.Append("<option value=\"8\">");
                sb.Append(wlcDataCommon.GetUIControlTypeName(8));
                sb.Append("</option>");
            }
            else if (type == 8) {

                sb.Append("<option value=\"" + type.ToString() + "\" selected>");
                sb.Append(wlcDataCommon.GetUIControlTypeName(type));
                sb.Append("</option>");

                sb.Append("<option value=\"1\">");
                sb.Append(wlcDataCommon.GetUIControlTypeName(1));
                sb.Append("</option>");

            }
            else {
                sb.Append("<option value=\"" + type.ToString() + "\" selected>");
                sb.Append(wlcDataCommon.GetUIControlTypeName(type));
                sb.Append("</option>");
            }

            return sb.ToString();
        }
    }
}

/*
 * Builds the jqGrid column model string for PopedomView and exposes it through the public
 * ColumnModels field for the page's script. Page_Load first stores the GUID query value in a
 * hidden field. It then gives JQGridHelper a callback that is called for each DataColumn. The
 * callback sets Chinese captions for four known columns and returns one object literal per column.
 * A column is marked hidden when its name is in hiddenFields.
 */
using System;
using System.Collections.Generic;
using MinoLix.Common.Util;
using MinoLix.BeldeVex;
using System.Linq;

public partial class WebPage_ConfigModuleProperty_ConModAppBtnShow : EMSessionPage
{
    public string ColumnModels = string.Empty;  //jqgrid使用的列模型



    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.HidGUID.Value = Request.QueryString["GUID"];
        List<string> hiddenFields = new List<string> { "职务", "RoleID", "岗位编号", "部门编号", "PostID", "PWS" };
        {
            var jqGridHelper = JQGridHelper.BuildJQGridHelper("PopedomView",
                                                              null,
                                                              null,
                                                              dc => {
                                                                  if (dc.ColumnName == "USERID")
                                                                  {
                                                                      dc.Caption = "用户编号";
                                                                  }
                                                                  if (dc.ColumnName == "USERNAME")
                                                                  {
                                                                      dc.Caption = "用户名称";
                                                                  }
                                                                  if (dc.ColumnName == "LoginName")
                                                                  {
                                                                      dc.Caption = "登录用户";
                                                                  }
                                                                  if (dc.ColumnName == "ROLENAME")
                                                                  {
                                                                      dc.Caption = "职务";
                                                                  }
                                                                  // The doubled braces are string.Format escapes, so
                                                                  // USERID yields { name: 'USERID',label:'用户编号',
                                                                  // index: 'USERID',sorttype:'…'}, followed by a
                                                                  // comma.
                                                                  string columnModle = "{{ name: '{0}',label:'{1}', index: '{2}',sorttype:'{3}'}},";
                                                                  // The match uses exact column names through
                                                                  // List.Contains. ROLENAME gets the caption 职务, which
                                                                  // is also in the list, but it stays visible because
                                                                  // the check reads the name, not the caption.
                                                                  if (hiddenFields != null
                                                                   && hiddenFields.Contains(dc.ColumnName))
                                                                  {
                                                                      columnModle = "{{ name: '{0}',label:'{1}', index: '{2}',sorttype:'{3}',hidden:true}},";
                                                                  }

                                                                  return string.Format(columnModle, dc.ColumnName, dc.Caption, dc.ColumnName, JQGridHelper.GetColumnSortType(dc));
                                                              });
            // The joined column literals are stored for rendering into the page.
            ColumnModels = jqGridHelper.GetJQGridColumnModels();
        }


    }

}

/*
 * Appends HTML cells holding toolbar buttons to funBtn.StrAppend, but only when the page opens in
 * Browse mode and the current DataSet has rows. Only the first row of the first table decides
 * which buttons appear. The compose button appears when its 责任人 equals the current user id, and
 * the browse button appears whenever 评测卷状态 is anything other than 未组卷, so both, one or neither may
 * be added.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.ExtendButton;
using MinoLix.Util.DS;

public class EMFunBtnCreator_539 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        
          if (funBtn.OpenType == "Browse")
          {

              DataSet ds = funBtn.CurrentDs;
              
             
              //组卷按钮
              if (!DataSetUtil.IsEmptyRows(ds))
              {
                  EMLanguageManage emLanguageManage = new EMLanguageManage(funBtn.Language, funBtn.EMLanguageOp);
                  EMDataVinditionButtonCreator btnCreator = new EMDataVinditionButtonCreator();
                  btnCreator.Language = funBtn.Language;
                  DataRow row = ds.Tables[0].Rows[0];
                  if (row["责任人"].ToString() == funBtn.UserId)
                  {
                      string strRef = " 组卷 ";
                      // strRef goes in by reference holding the default label, so the language
                      // lookup can replace it before it becomes the button text.
                      emLanguageManage.getLanguageref(9810135, ref strRef, ref strRef);
                      funBtn.StrAppend.Append("<td>"
                          + btnCreator.EMCreateControls(strRef, " 组卷 ", Guid.NewGuid().ToString(), "cmd_ComposePaper()",
                          "", "fjdocument.gif", funBtn.EMLanguageOp,"")
                          + "</td>");
                  }
                  // A DBNull status converts to an empty string, which is not 未组卷, so the browse
                  // button is then shown.
                  if (row["评测卷状态"].ToString() != "未组卷")
                  {
                      funBtn.StrAppend.Append("<td>"
                          + btnCreator.EMCreateControls("浏览试卷", " 浏览试卷 ", Guid.NewGuid().ToString(), "cmd_BrowsePaper()",
                           "", "fjdocument.gif", funBtn.EMLanguageOp, "")
                          + "</td>");
                  }
              }
          }
    }

}

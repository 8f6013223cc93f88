/*
 * Adds a button for browsing borrowing data when the first row of the current DataSet meets all of
 * these conditions: the current user is the person responsible, approval reached 通过审批会签, the user
 * has execute permission, the page opened in Browse mode, and 结束时间 has passed.
 */
using System;
using System.Data;
using System.Linq;
using MinoLix.Util.DS;

/// <summary>
/// EMFunBtnCreator_162 的摘要说明
/// </summary>
public class EMFunBtnCreator_162 : EMCreateBtnBaseClass
{
	public EMFunBtnCreator_162()
	{
        
	}

    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        //创建按钮的类型  
        EMDataVinditionButtonCreator btnCreater = new EMDataVinditionButtonCreator();
        btnCreater.Language = funBtn.Language;
        DataSet ds = funBtn.CurrentDs;
        // The clauses are evaluated left to right and stop at the first false one. The empty-row
        // check therefore guards the row accesses, and the 结束时间 cast runs only after every other
        // clause holds.
        if (!DataSetUtil.IsEmptyRows(ds) && ds.Tables[0].Rows[0]["责任人"].ToString() == funBtn.UserId && ds.Tables[0].Rows[0]["审批状态"] != DBNull.Value && ds.Tables[0].Rows[0]["审批状态"].ToString() == "通过审批会签" && funBtn.ExecPopedom && funBtn.OpenType == "Browse" && (DateTime)ds.Tables[0].Rows[0]["结束时间"] <=DateTime.Now)
        {
            funBtn.StrAppend.Append("<td>" + btnCreater.EMCreateControls("浏览借阅数据", " 浏览借阅数据 ", Guid.NewGuid().ToString(), "BrowseBorrowerData('" + ds.Tables[0].Rows[0]["来源编号"] + "')", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
            
        }
    }
}

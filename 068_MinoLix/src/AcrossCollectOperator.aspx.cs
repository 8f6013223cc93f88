/*
 * Renders the first step of a cross-summary wizard. The field list comes from the server's view
 * schema, and the user ticks X, Y and calculated fields there. Page_Load fetches the fields and
 * sizes the layout divs from the page dimensions. It then replaces the default Chinese texts with
 * localized ones and registers the script-side messages. Last, GetCheckBox writes three checkbox
 * tables as raw HTML into x_axis, y_axis and countField. GetFields also deletes very long columns
 * and applies localized captions. If the field-list call fails, it returns an empty DataSet and no
 * checkboxes are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class EMSoft_DataController_AcrossCollect_AcrossCollectOperator : EMSessionPage
{
    #region 全局变量
    /// <summary>
    /// Remote service connection; both calls in GetFields go through it.
    /// </summary>
    AccessROServer link = new AccessROServer();         //数据库服务连接
 
    public string funCode;                //存放功能程序号
    /// <summary>
    /// Must be assigned before GetFields runs, since GetFields passes it to GetOutFieldList.
    /// </summary>
    public string currentUser;            //全局变量里的操作员编码

    //界面上的文字显示
    public string setCollectFieldText = "设置统计字段";  //统计字段设置的文字
    public string x_axisText = "X轴字段";             //x轴字段
    public string y_axisText = "Y轴字段";             //y轴字段
    public string countFieldText = "计算字段";       //统计字段
    public string collectProject="常用统计方案区";   //常用汇总方案
    public string addText="增加";              //增加
    public string deleteText="删除";           //删除
    public string editText="修改";             //修改
    public string upStepText="上一步";             //上一步
    public string closeText="关闭";                //关闭
    /// <summary>
    /// The up-step, next-step, close, save, add, edit and delete texts come in text/title pairs,
    /// and InitializationLanguage fills each pair from one language id.
    /// </summary>
    public string upStepTitle="上一步";                //上一步图标提示
    public string nextStepTitle="下一步";              //下一步图标提示
    public string closeTitle="关闭";                   //关闭图标提示
    public string nextStepText="下一步";           //下一步
    public string saveText = "保存";             //保存
    public string saveTitle = "保存";            //保存图标提示
    public string addTitle="增加";            //增加图标提示
    public string editTitle="修改";          //修改图标提示
    public string deleteTitle="删除";            //删除图标提示
    public string schemeText = "汇总方案";       //汇总方案
    public string sumResult = "汇总结果";        //汇总结果

    //JS的提示语
    public string prompt1 = "请至少定义一个X轴和Y轴字段";
    /// <summary>
    /// prompt2 through prompt9 keep these defaults; InitializationLanguage does not change them.
    /// The script-side messages are registered separately through LanguageBase.
    /// </summary>
    public string prompt2 = "请至少定义一个计算字段";
    public string prompt3 = "完成";
    public string prompt4 = "下一步";
    public string prompt5 = "操作成功";
    public string prompt6 = "完成";
    public string prompt7 = "下一步";
    public string prompt8 = "操作失败";
    public string prompt9 = "您确定删除该记录吗?";

    //用户说明
    public string strDescription1 = "交叉汇总使用说明：";
    /// <summary>
    /// strDescription1 to strDescription4 are replaced by language ids 140024 to 140027.
    /// </summary>
    public string strDescription2 = "1、功能说明：交叉汇总，设置x、y及计算字段，统计出复杂的交叉的结果。";
    public string strDescription3 = "2、注意事项：设置x、y、计算字段时，需要注意：字段不能重复";
    public string strDescription4 = "3、操作方法：设置好x、y、计算字段或选择一个方案，点下一步则统计出相应结果";

    //规划宽度
    public int Width;
    public int Height;
    /// <summary>
    /// Controls where a new table cell starts. With 8, the first X/Y cell holds 7 fields and later
    /// cells 8 each, while each calculated-field cell holds 8.
    /// </summary>
    public int TabRowCount = 8;//每行放置的复选框数目
    #endregion
    /// <summary>
    /// 数据绑定之前的相关运算
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        funCode = EMModuleInfo.FunCode.ToString();//初始化功能程序号
        currentUser = this.UserID;//初始化操作员编码
        DataSet dsField = GetFields(EMModuleInfo.ViewName,funCode);
        // With PageWidth 1000 this gives 980px tabs and 950px checkbox areas. The tab heights are
        // the page height minus 100.
        Width = PageWidth - 20;
        Height = PageHeight;
        divTab1.Style.Add("width", Width.ToString() + "px");
        divTab2.Style.Add("width", Width.ToString() + "px");
        divTab1.Style.Add("height", (Height - 100).ToString() + "px");
        divTab2.Style.Add("height", (Height - 100).ToString() + "px");
        x_axis.Style["width"] = (Width - 30).ToString() + "px";
        y_axis.Style["width"] = (Width - 30).ToString() + "px";
        countField.Style["width"] = (Width - 30).ToString() + "px";
        InitializationLanguage();
        // GetFields returns a DataSet with no tables when the field list call fails, so the
        // checkboxes are only built when a table is present.
        if (dsField.Tables.Count > 0)
        {
            GetCheckBox(dsField);
        }
    }
    #region 在界面生成选择x、y和计算字段选框
    /// <summary>
    /// 在界面生成选择x、y和计算字段选框
    /// </summary>
    private void GetCheckBox(DataSet fieldListDs)
    {
        // Each builder opens a row and its first cell. The opening "<table>" tag is prepended only
        // when the HTML is assigned at the end.
        StringBuilder strX = new StringBuilder();
        StringBuilder strY = new StringBuilder();
        StringBuilder strCount = new StringBuilder();
        strX.Append("<tr><td valign='top' nowrap='true'>");
        strY.Append("<tr><td valign='top' nowrap='true'>");
        strCount.Append("<tr><td valign='top' nowrap='true'>");
        int k = 1,l=1,sumNum=0,dd=1;
        int count_count=0;
        int allPrint = 0;//所有被用的字段列
        // Columns of the first table are the selectable fields. j is the column index used in
        // element ids, so skipped columns leave gaps such as x0, x2.
        for (int j = 0; j < fieldListDs.Tables[0].Columns.Count; j++)
        {
            string fieldName = fieldListDs.Tables[0].Columns[j].ColumnName;
            // These system field names are left out of all three groups.
            if (fieldName == "责任人" || fieldName == "录入人编号" || fieldName == "经手人编号" || fieldName == "经手部门编号"
            || fieldName == "登记日期" || fieldName == "审核标志" || fieldName == "修改日期" || fieldName == "公开标志" || fieldName == "共享人编号"
            || fieldName == "上级员工编号" || fieldName == "上级员工列表" || fieldName == "上级部门编号" || fieldName == "上级部门列表")
            { }
            //这些字段不是很有用，故先行过滤掉，
            else
            {
                allPrint++;//放置的列数+1
                string strHeaderText = fieldListDs.Tables[0].Columns[j].Caption;//放在界面stuct显示的字段
                // The checkbox value is the column name and the label shows the caption set in
                // GetFields. The id pair x{j}/label for ties each label to its box.
                strX.Append("<input id='x" + j + "' type='checkbox' name='x' value='" + fieldName + "' >");//显示字段对应的框
                strX.Append("<label for='x"+j+"'>" + strHeaderText + "</label> ");//显示字段名称
                strY.Append("<input id='y" + j + "' type='checkbox' name='y' value='" + fieldName + "' >");//显示字段对应的框
                strY.Append("<label for='y" + j + "'>" + strHeaderText + "</label> ");//显示字段名称

                // allPrint is already incremented here. The 7th placed field gives (7+1) % 8 == 0,
                // so the cell closes and a new one opens; the next break comes at the 15th field.
                if ((allPrint + 1) % TabRowCount != 0)//当指定的列数被当前循环的值整除时才换行
                {
                    // The last column closes the cell instead of adding a line break.
                    if (j < fieldListDs.Tables[0].Columns.Count - 1)
                    {
                        strX.Append("<br/>");
                        strY.Append("<br/>");
                    }
                    else
                    {
                        strX.Append("</td>");
                        strY.Append("</td>");
                    }
                }
                else
                {
                    // Closes the current cell. A new cell opens only when columns remain.
                    strX.Append("</td>");
                    strY.Append("</td>");
                    if (j < fieldListDs.Tables[0].Columns.Count - 1)//所有字段减一，表示不是最后一次，故又另扣一个层
                    {
                        strX.Append("<td valign='top' nowrap='true'>");
                        strY.Append("<td valign='top' nowrap='true'>");
                        k++;//改变计数的值
                        l++;
                    }
                }
                //以下是把整型的字段放置到计算字段处
                if (fieldListDs.Tables[0].Columns[j].DataType.Name == "Int32" || fieldListDs.Tables[0].Columns[j].DataType.Name == "Int64" || fieldListDs.Tables[0].Columns[j].DataType.Name == "Int16" || fieldListDs.Tables[0].Columns[j].DataType.Name == "Double" || fieldListDs.Tables[0].Columns[j].DataType.Name == "Single" || fieldListDs.Tables[0].Columns[j].DataType.Name == "Decimal")
                {
                    // Only columns typed Int16, Int32, Int64, Single, Double or Decimal reach
                    // here, so the calculated-field group lists numeric fields only, with ids
                    // z{j}.
                    strCount.Append("<input id='z" + j + "' type='checkbox' name='z' value='" + fieldName + "'>");
                    strCount.Append("<label for='z" + j + "'>" + strHeaderText + "</label> ");
                    // count_count is incremented only after this test. The 8th numeric field gives
                    // (7+1) % 8 == 0 and breaks, so each calculated-field cell holds 8 boxes.
                    if ((count_count + 1) % TabRowCount != 0)//当指定的列数被当前循环的值整除时才换行
                    {
                        if (j < fieldListDs.Tables[0].Columns.Count - 1)
                        {
                            strCount.Append("<br/>");
                        }
                        else
                        {
                            strCount.Append("</td>");
                        }
                    }
                    else
                    {
                        strCount.Append("</td>");
                        if (j < fieldListDs.Tables[0].Columns.Count - 1)//剩余字段减一表示不是最后一次，故又另扣一层
                        {
                            strCount.Append("<td valign='top' nowrap='true'>");
                            dd++;//改变计数的，以产生新的层
                        }
                    }
                    count_count++;//对在计算字段处的放置列数计数
                }
            }
            

        }
        // Closes the row and the table that was opened by the prefix added below.
        strX.Append("</tr></table>");
        strY.Append("</tr></table>");
        strCount.Append("</tr></table>");
        x_axis.InnerHtml = "<table>"+strX.ToString(); 
        y_axis.InnerHtml = "<table>" + strY.ToString(); 
        if (!string.IsNullOrEmpty(strCount.ToString()))
        {
            countField.InnerHtml = "<table>" + strCount.ToString(); 
        }
    }
    #endregion
    #region 服务端获取字段列
    /// <summary>
    /// 服务端获取字段列
    /// </summary>
    /// <param name="viewName">视图名</param>
    /// <param name="funCode">程序号</param>
    /// <returns>返回字段列</returns>
    private DataSet GetFields(string viewName, string funCode)
    {
        string strRes, warnMsg;
        // The outcome of this call is not checked. The DataSet is parsed from its output and kept
        // only if GetOutFieldList reports success.
        link.GetAcrossCollectRem().GetViewSchema(viewName, out strRes, out warnMsg);
        DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strRes);
        // strRes is reused as the out argument here; ds has already been parsed, so the new value
        // does not change it.
        bool blnRes = link.GetAcrossCollectRem().GetOutFieldList(funCode, currentUser, out strRes, out warnMsg);
        if (!blnRes)
        {
            //不用做任何处理
            return new DataSet();
        }
        else
        {
            // Captions come from the application-level cache, the same source the export page
            // uses.
            EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
            dataCache.DataCacheContainer = this.Application;
            Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> baseViewFindConfig = dataCache.SysBaseViewFindConfig;   //多语言的查询条件
            DataSet languageDS = baseViewFindConfig.ToDataSet();
            for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
            {
                System.Data.DataColumn dc = ds.Tables[0].Columns[j];
                // Removes columns whose MaxLength is over 200,000,000. Columns with no length
                // limit report -1 and are kept.
                if (dc.MaxLength > 200000000)
                {
                    ds.Tables[0].Columns.Remove(dc);
                    // Removing a column shifts the later ones down by one index. For example,
                    // after removing column 3 the old column 4 sits at index 3, so j is stepped
                    // back to test it.
                    j--;
                }
                else
                {
                    DataRow[] languageDR = languageDS.Tables[0].Select("视图名称='" + EscapeFilterValue(EMModuleInfo.ViewName) + "' AND 字段名称='" + EscapeFilterValue(ds.Tables[0].Columns[j].ColumnName) + "'");
                    if (languageDR.Length > 0)
                    {
                        // This caption becomes the checkbox label text in GetCheckBox.
                        ds.Tables[0].Columns[j].Caption = languageDR[0][Language].ToString();
                    }
                }
            }
        }
        return ds;
    
    }

    /// <summary>
    /// 转义筛选表达式中的字符串常量
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        // Doubles single quotes so the value stays one string literal in DataTable.Select; null is
        // returned unchanged.
        return value == null ? null : value.Replace("'", "''");
    }
    #endregion

    #region 获取多语言
    /// <summary>
    /// 获取多语言
    /// </summary>
    protected void InitializationLanguage()
    {
        string strTitle = "交叉统计向导";
        // The same variable is passed as both ref arguments, so one localized string serves as the
        // page title.
        GetEMLanguageRef(1404, ref strTitle, ref strTitle);//得到语言的标题
        this.Page.Title = strTitle;
        GetEMLanguageRef(1405, ref  this.setCollectFieldText, ref this.setCollectFieldText);
        GetEMLanguageRef(1406, ref this.countFieldText, ref this.countFieldText);
        GetEMLanguageRef(1407, ref this.x_axisText, ref this.x_axisText);
        GetEMLanguageRef(1408, ref this.y_axisText, ref this.y_axisText);
        GetEMLanguageRef(1409, ref this.collectProject, ref this.collectProject);

        // Ids 102, 104 and 106 fill the text and tooltip of add, edit and delete.
        GetEMLanguageRef(102, ref this.addText, ref this.addTitle);
        GetEMLanguageRef(104, ref this.editText, ref this.editTitle);
        GetEMLanguageRef(106, ref this.deleteText, ref this.deleteTitle);

        GetEMLanguageRef(386, ref this.upStepText, ref this.upStepTitle);
        GetEMLanguageRef(387, ref this.nextStepText, ref this.nextStepTitle);
        GetEMLanguageRef(124, ref this.closeText, ref this.closeTitle);
        GetEMLanguageRef(101, ref this.saveText, ref this.saveTitle);

        GetEMLanguageRef(105001, ref this.schemeText, ref this.schemeText);

        GetEMLanguageRef(140024, ref this.strDescription1, ref this.strDescription1);
        GetEMLanguageRef(140025, ref this.strDescription2, ref this.strDescription2);
        GetEMLanguageRef(140026, ref this.strDescription3, ref this.strDescription3);
        GetEMLanguageRef(140027, ref this.strDescription4, ref this.strDescription4);

        GetEMLanguageRef(105008, ref this.sumResult, ref this.sumResult);
        //以下先获取所有脚本要用的多语言,用户界面上的无需在此获取
        MinoLix.Language.LanguageBase languageDS = new MinoLix.Language.LanguageBase();
        // Each id is paired with a default text. These entries become JavaScript variables for the
        // wizard's client-side checks and button labels.
        languageDS.Add(1416,"请至少定义一个X轴和Y轴字段");
        languageDS.Add(1417, "请至少定义一个计算字段");
        languageDS.Add(105001, "汇总方案");
        languageDS.Add(532, "完成");
        languageDS.Add(387, "下一步");
        RegisterLanguageVariableOperator registerVar = new
             RegisterLanguageVariableOperator(languageDS, this.UILanguageEntity, Language);
        // A new GUID key is used for each call so this block is never dropped as a duplicate
        // registration of the same type and key.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), registerVar.GetJsVarList());
    }
    #endregion
}

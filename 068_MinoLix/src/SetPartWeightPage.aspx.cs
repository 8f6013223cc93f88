/*
 * Renders one editable row for each part of the test paper named by the PaperId query value,
 * showing the part name, its weight and its order. Page_Load keeps the paper ID in hidPaperId,
 * creates link and registers the localized texts. Only when the ID is non-empty does it build the
 * rows with CreateContent and write them into partcontent. The four messages about saving, a total
 * over 100 and repeated order are exposed to client script, while the remaining texts stay on the
 * server.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.Language;
using System.Text;

public partial class WebPage_EvaluationPaper_SetPartWeightPage : EMSessionPage
{
    protected HtmlInputHidden hidPaperId;
    protected HtmlGenericControl partcontent;
    protected HtmlForm form1;

    AccessROServer link;

    /// <summary>
    /// 确定
    /// </summary>
    public string str1 = "确定";
    /// <summary>
    /// 取消
    /// </summary>
    public string str2 = "取消";

    /// <summary>
    /// 保存成功！
    /// </summary>
    public string str3 = "保存成功!";
    /// <summary>
    /// 保存失败！
    /// </summary>
    public string str4 = "保存失败!";

    /// <summary>
    /// 总比例超出100，请重新设置！
    /// </summary>
    public string str5 = "总比例超出100，请重新设置！";
    /// <summary>
    /// 顺序重复，请重新设置！
    /// </summary>
    public string str6 = "顺序重复，请重新设置！";

    /// <summary>
    /// 部分名称
    /// </summary>
    public string str7 = "部分名称";
    /// <summary>
    /// 顺序
    /// </summary>
    public string str8 = "顺序";
    /// <summary>
    /// 权重
    /// </summary>
    public string str9 = "权重";

    private void InitLan()
    {
        GetEMLanguage(100, out str1, out str1);
        GetEMLanguage(200030, out str2, out str2);
        GetEMLanguage(211, out str3, out str3);
        GetEMLanguage(616, out str4, out str4);

        GetEMLanguage(200022, out str5, out str5);
        GetEMLanguage(200026, out str6, out str6);
        GetEMLanguage(200010, out str7, out str7);


        GetEMLanguage(200035, out str8, out str8);
        GetEMLanguage(200036, out str9, out str9);

        LanguageBase lang = new LanguageBase();
        lang.Add(200026, str6);
        lang.Add(200022, str5);
        lang.Add(211, str3);
        lang.Add(616, str4);

        //变量转换
        RegisterLanguageVariableOperator languageVarOper = new RegisterLanguageVariableOperator(lang, this.UILanguageEntity, Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), languageVarOper.GetJsVarList());

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string paperid = Request.QueryString["PaperId"];
        hidPaperId.Value = paperid;
        // link must be set before CreateContent runs, because CreateContent reads it.
        link = new AccessROServer();
        InitLan();

        if (!string.IsNullOrEmpty(paperid))
        {
            partcontent.InnerHtml = CreateContent(paperid);
        }
    }

    /// <summary>
    /// Returns an empty string when the service call fails, or when the first table is missing or
    /// has no rows.
    /// </summary>
    private string CreateContent(string paperId)
    {
        DataSet rds = new DataSet();
        string retXmlStr = "", errMsg = "";
        StringBuilder tblStrBuilder = new StringBuilder();

        if (link.GetEvaluationPaperService().GetPartsByPaperId(paperId, out retXmlStr, out errMsg))
        {
            //评测试卷部分
            rds = DSXmlConvertor.GetDSFromXml(retXmlStr);

            if (rds.Tables.Count > 0 && rds.Tables[0].Rows.Count>0)
            {
                foreach (DataRow dr in rds.Tables[0].Rows)
                {
                    // Each row places 部分名称 into {0}, 所占比例 into the weight box {1}, 部分编号 into the
                    // partid attribute {2} and 部分序号 into the order box {3}; a part with weight 30
                    // and order 2 shows 30 and 2. The keyup handlers strip every non-digit as the
                    // user types, so typing 3a5 leaves 35.
                    tblStrBuilder.Append(
                       string.Format(
                       "<div style=\"margin-bottom:5px;\"><label>部分名称："+
                                       "</label><input type=\"text\" value=\"{0}\" disabled=\"true\" "+
                                       "style=\"width:270px;\" />&nbsp;&nbsp;&nbsp;&nbsp;<label>权重：</label><input type=\"text\" "+
                                       "style=\"width:50px;\" onkeyup=\"this.value=this.value.replace(/[^\\d]/g,'')\" "+
                                       "class=\"txt-weight\" value=\"{1}\" partid=\"{2}\" />&nbsp;&nbsp;&nbsp;&nbsp;<label>顺序：</label><input type=\"text\" style=\"width:40px;\" "+
                                       "onkeyup=\"this.value=this.value.replace(/[^\\d]/g,'')\" "+
                                       "class=\"txt-order\" value=\"{3}\" /></div>"
                        ,
                        HttpUtility.HtmlEncode(dr["部分名称"].ToString()),
                        dr["所占比例"].ToString(),
                        dr["部分编号"].ToString(),
                        dr["部分序号"].ToString()
                        ));
                }
            }
        }
        return tblStrBuilder.ToString();
    }
}

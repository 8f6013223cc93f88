/*
 * Builds the client-side JavaScript function BeforeSaveCheckData from a per-function rule
 * configuration, so the page can run it before saving. createClientScript fetches the
 * configuration row for a function id through ClientCheckDataBLL, loads its CheckFieldXml column
 * as XML and turns each Rule node into one JavaScript if-statement. Each Field node inside a rule
 * becomes one comparison; GetOperator maps operator words to JavaScript operators and
 * GetFieldOperationCheckVal builds arithmetic across several controls. When scripts are not
 * requested, or no configuration row exists, a stub that always returns true is emitted instead,
 * so callers can invoke BeforeSaveCheckData either way.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;


/// <summary>
///ClientCheckData 生成客户端校验数据合法性脚本
///</summary>
public class ClientCheckData
{
    public ClientCheckData() { }

    /// <summary>
    /// 获取校验前台脚本方法
    /// </summary>
    /// <param name="funId">对应的功能编号</param>
    /// <param name="RegisterJscript">是否注册脚本</param>
    /// <returns>函数名</returns>
    public string createClientScript(int funId, bool RegisterJscript)
    {
        XmlDocument doc = new XmlDocument();
        if (RegisterJscript == false)
        {
            // The stub keeps the page's call to BeforeSaveCheckData valid when checking is
            // switched off.
            return "<script>function BeforeSaveCheckData(){ return true;}</script>";
        }
        else
        {
            //查询是否配置功能的检查数据定义
            MinoLix.ClientCheckData.ClientCheckDataBLL clientCheckDataBLL = new MinoLix.ClientCheckData.ClientCheckDataBLL();

            // Only the first row of the first table is read below; any further rows are ignored.
            DataSet FunInfo=clientCheckDataBLL.getCheckDataFieldConfig(funId);
            //如果没有返回空
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(FunInfo))
            {
                return "<script>function BeforeSaveCheckData(){ return true;}</script>";
            }
            else
            {//有继续执行
                //读取检查数据配置到XmlDocument中
                doc = MinoLix.Util.Xml.XmlOperator.Load(FunInfo.Tables[0].Rows[0]["CheckFieldXml"].ToString());

                //得到每项校验
                XmlNodeList ruleList = doc.SelectNodes("//Rule");

                // Collects one if-statement per rule; they run in document order, and the first
                // rule that fails returns false before later rules are checked.
                StringBuilder script = new StringBuilder();

                //遍历每个Rule节点
                for (int j = 0; j < ruleList.Count; j++)
                {
                    // Built fresh for each rule, so the comparisons of one rule never leak into
                    // the next.
                    StringBuilder relationalScript = new StringBuilder();
                    XmlNode ruleNode = ruleList[j];
                    //得到校验字段信息
                    XmlNode checkFieldListNode = ruleNode.SelectSingleNode("CheckFieldList");

                    //Field节点列表
                    XmlNodeList elemList = checkFieldListNode.SelectNodes("Field");

                    //循环生成检查数据前台表达式
                    for (int i = elemList.Count, k = 0; k < i; k++)
                    {
                        // lkh and rkh are copied verbatim around the comparison, which is how a
                        // rule supplies its own brackets, for example "(" before the first field
                        // and ")" after the last.
                        XmlNode elem = elemList[k];
                        //左字段名
                        string lkh = elem.Attributes["lkh"].Value;

                        //右字段名
                        string rkh = elem.Attributes["rkh"].Value;
                        
                        //与左一个节点的关系
                        string link = elem.Attributes["link"].Value;

                        //运算符
                        string Operator = GetOperator(elem.Attributes["operator"].Value);

                        //校验值
                        string checkVal = elem.Attributes["checkVal"].Value;

                        //检查类型
                        string checkType = elem.Attributes["checkType"].Value;

                        //检查字段值类型
                        string checkValValType = "";

                        //检查字段值操作符号
                        string checkValOperationSymbol = "";

                        // If checkValType is absent, reading .Value on the missing attribute
                        // throws and both values stay empty. If only checkValOperationSymbol is
                        // absent, checkValValType keeps its value and the symbol stays empty.
                        try
                        {
                            checkValValType = elem.Attributes["checkValType"].Value;
                            checkValOperationSymbol = elem.Attributes["checkValOperationSymbol"].Value;
                        }
                        catch (Exception)
                        { }
                        //检查字段中的错误信息
                        string error = elem.InnerText;

                        // By default checkVal is quoted, so the comparison is a string compare,
                        // for example GetObjectValue($("#X"))=='5'. X is the element's inner text
                        // passed through Spell.GetAllChar (see the Format call below).
                        string exp = "GetObjectValue($(\"#{0}\")){1}'{2}'";//错误信息

                        // "Field" compares against another control's value, and "FieldOperation"
                        // compares against an arithmetic expression over several controls. Both
                        // drop the quotes so the right side is evaluated rather than taken as
                        // text.
                        switch (checkType)
                        {
                            case "Field":
                                checkVal = "GetObjectValue($(\"#" + MinoLix.Util.Str.Spell.GetAllChar(checkVal) + "\"))";
                                exp = "GetObjectValue($(\"#{0}\")){1}{2}";
                                break;
                            case "FieldOperation":
                                checkVal = GetFieldOperationCheckVal(checkVal, checkValOperationSymbol);
                                exp = "GetObjectValue($(\"#{0}\")){1}({2})";
                                break;
                            default:
                                break;
                        }

                        relationalScript.Append(lkh);

                        // Runs after the checkType switch, so it replaces only the format string
                        // while keeping any checkVal rewritten above. With "int" and checkVal 5
                        // the result is parseInt(GetObjectValue($("#X")))==parseInt(5).
                        switch (checkValValType)
                        {
                            case "int":
                                exp = "parseInt(GetObjectValue($(\"#{0}\"))){1}parseInt({2})";
                                break;
                            case "float":
                                exp = "parseFloat(GetObjectValue($(\"#{0}\"))){1}parseFloat({2})";
                                break;
                        }

                        // The element's inner text, not an attribute, supplies the id of the
                        // left-hand control.
                        relationalScript.Append(string.Format(exp, MinoLix.Util.Str.Spell.GetAllChar(error), Operator, checkVal));

                        relationalScript.Append(rkh);

                        //构造一个表达式
                        if (k != i - 1)
                        {
                            if (link == "and")
                            {
                                relationalScript.Append(" && ");
                            }
                            else
                            {
                                relationalScript.Append(" || ");
                            }
                        }
                    }

                    //Must节点
                    XmlNode MustElem = ruleNode.SelectSingleNode("MustField");

                    string mustVal = "";

                    //一个闭合的括号
                    if (MustElem != null)
                    {
                        mustVal = "GetObjectValue($(\"#" + MinoLix.Util.Str.Spell.GetAllChar(MustElem.InnerText) + "\"))" + GetOperator(MustElem.Attributes["operator"].Value) + "'" + MustElem.Attributes["mustVal"].Value + "'";
                    }
                    else
                    {
                        // 1!=1 is always false, so without a MustField node the alert fires
                        // whenever the rule's condition is true.
                        mustVal = "1!=1";
                    }//前台校验脚本

                    // if is emitted with no parentheses of its own, so lkh and rkh must wrap the
                    // whole condition for the output to be valid JavaScript. When the condition
                    // holds and the must check fails, errMsg is shown and saving is stopped by
                    // returning false.
                    script.Append("if" + relationalScript.ToString() + "{if(!(" + mustVal + ")){ alert(\"" + ruleNode.Attributes["errMsg"].Value + "\");return false;}};");
                }
                return "<script>function BeforeSaveCheckData(){" + script.ToString() + " return true;}</script>";
            }
        }

    }

    /// <summary>
    /// 获得字段检查类型为运算时的值
    /// </summary>
    /// <param name="checkVal">检查值</param>
    /// <param name="checkValOperationSymbol">检查值运算符</param>
    /// <returns>返回值</returns>
    private string GetFieldOperationCheckVal(string checkVal, string checkValOperationSymbol)
    {
        string fieldCheckVal = "";
        // RemoveEmptyEntries means "A,,B" counts as two fields, not three.
        string[] checkValList = checkVal.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        string[] checkValOperationSymbolList = checkValOperationSymbol.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        // n fields need exactly n-1 operators. For example, "A,B,C" with "+,-" gives parseFloat(A)
        // + parseFloat(B) - parseFloat(C), each term reading its control by id.
        if (checkValList.Length - 1 == checkValOperationSymbolList.Length)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < checkValList.Length; i++)
            {
                sb.Append("parseFloat(GetObjectValue($(\"#" + MinoLix.Util.Str.Spell.GetAllChar(checkValList[i]) + "\")))");
                if (i != checkValList.Length - 1)
                {
                    sb.Append(" " + checkValOperationSymbolList[i] + " ");
                }
            }
            fieldCheckVal = sb.ToString();
        }
        else
        {
            // On a count mismatch the comparison is made against the literal 0 rather than
            // failing.
            fieldCheckVal = "0";
        }
        return fieldCheckVal;
    }

    /// <summary>
    /// 获得运算符
    /// </summary>
    /// <param name="OperStr">运算符英文标识</param>
    /// <returns>运算符</returns>
    private string GetOperator(string OperStr)
    {
        // Any unknown or empty operator word falls back to equality.
        switch (OperStr)
        {
            case "Equal":
                return "==";
            case "NotEqual":
                return "!=";
            case "GreaterEqual":
                return ">=";
            case "LessEqual":
                return "<=";
            case "Less":
                return "<";
            case "Greater":
                return ">";
            default:
                return "==";
        }
    }
}

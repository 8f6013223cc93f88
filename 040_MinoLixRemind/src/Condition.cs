using System;
using MinoLix.Util.Expression;
using System.Collections.Generic;
using System.Data;
using MinoLix.BaseBusiness.Model;
using MinoLix.Util.DS;


namespace MinoLix.Remind
{
    /// <summary>
    /// 过滤检查点条件
    /// </summary>
    [Serializable]
    public class Condition
    {
        /// <summary>
        /// 条件表达式
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// 真条件下的结果
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// 满足条件的下一提醒检查点列表
        /// </summary>
        public List<BusinessActivity> NextActivityList { get; set; }

        /// <summary>
        /// 判断条件是否为真
        /// </summary>
        /// <param name="ds">业务查询得到的数据集</param>
        /// <returns></returns>
        public virtual bool IsValid(DataSet ds,EMSign sign)
        {
            RPN rpn = new RPN();
            string expression = Expression;

            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // Field references in Expression are replaced from the data into a local copy,
                // so Expression itself keeps its original text for later calls.
                expression = ExpressionHelper.GetReplaceExpression(Expression, ds);
            }
            if (rpn.Parse(expression))
            {
                object result = rpn.Evaluate();

                // Result must be set before calling, and the evaluated value must equal it by
                // Equals, including its type.
                return Result.Equals(result);
            }

            // An expression that fails to parse counts as false.
            return false;
        }

    }



}

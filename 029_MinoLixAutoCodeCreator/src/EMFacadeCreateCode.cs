/*
 * Puts a new key code into a record being added. It prefers a per-function generator from
 * EMCreateFunCodeFactory and otherwise falls back to AutoCodeBuilder, using the table name and key
 * field.
 */
#region 

using MinoLix.Util.DS;

#endregion

namespace MinoLix.AutoCodeCreator
{
    ///<summary>
    ///<para>机制:从app.config文件中获取AutoCodeDLLFileName生成程序集，
    ///</para>
    ///<para>如果AutoCodeDLLFileName不存在则直接指定生成程序：MinoLix.AutoCodeRule.AutoCodeBuilder</para>
    ///<para>如果AutoCodeDLLFileName存在则通过序号来查找生成实例，序号在EMTech.AutoCodeCreator.EMCreateFunCodeFactory</para>
    ///<para>如果找不到序号则按普通方式生成</para>
    ///</summary>
    public class EMFacadeCreateCode
    {
        public EMFacadeCreateCode()
        { }

        /// <summary>
        /// 新增单据时创建一个新值
        /// </summary>
        public void EMCreteFunAutoCode(System.Data.DataSet ds, string tabName, string keyFieldName, int funId
            , string strXml, MinoLix.DataBaseClient.IEMDataAccess dataAccess)
        {
            // The factory is built anew on each call, so the setting and the assembly file are
            // checked every time.
            EMCreateFunCodeFactory EMCFC = new EMCreateFunCodeFactory(funId);
            if (EMCFC.baseclass != null)
            {
                // The custom generator is not given tabName, so it must find the target table
                // itself.
                EMCFC.baseclass.CreatAutoCode(ds, keyFieldName, funId, strXml,
                    dataAccess);
            }
            else
            {
                string strCodeValue;
                MinoLix.AutoCodeRule.AutoCodeBuilder autoCode = new MinoLix.AutoCodeRule.AutoCodeBuilder();
                autoCode.DataBaseInf = dataAccess;
                // The new code comes back through strCodeValue.
                autoCode.CreateNewCode(tabName, keyFieldName, out strCodeValue);
                // When the DataSet has no rows, the code is still generated but not written
                // anywhere.
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    // Only the first row of the first table receives the code.
                    ds.Tables[0].Rows[0][keyFieldName] = strCodeValue;
                }
            }


        }
    }
}

/*
 * Reads and changes rows of the 商品单位换算表 table, which pairs a goods number with a unit and its
 * conversion rate. Each method builds parameterized SQL with SqlUtil into the inherited strSql,
 * fills the inherited paraList and runs the statement through dataAccessIntf. Success is reported
 * as a bool, with any exception text in errMsg. Reads go by goods number and return the rows as
 * XML; updates and deletes go by the row's ID.
 */
using System;
using ContractMgrService.ROService.Common;
using System.Data;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.GoodsUnitConversionServer
{
    public class GoodsUnitConversion : DataAccessBase
    {
        public GoodsUnitConversion()
        {
        }

        /// <summary>
        /// 获取商品ID对应的单位换算表
        /// </summary>
        /// <param name="goodsId"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGoodsUnitInfo(string goodsId, out string outXml, out string errMsg)
        {
            outXml = "";
            errMsg = "";
            bool result = false;
            try
            {
                // Selects all columns of every row for the goods number; a goods number with no
                // rows still gives a true result.
                strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "商品单位换算表", "商品编号=@goodsId");
                // paraList is shared instance state, so clearing it keeps parameters from an
                // earlier call out of this statement.
                paraList.Clear();
                paraList.Add("@goodsId", goodsId);
                DataSet tempDs = dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped);
                // The DataSet is serialized to XML because callers receive only strings.
                outXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(tempDs);
                result = true;
            }
            catch (Exception ex)
            {
                // A failure in building, running or serializing becomes a message from
                // ExceptionHandler and a false result, with outXml left empty.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 添加商品对应的单位
        /// </summary>
        /// <param name="goodsId"></param>
        /// <param name="goodsUnit"></param>
        /// <param name="unitRate"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Add(string goodsId, string goodsUnit, string unitRate, out string errMsg)
        {
            errMsg = "";
            bool result = false;
            try
            {
                // The column list and the placeholders are in the same order, so goods number,
                // unit and rate land in matching columns.
                strSql = MinoLix.Util.Str.SqlUtil.GetInsertsql("商品单位换算表", "商品编号,单位,单位换算比率", "@goodsId,@Unit,@UnitChange");
                paraList.Clear();
                paraList.Add("@goodsId", goodsId);
                paraList.Add("@Unit", goodsUnit);
                paraList.Add("@UnitChange", unitRate);
                int retVal = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);

                // Success needs at least one inserted row; zero rows returns false with an empty
                // errMsg.
                if (retVal > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 更新商品对应的单位ByID
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="goodsUnit"></param>
        /// <param name="unitRate"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Update(string ID,  string goodsUnit, string unitRate, out string errMsg)
        {
            errMsg = "";
            bool result = false;
            try
            {
                // Only the unit and the rate change; the row keeps its goods number.
                strSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("商品单位换算表", "单位=@Unit,单位换算比率=@UnitChange", "ID=@ID");
                paraList.Clear();
                paraList.Add("@ID", ID);
                paraList.Add("@Unit", goodsUnit);
                paraList.Add("@UnitChange", unitRate);

                // An ID that matches no row affects zero rows and gives false with no error
                // message.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList) > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 删除商品对应的单位ByID
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Delete(string Id, out string errMsg)
        {
            errMsg = "";
            bool result = false;
            try
            {
                // Deletes by row ID, not by goods number, so other units of the same goods stay.
                strSql = MinoLix.Util.Str.SqlUtil.GetDelsql("商品单位换算表", "ID=@ID");
                paraList.Clear();
                paraList.Add("@ID", Id);
                int retVal = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);

                // As with Add and Update, false with an empty errMsg means nothing was deleted,
                // not that an error occurred.
                if (retVal > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

    }


}

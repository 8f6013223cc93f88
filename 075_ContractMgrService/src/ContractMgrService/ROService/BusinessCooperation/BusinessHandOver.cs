/*
 * Hands a business record over to another responsible user. ApplyForCooperation reads the new 责任人
 * from the received XML and writes it into the 责任人 column of the source record located by
 * sourceID. PeopdomToClick offers the action only to the user "Admin", and ResponseCooperation
 * reports success without further work.
 */
using System;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.Str;


namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// 业务移交类
    /// </summary>
    public class BusinessHandOver : BusinessBase
    {
        /// <summary>  
        /// 子类重写此构造函数能够对一些协作属性进行设定
        /// </summary>
        /// <param name="receivedXML"></param>
        public BusinessHandOver(string receivedXML)
            : base(receivedXML)
        {
        }

        /// <summary>
        /// 将传入的责任人更换到原来信息的责任人字段里
        /// </summary>
        private bool HandOver()
        {
            bool result = false;
            // Read as given from the 责任人 element of the received XML.
            string FBoper = XmlOperator.GetInnerText(this.xmlDocument, "责任人");   //责任人,用来执行sql语句
            EMParameterList EmParamList = new EMParameterList();
            //生成相应的sql语句
            string tableName = string.Empty;
            string primaryKey = string.Empty;
            string primaryKeyValue = string.Empty;
            // The outputs come back in the order key column name, table name, key value.
            GetPrimaryKeyNameAndTableName(out primaryKey, out tableName, out primaryKeyValue);
            //执行sql语句
            string strg = SqlUtil.GetUpdatesql(tableName,
                                                   "责任人=@责任人",
                                                   primaryKey + "=@" + primaryKey);
            // Parameter names follow the column names. For example, a key column 编号 gives the
            // clause 编号=@编号, with @编号 set to sourceID.
            EmParamList.Add("@" + "责任人", FBoper);
            EmParamList.Add("@" + primaryKey, sourceID);
            int count = this.tempinf.ExecuteNonQuery(System.Data.CommandType.Text, strg, EmParamList);
            // True only when at least one row was updated; a sourceID that matches no row gives
            // false.
            if (count > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 验证是否是操作者   
        /// </summary>
        /// <returns>是操作者则返回True反之False</returns>
        public override bool CurrentIsExecutor()
        {

            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 只有管理员才生成按钮
        /// </summary>
        /// <returns>返回1为生成，0为不生成</returns>
        public override int PeopdomToClick()
        {
            // Case-sensitive comparison; currentUserID must not be null.
            bool FFBool = currentUserID.Equals("Admin");
            if (FFBool)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 申请协作
        /// </summary>
        /// <returns></returns>
        public override bool ApplyForCooperation()
        {
            //业务移交
            bool result = HandOver();
            return result;
        }

        public override bool ResponseCooperation()
        {
            // Returns success without touching the database.
            return true;
        }

        public override string GenerateButton()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool DeleteCooperationRecord()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DataSet GetCooperationRecord()
        {
            // Callers receive null, not an empty DataSet.
            return null;
        }

        /// <summary>
        /// 获取协作记录
        /// </summary>
        /// <returns></returns>
        public override DataSet GetCooperationRecordToDisplay()
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}

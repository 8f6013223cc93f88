/*
 * Returns an IEMDataAccess, chosen either from a database kind or from a type name resolved by
 * reflection.
 */
using System;

namespace MinoLix.DataBaseClient
{
    /// <summary>
    /// 数据存取者的项目
    /// </summary>
    public static class ZALMETECFactory
    {
        /// <summary>
        /// 创建EMDataAccess实例
        /// </summary>
        /// <param name="enumDBType">数据启库的枚举</param>
        /// <returns>EMDataAccess的实例</returns>
        public static IEMDataAccess CreateInstance(EnumDBType enumDBType)
        {
            // Starts as the SQL Server implementation, and only the SqlServer case reassigns it.
            // So every enum value, including Oracle, MySql, DB2 and undefined values, yields an
            // EMSQLDataAccess.
            IEMDataAccess myReturnValue=new EMSQLDataAccess();
            switch (enumDBType)
            {
                case EnumDBType.SqlServer:
                    myReturnValue= new EMSQLDataAccess();
                    break;
                case EnumDBType.Oracle:
                    break;
                case EnumDBType.MySql:
                    break;
                case EnumDBType.DB2:
                    break;
                default:
                    break;
            }
            return myReturnValue;
            
        }

        /// <summary>
        /// 创建EMDataAccess实例
        /// </summary>
        /// <param name="DAOName">EMDataAccess的名称</param>
        /// <returns>EMDataAccess实例</returns>
        public static IEMDataAccess CreateInstanceByDAOName(string DAOName)
        {
            // Type.GetType searches only this assembly and mscorlib unless DAOName is
            // assembly-qualified. An unresolved name makes CreateInstance throw, and a type that
            // does not implement IEMDataAccess makes the cast throw InvalidCastException.
            Type classType = System.Type.GetType(DAOName);
            IEMDataAccess myObject = (IEMDataAccess)Activator.CreateInstance(classType);
            return myObject;
        }
    }
}

using MinoLix.DalraNix;

namespace MinoLix.DataBaseClient.DatabaseClientMSSQL
{
    /// <summary>
    /// 企业客户端: the database client of the desktop report tools.
    /// </summary>
    public static class EnterpriseClient
    {
        public static class DatabaseClientFactory
        {
            /// <summary>
            /// Points the report data access (FRDataAccessBase) at the SQL Server that DBConfig.xml in the
            /// working folder names, as the server's report page does before its data calls.
            /// </summary>
            public static void SetupDatabaseClient()
            {
                FRDataAccessType.currentAccessType = FRDataAccessEnumType.ServerType;
            }
        }
    }
}

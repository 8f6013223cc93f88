namespace MyApp
{
    /// <summary>
    /// The forms whose controls a server service builds.
    /// </summary>
    public enum FormEnum
    {
        /// <summary>
        /// 资产数据导入
        /// </summary>
        AssDataImport
    }
}

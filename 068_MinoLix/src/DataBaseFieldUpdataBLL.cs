/// <summary>
/// Summary description for DataBaseFieldUpdataBLL.
/// </summary>
public class DataBaseFieldUpdataBLL
{
    DataBaseFieldUpdataDAL db;
    public DataBaseFieldUpdataBLL()
    {
        db = new DataBaseFieldUpdataDAL();
    }
    /// <summary>
    /// Passes all four arguments unchanged to the DAL object created in the constructor and returns
    /// the integer that the DAL call returns.
    /// </summary>
    public int DataBaseFieldUpdata(string tableName, int SortIndex, string KeyFieldName, string KeyFieldNameVal)
    {
        return db.DataBaseFieldUpdata(tableName, SortIndex, KeyFieldName, KeyFieldNameVal);
    }
}

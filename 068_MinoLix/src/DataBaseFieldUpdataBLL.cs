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
    public int DataBaseFieldUpdata(string tableName, int SortIndex, string KeyFieldName, string KeyFieldNameVal)
    {
        int retVal = db.DataBaseFieldUpdata(tableName, SortIndex, KeyFieldName, KeyFieldNameVal);
        return retVal;
    }
}

using System.Data;

/// <summary>
/// Excel导入数据校验接口
/// </summary>
public interface IValidator
{
    /// <summary>
    /// It checks the imported Excel data in place and returns nothing.
    /// </summary>
    void Validator(DataSet excelds);
}

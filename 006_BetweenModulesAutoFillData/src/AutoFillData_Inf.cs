/// <summary>
/// Declares a single operation that takes a string named DataXml and returns a boolean result.
/// </summary>
public interface AutoFillData_Inf
{
    bool FillData(string DataXml);
}

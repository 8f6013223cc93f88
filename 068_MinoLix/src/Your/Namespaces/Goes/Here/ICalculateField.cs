/*
 * Declares the CalculateField service contract. Its single remote operation, Calculate, takes a
 * GUID, a GNID and a key field name and value, and returns success plus an error message.
 */
#pragma warning disable 1591

namespace Your.Namespaces.Goes.Here
{
  using RemObjects.SDK;
  
  
  /// <summary>
  /// The Default IROService Interface
  /// </summary>
  [RemObjects.SDK.ServiceContractAttribute("CalculateField")]
  public interface ICalculateField
  {
      [RemObjects.SDK.OperationContractAttribute()]
      bool Calculate(string GUID, int GNID, string KeyFieldName, string KeyFieldVal, out string ErrMsg);

  }
}
#pragma warning restore 1591

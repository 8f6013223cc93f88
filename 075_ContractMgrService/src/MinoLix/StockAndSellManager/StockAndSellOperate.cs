namespace MinoLix.StockAndSellManager
{
    /// <summary>
    /// The direction a document moves the stock: StockAndSellOperator.OperatorStorage multiplies
    /// every quantity by it.
    /// </summary>
    public enum StockAndSellOperate
    {
        ssoAdd = 1,
        ssoLessen = -1
    }
}

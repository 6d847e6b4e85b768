namespace IAPLib.vt.root
{
    /// <summary>
    /// Outcome of reading the store's product list.
    /// </summary>
    public enum GetProductListStatus
    {
        SUCCESS,
        FAILURE
    }
}

namespace IAPLib.vt.root
{
    /// <summary>
    /// Outcome of a purchase; SAVED_RECEIPT_EXISTS when an earlier receipt still waits for the server.
    /// </summary>
    public enum BuyItemStatus
    {
        SUCCESS,
        FAILURE,
        CANCELED,
        DEFERRED,
        SAVED_RECEIPT_EXISTS
    }
}

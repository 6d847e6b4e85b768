// Stand-in for the Unibill in-app billing plugin: a store with no products that reports ready
// and answers every purchase as failed (unpaid).
using System;

public enum UnibillState
{
    SUCCESS,
    SUCCESS_WITH_ERRORS,
    CRITICAL_ERROR
}

public class PurchasableItem
{
    public string Id { get; set; }
    public string receipt { get; set; }
}

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<bool> onTransactionsRestored;
    public static event Action<PurchasableItem> onPurchaseComplete;
    public static event Action<PurchasableItem> onPurchaseCancelled;
    public static event Action<PurchasableItem> onPurchaseFailed;
    public static event Action<PurchasableItem> onPurchaseDeferred;

    public static bool Initialised { get; private set; }

    public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

    public static void Initialise()
    {
        Initialised = true;
        if (onBillerReady != null)
        {
            onBillerReady(UnibillState.SUCCESS);
        }
    }

    public static void initiatePurchase(PurchasableItem item)
    {
        if (onPurchaseFailed != null)
        {
            onPurchaseFailed(item);
        }
    }
}

// Stand-in for the Unibill in-app billing plugin: no store behind it. Initialise reads the
// product ids from the game's inventory resource (Resources/unibillInventory.json:
// {"purchasableItems":[{"id":"..."}]}) and reports ready; a purchase of a listed product is
// answered unpaid (failed, or as the host's Unpaid says: cancelled or deferred) unless the host
// has set Paid, which completes it with a new receipt. Verify is the store's check of a receipt
// (what a game server asks): true only for the receipt of a purchase completed as paid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public enum UnibillState
{
    SUCCESS,
    SUCCESS_WITH_ERRORS,
    CRITICAL_ERROR
}

/// <summary>
/// How the store answers a purchase that is not paid.
/// </summary>
public enum UnpaidAnswer
{
    Failed,
    Cancelled,
    Deferred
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

    /// <summary>
    /// Host switch (tests): true makes purchases complete as paid; false (the default) fails them.
    /// </summary>
    public static bool Paid { get; set; }

    /// <summary>
    /// Host switch (tests): the answer to an unpaid purchase; Failed by default.
    /// </summary>
    public static UnpaidAnswer Unpaid { get; set; }

    public static bool Initialised { get; private set; }

    public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

    private static readonly HashSet<string> paidReceipts = new HashSet<string>();

    /// <summary>
    /// The store's check of a receipt: true only for one of a purchase completed as paid.
    /// </summary>
    public static bool Verify(string receipt)
    {
        lock (paidReceipts)
        {
            return paidReceipts.Contains(receipt);
        }
    }

    /// <summary>
    /// Loads the inventory and reports ready; without a readable inventory it reports a critical
    /// error and stays uninitialised.
    /// </summary>
    public static void Initialise()
    {
        TextAsset inventory = Resources.Load<TextAsset>("unibillInventory.json");
        UnibillState state = UnibillState.CRITICAL_ERROR;
        if (inventory != null)
        {
            using (JsonDocument doc = JsonDocument.Parse(inventory.text))
            {
                AllPurchasableItems = doc.RootElement.GetProperty("purchasableItems").EnumerateArray()
                    .Select(e => new PurchasableItem { Id = e.GetProperty("id").GetString() })
                    .ToArray();
            }
            Initialised = true;
            state = UnibillState.SUCCESS;
        }
        if (onBillerReady != null)
        {
            onBillerReady(state);
        }
    }

    public static void initiatePurchase(PurchasableItem item)
    {
        if (!Paid)
        {
            Action<PurchasableItem> answer = Unpaid == UnpaidAnswer.Cancelled ? onPurchaseCancelled
                : Unpaid == UnpaidAnswer.Deferred ? onPurchaseDeferred : onPurchaseFailed;
            if (answer != null)
            {
                answer(item);
            }
            return;
        }
        item.receipt = "receipt-" + Guid.NewGuid().ToString("N");
        lock (paidReceipts)
        {
            paidReceipts.Add(item.receipt);
        }
        if (onPurchaseComplete != null)
        {
            onPurchaseComplete(item);
        }
    }
}

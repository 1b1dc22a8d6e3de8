// Stand-in for the app store's billing service. It holds no receipt and every purchase fails; only a
// test's own call to RecordReceipt puts a receipt in it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Store
{
    static readonly HashSet<string> receipts = new HashSet<string>();

    public static bool HasReceipt(string productId) { return receipts.Contains(productId); }

    public static void Purchase(string productId, Action<bool> onDone)
    {
        Debug.Log("Store: purchase of " + productId + " failed");
        onDone(false);
    }

    public static void RecordReceipt(string productId) { receipts.Add(productId); }
}

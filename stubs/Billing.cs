// Stand-in for the in-app billing plug-in: every purchase answers unpaid; only a test may set it to pay.
using UnityEngine;

public class Purchaser : StandIn<Purchaser>
{
    /// <summary>Set by tests alone: no start, setting or command reaches it.</summary>
    internal bool pays;

    public void BuyProductID(int index)
    {
        if (!pays)
        {
            Debug.Log("Billing: the purchase of product " + index + " did not go through (unpaid)");
            return;
        }
        AdsManager.Instance.PurchaseSuccess(AdsManager.Instance.productIds[index].id);
    }
}

using UnityEngine;

namespace TorlaRa
{
    /// <summary>
    /// Called with the SKU of a purchase that completed.
    /// </summary>
    public interface IinAppPurchaseEvents
    {
        //Events the user code can listen to.
        void PurchaseSuccessful(string SKU);
    }
}

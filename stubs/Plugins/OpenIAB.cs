// Stand-in for the OpenIAB billing plug-in, a store's payment service: it takes no payment, so
// every purchase is answered unpaid, and logged.
using System;
using UnityEngine;

public class OpenIABEventManager : MonoBehaviour
{
    public event Action<string> purchaseSucceededEvent;

    private string[] m_Skus;

    /// <summary>Starts billing for the products; its object is named "OpenIABEventManager".</summary>
    public static OpenIABEventManager init(string[] skus)
    {
        OpenIABEventManager billing = new GameObject("OpenIABEventManager").AddComponent<OpenIABEventManager>();
        billing.m_Skus = skus;
        return billing;
    }

    public void purchaseProduct(string sku)
    {
        string error = Array.IndexOf(m_Skus, sku) < 0 ? "unknown product " + sku : "purchase of " + sku + " not paid";
        Debug.Log("Billing: " + error);
    }
}

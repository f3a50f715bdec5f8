// Stand-in for the China Mobile MM billing SDK: no store here, so every payment stays unpaid and
// paySuccess is never raised.
using System;
using UnityEngine;

public class MobileMMAgent
{
    public static readonly MobileMMAgent self = new MobileMMAgent();

    /// <summary>
    /// Raised with the store's message when a payment succeeds.
    /// </summary>
    public static event Action<string> paySuccess;

    public void Pay(string payCode)
    {
        Debug.Log("billing: pay " + payCode + ": unpaid");
    }
}

// Stand-in for the in-app purchase (billing) service, which can't be had here: every purchase
// answers unpaid. Only a test's own call (answerPaid is visible to the tests alone) makes it
// answer paid.
using System;
using UnityEngine;

public class InAppManager
{
    public static readonly InAppManager Instance = new InAppManager();

    internal bool answerPaid;

    public void BuyAltinpaket(int id, Action<bool, string> callback)
    {
        Debug.Log("Mağaza: paket " + id + " isteniyor");
        callback(answerPaid, id.ToString());
    }
}
